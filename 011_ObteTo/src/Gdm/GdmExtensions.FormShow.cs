using System;
using System.Windows.Forms;

namespace ObteTo.Gdm
{
    public static partial class GdmExtensions
    {
        /// <summary>
        /// Sets how the form shows before Show/ShowDialog: in the taskbar or not (ShowInTaskbar or
        /// AppWindowStyle); the minimize and maximize boxes and a sizable border when asked for
        /// (left as designed otherwise); Center puts it in the middle of the screen (as a modal
        /// report is shown: "centred on the screen and owned by owner").
        /// </summary>
        public static void SetShowOptions(this Form form, FormShowOption options)
        {
            form.ShowInTaskbar = (options & (FormShowOption.ShowInTaskbar | FormShowOption.AppWindowStyle)) != 0;
            if (options.HasFlag(FormShowOption.MinimizeBox)) form.MinimizeBox = true;
            if (options.HasFlag(FormShowOption.MaximizeBox)) form.MaximizeBox = true;
            if (options.HasFlag(FormShowOption.Sizable)) form.FormBorderStyle = FormBorderStyle.Sizable;
            if (options.HasFlag(FormShowOption.Center))
                form.StartPosition = FormStartPosition.CenterScreen;
            if (options.HasFlag(FormShowOption.OwnerCenter))
                form.StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// Brings a minimised form back before a prompt is shown, so the prompt is not hidden
        /// behind it, and activates it. restoreLast gives it back the state it had before it was
        /// minimised (maximised stays maximised), else it comes back Normal.
        /// </summary>
        public static void Restore(this Form form, bool restoreLast = false)
        {
            if (form.WindowState == FormWindowState.Minimized)
            {
                if (!restoreLast || !RestoreLastState(form)) form.WindowState = FormWindowState.Normal;
            }
            form.Activate();
        }

        private static bool RestoreLastState(Form form)
        {
            // The window manager keeps the state from before minimising; where there is no user32
            // (Mono on Linux) the form comes back Normal.
            try
            {
                return Ixbetia.WinAPI.WinDeclarations.ShowWindow(form.Handle, (int)Ixbetia.WinAPI.WindowStyle.RESTORE) || form.WindowState != FormWindowState.Minimized;
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                return false;
            }
        }
    }
}
