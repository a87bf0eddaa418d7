using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm
{
    /// <summary>
    /// Puts uris on the clipboard as text, one per line, and reads them back. The clipboard needs the
    /// UI thread, so calls made on another thread run through the synchronizing object (the main form).
    /// </summary>
    public static class ClipboardManager
    {
        private static ISynchronizeInvoke _SynchronizingObject;

        public static void SetSynchronizingObject(ISynchronizeInvoke value)
        {
            _SynchronizingObject = value;
        }

        public static void SetUri(string uri)
        {
            SetUris(new[] { uri });
        }

        public static void SetUris(IEnumerable<string> uris)
        {
            // Lines are joined with CRLF as CopySelUris does; no uri at all clears the clipboard
            // (SetText refuses an empty string).
            var text = string.Join("\r\n", uris.Where(uri => !string.IsNullOrWhiteSpace(uri)));
            Invoke(() =>
            {
                if (text.Length == 0) Clipboard.Clear();
                else Clipboard.SetText(text);
                return true;
            });
        }

        public static IEnumerable<string> GetUris()
        {
            return UriBase.SplitUris(GetText());
        }

        public static IEnumerable<string> GetUris(Func<string, bool> filter)
        {
            return UriBase.SplitUris(GetText(), filter);
        }

        public static bool ContainsUris()
        {
            return UriBase.ContainsUris(GetText());
        }

        public static bool ContainsUris(Func<string, bool> filter)
        {
            return UriBase.ContainsUris(GetText(), filter);
        }

        private static string GetText()
        {
            return Invoke(() => Clipboard.ContainsText() ? Clipboard.GetText() : null);
        }

        private static T Invoke<T>(Func<T> func)
        {
            var sync = _SynchronizingObject;
            return (sync != null && sync.InvokeRequired) ? (T)sync.Invoke(func, null) : func();
        }
    }
}
