/*
 * A command-line tool that registers a per-user Windows Active Setup component for a given
 * assembly. When that component runs for a user, the tool adds or removes the matching Excel OPEN
 * entry under each installed Excel version. Main reads the +switches into static flags, runs
 * ConfigXLOpen and/or ManageXLOpen, and exits with 1 when either reports failure or throws,
 * otherwise with 0. ConfigXLOpen writes the HKLM Installed Components key, and its StubPath calls
 * this same executable with ManageXLOpen, set or unset, plus +log +nologo. ManageXLOpen gets Excel
 * installs from GetExcelApps, which reads the HKLM Office keys and the PE header of Excel.exe to
 * choose the 32- or 64-bit HKCU view and loader file. All output goes through the Write helpers,
 * which fill the shared log list that SaveLog appends to a temp file.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using System.Threading;
using Microsoft.VisualBasic;
using Microsoft.Win32;
using Conversion = Microsoft.VisualBasic.Conversion;

namespace ObteTo.Gdm.ActiveSetup
{
    internal static class ActiveSetup
    {
        #region Constants and Data Structures

        /// <summary>
        /// Raw command-line arguments, assigned once at the start of Main. Every IsOn, IsSpecified
        /// and GetParamValue lookup reads it, so none of them may run before Main assigns it.
        /// </summary>
        private static ReadOnlyCollection<string> _Params;
        /// <summary>
        /// Collected output lines. It stays null unless +Log or +Logging was given, and the Write
        /// helpers add through ?. so they record only when the list exists.
        /// </summary>
        private static List<string> _LogList;
        /// <summary>
        /// Controls whether WriteError and WriteException print to the console; set by +Errors or
        /// +Err.
        /// </summary>
        private static bool _ShowErrors;
        /// <summary>
        /// Controls whether WriteMessage, WriteSuccess and WriteWarning print to the console unless
        /// a call passes force; set by +Verbose or +Verb.
        /// </summary>
        private static bool _Verbose;
        /// <summary>
        /// Set by +Logging or +Log; it only decides whether Main creates _LogList.
        /// </summary>
        private static bool _Logging;

        /// <summary>
        /// HKLM parent of the Active Setup components; ConfigXLOpen adds a subkey named by the
        /// braced assembly GUID.
        /// </summary>
        private const string REG_ACTIVESETUP = @"SOFTWARE\Microsoft\Active Setup\Installed Components";
        private const string REG_OFFICE = @"Software\Microsoft\Office";
        /// <summary>
        /// Formatted with an Office version such as 16.0, this gives
        /// Software\Microsoft\Office\16.0\Excel, to which ManageXLOpen appends \Options under HKCU.
        /// </summary>
        private const string REG_EXCEL = @"Software\Microsoft\Office\{0}\Excel";

        /// <summary>
        /// Prefix of the Excel Options value names that ManageXLOpen scans and creates (OPEN,
        /// OPEN1, OPEN2 and so on); the scan matches it case-sensitively.
        /// </summary>
        private const string XL_OPEN = "OPEN";

        /// <summary>
        /// One Excel install found by GetExcelApps: its executable path, the Office version key it
        /// came from, and the bitness read from the executable's header.
        /// </summary>
        private struct OfficeAppInfo
        {
            public string Name;
            public string Location;
            public Version Version;
            /// <summary>
            /// Decides which HKCU registry view and which loader file ManageXLOpen uses; Unknown
            /// takes the 32-bit choices.
            /// </summary>
            public PlatformType Platform;

            public override string ToString() =>
                $"{Name}, {Location}, {Version}, {Platform}";
        }

        #endregion

        private static void Main(string[] args)
        {
            _Params = new ReadOnlyCollection<string>(args);
            // Switches are exact, case-insensitive matches of '+' plus the name, so +err turns
            // errors on but Err or +Errors:x do not.
            _ShowErrors = IsOn("Errors") || IsOn("Err");
            _Verbose = IsOn("Verbose") || IsOn("Verb");
            _Logging = IsOn("Logging") || IsOn("Log");

            // +NoLogo suppresses the banner; the StubPath written by ConfigXLOpen passes it, so
            // per-user runs print no banner.
            if (!IsOn("NoLogo"))
                ShowAppInfo();
            // The list is created after the banner but before CheckPrivileges, so a privilege
            // warning is the first line logged.
            if (_Logging)
                _LogList = new List<string>(100);

            // This only warns: with the default abort=false a non-administrator continues, and an
            // HKLM write that is then refused throws inside ConfigXLOpen and makes it return
            // false.
            CheckPrivileges();
            var showHelp = false;

            // Partial matching means any argument that starts with Help or /? (in any case) shows
            // help. Help also appears when no arguments are given at all, and the command block
            // below is then skipped.
            if (_Params.Count == 0 || IsSpecified("Help", @partial: true) || IsSpecified("/?", @partial: true))
            {
                ShowHelp();
                showHelp = true;
            }

            // Help and commands do not exclude each other: arguments holding both /? and a command
            // show help and then run the command.
            if (_Params.Count > 0)
            {
                try
                {
                    // swSum counts the commands that ran, and hadErrors collects their results, so
                    // the second command still runs when the first fails.
                    var swSum = 0;
                    var hadErrors = false;
                    if (IsSpecified("ConfigXLOpen", @partial: true))
                    {
                        if (!ConfigXLOpen())
                            hadErrors = true;

                        swSum++;
                    }
                    if (IsSpecified("ManageXLOpen", @partial: true))
                    {
                        if (!ManageXLOpen())
                            hadErrors = true;

                        swSum++;
                    }

                    // The exit code is 0 only when at least one command ran and none failed.
                    // SaveLog is called before each Environment.Exit because Exit ends the process
                    // at once.
                    if (swSum > 0)
                    {
                        if (!hadErrors)
                        {
                            SaveLog();
                            Console.WriteLine();
                            Environment.Exit(0);
                        }
                        else
                        {
                            WriteError($"There were errors/warnings performing the specified command(s).");
                            SaveLog();
                            Console.WriteLine();
                            Environment.Exit(1);
                        }
                    }
                    else if (!showHelp)
                    {
                        ShowHelp();
                    }
                }
                catch(Exception e)
                {
                    // Any exception escaping the commands is logged, the log is saved and the
                    // process exits with 1.
                    WriteException(e);
                    WriteError($"There were errors/warnings performing the specified command(s).");
                    SaveLog();
                    Console.WriteLine();
                    Environment.Exit(1);
                }
            }

            // Reached after help-only runs or runs with no recognised command; these exit with 0
            // and write no log file.
            Console.WriteLine();
            Environment.Exit(0);
        }

        /// <summary>
        /// ShowHelp
        /// </summary>
        [DebuggerStepThrough]
        private static void ShowHelp()
        {
            // The help text lists the two commands and the error and verbose switches; tabs line
            // up the description column.
            var sb = new StringBuilder(512);

            sb.AppendLine("Commands:\r\n");

            sb.AppendLine($"{Strings.Space(3)}ConfigXLOpen:<assembly> install|uninstall{"\t"}Configure active setup for managing XLOpen.");
            sb.AppendLine($"{Strings.Space(3)}ManageXLOpen:<assembly> set|unset{"\t"}{"\t"}Manage XLOpen for the specified assembly.");
            sb.AppendLine();

            sb.AppendLine("Options:\r\n");

            sb.AppendLine($"{Strings.Space(3)}+Error/+Err{"\t"}{"\t"}{"\t"}{"\t"}Displays error messages.");
            sb.AppendLine($"{Strings.Space(3)}+Verbose/+Verb{"\t"}{"\t"}{"\t"}Displays information and warning messages.");
            sb.AppendLine();
            Console.Write(sb.ToString());
        }

        /// <summary>
        /// Shows the application info.
        /// </summary>
        private static void ShowAppInfo()
        {
            // The banner shows the executing assembly's version and the current year, then resets
            // the colours so later output is unaffected.
            Console.ForegroundColor = ConsoleColor.Green;
            Console.WriteLine(@"Veldelia Active Setup Tool Version " + Assembly.GetExecutingAssembly().GetName().Version);
            Console.ForegroundColor = ConsoleColor.DarkGray;
            Console.WriteLine(@"Copyright (C) {0} Ixdevia. All rights reserved.", DateTime.Today.Year);
            Console.ResetColor();
            Console.WriteLine();
        }

        /// <summary>
        /// Configures the xl open.
        /// </summary>
        private static bool ConfigXLOpen()
        {
            // The partial lookup takes the text after the first colon, so ConfigXLOpen:C:\x\a.dll
            // gives C:\x\a.dll. Strings.Trim turns a null result into an empty string.
            var fileName = Strings.Trim(GetParamValue("ConfigXLOpen", true));
            WriteMessage("Config: " + fileName);

            // A path that does not exist is reported as success with no registry change, so Main
            // does not count it as a failure.
            if (!File.Exists(fileName))
                return true;

            var hasErros = false;
            // Any argument list without install or uninstall leaves UseDefault, which the branch
            // below handles like uninstall.
            TriState state = TriState.UseDefault;
            if (IsSpecified("install"))
                state = TriState.True;
            else if (IsSpecified("uninstall"))
                state = TriState.False;

            try
            {
                // Guid's default string form has no braces, so they are added here to form the
                // Active Setup subkey name. A missing GuidAttribute throws at this point and is
                // caught below.
                var componentGuid = "{" + new Guid(Assembly.LoadFrom(fileName).GetCustomAttribute<GuidAttribute>().Value) + "}";
                var filePath = Path.GetDirectoryName(Assembly.LoadFrom(fileName).Location);
                var fileBase = Path.GetFileName(Assembly.LoadFrom(fileName).Location);

                WriteMessage($@"Guid:{REG_ACTIVESETUP}\{componentGuid}, Sate: {state}");
                // CreateSubKey opens the key when it already exists, so running install or
                // uninstall again overwrites the values in place.
                using (RegistryKey hkey = Registry.LocalMachine.CreateSubKey(REG_ACTIVESETUP + @"\" + componentGuid))
                {
                    if (state == TriState.True)
                    {
                        hkey.SetValue(null, Assembly.LoadFrom(fileName).GetCustomAttribute<AssemblyDescriptionAttribute>().Description);
                        hkey.SetValue("ComponentID", Assembly.LoadFrom(fileName).GetCustomAttribute<AssemblyProductAttribute>().Product);
                        // At logon, Windows Active Setup compares this component's Version with
                        // the copy under each user's HKCU and runs StubPath for the user when it
                        // is newer and IsInstalled is 1.
                        hkey.SetValue("IsInstalled", 1);
                        hkey.SetValue("DontAsk", 2);
                        hkey.SetValue("Locale", "*");
                        hkey.SetValue("StubPath", "\"" + Assembly.GetExecutingAssembly().Location + "\" ManageXLOpen:\"" + Path.Combine(filePath, fileBase) + "\" set" + " +log +nologo");
                        hkey.SetValue("Version", Assembly.LoadFrom(fileName).GetName().Version.ToString().Replace('.', ','));
                    }
                    else
                    {
                        // Uninstall keeps the key, clears IsInstalled and points StubPath at the
                        // unset command.
                        hkey.SetValue("IsInstalled", 0);
                        hkey.SetValue("StubPath", "\"" + Assembly.GetExecutingAssembly().Location + "\" ManageXLOpen:\"" + Path.Combine(filePath, fileBase) + "\" unset" + " +log +nologo");
                    }
                }
            }
            catch(Exception e)
            {
                hasErros = true;
                WriteException(e);
            }

            return !hasErros;
        }

        /// <summary>
        /// Manages the xl open.
        /// </summary>
        private static bool ManageXLOpen()
        {
            // This uses the same colon-splitting lookup as ConfigXLOpen; the file itself is not
            // opened, only its directory and name are used.
            var fileName = Strings.Trim(GetParamValue("ManageXLOpen", true));
            WriteMessage("Manage: " + fileName);

            var hasErros = false;
            // set adds an OPEN entry and unset removes one. With neither switch, the scan below
            // still deletes the first matching entry and adds nothing.
            TriState state = TriState.UseDefault;
            if (IsSpecified("set"))
                state = TriState.True;
            else if (IsSpecified("unset"))
                state = TriState.False;

            try
            {
                var path = Path.GetDirectoryName(fileName);
                var nameBase = Path.GetFileName(fileName);

                foreach (var excel in GetExcelApps())
                {
                    // The HKCU view follows Excel's bitness, so a 32-bit Excel on 64-bit Windows
                    // is configured in the 32-bit view; an Unknown platform also gets the 32-bit
                    // view.
                    var hkey = excel.Platform == PlatformType.x64 ? RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry64) : RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry32);
                    // The value loads the bitness-specific loader file placed beside the assembly.
                    // For example, nameBase Foo.dll gives /R "<dir>\adxloader64.Foo.dll" for
                    // 64-bit Excel.
                    var value = excel.Platform == PlatformType.x64 ? $"/R \"{Path.Combine(path, "adxloader64." + nameBase)}\"" : $"/R \"{Path.Combine(path, "adxloader." + nameBase)}\"";                   

                    WriteMessage($@"Version:{REG_ACTIVESETUP}\{excel.Version}, Sate: {state}");                                       
                    // CreateSubKey creates the Options key when this user lacks it, so set can
                    // still write its value.
                    using (RegistryKey hOptions = hkey.CreateSubKey(string.Format(REG_EXCEL, excel.Version) + @"\Options"))
                    {
                        // aIndex tracks the highest OPEN number seen before a match. It stays -1
                        // only when no OPEN value was scanned at all.
                        var aIndex = -1;
                        var found = false;
                        foreach (var valueName in hOptions.GetValueNames().Where(sv => sv.StartsWith(XL_OPEN)))
                        {
                            string cmd = hOptions.GetValueAsString(valueName);
                            // An entry matches when '.'+nameBase appears past position 1, in any
                            // case, as it does in the loader path this method writes. The first
                            // match stops the scan in either state.
                            if (cmd.IndexOf("." + nameBase, StringComparison.OrdinalIgnoreCase) > 1)
                            {
                                found = true;
                                // For set, an existing entry means nothing is written; for any
                                // other state the matching value is deleted.
                                if (state == TriState.True)
                                    break;

                                WriteMessage($@"UNSET {hOptions.Name}({hOptions.View})--->{valueName}={cmd}");
                                hOptions.DeleteValue(valueName);
                                break;
                            }

                            // The discarded TryParse result leaves index 0 on failure, so bare
                            // OPEN, or a suffix such as OPENX, counts as 0.
                            _ = int.TryParse(valueName.Substring(XL_OPEN.Length), out var index);
                            aIndex = Math.Max(index, aIndex);
                        }
                        if (state == TriState.True && !found)
                        {                            
                            // Worked example: values OPEN and OPEN1 give aIndex 1, so the new name
                            // is OPEN2. OPEN alone gives aIndex 0 and OPEN1, and no OPEN values
                            // give -1 and plain OPEN. OPEN and OPEN2 give OPEN3, so gaps are not
                            // filled.
                            var name = XL_OPEN + (aIndex == -1 ? string.Empty : (aIndex + 1).ToString());
                            WriteMessage($@"SET {hOptions.Name}({hOptions.View})--->{name}={value}");
                            hOptions.SetValue(name, value);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                hasErros = true;
                WriteException(e);
            }

            return !hasErros;
        }

        /// <summary>
        /// Gets the excel apps.
        /// </summary>
        private static IEnumerable<OfficeAppInfo> GetExcelApps()
        {
            // The full list is built eagerly and returned. Failures are logged and skipped, so the
            // caller gets whatever was found, which may be nothing.
            WriteMessage("Enumerating excel versions:");
            var rv = new List<OfficeAppInfo>(5);

            try
            {
                // On a 64-bit process both the 64- and 32-bit HKLM views are searched, so 32-bit
                // Office on 64-bit Windows is found too. The same version seen in both views
                // yields two entries, and ManageXLOpen then handles each one. A missing Office key
                // makes rootKey null, and that view is skipped.
                foreach (RegistryKey baseKey in GetRegistryViews(RegistryHive.LocalMachine))
                {
                    using (RegistryKey rootKey = baseKey.OpenSubKey(REG_OFFICE))
                    {
                        if (rootKey == null)
                            continue;

                        // Only subkey names that parse as a Version, such as 16.0, are treated as
                        // Office versions. Names like Common are skipped, and so is a bare 16,
                        // because Version needs at least two parts.
                        foreach (var subKey in rootKey.GetSubKeyNames().Where(sv => Version.TryParse(sv, out _)).Select(sv => new Version(sv)))
                        {
                            try
                            {
                                // A version without Excel\InstallRoot, or whose Path is empty or
                                // has no Excel.exe in it, is skipped.
                                var path = rootKey.OpenSubKey($@"{subKey}\Excel\InstallRoot")?.GetValueAsString("Path");
                                if (string.IsNullOrEmpty(path) || !File.Exists(Path.Combine(path, "Excel.exe")))
                                    continue;

                                var location = Path.Combine(path, "Excel.exe");
                                var info = new OfficeAppInfo
                                {
                                    Name = "Excel",
                                    Version = subKey,
                                    Location = location,                                    
                                    Platform = GetPlatformType(location),                                    
                                };
                                rv.Add(info);
                                WriteMessage(info.ToString());
                            }
                            catch (Exception e)
                            {
                                // A failure for one version is logged, and the loop moves on to
                                // the next.
                                WriteException(e);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                WriteException(e);
            }

            return rv;
        }

        #region Help Methods

        /// <summary>
        /// Determines whether this instance is X64.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance is X64; otherwise, <c>false</c>.
        /// </returns>
        private static bool IsX64 => IntPtr.Size == 8;

        /// <summary>
        /// https://devblogs.microsoft.com/oldnewthing/20170503-00/?p=96105
        /// </summary>
        private static PlatformType GetPlatformType(string filename)
        {
            // Reads the machine field of the PE header. The 32-bit value at offset 60 (0x3C) is
            // the offset of the PE signature, and +4 skips the four signature bytes to reach the
            // 16-bit machine type.
            if (!File.Exists(filename))
                return PlatformType.Unknown;

            try
            {
                using (var fStream = new FileStream(filename, FileMode.Open, FileAccess.Read))
                {
                    // Only the first 4096 bytes are read. A header offset beyond that range makes
                    // BitConverter throw, which is caught below and gives Unknown.
                    var data = new byte[4096];
                    fStream.Read(data, 0, 4096);
                    ushort peHeaderOffset = BitConverter.ToUInt16(data, BitConverter.ToInt32(data, 60) + 4);
                    // 0x014C marks an x86 image and 0x8664 an x64 image; any other machine type
                    // returns Unknown.
                    if (peHeaderOffset == 0x014c)
                        return PlatformType.x86;

                    if (peHeaderOffset == 0x8664)
                        return PlatformType.x64;
                }
            }
            catch (Exception e)
            {
                // Goes through WriteError, so only the message text is logged, and it is shown
                // only with +Errors.
                WriteError(e);
            }

            return PlatformType.Unknown;
        }

        /// <summary>
        /// Checks the privileges.
        /// </summary>
        /// <param name="abort">if set to <c>true</c> [abort].</param>
        [DebuggerStepThrough]
        private static void CheckPrivileges(bool abort = false)
        {
            // Tests whether the current token is in the Administrators role; under UAC a
            // non-elevated administrator token is not, so the warning appears.
            if (!IsUserAdministrator())
            {
                Console.WriteLine();
                // Forced, so the warning shows even without +Verbose.
                WriteWarning("You may not have sufficient privileges to perform all the actions.\r\nLog on as administrator and then retry.", true);
                Console.WriteLine();
                // Main calls this without an argument, so abort is false there and the tool
                // continues.
                if (abort)
                    Environment.Exit(0);
            }
        }

        /// <summary>
        /// Determines whether [is user administrator].
        /// </summary>
        /// <returns>
        ///   <c>true</c> if [is user administrator]; otherwise, <c>false</c>.
        /// </returns>
        [DebuggerStepThrough]
        private static bool IsUserAdministrator()
        {
            return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
        }

        /// <summary>
        /// Writes the message.
        /// </summary>
        /// <param name="message">The message.</param>
        [DebuggerStepThrough]
        private static void WriteMessage(string message, bool force = false)
        {
            // Each message is recorded whenever logging is on, shown or not; console output needs
            // +Verbose or force.
            _LogList?.Add(message);
            if (!_Verbose && !force)
                return;

            Console.ForegroundColor = ConsoleColor.White;
            Console.WriteLine(message);
            Console.ResetColor();
        }

        /// <summary>
        /// Writes the message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="left">The left.</param>
        /// <param name="top">The top.</param>
        [DebuggerStepThrough]
        private static void WriteMessage(string message, int left, int top, bool force = false)
        {
            _LogList?.Add(message);
            if (!_Verbose && !force)
                return;

            // A negative left snaps to column 0, and a negative top moves to the line above the
            // cursor, so a caller can overwrite the line just printed.
            if (left < 0)
                left = 0;

            if (top < 0)
                top = Console.CursorTop - 1;

            Console.SetCursorPosition(left, top);
            Console.ForegroundColor = ConsoleColor.White;
            Console.WriteLine(message);
            Console.ResetColor();
        }

        /// <summary>
        /// Writes the message.
        /// </summary>
        /// <param name="exception">The exception.</param>
        [DebuggerStepThrough]
        private static void WriteMessage(Exception exception, bool force = false)
        {
            // Only the exception message is passed on; WriteException is the method that also
            // writes the source and stack trace.
            WriteMessage(exception.Message, force);
        }

        /// <summary>
        /// Writes the success.
        /// </summary>
        /// <param name="message">The message.</param>
        [DebuggerStepThrough]
        private static void WriteSuccess(string message, bool force = false)
        {
            // Same gating as WriteMessage, in dark cyan.
            _LogList?.Add(message);
            if (!_Verbose && !force)
                return;

            Console.ForegroundColor = ConsoleColor.DarkCyan;
            Console.WriteLine(message);
            Console.ResetColor();
        }

        /// <summary>
        /// Writes the success.
        /// </summary>
        /// <param name="exception">The exception.</param>
        [DebuggerStepThrough]
        private static void WriteSuccess(Exception exception, bool force = false)
        {
            WriteSuccess(exception.Message, force);
        }

        /// <summary>
        /// Writes the warning.
        /// </summary>
        /// <param name="message">The message.</param>
        [DebuggerStepThrough]
        private static void WriteWarning(string message, bool force = false)
        {
            // Same gating as WriteMessage, in yellow; CheckPrivileges forces it.
            _LogList?.Add(message);
            if (!_Verbose && !force)
                return;

            Console.ForegroundColor = ConsoleColor.Yellow;
            Console.WriteLine(message);
            Console.ResetColor();
        }

        /// <summary>
        /// Writes the warning.
        /// </summary>
        /// <param name="exception">The exception.</param>
        [DebuggerStepThrough]
        private static void WriteWarning(Exception exception, bool force = false)
        {
            WriteWarning(exception.Message, force);
        }

        /// <summary>
        /// Writes the exception.
        /// </summary>
        /// <param name="exception">The exception.</param>
        [DebuggerStepThrough]
        private static void WriteException(Exception exception, bool force = false)
        {
            // A null exception is dropped entirely, not even logged. Otherwise the source, message
            // and stack trace are logged and, with +Errors or force, written in red.
            var message = exception == null ? null : $"{Environment.NewLine}{exception.Source}: {exception.Message}{Environment.NewLine}{exception.StackTrace}{Environment.NewLine}";
            if (message is null)
                return;

            _LogList?.Add(message);
            if (!_ShowErrors && !force)
                return;

            Console.ForegroundColor = ConsoleColor.Red;
            Console.Write($"{Environment.NewLine}{exception.Source}: {exception.Message}{Environment.NewLine}{exception.StackTrace}{Environment.NewLine}");
            Console.ResetColor();
        }

        /// <summary>
        /// Writes the error.
        /// </summary>
        /// <param name="message">The message.</param>
        [DebuggerStepThrough]
        private static void WriteError(string message, bool force = false)
        {
            // Error text is always logged but shown only with +Errors or force, so Main's closing
            // error line prints nothing to the screen by default.
            _LogList?.Add(message);
            if (!_ShowErrors && !force)
                return;

            Console.ForegroundColor = ConsoleColor.Red;
            Console.WriteLine(message);
            Console.ResetColor();
        }

        /// <summary>
        /// Writes the error.
        /// </summary>
        /// <param name="exception">The exception.</param>
        [DebuggerStepThrough]
        private static void WriteError(Exception exception, bool force = false)
        {
            WriteError(exception.Message, force);
        }

        /// <summary>
        /// Saves the log.
        /// </summary>
        [DebuggerStepThrough]
        private static void SaveLog()
        {
            if (_LogList == null)
                return;

            try
            {
                // Appends to <exe name><random number>.log in the temp folder, so each run usually
                // writes a new file; with the +log StubPath this leaves a per-user trace of
                // ManageXLOpen. Any write failure is ignored.
                File.AppendAllLines(Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().Location) + new Random().Next() + ".log"), _LogList);
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Yields base keys lazily: a 64-bit process gets the 64-bit and then the 32-bit view, and
        /// a 32-bit process gets only its default view.
        /// </summary>
        private static IEnumerable<RegistryKey> GetRegistryViews(RegistryHive hive)
        {
            if (IsX64)
            {
                yield return RegistryKey.OpenBaseKey(hive, RegistryView.Registry64);
                yield return RegistryKey.OpenBaseKey(hive, RegistryView.Registry32);
            }
            else
            {
                yield return RegistryKey.OpenBaseKey(hive, RegistryView.Default);
            }
        }

        private static bool Exists(this RegistryKey source, string key)
        {
            // Opens the key read-only just to test that it exists, and closes the handle at once.
            RegistryKey regkey = source.OpenSubKey(key, false);
            var rvalue = regkey != null;
            regkey?.Close();
            return rvalue;
        }

        /// <summary>
        /// REG_BINARY data arrives as byte[], which VarType reports as Array|Byte, and is decoded
        /// as UTF-8. Other data goes through Convert.ToString, and a missing value gives
        /// defaultValue.
        /// </summary>
        private static string GetValueAsString(this RegistryKey registryKey, string name, string defaultValue = null)
        {
            object v = registryKey.GetValue(name, defaultValue);
            return v != null
                ? (Information.VarType(v) != (VariantType.Array | VariantType.Byte) ? Convert.ToString(v) : Encoding.UTF8.GetString((byte[])v))
                : defaultValue;
        }

        /// <summary>
        /// Falls back to defaultValue when the stored number lies outside min..max; for example, 7
        /// with the range 0..5 gives the default.
        /// </summary>
        private static int GetValueAsInteger(this RegistryKey registryKey, string name, int min, int max, int defaultValue)
        {
            var value = registryKey.GetValueAsInteger(name, defaultValue);
            return value >= min && value <= max ? value : defaultValue;
        }

        private static int GetValueAsInteger(this RegistryKey registryKey, string name, int defaultValue = 0)
        {
            // Numeric strings are accepted too, so a REG_SZ holding 42 gives 42; non-numeric data
            // gives defaultValue.
            object v = registryKey.GetValue(name, defaultValue);
            return v != null && Information.IsNumeric(v) ? Convert.ToInt32(Conversion.Val(v)) : defaultValue;
        }

        private static double GetValueAsDouble(this RegistryKey registryKey, string name, double min, double max, double defaultValue)
        {
            // Same range rule as the integer version, applied to the parsed double.
            var value = registryKey.GetValueAsDouble(name, defaultValue);
            return value >= min && value <= max ? value : defaultValue;
        }

        private static double GetValueAsDouble(this RegistryKey registryKey, string name, double defaultValue = 0)
        {
            object v = registryKey.GetValue(name, defaultValue);
            return v != null && Information.IsNumeric(v) ? Convert.ToDouble(Conversion.Val(v)) : defaultValue;
        }

        private static bool GetValueAsBoolean(this RegistryKey registryKey, string name, bool defaultValue = false)
        {
            object v = registryKey.GetValue(name, defaultValue);
            if (v == null)
                return defaultValue;

            // Numbers 0 and 1 map directly, as do the strings True and False in any case. Anything
            // else goes to Convert.ToBoolean, so a DWORD of 2 gives true.
            if (Information.IsNumeric(v))
            {
                var nValue = Convert.ToInt32(Conversion.Val(v));
                if (nValue == 0)
                    return false;
                if (nValue == 1)
                    return true;
            }
            else
            {
                if (string.Compare(Convert.ToString(v), bool.TrueString, StringComparison.OrdinalIgnoreCase) == 0)
                    return true;
                if (string.Compare(Convert.ToString(v), bool.FalseString, StringComparison.OrdinalIgnoreCase) == 0)
                    return false;
            }

            return Convert.ToBoolean(v);
        }

        private static DateTime GetValueAsDateTime(this RegistryKey registryKey, string name, DateTime defaultValue = default, string cultureName = null)
        {
            object v = registryKey.GetValue(name, defaultValue);
            if (v == null)
                return defaultValue;

            DateTime rValue;
            try
            {
                // With no culture given, en-GB (day-first) is tried with AssumeLocal, then the
                // thread's current culture. If neither parses, or the culture name is not valid,
                // defaultValue is returned.
                if (string.IsNullOrEmpty(Strings.Trim(cultureName)))
                    cultureName = "en-GB";
                if (!DateTime.TryParse(Convert.ToString(v), new System.Globalization.CultureInfo(cultureName, true), System.Globalization.DateTimeStyles.AssumeLocal, out rValue) && !DateTime.TryParse(Convert.ToString(v), new System.Globalization.CultureInfo(Thread.CurrentThread.CurrentCulture.Name, true), System.Globalization.DateTimeStyles.None, out rValue))
                    rValue = defaultValue;
            }
            catch
            {
                rValue = defaultValue;
            }

            return rValue;
        }

        private static RegistryKey TryOpenSubKey(this RegistryKey registryKey, string name, bool writable)
        {
            try
            {
                // Any exception from OpenSubKey, such as access denied, is logged and turned into
                // null, so callers only need to test for null.
                return registryKey.OpenSubKey(name, writable);
            }
            catch (Exception e)
            {
                WriteException(e);
                return null;
            }
        }

        private static bool TryDeleteSubKeyTree(this RegistryKey registryKey, string key)
        {
            try
            {
                // Returns true only when the key existed and its tree was deleted; a missing key,
                // or any exception, gives false.
                if (registryKey.Exists(key))
                {
                    registryKey.DeleteSubKeyTree(key, false);
                    return true;
                }
            }
            catch (ArgumentException)
            {
                WriteWarning(@"Key does not exist '" + key + "'");
            }
            catch(Exception e)
            {
                WriteException(e);
            }
            return false;
        }

        /// <summary>
        /// Switchs O ff.
        /// </summary>
        /// <param name="param">The param.</param>
        [DebuggerStepThrough]
        private static bool IsOff(string param)
        {
            // Exact, case-insensitive match of '-' plus the name.
            return _Params.Contains(@"-" + param, StringComparer.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// Switchs O n.
        /// </summary>
        /// <param name="param">The param.</param>
        [DebuggerStepThrough]
        private static bool IsOn(string param)
        {
            // Exact, case-insensitive match of '+' plus the name; Main builds every switch flag
            // from this.
            return _Params.Contains(@"+" + param, StringComparer.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// Determines whether the specified param is specified.
        /// </summary>
        /// <param name="param">The param.</param>
        [DebuggerStepThrough]
        private static bool IsSpecified(string param)
        {
            // Whole-argument match, so install matches only an argument that is exactly install,
            // in any case.
            return _Params.Contains(param, StringComparer.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// Determines whether the specified param is specified.
        /// </summary>
        /// <param name="param">The param.</param>
        /// <param name="partial">if set to <c>true</c> [partial].</param>
        [DebuggerStepThrough]
        private static bool IsSpecified(string param, bool partial)
        {
            // With partial, InStr == 1 means the argument starts with param (text compare,
            // 1-based), so ConfigXLOpen:x matches ConfigXLOpen.
            return partial ? _Params.Any(sc => Strings.InStr(sc, param, CompareMethod.Text) == 1) : _Params.Contains(param, StringComparer.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// Gets the path value.
        /// </summary>
        /// <param name="param">The param.</param>
        [DebuggerStepThrough]
        private static string GetPathValue(string param)
        {
            var rValue = GetParamValue(param);
            // An empty or absent value gives null; any other value is made absolute against the
            // current directory.
            return string.IsNullOrEmpty(rValue) ? null : Path.GetFullPath(rValue);
        }

        /// <summary>
        /// Gets the path value.
        /// </summary>
        /// <param name="param">The param.</param>
        /// <param name="partial">if set to <c>true</c> [partial].</param>
        [DebuggerStepThrough]
        private static string GetPathValue(string param, bool partial)
        {
            var rValue = GetParamValue(param, partial);
            return string.IsNullOrEmpty(rValue) ? null : Path.GetFullPath(rValue);
        }
        /// <summary>
        /// Gets the param value.
        /// </summary>
        /// <param name="param">The param.</param>
        [DebuggerStepThrough]
        private static string GetParamValue(string param)
        {
            // Returns the rest of the first argument that starts with param, or null when none
            // does. For example, param Out: and argument Out:C:\a give C:\a.
            return _Params.Where(sc => Strings.InStr(sc, param, CompareMethod.Text) == 1).Select(sc => Strings.Mid(sc, Strings.Len(param) + 1)).FirstOrDefault();
        }

        /// <summary>
        /// Gets the param value.
        /// </summary>
        /// <param name="param">The param.</param>
        /// <param name="partial">if set to <c>true</c> [partial].</param>
        [DebuggerStepThrough]
        private static string GetParamValue(string param, bool partial)
        {
            if (!partial)
                return GetParamValue(param);

            // Only the first argument starting with param is used. Its value begins after the
            // first colon, so in ManageXLOpen:C:\x\a.dll the drive colon stays in the value.
            foreach (var value in _Params.Where(sc => Strings.InStr(sc, param, CompareMethod.Text) == 1))
            {
                var pos = Strings.InStr(value, ":");
                // Without a colon the text after param is used, so ManageXLOpenfoo gives foo.
                return pos > 0 ? Strings.Mid(value, pos + 1) : Strings.Mid(value, Strings.Len(param) + 1);
            }

            return null;
        }
        #endregion
    }

    /// <summary>
    /// Result of GetPlatformType: Unknown covers a missing or unreadable file and any machine type
    /// not handled there.
    /// </summary>
    internal enum PlatformType
    {
        Unknown,
        x86,
        x64
    }
}
