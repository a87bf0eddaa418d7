/*
 * Keeps process-wide help settings: a title, the address the help viewer opens, and a table that
 * maps topic keys to numeric ids. The static constructor calls SetHelpUrl with nulls, so a title
 * from AppInfo.Title and a default address exist before any other member runs. The default address
 * is chosen by host process and product acronym. SetCustomHelp, SetHelpUrl, SetHelpTopics and
 * SetCompany later change that state; an http or https address given explicitly is marked custom,
 * and SetCompany then leaves it alone. The ShowHelp overloads start a process for the current
 * address, and a keyword found in the table is routed to the numeric-id overload.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

using Ixbetia.WinAPI;

using static Ixbetia.WinAPI.WinDeclarations;

namespace ObteTo.Gdm
{
    public static class HelpManager
    {
        /// <summary>
        /// Keys compare without regard to case, so "Export" and "export" name one entry; 300 is
        /// only the starting capacity.
        /// </summary>
        private static readonly Dictionary<string, int> _HelpTopics = new Dictionary<string, int>(300, StringComparer.OrdinalIgnoreCase);
        private static string _HelpTitle;
        private static string _HelpUrl;
        /// <summary>
        /// When not blank, it is inserted as a host prefix into the default address built by
        /// SetHelpUrl; custom addresses are not changed.
        /// </summary>
        private static string _Company;

        public static string HelpTitle => _HelpTitle;
        public static string HelpUrl => _HelpUrl;

        public static void ShowSupportLink()
        {
            ShowWebLink("http://www.vendor.example/contact/support");
        }

        public static void ShowLicensingLink()
        {
            ShowWebLink("http://www.vendor.example/products/enterprise-data-management/licensing");
        }

        public static void ShowWebLink(string url)
        {
            Process.Start(url);
        }

        /// <summary>
        /// Reached directly, or from ShowHelp(string) when the keyword is in the topic table.
        /// </summary>
        public static void ShowHelp(int id)
        {
            var ph = ShowHelpViewer($"id:{id}", out var handled);
            if ((!handled) && (ph != null) && !ph.MainWindowHandle.Equals(IntPtr.Zero))
            {
                SendMessageByVal(ph.MainWindowHandle, HELP_TOPIC, id, 0);
            }
        }

        public static void ShowHelp()
        {
            ShowHelpViewer(string.Empty, out var handled);
        }

        /// <summary>
        /// Example: after a load that maps key "Export" to 17, ShowHelp("export") calls
        /// ShowHelp(17), since the table ignores case; a null keyword throws ArgumentNullException
        /// from the dictionary lookup.
        /// </summary>
        public static void ShowHelp(string keyword)
        {
            if (_HelpTopics.ContainsKey(keyword))
            {
                ShowHelp(_HelpTopics[keyword]);
            }
            else
            {
                var ph = ShowHelpViewer($"keyword:\"{keyword}\"", out var handled);
                if ((!handled) && (ph != null) && !ph.MainWindowHandle.Equals(IntPtr.Zero))
                {
                    var dwData = new COPYDATASTRUCT
                    {
                        dwData = (IntPtr)100,
                        lpData = keyword,
                        cbData = Encoding.Default.GetBytes(keyword).Length + 1
                    };
                    SendMessage(ph.MainWindowHandle, WM_COPYDATA, HELP_KEYWORD, ref dwData);
                }
            }
        }

        /// <summary>
        /// Starts a process for _HelpUrl and waits up to 5000 ms for it to reach an idle input
        /// state; Process.Start can return null when no new process is started, which the
        /// null-conditional call allows for.
        /// </summary>
        private static Process ShowHelpViewer(string args, out bool handled)
        {
            handled = true;
            var hp = Process.Start(_HelpUrl);
            hp?.WaitForInputIdle(5000);
            return hp;
        }

        /// <summary>
        /// Returns the mapped id or the supplied default; for example, an unknown key with a
        /// default of 5 returns 5.
        /// </summary>
        public static int GetHelpTopicId(string topic, int @default = 0)
        {
            return (_HelpTopics.ContainsKey(topic)) ? _HelpTopics[topic] : @default;
        }

        /// <summary>
        /// Accepts either inline XML or a file path. A string holding "&lt;helptopics" in any
        /// case is parsed as XML; otherwise it is loaded only if a file exists at that path.
        /// </summary>
        public static void SetHelpTopics(string xml)
        {
            // Null or blank input leaves title, address and topics as they are.
            if (string.IsNullOrWhiteSpace(xml))
            {
                return;
            }

            try
            {
                // With no resolver, external resources named in the XML are not fetched.
                var xd = new XmlDocument { XmlResolver = null };
                // The marker may appear anywhere in the string, not only at its start, and its
                // case is ignored.
                if (xml.IndexOf("<helptopics", StringComparison.OrdinalIgnoreCase) > -1)
                {
                    xd.LoadXml(xml);
                }
                else if (File.Exists(xml))
                {
                    xd.Load(xml);
                }
                // Root attributes go through SetHelpUrl, so a blank title keeps the current title
                // and a value that is not http or https keeps the current address.
                SetHelpUrl(xd.DocumentElement.GetAttributeValue("title"), xd.DocumentElement.GetAttributeValue("url"));
                // "//helptopic" matches those elements at any depth; each key and id attribute
                // pair is merged into the existing table.
                SetHelpTopics(from XmlNode xn
                              in xd.SelectNodes("//helptopic")
                              select new KeyValuePair<string, int>(xn.GetAttributeValue("key"), xn.GetAttributeValueAsInteger("id")));
            }
            catch (Exception e)
            {
                // Parse and file errors are logged and not rethrown, so the caller carries on with
                // whatever settings were in place.
                Logger.Add(e, "SetHelpTopics");
            }
        }

        /// <summary>
        /// Merges rather than replaces: entries with a null or empty key are skipped, existing keys
        /// get the new id, and keys absent from the input stay. Example: a table holding A=1 merged
        /// with a=2, B=3 and an empty key with 4 ends with the A entry at 2 and B at 3.
        /// </summary>
        public static void SetHelpTopics(IEnumerable<KeyValuePair<string, int>> topics)
        {
            foreach (var kvp in topics.Where(kv => !string.IsNullOrEmpty(kv.Key)))
            {
                if (_HelpTopics.ContainsKey(kvp.Key))
                {
                    _HelpTopics[kvp.Key] = kvp.Value;
                }
                else
                {
                    _HelpTopics.Add(kvp.Key, kvp.Value);
                }
            }
        }

        /// <summary>
        /// Clearing _HelpUrl before SetHelpUrl makes it rebuild the default with the new prefix; a
        /// blank company rebuilds it without one, removing an earlier prefix.
        /// </summary>
        public static void SetCompany(string company)
        {
            _Company = company;
            if (!_CustomHelpUrl)
            {
                _HelpUrl = null;
                SetHelpUrl(_HelpTitle, null);
            }
        }

        public static void SetHelpUrl(string title, string url)
        {
            if (!string.IsNullOrWhiteSpace(title))
            {
                _HelpTitle = title;
            }
            else if (_HelpTitle == null)
            {
                _HelpTitle = AppInfo.Title;
            }

            // Only an address UriBase accepts as http or https replaces the current one; anything
            // else, null included, falls back to the defaults only while no address is set.
            if (UriBase.IsHttpUri(url) || UriBase.IsHttpsUri(url))
            {
                _HelpUrl = url;
                _CustomHelpUrl = true;
            }
            else if (_HelpUrl == null)
            {
                // use defaults on first pass
                if (Process.GetCurrentProcess().ProcessName.ToLower() == "excel")
                {
                    _HelpUrl = AppInfo.Acronym.StartsWith("GCB")
                        ? "https://docs.vendor.example/help-systems/curvebuilder/Content/ExcelAdd-In/Introduction/About%20the%20ExcelAdd-In.htm"
                        : "https://docs.vendor.example/help-systems/datamanager/Content/ExcelAdd-In/Getting%20Started/About%20the%20DataManager%20Add-in.htm";
                }
                else
                {
                    _HelpUrl = AppInfo.Acronym.StartsWith("GCB")
                        ? "https://docs.vendor.example/help-systems/curvebuilder/index.htm"
                        : "https://docs.vendor.example/help-systems/datamanager/index.htm";
                }
                if (!string.IsNullOrWhiteSpace(_Company))
                {
                    _HelpUrl = _HelpUrl.Replace("https://", "https://" + _Company + ".");
                }
                // Marks the address as a default so a later SetCompany may rebuild it.
                _CustomHelpUrl = false;
            }
        }

        public static void SetCustomHelp(CustomHelpSettings info)
        {
            // Topics load after the title and address, so title or url attributes on the XML root
            // can override info.Title and info.Url.
            SetHelpUrl(info.Title, info.Url);
            SetHelpTopics(info.Xml);
        }

        static HelpManager()
        {
            // Runs before first use of the class, so a title and address are in place before any
            // caller reads them.
            SetHelpUrl(null, null);
        }

        private const int HELP_TOPIC = 0x465;
        private const int HELP_KEYWORD = 0x466;

        /// <summary>
        /// Set true only when an explicit http or https address is accepted; cleared whenever
        /// defaults are applied.
        /// </summary>
        private static bool _CustomHelpUrl;
    }
}
