/*
 * Runs as a console tool that repairs, cleans and reconfigures an installed desktop product on
 * Windows. Main reads the switches once into static fields, runs every requested command in the
 * fixed order of its checks, and turns their true/false results into exit code 0 or 1. Shared
 * state is the argument list, the _Acronym that selects registry roots and file lists, the output
 * flags, an optional log list and lazily cached Bin and App folders, so _Params and _Acronym must
 * be set before any helper runs. Commands work through the registry, tools such as regasm,
 * regsvr32 and regedit, late-bound calls into the product's own assemblies, and the MSI and shell
 * file APIs. The clean commands share one pattern: open keys writable only outside simulation, log
 * each match, delete, flush, and carry on after a failure while remembering it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Threading;
using System.Runtime.InteropServices;
using System.Globalization;
using System.Xml;
using System.IO;
using System.Diagnostics;
using System.Resources;
using System.Security.Principal;
using System.Reflection;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic.FileIO;
using Microsoft.Win32;

namespace ObteTo.Gdm.Install
{
	/// <summary>
	/// Provides GDM installation support and utility functionalities.
	/// </summary>
	static class GdmInstall
	{
		/// <summary>
		/// Resource table read by the LoadResString overloads. Lookups go through GetObject and an
		/// 'as' cast, so a key with no entry, or an entry of another type, comes back as null
		/// instead of throwing.
		/// </summary>
		private static readonly ResourceManager _Resources = new ResourceManager("ObteTo.Gdm.Install.Properties.Resources", typeof(GdmInstall).Assembly);

		/// <summary>
		/// Command-line arguments, assigned first thing in Main. Every IsOn, IsSpecified,
		/// GetParamValue and GetPathValue call reads this collection, so none of them may run
		/// before Main sets it.
		/// </summary>
		private static ReadOnlyCollection<string> _Params;
		/// <summary>
		/// Stays null unless +Logging or +Log is given. Each Write* helper appends only when it is
		/// non-null, and SaveLog writes it out just before the process exits.
		/// </summary>
		private static List<string> _LogList;
		/// <summary>
		/// Product acronym taken from the Acronym: argument, with GDM6_APP as the default. It
		/// chooses the registry roots, the add-in assembly name, the backup fallbacks and the file
		/// list in GetRegistrableFiles.
		/// </summary>
		private static string _Acronym;

		/// <summary>
		/// Switches set once in Main. _ShowErrors gates WriteError and WriteException, and _Verbose
		/// gates the other writers. _Progress hides the cursor and rewrites percentage lines in
		/// place, and _Simulate opens registry keys read-only and skips every delete while still
		/// listing what would go.
		/// </summary>
		private static bool _ShowErrors = false;
		private static bool _Verbose = false;
		private static bool _Logging = false;
		private static bool _Progress = false;
		private static bool _Simulate = false;

		/// <summary>
		/// Caches filled on first use by BinFolder and AppFolder. Once non-null they are returned
		/// unchanged for the rest of the run, so later changes to arguments or registry do not move
		/// them.
		/// </summary>
		private static string _BinFolder;
		private static string _AppFolder;

		/// <summary>
		/// Acronyms compared case-insensitively against _Acronym to pick per-product behaviour; any
		/// other acronym falls into the generic or empty branches.
		/// </summary>
		private const string GDM6_APP = "GDM6";
		private const string GCB6_APP = "GCB6";

		private const int SHCNE_ASSOCCHANGED = 134217728;
		private const int SHCNF_IDLIST = 0;
		private const int HWND_BROADCAST = 65535;
		private const int WM_SETTINGCHANGE = 26;
		private const int SMTO_ABORTIFHUNG = 2;

		/// <summary>
		/// Operation codes stored in SHFILEOPSTRUCT.wFunc by the shell file-operation wrappers near
		/// the end of the class.
		/// </summary>
		private const int FO_MOVE = 1;
		private const int FO_COPY = 2;
		private const int FO_DELETE = 3;

		private const int FF_NONE = 0;
		private const int FF_HIDE_SERVER = 1;
		private const int FF_HIDE_SECURITY = 2;
		private const int FF_HIDE_AUDITING = 4;
		private const int FF_BYPASS_PROXY = 8;

		/// <summary>
		/// Supplies the owner window handle placed in each SHFILEOPSTRUCT before the shell call.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "GetActiveWindow", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
		private static extern IntPtr GetActiveWindow();

		/// <summary>
		/// The ANSI entry point is bound with an ANSI character set, so the path strings in
		/// SHFILEOPSTRUCT are marshaled as single-byte text.
		/// </summary>
		[DllImport("shell32.dll", EntryPoint = "SHFileOperationA", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
		private static extern int SHFileOperation(ref SHFILEOPSTRUCT lpFileOp);

		/// <summary>
		/// Returns the install state of a product code; MsiIsProductInstalled treats every result
		/// except Unknown as installed.
		/// </summary>
		[DllImport("msi.dll", EntryPoint = "MsiQueryProductState")]
		private static extern MsiInstallState MsiQueryProductState(string szProduct);

		/// <summary>
		/// Fills lpValueBuf with a named product property. pcchValue carries the buffer size in and
		/// the value length out, and a non-zero return signals failure. MsiGetAssignmentType reads
		/// the AssignmentType property through it.
		/// </summary>
		[DllImport("msi.dll", EntryPoint = "MsiGetProductInfo")]
		private static extern int MsiGetProductInfo(string product, string property, StringBuilder lpValueBuf, ref int pcchValue);

		/// <summary>
		/// Base key for every product path below. These properties are evaluated on each access, so
		/// they always follow the _Acronym that Main assigned.
		/// </summary>
		private static string REG_ROOT => "Software\\ObteTo";

		/// <summary>
		/// Fixed older-version root that does not depend on the acronym; CopyServers falls back to
		/// it when the previous version has no Servers key.
		/// </summary>
		private static string REG_ROOT4 => REG_ROOT + "\\GDM4";

		/// <summary>
		/// Previous-version root built from the first three characters of the acronym plus '5', so
		/// GCB6_APP yields REG_ROOT + "\\GCB5". An acronym shorter than three characters makes
		/// Substring throw.
		/// </summary>
		private static string REG_ROOT5 => REG_ROOT + "\\" + _Acronym.Substring(0, 3) + "5";

		/// <summary>
		/// Current-version root, REG_ROOT + "\\GDM6" with the default acronym. Servers, Settings,
		/// StateInfo, Locations, Plugins and Monitors all hang under it.
		/// </summary>
		private static string REG_ROOT6 => REG_ROOT + "\\" + _Acronym;

		/// <summary>
		/// Plugin and monitor subkeys exist in both HKCU and HKLM, and each holds the DWORD Flags
		/// value written by the enable and disable commands.
		/// </summary>
		private static string REG_PLUGINS => REG_ROOT6 + "\\Plugins";

		private static string REG_MONITORS => REG_ROOT6 + "\\Monitors";

		/// <summary>
		/// The application entry point.
		/// </summary>
		static void Main(String[] args)
		{
			// Captured before any switch test below, since all of them read _Params.
			_Params = new ReadOnlyCollection<String>(args);

			// IsOn matches whole arguments that carry a leading '+', ignoring case, so '+err'
			// turns error output on but 'err' alone does not. Each switch has a long and a short
			// spelling.
			_ShowErrors = IsOn("Errors") || IsOn("Err");
			_Verbose = IsOn("Verbose") || IsOn("Verb");
			_Logging = IsOn("Logging") || IsOn("Log");
			_Simulate = IsOn("Simulate") || IsOn("Sim");
			// Progress lines rewrite the previous console line. That only works on a real console
			// and would interleave with verbose output, hence both conditions.
			_Progress = !_Verbose && !Console.IsOutputRedirected;

			// GetParamValue matches by prefix, so 'Acronym:GCB6' yields 'GCB6'. A missing or blank
			// value falls back to GDM6_APP.
			_Acronym = GetParamValue("Acronym:");
			if (string.IsNullOrWhiteSpace(_Acronym))
				_Acronym = GDM6_APP;

			// The banner is suppressed with +NoLogo.
			if (!IsOn("NoLogo"))
			{
				ShowAppInfo();
			}
			// From here on every Write* call is recorded; the banner above goes straight to the
			// console and is never logged.
			if (_Logging)
			{
				_LogList = new List<string>(100);
			}
			// Only warns when the process is not elevated. Passing false lets the run continue, so
			// commands that need to write HKLM or HKCR then fail one by one and report their own
			// errors.
			CheckPrivileges(false);

			// Help appears for an empty command line or any argument starting with Help or /?. The
			// partial match means 'Help' already covers 'Help+'. showedHelp prevents a second help
			// print when no command is recognised afterwards.
			bool showedHelp = false;
			if ((_Params.Count == 0) || IsSpecified("Help", true) || IsSpecified("Help+", true) || IsSpecified("/?", true) || IsSpecified("/?+", true))
			{
				ShowHelp();
				showedHelp = true;
			}
			if ((_Params.Count > 0))
			{
				// Commands run in the order of the checks below, not the order given, so
				// 'RestoreReg BackupReg' still backs up first and restores second. Every requested
				// command runs even after an earlier one failed; error only records that one did.
				try
				{
					// count is how many commands ran; error is set by any command that returned
					// false.
					int count = 0;
					bool error = false;

					// Checks without a second argument need the whole argument to match. Checks
					// passing true accept a prefix, so 'EnablePlugins:a,b' or 'Config:c.xml' still
					// match and carry their values to the command.
					if (IsSpecified("BackupRegistry") || IsSpecified("BackupReg"))
					{
						if (!BackupRegistry()) error = true;
						count++;
					}
					if (IsSpecified("RestoreRegistry") || IsSpecified("RestoreReg"))
					{
						if (!RestoreRegistry()) error = true;
						count++;
					}
					if (IsSpecified("ImportRegistry", true) || IsSpecified("ImportReg", true))
					{
						if (!ImportRegistry()) error = true;
						count++;
					}
					if (IsSpecified("DeleteStateInfo") || IsSpecified("DeleteState"))
					{
						if (!DeleteStateInfo()) error = true;
						count++;
					}
					if (IsSpecified("ClearServiceStore"))
					{
						if (!ClearServiceStore()) error = true;
						count++;
					}
					if (IsSpecified("ProductInfo", true))
					{
						if (!ProductInfo()) error = true;
						count++;
					}
					if (IsSpecified("EnablePlugins", true))
					{
						if (!EnablePlugins()) error = true;
						count++;
					}
					if (IsSpecified("DisablePlugins", true))
					{
						if (!DisablePlugins()) error = true;
						count++;
					}

					if (IsSpecified("EnableMonitors", true))
					{
						if (!EnableMonitors()) error = true;
						count++;
					}
					if (IsSpecified("DisableMonitors", true))
					{
						if (!DisableMonitors()) error = true;
						count++;
					}

					if (IsSpecified("RegisterAddIns", true))
					{
						if (!RegisterAddIns()) error = true;
						count++;
					}
					if (IsSpecified("UnregisterAddIns", true))
					{
						if (!UnregisterAddIns()) error = true;
						count++;
					}

					if (IsSpecified("RegisterScripting", true))
					{
						if (!RegisterScripting()) error = true;
						count++;
					}
					if (IsSpecified("UnregisterScripting", true))
					{
						if (!UnregisterScripting()) error = true;
						count++;
					}

					// CleanInstall itself runs CleanTypes, CleanFileTypes, CleanAddIns,
					// CleanInstallCache and ResolveFonts, so naming those as well makes them run a
					// second time afterwards.
					if (IsSpecified("CleanInstall"))
					{
						if (!CleanInstall()) error = true;
						count++;
					}
					if (IsSpecified("CleanTypes"))
					{
						if (!CleanTypes()) error = true;
						count++;
					}
					if (IsSpecified("CleanFileTypes"))
					{
						if (!CleanFileTypes()) error = true;
						count++;
					}
					if (IsSpecified("ResolveFonts"))
					{
						if (!ResolveFonts()) error = true;
						count++;
					}
					if (IsSpecified("CleanScriptingCache"))
					{
						if (!CleanScriptingCache()) error = true;
						count++;
					}
					if (IsSpecified("CleanAddIns", true))
					{
						if (!CleanAddIns()) error = true;
						count++;
					}
					if (IsSpecified("CleanInstallCache"))
					{
						if (!CleanInstallCache()) error = true;
						count++;
					}

					// When combined, CleanVba, RegisterVba and RepairVba run in this order, and
					// RepairVba cleans once more before it registers.
					if (IsSpecified("CleanVba", true))
					{
						if (!CleanVba()) error = true;
						count++;
					}
					if (IsSpecified("RegisterVba", true))
					{
						if (!RegisterVba()) error = true;
						count++;
					}
					if (IsSpecified("RepairVba", true))
					{
						if (!RepairVba()) error = true;
						count++;
					}
					if (IsSpecified("Config", true))
					{
						if (!Configure()) error = true;
						count++;
					}
					if (IsSpecified("CopyStore", true))
					{
						if (!CopyStore()) error = true;
						count++;
					}
					if (IsSpecified("CopyServers", true))
					{
						if (!CopyServers()) error = true;
						count++;
					}
					if (IsSpecified("BuildScriptingCache"))
					{
						if (!BuildScriptingCache()) error = true;
						count++;
					}
					// FixComErrors repeats CleanVba, RegisterVba and RegisterScripting, so naming
					// it together with those commands repeats their work.
					if (IsSpecified("FixComErrors") || IsSpecified("FixCom"))
					{
						if (!FixComErrors()) error = true;
						count++;
					}

					// Exit code is 0 when every command succeeded and 1 when any returned false.
					// The log is saved on both paths before Environment.Exit ends the process.
					// Arguments that matched no command and were no help request print help
					// instead.
					if (count > 0)
					{
						if (!error)
						{
							Console.WriteLine();
							SaveLog();

							Environment.Exit(0);
						}
						else
						{
							WriteError("There were errors/warnings performing the specified command(s).");

							SaveLog();

							Console.WriteLine();
							Environment.Exit(1);
						}
					}
					else if (!showedHelp)
						ShowHelp();
				}
				catch (Exception ex)
				{
					// An exception escaping a command is logged with its stack trace, shown only
					// with +Errors, and mapped to exit code 1. Commands after the failing one in
					// the fixed order do not run.
					WriteException(ex);
					WriteError("There were errors/warnings performing the specified command(s).");

					SaveLog();

					Console.WriteLine();
					Environment.Exit(1);
				}
			}

			// Reached only when help was shown or nothing matched, and always exits with 0.
			Environment.Exit(0);
		}

		[DebuggerStepThrough()]
		private static void ShowHelp()
		{
			// Builds the whole help text and writes it in one call. The number of tabs varies per
			// line to make up for the length of each command name, so the descriptions line up.
			var sb = new StringBuilder(512);

			sb.AppendLine("Commands:\r\n");

			sb.AppendLine(string.Format("{0}ProductInfo{1}{1}{1}{1}Displays installed product details.", Strings.Space(3), "\t"));

			sb.AppendLine();
			sb.AppendLine(Strings.Space(3) + "EnablePlugins[:<plugin[,...]>]\tEnables all or the specified plugins.");
			sb.AppendLine(Strings.Space(3) + "DisablePlugins[:<plugin[,...]>]\tDisables all or the specified plugins.");
			sb.AppendLine();

			sb.AppendLine(Strings.Space(3) + "EnableMonitors[:<plugin[,...]>]\tEnables all or the specified monitors.");
			sb.AppendLine(Strings.Space(3) + "DisableMonitors[:<plugin[,...]>]\tDisables all or the specified monitors.");
			sb.AppendLine();

			sb.AppendLine(string.Format("{0}RegisterAddIns{1}{1}{1}Registers office add-ins.", Strings.Space(3), "\t"));
			sb.AppendLine(string.Format("{0}UnregisterAddIns{1}{1}{1}Unregisters office add-ins.", Strings.Space(3), "\t"));
			sb.AppendLine();

			sb.AppendLine(string.Format("{0}RegisterScripting{1}{1}{1}Registers standalone scripting engines.", Strings.Space(3), "\t"));
			sb.AppendLine(string.Format("{0}UnregisterScripting{1}{1}{1}Unregisters standalone scripting engines.", Strings.Space(3), "\t"));
			sb.AppendLine();

			sb.AppendLine(string.Format("{0}RegisterVba[:<bin>]{1}{1}{1}Registers scripting type libraries.", Strings.Space(3), "\t"));
			sb.AppendLine(string.Format("{0}RepairVba[:<bin>]{1}{1}{1}Repairs and fixes scripting errors.", Strings.Space(3), "\t"));
			sb.AppendLine(string.Format("{0}CleanVba[:<bin>]{1}{1}{1}Cleans all traces of scripting registration entries.", Strings.Space(3), "\t"));
			sb.AppendLine(string.Format("{0}FixComErrors[:<bin>]{1}{1}{1}Fixes all COM related registration issues.", Strings.Space(3), "\t"));
			sb.AppendLine();

			sb.AppendLine(string.Format("{0}Config:<file>{1}{1}{1}Configures all the settings in the config file.", Strings.Space(3), "\t"));
			sb.AppendLine("\t\t\t\t\tusage: Config:\"C:\\Config.xml\"");
			sb.AppendLine();

			sb.AppendLine(string.Format("{0}DeleteStateInfo/DeleteState{1}{1}Deletes UI state information.", Strings.Space(3), "\t"));
			sb.AppendLine(string.Format("{0}BuildScriptingCache{1}{1}{1}Builds/rebuilds intellisense cache for scripting engines.", Strings.Space(3), "\t"));
			sb.AppendLine();

			// Extended commands are listed only for an exact Help+ or /?+. Plain Help hides the
			// registry, store and clean commands, although Main accepts them either way.
			if (IsSpecified("Help+") || IsSpecified("/?+"))
			{
				sb.AppendLine("Extended Commands:\r\n");

				sb.AppendLine(string.Format("{0}BackupRegistry/BackupReg{1}{1}Backups the {2} registry hive.", Strings.Space(3), "\t", _Acronym));
				sb.AppendLine(string.Format("{0}RestoreRegistry/RestoreReg{1}{1}Restores the {2} registry hive form the backup.", Strings.Space(3), "\t", _Acronym));
				sb.AppendLine(string.Format("{0}ImportRegistry/ImportReg{1}{1}Imports registry settings from the specified file.", Strings.Space(3), "\t"));
				sb.AppendLine("\t\t\t\t\tusage: ImportReg:\"C:\\registry.xml\"");
				sb.AppendLine();

				sb.AppendLine(string.Format("{0}CopyStore{1}{1}{1}{1}Copies and migrates contents of GDM3/4/5 store to GDM6.", Strings.Space(3), "\t"));
				sb.AppendLine(string.Format("{0}CopyServers{1}{1}{1}{1}Copies GDM3/4/5 server registrations to GDM6.", Strings.Space(3), "\t"));
				sb.AppendLine(string.Format("{0}ClearServiceStore{1}{1}{1}Clears service store cache.", Strings.Space(3), "\t"));
				sb.AppendLine();

				sb.AppendLine(string.Format("{0}CleanInstall{1}{1}{1}{1}Cleans installations.", Strings.Space(3), "\t"));
				sb.AppendLine(string.Format("{0}CleanTypes{1}{1}{1}{1}Cleans all traces of types.", Strings.Space(3), "\t"));
				sb.AppendLine(string.Format("{0}CleanScriptingCache{1}{1}{1}Cleans all scripting cache libraries.", Strings.Space(3), "\t"));
				sb.AppendLine(string.Format("{0}ResolveFonts{1}{1}{1}{1}Resolves fonts issue.", Strings.Space(3), "\t"));
				sb.AppendLine();
			}

			// Only the error and verbose switches are described here; the other '+' switches and
			// the Acronym:, Bin: and App: values are read by Main and the folder helpers without
			// being listed.
			sb.AppendLine("Options:\r\n");
			sb.AppendLine(string.Format("{0}+Error/+Err{1}{1}{1}{1}Displays error messages.", Strings.Space(3), "\t"));
			sb.AppendLine(string.Format("{0}+Verbose/+Verb{1}{1}{1}Displays information and warning messages.", Strings.Space(3), "\t"));
			sb.AppendLine();

			Console.Write(sb.ToString());
		}

		private static void ShowAppInfo()
		{
			Console.ForegroundColor = ConsoleColor.Green;
			// The version comes from the executing assembly; the null-conditional leaves just the
			// label when the assembly name carries no version.
			Console.WriteLine("Veldelia Installer Support Version " + Assembly.GetExecutingAssembly().GetName().Version?.ToString());
			Console.ForegroundColor = ConsoleColor.DarkGray;
			Console.WriteLine("Copyright (C) {0} Ixdevia. All rights reserved.", DateTime.Today.Year);
			Console.ResetColor();
			Console.WriteLine();
		}

		private static bool Configure()
		{
			// The text after the first ':' of the first argument starting with 'Config' becomes an
			// absolute path, so 'Config:c.xml' run from D:\w gives D:\w\c.xml. A missing file
			// means nothing to do and counts as success.
			string filename = Strings.Trim(GetPathValue("Config", true));
			if (!File.Exists(filename))
				return true;

			bool hasErrors = false;
			try
			{
				var doc = new XmlDocument();
				// Load throws on malformed XML; that is caught below and turns into a failed
				// command.
				doc.Load(filename);

				// Only a document whose first child node is named 'configuration' is processed;
				// otherwise the method returns true without changes. The server section is then
				// found anywhere in the document through //serverinfo.
				if (string.CompareOrdinal(doc.ChildNodes[0].Name, "configuration") == 0)
				{
					{
						WriteMessage("Configuring server registrations...");

						if (!ConfigureServer(doc.SelectSingleNode("//serverinfo")))
							hasErrors = true;
					}
				}
			}
			catch (Exception ex)
			{
				hasErrors = true;
				WriteException(ex);
			}

			return !hasErrors;
		}

		private static bool ConfigureServer(XmlNode serverInfo)
		{
			// A document without a serverinfo element has nothing to register, which is not an
			// error.
			if (serverInfo == null)
				return true;

			//'-----------------------
			//'* Server Registrations
			//'-----------------------
			var sb = new StringBuilder(512);
			// Builds one query-style registration string: server address, then name, then optional
			// credential, proxy and option parts. GetNodeValue trims text and treats blank text as
			// missing, so empty elements take the defaults given here.
			sb.Append(GetNodeValue(serverInfo, "server", "http://localhost:80"));
			sb.Append("?name=" + GetNodeValue(serverInfo, "name", "Local"));
			// Credential text is trimmed; a username of only spaces counts as no username, and no
			// credential part is appended.
			string username = Strings.Trim(GetNodeValue(serverInfo, "username"));
			string password = Strings.Trim(GetNodeValue(serverInfo, "password"));
			if (!string.IsNullOrEmpty(username))
			{
				sb.Append("&username=" + username);
				// A username without a password gets the lower-cased username as its password, so
				// username 'Ops' and no password append '&username=Ops&password=ops'.
				sb.Append("&password=" + (string.IsNullOrEmpty(password) ? username.ToLower() : password));
			}
			string proxyServer = Strings.Trim(GetNodeValue(serverInfo, "proxyserver"));
			// Conversion.Val reads the leading number, so '8080x' gives 8080 and text like 'none'
			// gives 0. The proxy pair is appended only when there is both a server name and a
			// positive port.
			int proxyPort = Convert.ToInt32(Conversion.Val(GetNodeValue(serverInfo, "proxyport")));
			if (!string.IsNullOrEmpty(proxyServer) && proxyPort > 0)
			{
				sb.Append("&proxyserver=" + proxyServer);
				sb.Append("&proxyport=" + proxyPort.ToString());
			}
			string options = Strings.Trim(GetNodeValue(serverInfo, "options"));
			// Options are appended only when the text is numeric, so '3' appends '&options=3' and
			// 'fast' appends nothing.
			if (!string.IsNullOrEmpty(options) && Information.IsNumeric(options))
			{
				sb.Append("&options=" + Convert.ToInt32(Conversion.Val(options)).ToString());
			}

			try
			{
				// The dialogs assembly is loaded from BinFolder, its manager is created by type
				// name, and SetFirstServer is called late-bound with the built string. A missing
				// assembly is skipped quietly and the method still returns true.
				string path = Path.Combine(BinFolder, "ObteTo.Gdm.Dialogs.dll");
				if (File.Exists(path))
				{
					try
					{
						object dialogs = Assembly.LoadFrom(path).CreateInstance("ObteTo.Gdm.Dialogs.DialogsManager", false);
						Interaction.CallByName(dialogs, "SetFirstServer", CallType.Method, sb.ToString());
					}
					catch (Exception ex)
					{
						// Failures inside the late-bound call are logged but leave the result
						// true; only an exception from the outer block, such as resolving
						// BinFolder, makes the method return false.
						WriteException(ex);
					}
				}
			}
			catch (Exception ex)
			{
				WriteException(ex);
				return false;
			}

			return true;
		}

		private static bool ProductInfo()
		{
			bool error = false;
			try
			{
				bool exists = false;
				// Each of the four product families is checked with the code that matches the
				// process bitness, where IntPtr.Size 8 selects the 64-bit code. A found product
				// prints its name and install mode.
				WriteMessage("Checking for Installed products...", true);

				// GDM PerMachine x64: {3B14A008-A82B-4904-B2D3-A3AD05042D6E}
				// GDM PerMachine x86: {32D23686-B831-4DFF-AF27-68A4B82DE03E}
				string strGdmCode = IntPtr.Size == 8 ? "{3B14A008-A82B-4904-B2D3-A3AD05042D6E}" : "{32D23686-B831-4DFF-AF27-68A4B82DE03E}";
				WriteMessage("Checking..." + strGdmCode, true);
				if (MsiIsProductInstalled(strGdmCode))
				{
					var guid = new Guid(strGdmCode);
					// MsiGetAssignmentType returns Unknown when the property cannot be read, and
					// Unknown differs from PerMachine, so such a product is shown as Per-User.
					bool perMachine = !guid.Equals(Guid.Empty) && MsiGetAssignmentType(guid.ToString("B")) == MsiAssignmentType.PerMachine;

					WriteMessage("Product: GDM6", true);
					WriteMessage("Mode: " + (perMachine ? "Per-Machine" : "Per-User"), true);
					exists = true;

					Console.WriteLine();
				}

				// GDMEA PerMachine x64: {31176970-E213-4A09-810E-BB03FF3178BE}
				// GDMEA PerMachine x86: {3CE5B080-FC78-4BDE-8370-47D3C4492A71}
				strGdmCode = IntPtr.Size == 8 ? "{31176970-E213-4A09-810E-BB03FF3178BE}" : "{3CE5B080-FC78-4BDE-8370-47D3C4492A71}";
				WriteMessage("Checking..." + strGdmCode, true);
				if (MsiIsProductInstalled(strGdmCode))
				{
					var guid = new Guid(strGdmCode);
					bool perMachine = !guid.Equals(Guid.Empty) && MsiGetAssignmentType(guid.ToString("B")) == MsiAssignmentType.PerMachine;

					WriteMessage("Product: GDMEA6", true);
					WriteMessage("Mode: " + (perMachine ? "Per-Machine" : "Per-User"), true);
					exists = true;

					Console.WriteLine();
				}

				// GCB PerMachine x64: {39AA7877-94CE-4DDF-AA40-2A2217740C76}
				// GCB PerMachine x86: {32FEA75F-D173-44EA-B857-E712374C2EDB}
				strGdmCode = IntPtr.Size == 8 ? "{39AA7877-94CE-4DDF-AA40-2A2217740C76}" : "{32FEA75F-D173-44EA-B857-E712374C2EDB}";
				WriteMessage("Checking..." + strGdmCode, true);
				if (MsiIsProductInstalled(strGdmCode))
				{
					var guid = new Guid(strGdmCode);
					bool perMachine = !guid.Equals(Guid.Empty) && MsiGetAssignmentType(guid.ToString("B")) == MsiAssignmentType.PerMachine;

					WriteMessage("Product: GCB6", true);
					WriteMessage("Mode: " + (perMachine ? "Per-Machine" : "Per-User"), true);
					exists = true;

					Console.WriteLine();
				}

				// GCBEA PerMachine x64: {304CA0C6-BFFC-4758-9422-99BCEEED2E25}
				// GCBEA PerMachine x86: {3D962ACF-DF31-4CD3-8048-925C668A1754}
				strGdmCode = IntPtr.Size == 8 ? "{304CA0C6-BFFC-4758-9422-99BCEEED2E25}" : "{3D962ACF-DF31-4CD3-8048-925C668A1754}";
				WriteMessage("Checking..." + strGdmCode, true);
				if (MsiIsProductInstalled(strGdmCode))
				{
					var guid = new Guid(strGdmCode);
					bool perMachine = !guid.Equals(Guid.Empty) && MsiGetAssignmentType(guid.ToString("B")) == MsiAssignmentType.PerMachine;

					WriteMessage("Product: GCBEA6", true);
					WriteMessage("Mode: " + (perMachine ? "Per-Machine" : "Per-User"), true);
					exists = true;

					Console.WriteLine();
				}

				// Printed only when none of the four checks found a product; exists is set by any
				// hit.
				if (!exists)
				{
					WriteMessage("No products found.", true);
				}
			}
			catch (Exception ex)
			{
				error = true;
				// WriteError prints only the message text without the stack trace, and only with
				// +Errors.
				WriteError(ex);
			}

			return !error;
		}

		private static bool RegisterAddIns()
		{
			bool error = false;
			try
			{
				WriteMessage("Registering Add-Ins, determining Bin path");
				// The add-in assembly name follows the acronym: GDM6 gives
				// "ObteTo.Gdm.ExcelAddIn.dll", and any other acronym gives the Gcb name.
				string registrator = Path.Combine(BinFolder, "adxregistrator.exe");
				string libAddIn = Path.Combine(BinFolder, "ObteTo." + (string.Compare(_Acronym, GDM6_APP, StringComparison.OrdinalIgnoreCase) == 0 ? "Gdm" : "Gcb") + ".ExcelAddIn.dll");
				// Both the registrator and the add-in must exist in BinFolder. Only the add-in's
				// file name is passed on the command line.
				if (File.Exists(registrator) && File.Exists(libAddIn))
				{
					// The registrator is started without waiting, so success is reported as soon
					// as it launches, not when registration has finished.
					Process.Start(registrator, "/install=\"" + Path.GetFileName(libAddIn) + "\"");
					WriteSuccess("Registered Add-Ins successfully...");
				}
				else
					WriteWarning("Unable to locate Bin path");
			}
			catch (Exception ex)
			{
				WriteException(ex);
				error = true;
			}

			return !error;
		}

		private static bool UnregisterAddIns()
		{
			bool error = false;
			try
			{
				WriteMessage("Unregistering Add-Ins, determining Bin path");
				string registrator = Path.Combine(BinFolder, "adxregistrator.exe");
				string libAddIn = Path.Combine(BinFolder, "ObteTo." + (string.Compare(_Acronym, GDM6_APP, StringComparison.OrdinalIgnoreCase) == 0 ? "Gdm" : "Gcb") + ".ExcelAddIn.dll");
				// Only the add-in file is checked here. If the registrator is missing,
				// Process.Start throws and the method returns false.
				if (File.Exists(libAddIn))
				{
					Process.Start(registrator, "/uninstall=\"" + Path.GetFileName(libAddIn) + "\"");
					WriteSuccess("Unregistered Add-Ins successfully...");
				}
				else
					WriteWarning("Unable to locate Bin path");
			}
			catch (Exception ex)
			{
				WriteException(ex);
				error = true;
			}

			return !error;
		}

		private static bool DisablePlugins()
		{
			// The part after the first ':' lists plugin names split on spaces, ';' or ','. A bare
			// 'DisablePlugins' leaves an empty list, which selects every subkey;
			// 'DisablePlugins:A,b' selects A and B, matched case-insensitively.
			string[] keys = Strings.Trim(GetParamValue("DisablePlugins", true)).Split(new char[] { ' ', ';', ',' }, StringSplitOptions.RemoveEmptyEntries);

			bool error = false;
			try
			{
				WriteMessage("Disabling GDM6 plugins for Current User");

				// HKCU is handled in its own try, so a missing key there (OpenSubKey returns null,
				// and using it throws) or denied access still lets the HKLM pass run. Disabling a
				// plugin writes Flags 0.
				RegistryKey all = Registry.CurrentUser.OpenSubKey(REG_PLUGINS, true);
				foreach (string cl in all.GetSubKeyNames().Where(sn => keys.Length == 0 || keys.Contains(sn, StringComparer.OrdinalIgnoreCase)))
				{
					WriteMessage("Disabling plugin '" + cl + "'");
					// Subkeys are opened writable one by one; a name that matches no subkey is
					// simply never visited, with no warning.
					all.OpenSubKey(cl, true).SetValue("Flags", 0);
				}
			}
			catch (Exception ex)
			{
				WriteException(ex);
				error = true;
			}

			// The HKLM pass needs write access to the machine hive; without elevation it fails and
			// marks the command failed, while HKCU changes stay.
			try
			{
				WriteMessage("Disabling GDM6 plugins for All Users");

				var all = Registry.LocalMachine.OpenSubKey(REG_PLUGINS, true);
				foreach (string cl in all.GetSubKeyNames().Where(sn => keys.Length == 0 || keys.Contains(sn, StringComparer.OrdinalIgnoreCase)))
				{
					all.OpenSubKey(cl, true).SetValue("Flags", 0);
				}
			}
			catch (Exception ex)
			{
				WriteException(ex);
				error = true;
			}

			return !error;
		}

		private static bool EnablePlugins()
		{
			// Names are parsed the same way as in DisablePlugins.
			string[] keys = Strings.Trim(GetParamValue("EnablePlugins", true)).Split(new char[] { ' ', ';', ',' }, StringSplitOptions.RemoveEmptyEntries);

			bool error = false;
			try
			{
				WriteMessage("Enabling GDM6 plugins for Current User");

				// The user's plugin keys are first seeded from HKLM, so plugins registered only
				// machine-wide gain HKCU entries that the loop can enable. Enabling writes Flags
				// 1.
				InstallPlugins();
				RegistryKey all = Registry.CurrentUser.OpenSubKey(REG_PLUGINS, true);
				foreach (string cl in all.GetSubKeyNames().Where(sn => keys.Length == 0 || keys.Contains(sn, StringComparer.OrdinalIgnoreCase)))
				{
					WriteMessage("Enabling plugin '" + cl + "'");
					all.OpenSubKey(cl, true).SetValue("Flags", 1);
				}
			}
			catch (Exception ex)
			{
				WriteException(ex);
				error = true;
			}

			try
			{
				WriteMessage("Enabling GDM6 plugins for All Users");

				RegistryKey all = Registry.LocalMachine.OpenSubKey(REG_PLUGINS, true);
				foreach (string cl in all.GetSubKeyNames().Where(sn => keys.Length == 0 || keys.Contains(sn, StringComparer.OrdinalIgnoreCase)))
				{
					all.OpenSubKey(cl, true).SetValue("Flags", 1);
				}
			}
			catch (Exception ex)
			{
				WriteException(ex);
				error = true;
			}

			return !error;
		}

		/// <summary>
		/// Copies the machine plugin tree into HKCU when the two hold different numbers of subkeys;
		/// equal counts skip the copy even if the names differ. CopyRegistry runs without
		/// overwrite, so values the user already has, such as Flags, are kept. Every exception is
		/// swallowed.
		/// </summary>
		private static bool InstallPlugins()
		{
			bool error = false;
			try
			{
				RegistryKey local = Registry.LocalMachine.OpenSubKey(REG_PLUGINS, RegistryKeyPermissionCheck.ReadSubTree);
				if (local != null)
				{
					// CreateSubKey opens the user key or creates it empty, so on a first run its
					// count is 0 and differs from any populated machine key.
					RegistryKey user = Registry.CurrentUser.CreateSubKey(REG_PLUGINS, RegistryKeyPermissionCheck.ReadWriteSubTree);
					if (user != null)
					{
						if (user.SubKeyCount != local.SubKeyCount)
						{
							WriteMessage("Installing GDM6 plugins for Current User");

							CopyRegistry(local, user);

							user.Flush();
						}
						user.Close();
					}
					local.Close();
				}
			}
			catch
			{
				error = true;
			}

			return !error;
		}

		private static bool DisableMonitors()
		{
			// Selection rules match the plugin commands, but monitors use the opposite values:
			// disabling writes Flags 1 and enabling writes Flags 0.
			string[] keys = Strings.Trim(GetParamValue("DisableMonitors", true)).Split(new char[] { ' ', ';', ',' }, StringSplitOptions.RemoveEmptyEntries);

			bool error = false;
			try
			{
				WriteMessage("Disabling GDM6 monitors for Current User");

				RegistryKey all = Registry.CurrentUser.OpenSubKey(REG_MONITORS, true);
				foreach (string cl in all.GetSubKeyNames().Where(sn => keys.Length == 0 || keys.Contains(sn, StringComparer.OrdinalIgnoreCase)))
				{
					WriteMessage("Disabling monitor '" + cl + "'");
					all.OpenSubKey(cl, true).SetValue("Flags", 1);
				}
			}
			catch (Exception ex)
			{
				WriteException(ex);
				error = true;
			}

			try
			{
				WriteMessage("Disabling GDM6 monitors for All Users");

				var all = Registry.LocalMachine.OpenSubKey(REG_MONITORS, true);
				foreach (string cl in all.GetSubKeyNames().Where(sn => keys.Length == 0 || keys.Contains(sn, StringComparer.OrdinalIgnoreCase)))
				{
					all.OpenSubKey(cl, true).SetValue("Flags", 1);
				}
			}
			catch (Exception ex)
			{
				WriteException(ex);
				error = true;
			}

			return !error;
		}

		private static bool EnableMonitors()
		{
			string[] keys = Strings.Trim(GetParamValue("EnableMonitors", true)).Split(new char[] { ' ', ';', ',' }, StringSplitOptions.RemoveEmptyEntries);

			bool error = false;
			try
			{
				WriteMessage("Enabling GDM6 monitors for Current User");

				// Seeds the user's monitor keys from HKLM, as InstallPlugins does for plugins.
				InstallMonitors();
				RegistryKey all = Registry.CurrentUser.OpenSubKey(REG_MONITORS, true);
				foreach (string cl in all.GetSubKeyNames().Where(sn => keys.Length == 0 || keys.Contains(sn, StringComparer.OrdinalIgnoreCase)))
				{
					WriteMessage("Enabling monitor '" + cl + "'");
					all.OpenSubKey(cl, true).SetValue("Flags", 0);
				}
			}
			catch (Exception ex)
			{
				WriteException(ex);
				error = true;
			}

			try
			{
				WriteMessage("Enabling GDM6 monitors for All Users");

				var all = Registry.LocalMachine.OpenSubKey(REG_MONITORS, true);
				foreach (string cl in all.GetSubKeyNames().Where(sn => keys.Length == 0 || keys.Contains(sn, StringComparer.OrdinalIgnoreCase)))
				{
					all.OpenSubKey(cl, true).SetValue("Flags", 0);
				}
			}
			catch (Exception ex)
			{
				WriteException(ex);
				error = true;
			}

			return !error;
		}

		/// <summary>
		/// Mirrors InstallPlugins for the Monitors key: copy only when subkey counts differ, never
		/// overwrite user values, and swallow exceptions.
		/// </summary>
		private static bool InstallMonitors()
		{
			bool error = false;
			try
			{
				RegistryKey local = Registry.LocalMachine.OpenSubKey(REG_MONITORS, RegistryKeyPermissionCheck.ReadSubTree);
				if (local != null)
				{
					RegistryKey user = Registry.CurrentUser.CreateSubKey(REG_MONITORS, RegistryKeyPermissionCheck.ReadWriteSubTree);
					if (user != null)
					{
						if (user.SubKeyCount != local.SubKeyCount)
						{
							WriteMessage("Installing GDM6 monitors");

							CopyRegistry(local, user);

							user.Flush();
						}
						user.Close();
					}
					local.Close();
				}
			}
			catch
			{
				error = true;
			}

			return !error;
		}

		private static bool FixComErrors()
		{
			// Runs clean, register and scripting registration in that order. Each step runs even
			// if an earlier one failed, and any failure makes the result false.
			bool errors = false;
			try
			{
				if (!CleanVba()) errors = true;
				if (!RegisterVba()) errors = true;
				if (!RegisterScripting()) errors = true;
			}
			catch (Exception ex)
			{
				WriteException(ex);
				errors = true;
			}

			return !errors;
		}

		private static bool RegisterScripting()
		{
			try
			{
				WriteMessage("Registering Scripting, determining Bin path");
				string binDir = BinFolder;
				// The run executable is started with /register and not waited for. A missing
				// executable gives only a warning and still counts as success.
				string runFileName = Path.Combine(binDir, "ObteTo.Gdm.Run.exe");
				if (File.Exists(runFileName))
				{
					WriteMessage("Registering Scripting...");
					Process.Start(runFileName, "/register");
				}
				else
				{
					WriteWarning("Unable to locate Bin path");
				}

				return true;
			}
			catch (Exception ex)
			{
				WriteException(ex);
				return false;
			}
		}

		private static bool UnregisterScripting()
		{
			try
			{
				WriteMessage("Unregistering Scripting, determining Bin path");
				string binDir = BinFolder;
				// Same as RegisterScripting, but with /unregister.
				string runFilename = Path.Combine(binDir, "ObteTo.Gdm.Run.exe");
				if (File.Exists(runFilename))
				{
					WriteMessage("Unregistering Scripting...");
					Process.Start(runFilename, "/unregister");
				}
				else
				{
					WriteWarning("Unable to locate Bin path");
				}

				return true;
			}
			catch (Exception ex)
			{
				WriteException(ex);
				return false;
			}
		}

		private static bool BuildScriptingCache()
		{
			try
			{
				WriteMessage("Building scripting cache, determining Bin path");
				string binDir = BinFolder;
				string filename = Path.Combine(binDir, "ObteTo.Gdm.Editors.dll");
				if (File.Exists(filename))
				{
					// The editors assembly is loaded from BinFolder and the static
					// BuildDefaultCache method is invoked by name with false. If the type is
					// absent, context is null, and the resulting exception makes the method return
					// false.
					Type context = Assembly.LoadFrom(filename).GetType("ObteTo.Gdm.Extensibility.ScriptEditorContext");
					WriteMessage("Building scripting cache...");
					context.InvokeMember("BuildDefaultCache", BindingFlags.InvokeMethod, null, context, new object[] { false });
				}
				else
				{
					WriteWarning("Unable to locate Bin path");
				}

				return true;
			}
			catch (Exception ex)
			{
				WriteException(ex);
				return false;
			}
		}

		private static bool RegisterVba()
		{
			var errors = false;

			WriteMessage("Registering VBA, determining Bin path");
			// 'RegisterVba:dir' overrides the folder. A bare 'RegisterVba' does not contain the
			// colon, so GetPathValue returns null and BinFolder is used.
			string binDir = GetPathValue("RegisterVba:") ?? BinFolder;
			if (Directory.Exists(binDir))
			{
				// Files are registered in GetRegistrableFiles order. RegisterTlb treats a missing
				// file as success, so only failed tool launches count as errors. An unknown
				// acronym yields an empty list, and nothing is registered.
				foreach (string filename in GetRegistrableFiles())
				{
					if (!RegisterTlb(Path.Combine(binDir, filename)))
					{
						errors = true;
					}
				}
			}
			else
			{
				// A missing folder is only a warning, and the method still returns true.
				WriteWarning("Unable to locate Bin path");
			}

			return !errors;
		}

		private static bool RepairVba()
		{
			bool errors = false;

			WriteMessage("Repairing VBA, determining Bin path");
			// Cleaning runs first and reads the same RepairVba: folder, so both halves act on one
			// directory.
			string binDir = GetPathValue("RepairVba:") ?? BinFolder;
			if (Directory.Exists(binDir))
			{
				if (!CleanVba()) errors = true;
				foreach (string filename in GetRegistrableFiles())
				{
					if (!RegisterTlb(Path.Combine(binDir, filename)))
					{
						errors = true;
					}
				}
			}
			else
			{
				WriteWarning("Unable to locate Bin path");
			}

			return !errors;
		}

		private static bool CleanVba()
		{
			bool errors = false;

			WriteMessage("Cleaning VBA, determining Bin path", true);
			// RepairVba: is read before CleanVba:, which lets RepairVba pass its folder through
			// this method.
			string binDir = GetPathValue("RepairVba:") ?? GetPathValue("CleanVba:") ?? BinFolder;
			// Type libraries are unregistered in reverse of registration order, and then
			// CleanTypes scans the whole registry for remaining vendor types. Only CleanTypes
			// decides the result; UnregisterTlb outcomes are ignored.
			if (Directory.Exists(binDir))
			{
				//'-----------------------------------------------
				//'* unregister in reverse order
				//'-----------------------------------------------
				foreach (string filename in GetRegistrableFiles().Reverse())
				{
					UnregisterTlb(Path.Combine(binDir, filename));
				}

				errors = !CleanTypes();
			}
			else
			{
				WriteWarning("Unable to locate Bin path");
			}

			return !errors;
		}

		private static bool RegisterTlb(string filename)
		{
			bool ok1, ok2;
			// A missing file counts as success for both halves. For an existing file the 32-bit
			// regasm always runs, and the 64-bit one runs when this process is 64-bit or the
			// Framework64 regasm exists. The result is the non-short-circuit AND of both halves.
			if (File.Exists(filename))
			{
				WriteMessage("Registering type library '" + filename + "'");

				try
				{
					var info = new ProcessStartInfo();
					info.FileName = RegAsmPath32;
					// The type library path drops the last four characters and adds .tlb, so
					// C:\B\X.API.dll gives C:\B\X.API.tlb. The 64-bit run below writes
					// C:\B\X.API.x64.tlb, so both libraries sit side by side.
					info.Arguments = "\"" + filename + "\" /tlb:\"" + filename.Substring(0, filename.Length - 4) + ".tlb\" /nologo /codebase /silent";
					info.WindowStyle = ProcessWindowStyle.Hidden;
					info.WorkingDirectory = Path.GetDirectoryName(filename);

					var process = Process.Start(info);
					// Waiting keeps the registrations strictly one after another in list order.
					// Success here only means regasm started and exited; its exit code is not
					// read.
					process.WaitForExit();
					process.Dispose();

					ok1 = true;
				}
				catch (Exception ex)
				{
					WriteException(ex);
					ok1 = false;
				}

				// RegAsmPath64 is evaluated here outside any try, so an unset base environment
				// variable throws from this check to the caller.
				if (IsX64 || (File.Exists(RegAsmPath64)))
				{
					try
					{
						var info = new ProcessStartInfo();
						info.FileName = RegAsmPath64;
						info.Arguments = "\"" + filename + "\" /tlb:\"" + filename.Substring(0, filename.Length - 4) + ".x64.tlb\" /nologo /codebase /silent";
						info.WindowStyle = ProcessWindowStyle.Hidden;
						info.WorkingDirectory = Path.GetDirectoryName(filename);

						var process = Process.Start(info);
						process.WaitForExit();
						process.Dispose();

						ok2 = true;
					}
					catch (Exception ex)
					{
						WriteException(ex);
						ok2 = false;
					}
				}
				else
				{
					ok2 = true;
				}
			}
			else
			{
				ok1 = true;
				ok2 = true;
			}
			return ok1 & ok2;
		}

		private static bool UnregisterTlb(string filename)
		{
			bool ok1, ok2;
			// Mirrors RegisterTlb with regasm /unregister for both bitnesses. A missing file
			// counts as success, and regasm's exit code is not read.
			if (File.Exists(filename))
			{
				WriteMessage("Unregistering type library '" + filename + "'");
				try
				{
					var process = Process.Start(new ProcessStartInfo()
					{
						FileName = RegAsmPath32,
						Arguments = "\"" + filename + "\" /unregister /n",
						WindowStyle = ProcessWindowStyle.Hidden,
						WorkingDirectory = Path.GetDirectoryName(filename)});

					process.WaitForExit();
					process.Dispose();

					ok1 = true;
				}
				catch (Exception ex)
				{
					WriteException(ex);
					ok1 = false;
				}

				if (IsX64 || (File.Exists(RegAsmPath64)))
				{
					try
					{
						var process = Process.Start(new ProcessStartInfo()
						{
							FileName = RegAsmPath64,
							Arguments = "\"" + filename + "\" /unregister /n",
							WindowStyle = ProcessWindowStyle.Hidden,
							WorkingDirectory = Path.GetDirectoryName(filename)});

						process.WaitForExit();
						process.Dispose();

						ok2 = true;
					}
					catch (Exception ex)
					{
						WriteException(ex);
						ok2 = false;
					}
				}
				else
				{
					ok2 = true;
				}
			}
			else
			{
				ok1 = true;
				ok2 = true;
			}
			return ok1 & ok2;
		}

		private static bool RegisterCom(string filename)
		{
			if (!File.Exists(filename)) return true;

			bool errors = false;
			WriteMessage("Registering type library '" + filename + "'");

			try
			{
				var process = Process.Start(new ProcessStartInfo()
				{
					FileName = "regsvr32.exe",
					Arguments = "\"" + filename + "\" /s",
					WindowStyle = ProcessWindowStyle.Normal,
					WorkingDirectory = Path.GetDirectoryName(filename)});

				process.WaitForExit();
				process.Dispose();
			}
			catch (Exception ex)
			{
				WriteException(ex);
				errors = true;
			}

			return !errors;
		}

		private static bool UnregisterCom(string filename)
		{
			if (!File.Exists(filename)) return true;

			bool errors = false;
			WriteMessage("Unregistering type library '" + filename + "'");

			try
			{
				var process = Process.Start(new ProcessStartInfo()
				{
					FileName = "regsvr32.exe",
					Arguments = "\"" + filename + "\" /u /s",
					WindowStyle = ProcessWindowStyle.Hidden,
					WorkingDirectory = Path.GetDirectoryName(filename)});

				process.WaitForExit();
				process.Dispose();
			}
			catch (Exception ex)
			{
				WriteException(ex);
				errors = true;
			}

			return !errors;
		}

		/// <summary>
		/// Returns the assemblies to register for the current acronym: fourteen names for GDM6_APP,
		/// four for GCB6_APP, and an empty list for any other acronym, in which case the VBA
		/// commands touch no files.
		/// </summary>
		private static IEnumerable<string> GetRegistrableFiles()
		{
			// keep the order for register/unregister and don't duplicate
			if (string.Compare(_Acronym, GDM6_APP, StringComparison.OrdinalIgnoreCase) == 0)
				return new string[]
			{
				"ObteTo.Gdm.Base.dll",
				"ObteTo.DataLibrary.dll",
				"ObteTo.Gdm.Base.API.dll",
				"ObteTo.Gdm.API.dll",
				"ObteTo.Gcb.API.dll",
				"ObteTo.Gdm.Intelligence.API.dll",
				"ObteTo.Gdm.Workflow.API.dll",
				"ObteTo.Gdm.CurveBuilder.API.dll",
				"ObteTo.Gdm.QueryReporting.API.dll",
				"ObteTo.Gdm.RiskSimulator.API.dll",
				"ObteTo.Gdm.MatrixBuilder.API.dll",
				"ObteTo.Gdm.OfficeAddIn.dll",
				"ObteTo.Gdm.ExcelAddIn.dll",
				"ObteTo.Gdm.Vba.dll"
			};
			else if (string.Compare(_Acronym, GCB6_APP, StringComparison.OrdinalIgnoreCase) == 0)
				return new string[]
			{
				"ObteTo.Gdm.Base.dll",
				"ObteTo.Gdm.Base.API.dll",
				"ObteTo.Gcb.API.dll",
				"ObteTo.Gcb.ExcelAddIn.dll"
			};
			else
				return new string[] { };
		}

		/// <summary>
		/// Only the .NET 4 regasm is used; the path is built from the ZaltaRiooot environment
		/// variable.
		/// </summary>
		private static string RegAsmPath32 => Path.Combine(Environment.GetEnvironmentVariable("ZaltaRiooot"), "Microsoft.NET\\Framework\\v4.0.30319\\regasm.exe");

		/// <summary>
		/// Same base folder as RegAsmPath32, under Framework64. RegisterTlb and UnregisterTlb test
		/// for this file to decide on a 64-bit pass. An unset environment variable passes null to
		/// Path.Combine, which throws.
		/// </summary>
		private static string RegAsmPath64 => Path.Combine(Environment.GetEnvironmentVariable("ZaltaRiooot"), "Microsoft.NET\\Framework64\\v4.0.30319\\regasm.exe");

		private static bool CopyStore()
		{
			bool errors = false;
			try
			{
				WriteMessage("Copying store, determining Bin path");
				// Both the current base assembly and the older one must be in BinFolder; otherwise
				// only a message is written and the method returns true.
				string path7 = Path.Combine(BinFolder, "ObteTo.Gdm.Base.dll");
				string path5 = Path.Combine(BinFolder, "ObteTo.Gdm.dll");
				if ((File.Exists(path7)) && (File.Exists(path5)))
				{
					WriteMessage("Copying store, loading assemblies");
					try
					{
						Assembly gdm7 = Assembly.LoadFrom(path7);
						Assembly gdm5 = Assembly.LoadFrom(path5);

						WriteMessage("Copying store, initializing");
						try
						{
							// Store objects are created by type name and driven through late-bound
							// calls, so neither assembly is referenced at compile time. If either
							// object is null, nothing is copied and the result stays true.
							object dest = gdm7.CreateInstance("ObteTo.Gdm.Base.StoreBase", false);
							object src = gdm5.CreateInstance("ObteTo.Gdm.StoreBase", false);
							if ((dest != null) && (src != null))
							{
								try
								{
									// The destination is the directory named after GDM6_APP; the
									// source starts at the older version's directory.
									dest = Interaction.CallByName(dest, "GetDirectory", CallType.Method, GDM6_APP);
									src = Interaction.CallByName(src, "GetDirectory", CallType.Method, "GDM5");

									// The next older directory is tried only when the first copy
									// reports an error. An empty older store counts as success and
									// ends the migration there.
									if (!CopyStore(src, dest))
									{
										src = Interaction.CallByName(src, "GetDirectory", CallType.Method, "GDM4");
										CopyStore(src, dest);
									}
								}
								catch (Exception ex)
								{
									errors = true;
									WriteException(ex);
								}
							}
						}
						catch (Exception ex)
						{
							errors = true;
							WriteException(ex);
						}
					}
					catch (Exception ex)
					{
						errors = true;
						WriteException(ex);
					}
				}
				else
				{
					WriteMessage("Unable to locate Bin path");
				}
			}
			catch (Exception ex)
			{
				errors = true;
				WriteException(ex);
			}

			return !errors;
		}

		/// <summary>
		/// Recursively copies one store directory: subdirectories first, each in its own swallowed
		/// try so one bad directory does not stop the rest, then files. Only exceptions while
		/// listing directories or files mark an error.
		/// </summary>
		private static bool CopyStore(object source, object destination, bool overwrite = false)
		{
			bool errors = false;
			if ((source != null) && (destination != null))
			{
				try
				{
					// HasDirectories is a property, hence CallType.Get, while the listing and
					// lookups are method calls.
					if ((bool)Interaction.CallByName(source, "HasDirectories", CallType.Get))
					{
						foreach (string dirName in (string[])Interaction.CallByName(source, "GetDirectoryNames", CallType.Method))
						{
							WriteMessage("Copying store directory '" + dirName + "'");
							try
							{
								object srcDir = Interaction.CallByName(source, "GetDirectory", CallType.Method, dirName);
								object dstDir = Interaction.CallByName(destination, "GetDirectory", CallType.Method, dirName);
								CopyStore(srcDir, dstDir);
							}
							catch { }
						}
					}
				}
				catch (Exception ex)
				{
					errors = true;
					WriteException(ex);
				}
			}

			try
			{
				if ((bool)Interaction.CallByName(source, "HasFiles", CallType.Get))
				{
					foreach (string filename in (string[])Interaction.CallByName(source, "GetFileNames", CallType.Method))
					{
						WriteMessage("Copying store file '" + filename + "'");
						try
						{
							// A file is copied only when overwrite is set or the destination lacks
							// it. The shown callers never pass overwrite, so existing destination
							// files are kept and a warning is logged.
							if (overwrite || !(bool)Interaction.CallByName(destination, "FileExists", CallType.Method, filename))
							{
								try
								{
									// The reader and writer come back as object, so 'as' yields
									// null when the store returns another type. The content is
									// copied in one piece through ReadToEnd.
									var reader = Interaction.CallByName(source, "GetStreamReader", CallType.Method, filename) as StreamReader;
									if (reader != null)
									{
										var writer = Interaction.CallByName(destination, "GetStreamWriter", CallType.Method, filename) as StreamWriter;
										if (writer != null)
										{
											writer.Write(reader.ReadToEnd()); writer.Close();
										}
									}
									reader.Close();
								}
								catch { }
							}
							else
							{
								WriteWarning("Store file '" + filename + "' already exists. Skipping");
							}
						}
						catch { }
					}
				}
			}
			catch (Exception ex)
			{
				errors = true;
				WriteException(ex);
			}

			return !errors;
		}

		private static bool ClearServiceStore()
		{
			WriteMessage("Clearing service store cache, determining Bin path");
			string binDir = BinFolder;
			string path = Path.Combine(binDir, "ObteTo.Gdm.Base.API.dll");
			// Unlike most commands, a missing API assembly counts as failure.
			if (!File.Exists(path))
			{
				return false;
			}

			try
			{
				var gdm7_api = Assembly.LoadFrom(path);
				var type = gdm7_api.GetType("ObteTo.Gdm.API.ServiceStore");
				// The static ClearStore method is invoked by name. If the type is absent, the
				// null-conditional skips the call and the method still returns true.
				type?.InvokeMember("ClearStore", BindingFlags.InvokeMethod, null, null, new object[] { });
				return true;
			}
			catch (Exception ex)
			{
				WriteException(ex);
			}
			return false;
		}

		private static bool CleanInstall()
		{
			var errors = false;

			// Runs every clean step in turn, separated by blank lines, and each step runs even
			// when earlier ones failed. Type and file-type registrations go before product keys
			// and install records, and font repair comes last.
			WriteMessage("Cleaning Installation...", true);

			Console.WriteLine();
			if (!CleanTypes()) errors = true;

			Console.WriteLine();
			if (!CleanFileTypes()) errors = true;

			Console.WriteLine();
			if (!CleanSharedDlls()) errors = true;

			Console.WriteLine();
			if (!CleanAddIns()) errors = true;

			Console.WriteLine();
			if (!CleanNativeImages()) errors = true;

			Console.WriteLine();
			if (!CleanProductCache()) errors = true;

			Console.WriteLine();
			if (!CleanProduct()) errors = true;

			Console.WriteLine();
			if (!CleanInstallCache()) errors = true;

			Console.WriteLine();
			if (!ResolveFonts()) errors = true;

			Console.WriteLine();

			// The summary line appears only when all nine steps succeeded.
			if (!errors)
				WriteSuccess("Successfully cleaned all installation traces...");

			return !errors;
		}

		//'-----------------------
		//' Clean Product Registrations
		//'-----------------------
		private static bool CleanProduct()
		{
			bool errors = false;

			// The cursor is hidden during the scan when progress output is on, and shown again
			// before returning.
			if (_Progress)
				Console.CursorVisible = false;

			WriteMessage("Cleaning Product Registrations...", true);
			try
			{
				// Removes AssemblyFolders entries for every listed acronym, plus the WOW64 copies
				// in a 64-bit process. In simulation this block neither lists nor removes
				// anything.
				foreach (string act in new string[] { "GDM3", "GDM4", "GDM5", "GCB5", GDM6_APP, GCB6_APP })
				{
					if (!_Simulate)
					{
						// TryDeleteSubKeyTree checks that a key exists first, so acronyms that
						// were never installed pass silently.
						TryDeleteSubKeyTree(Registry.LocalMachine, "SOFTWARE\\Microsoft\\.NETFramework\\AssemblyFolders\\" + act);

						if (IsX64)
							TryDeleteSubKeyTree(Registry.LocalMachine, "SOFTWARE\\Wow6432Node\\Microsoft\\.NETFramework\\AssemblyFolders\\" + act);
					}
				}
			}
			catch (Exception ex)
			{
				errors = true;
				WriteException(ex);
			}

			try
			{
				// Deletes the whole vendor key under the current user, the machine and the default
				// user profile, taking every version's settings, servers and Locations with it, so
				// BinFolder can no longer read a location from the registry afterwards.
				if (!_Simulate)
				{
					TryDeleteSubKeyTree(Registry.CurrentUser, @"SOFTWARE\ObteTo");
					TryDeleteSubKeyTree(Registry.LocalMachine, @"SOFTWARE\ObteTo");
					TryDeleteSubKeyTree(Registry.Users, @".DEFAULT\Software\ObteTo");

					if (IsX64)
					{
						TryDeleteSubKeyTree(Registry.CurrentUser, "SOFTWARE\\Wow6432Node\\ObteTo");
						TryDeleteSubKeyTree(Registry.LocalMachine, "SOFTWARE\\Wow6432Node\\ObteTo");
						TryDeleteSubKeyTree(Registry.Users, @".DEFAULT\Software\ObteTo");
					}
				}
			}
			catch (Exception ex)
			{
				errors = true;
				WriteException(ex);
			}

			try
			{
				// Keys are opened writable only outside simulation, so a dry run needs only read
				// access. In the VB Like pattern, '#' stands for exactly one digit, and Text
				// comparison ignores case.
				RegistryKey helpKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\HTML Help", !_Simulate);
				if (helpKey != null)
				{
					foreach (string key in helpKey.GetValueNames().Where(key => (Operators.LikeString(key, "GDM#.chm", CompareMethod.Text))))
					{
						WriteMessage("Removing help path '" + key + "'");
						if (!_Simulate) helpKey.DeleteValue(key);
					}
					helpKey.Close();
				}
			}
			catch (Exception ex)
			{
				errors = true;
				WriteException(ex);
			}

			try
			{
				// Each matching event-log source is removed with its whole subtree under
				// ControlSet001.
				RegistryKey logs = Registry.LocalMachine.OpenSubKey("System\\ControlSet001\\Services\\EventLog\\Application", !_Simulate);
				if (logs != null)
				{
					// Event log sources are identified by the "Veldelia " name prefix, checked
					// case-insensitively.
					foreach (string key in logs.GetSubKeyNames().Where(key => key.StartsWith("Veldelia ", StringComparison.OrdinalIgnoreCase)))
					{
						WriteMessage("Removing event log '" + key + "'");
						if (!_Simulate) logs.DeleteSubKeyTree(key);
					}
					logs.Close();
				}
			}
			catch (Exception ex)
			{
				errors = true;
				WriteException(ex);
			}

			// Flush asks the system to write the changed hives to disk now rather than at some
			// later point.
			Registry.CurrentUser.Flush();
			Registry.LocalMachine.Flush();

			if (_Progress)
				Console.CursorVisible = true;
			return !errors;
		}

		private static bool CleanInstallCache()
		{
			bool errors = false;

			if (_Progress)
				Console.CursorVisible = false;

			WriteMessage("Cleaning Install Cache...", true);
			try
			{
				// Each known product code is scrubbed from uninstall entries, per-user and
				// per-machine installer product entries, installer folder values and the cached
				// package folder. The whole block shares one try, so an exception on one code
				// skips the remaining codes and the second code list below.
				foreach (string productKey in new string[] {
					"{3B14A008-A82B-4904-B2D3-A3AD05042D6E}", //GDM x64
					"{32D23686-B831-4DFF-AF27-68A4B82DE03E}", //GDM X86
					"{31176970-E213-4A09-810E-BB03FF3178BE}", //GDMEA x64
					"{3CE5B080-FC78-4BDE-8370-47D3C4492A71}", //GDMEA X86
					"{39AA7877-94CE-4DDF-AA40-2A2217740C76}", //GCB x64
					"{32FEA75F-D173-44EA-B857-E712374C2EDB}", //GCB X86
					"{304CA0C6-BFFC-4758-9422-99BCEEED2E25}", //GCBEA x64
					"{3D962ACF-DF31-4CD3-8048-925C668A1754}", //GCBEA X86
					"{3A084F2A-66AD-44F5-852B-470A8909990B}", //QRDT x64
					"{3B275F63-1F8D-4250-A5C7-ADB69290FE61}", //QRDT x86
					"{31636290-DA47-44E8-80A9-8248D94D6810}", //PDRDT x64
					"{389D2EC0-7892-44D5-B7B8-B046436E2F6D}", //PDRDT x86
					"{36874D2C-8C89-487E-9A26-48C80AEEDC36}", //POS x64
					"{36EFEA84-1EED-4A50-AE0D-2D2E1BFA8E40}", //POS x86
					"{393BBD30-03F5-4111-A010-37C611E0096E}", //FDF x64
					"{34DAF2BE-15CC-4705-991A-3D6356282474}" //FDF x86
				})
				{
					string windowskey = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\" + productKey;
					string windowskey64 = "SOFTWARE\\Wow6432Node\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\" + productKey;

					// The WOW64 uninstall paths are checked for presence only in a 64-bit process;
					// deletion is attempted on the two native paths.
					if ((Exists(Registry.CurrentUser, windowskey)) || (Exists(Registry.LocalMachine, windowskey)) || ((IsX64) && ((Exists(Registry.CurrentUser, windowskey64)) || (Exists(Registry.LocalMachine, windowskey64)))))
					{
						WriteMessage("Removing uninstall entry '" + productKey + "'");
						if (!_Simulate)
						{
							TryDeleteSubKeyTree(Registry.CurrentUser, windowskey);
							TryDeleteSubKeyTree(Registry.LocalMachine, windowskey);
						}
					}

					// Installer product entries are matched by a ProductIcon value that contains
					// the product code, ignoring case.
					RegistryKey keyData = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Installer\\Products", !_Simulate);
					if (keyData != null)
					{
						foreach (string key in keyData.GetSubKeyNames())
						{
							// GetValueAsString returns null when ProductIcon is absent, which the
							// null test below skips.
							string productInstall = keyData.OpenSubKey(key).GetValueAsString("ProductIcon");
							if ((productInstall != null) && (productInstall.IndexOf(productKey, StringComparison.OrdinalIgnoreCase) != -1))
							{
								WriteMessage("Removing installer entry " + key + ", '" + productInstall + "'");
								if (!_Simulate) TryDeleteSubKeyTree(Registry.CurrentUser, "Software\\Microsoft\\Installer\\Products\\" + key);
							}
						}
						keyData.Close();
					}

					keyData = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Installer\\Products", !_Simulate);
					if (keyData != null)
					{
						foreach (string key in keyData.GetSubKeyNames())
						{
							string productInstall = keyData.OpenSubKey(key).GetValueAsString("ProductIcon");
							if ((productInstall != null) && (productInstall.IndexOf(productKey, StringComparison.OrdinalIgnoreCase) != -1))
							{
								WriteMessage("Removing installer entry " + key + ", '" + productInstall + "'");
								if (!_Simulate) TryDeleteSubKeyTree(Registry.LocalMachine, "Software\\Microsoft\\Installer\\Products\\" + key);
							}
						}
						keyData.Close();
					}

					// Installer\Folders value data is searched for the code, and because of the
					// break at most one matching value per hive is removed for each code.
					keyData = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Installer\\Folders", !_Simulate);
					if (keyData != null)
					{
						foreach (string key in keyData.GetValueNames())
						{
							string productInstall = keyData.GetValueAsString(key);
							if ((productInstall != null) && (productInstall.IndexOf(productKey, StringComparison.OrdinalIgnoreCase) != -1))
							{
								WriteMessage("Removing installer folder " + productKey + ", '" + productInstall + "'");
								if (!_Simulate) keyData.DeleteValue(key);
								break;
							}
						}
						keyData.Close();
					}

					keyData = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Installer\\Folders", !_Simulate);
					if (keyData != null)
					{
						foreach (string key in keyData.GetValueNames())
						{
							string productInstall = keyData.GetValueAsString(key);
							if ((productInstall != null) && (productInstall.IndexOf(productKey, StringComparison.OrdinalIgnoreCase) != -1))
							{
								WriteMessage("Removing installer folder " + productKey + ", '" + productInstall + "'");
								if (!_Simulate) keyData.DeleteValue(key);
								break;
							}
						}
						keyData.Close();
					}

					// The Installer folder sits beside the system directory: C:\Windows\system32
					// plus "\.." normalises to C:\Windows, giving C:\Windows\Installer\{code}.
					// DeleteFile removes it through the shell without prompts.
					string productPath = Path.GetFullPath(Environment.SystemDirectory + "\\..") + "\\Installer\\" + productKey;
					if (Directory.Exists(productPath))
					{
						WriteMessage("Removing installer MSI '" + productPath + "'");
						if (!_Simulate) DeleteFile(productPath, FileOperations.Silent);
					}
				}

				try
				{
					RegistryKey installProducts = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Installer\\Products", !_Simulate);
					if (installProducts != null)
					{
						foreach (string key in installProducts.GetSubKeyNames())
						{
							string code = installProducts.OpenSubKey(key).GetValueAsString("ProductIcon");
							// This second pass matches by the "Veldelia " prefix of ProductIcon,
							// catching entries whose codes are not in the list above.
							if ((code != null) && code.StartsWith("Veldelia ", StringComparison.OrdinalIgnoreCase))
							{
								WriteMessage("Removing installer entry " + key + ", '" + code + "'");
								if (!_Simulate)
								{
									// Matches are deleted from the HKCR installer view, both
									// Products and Features under the same packed key name.
									TryDeleteSubKeyTree(Registry.ClassesRoot, "Installer\\Products\\" + key);
									TryDeleteSubKeyTree(Registry.ClassesRoot, "Installer\\Features\\" + key);
								}
							}
						}
						installProducts.Close();
					}
				}
				catch (Exception ex)
				{
					errors = true;
					WriteException(ex);
				}

				foreach (string productKey in new string[] {
					"{C703B864-09A2-403A-8098-4B589EF041D5}",//GDMZTE7-x64
					"{C4DC2632-E83B-4EE8-A8E3-21FBF00D9EEA}",//GDMZTE7-x86
					"{CC3D5796-3E21-3BAE-8393-09E7989C3523}" //VBP-x64
				})
				{
					// For these codes the uninstall key is checked both plain and with an extra
					// name prefix, in native and WOW64 views. Matching per-product folders under
					// the Installer folder and the 32-bit Program Files folder are removed too.
					string windowskey = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\" + productKey;
					string windowskey2 = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\InstallShield_" + productKey;
					string windowskey64 = "SOFTWARE\\Wow6432Node\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\" + productKey;
					string windowskey64_2 = "SOFTWARE\\Wow6432Node\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\InstallShield_" + productKey;

					if ((Exists(Registry.LocalMachine, windowskey)) || (Exists(Registry.LocalMachine, windowskey2)) || ((IsX64) && ((Exists(Registry.LocalMachine, windowskey64)) || (Exists(Registry.LocalMachine, windowskey64_2)))))
					{
						WriteMessage("Removing uninstall entry '" + productKey + "'");
						if (!_Simulate)
						{
							TryDeleteSubKeyTree(Registry.LocalMachine, windowskey);
							TryDeleteSubKeyTree(Registry.LocalMachine, windowskey2);

							if (IsX64)
							{
								TryDeleteSubKeyTree(Registry.LocalMachine, windowskey64);
								TryDeleteSubKeyTree(Registry.LocalMachine, windowskey64_2);
							}
						}
					}

					string productPath = Path.GetFullPath(Environment.SystemDirectory + "\\..") + "\\Installer\\" + productKey;
					if (Directory.Exists(productPath))
					{
						WriteMessage("Removing installer MSI '" + productPath + "'");
						if (!_Simulate) DeleteFile(productPath, FileOperations.Silent);
					}

					productPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86) + "\\InstallShield Installation Information\\" + productKey;
					if (Directory.Exists(productPath))
					{
						WriteMessage("Removing InstallShield InstallInfo '" + productPath + "'");
						if (!_Simulate) DeleteFile(productPath, FileOperations.Silent);
					}
				}
			}
			catch (Exception ex)
			{
				errors = true;
				WriteException(ex);
			}

			try
			{
				// A folder under the local Downloaded Installations directory is removed whole
				// when it holds an MSI named like 'GDM#.msi' or 'GCB#.msi', where '#' is one
				// digit.
				string installerDir = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Downloaded Installations";
				if (Directory.Exists(installerDir))
				{
					foreach (string folder in Directory.GetDirectories(installerDir))
					{
						// Only file names are compared, and FirstOrDefault stops at the first
						// match in each folder.
						string file = Directory.GetFiles(folder).Select(Path.GetFileName).FirstOrDefault(p => Operators.LikeString(p, "GDM#.msi", CompareMethod.Text) || Operators.LikeString(p, "GCB#.msi", CompareMethod.Text));
						if (file != null)
						{
							WriteMessage("Removing downloaded installation MSI " + file + ", '" + folder + "'");
							if (!_Simulate) DeleteFile(folder, FileOperations.Silent);
						}
					}
				}
			}
			catch (Exception ex)
			{
				errors = true;
				WriteException(ex);
			}

			try
			{
				// Third pass over HKCR installer products, this time matched by a ProductName that
				// starts with the product-name prefix.
				RegistryKey installProducts = Registry.ClassesRoot.OpenSubKey("Installer\\Products", !_Simulate);
				if (installProducts != null)
				{
					foreach (string key in installProducts.GetSubKeyNames())
					{
						string code = installProducts.OpenSubKey(key).GetValueAsString("ProductName");
						if ((code != null) && code.StartsWith("Veldelia ", StringComparison.OrdinalIgnoreCase))
						{
							WriteMessage("Removing installer entry " + key + ", '" + code + "'");
							if (!_Simulate)
							{
								TryDeleteSubKeyTree(Registry.ClassesRoot, "Installer\\Products\\" + key);
								TryDeleteSubKeyTree(Registry.ClassesRoot, "Installer\\Features\\" + key);
							}
						}
					}
					installProducts.Close();
				}
			}
			catch (Exception ex)
			{
				errors = true;
				WriteException(ex);
			}

			try
			{
				RegistryKey dirs = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Installer\\Folders", !_Simulate);
				if (dirs != null)
				{
					// "> 0" requires the name to appear after the first character; a value name
					// that starts with "ObteTo" is not matched.
					foreach (string key in dirs.GetValueNames().Where(key => (key.IndexOf("ObteTo", StringComparison.OrdinalIgnoreCase) > 0)))
					{
						WriteMessage("Removing installer folder '" + key + "'");
						if (!_Simulate)
							dirs.DeleteValue(key);
					}
					dirs.Close();
				}
			}
			catch (Exception ex)
			{
				errors = true;
				WriteException(ex);
			}

			try
			{
				// Component records under every UserData subkey are scanned. A component is
				// deleted whole once one of its values mentions the vendor name; in simulation the
				// scan stops at the first match without deleting.
				RegistryKey installCache = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Installer\\UserData", !_Simulate);
				if (installCache != null)
				{
					foreach (string userdata in installCache.GetSubKeyNames())
					{
						RegistryKey installComps = installCache.OpenSubKey(userdata + "\\Components", !_Simulate);
						if (installComps != null)
						{
							foreach (string comp in installComps.GetSubKeyNames())
							{
								RegistryKey keyComp = installComps.OpenSubKey(comp);
								foreach (string val in keyComp.GetValueNames())
								{
									string val2 = keyComp.GetValueAsString(val);
									// A component is matched when any of its values mentions
									// "ObteTo" after the first character.
									if ((val2 != null) && (val2.IndexOf("ObteTo", StringComparison.OrdinalIgnoreCase) >= 1))
									{
										WriteMessage("Removing installer component " + comp + ", '" + val2 + "'");
										if (_Simulate) break;

										keyComp.Close();
										TryDeleteSubKeyTree(installComps, comp);
										break;
									}
								}
								keyComp.Close();
							}
							installComps.Close();
						}
					}
					installCache.Close();
				}
			}
			catch (Exception ex)
			{
				errors = true;
				WriteException(ex);
			}

			try
			{
				// Installed-product records are matched by a Publisher that starts with the vendor
				// name, or an about or update URL that contains it after the first character.
				RegistryKey installUserdata = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Installer\\UserData", !_Simulate);
				if (installUserdata != null)
				{
					foreach (string userdata in installUserdata.GetSubKeyNames())
					{
						RegistryKey installProducts = installUserdata.OpenSubKey(userdata + "\\Products", !_Simulate);
						if (installProducts != null)
						{
							foreach (string product in installProducts.GetSubKeyNames())
							{
								RegistryKey installDesc = installProducts.OpenSubKey(product + "\\InstallProperties");
								if (installDesc != null)
								{
									string code = installDesc.GetValueAsString("Publisher");
									string info = installDesc.GetValueAsString("URLInfoAbout");
									string upd = installDesc.GetValueAsString("URLUpdateInfo");
									if (((code != null) && code.StartsWith("ObteTo", StringComparison.OrdinalIgnoreCase)) ||
										((info != null) && (info.IndexOf("ObteTo", StringComparison.OrdinalIgnoreCase) > 0)) ||
										((upd != null) && (upd.IndexOf("ObteTo", StringComparison.OrdinalIgnoreCase) > 0)))
									{
										WriteMessage("Removing installer " + product + ", '" + code + "|" + info + "|" + upd + "'");
										if (!_Simulate) TryDeleteSubKeyTree(installProducts, product);
									}
									installDesc.Close();
								}
							}
							installProducts.Close();
						}
					}
					installUserdata.Close();
				}
			}
			catch (Exception ex)
			{
				errors = true;
				WriteException(ex);
			}

			Registry.CurrentUser.Flush();
			Registry.LocalMachine.Flush();

			if (_Progress)
				Console.CursorVisible = true;
			return !errors;
		}

		//'-----------------------
		//' Clean Product Cache
		//'-----------------------
		private static bool CleanProductCache()
		{
			bool errors = false;

			if (_Progress)
				Console.CursorVisible = false;

			WriteMessage("Cleaning Product Cache...", true);
			try
			{
				// The vendor folder under common application data is deleted with everything in
				// it, which includes the reference caches that CleanScriptingCache targets.
				string dataDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ObteTo");

				if (Directory.Exists(dataDir))
				{
					WriteMessage("Removing program data '" + dataDir + "'");
					if (!_Simulate) DeleteFile(dataDir, FileOperations.Silent);
				}
			}
			catch (Exception ex)
			{
				errors = true;
				WriteException(ex);
			}

			if (_Progress)
				Console.CursorVisible = true;
			return !errors;
		}

		//'-----------------------
		//' Clean Scripting Cache
		//'-----------------------
		private static bool CleanScriptingCache()
		{
			bool errors = false;

			if (_Progress)
				Console.CursorVisible = false;

			WriteMessage("Cleaning Scripting Cache...", true);
			try
			{
				// Each version's reference cache folder is removed in its own try, so a failure on
				// one still lets the others be tried. These paths are fixed and do not follow
				// _Acronym.
				string dataDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ObteTo\\GDM6\\RefCache");
				if (Directory.Exists(dataDir))
				{
					WriteMessage("Removing reference cache '" + dataDir + "'");
					if (!_Simulate) DeleteFile(dataDir, FileOperations.Silent);
				}
			}
			catch (Exception ex)
			{
				errors = true;
				WriteException(ex);
			}

			try
			{
				string dataDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ObteTo\\GDM5\\RefCache");
				if (Directory.Exists(dataDir))
				{
					WriteMessage("Removing reference cache '" + dataDir + "'");
					if (!_Simulate) DeleteFile(dataDir, FileOperations.Silent);
				}
			}
			catch (Exception ex)
			{
				errors = true;
				WriteException(ex);
			}

			try
			{
				string dataDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ObteTo\\GDM4\\RefCache");
				if (Directory.Exists(dataDir))
				{
					WriteMessage("Removing reference cache '" + dataDir + "'");
					if (!_Simulate) DeleteFile(dataDir, FileOperations.Silent);
				}
			}
			catch (Exception ex)
			{
				errors = true;
				WriteException(ex);
			}

			if (_Progress)
				Console.CursorVisible = true;
			return !errors;
		}

		private static bool CleanAddIns()
		{
			bool errors = false;
			if (_Progress)
				Console.CursorVisible = false;

			WriteMessage("Cleaning Add-In Registrations...", true);

			// The Office applications whose add-in keys are checked in every block below.
			string[] names7 = new string[] { "Excel", "PowerPoint", "Word" };

			//'-----------------------
			//' Root entries
			//'-----------------------
			try
			{
				// Add-in registration keys are removed from HKCU and then HKLM, each also through
				// WOW6432Node in a 64-bit process. The two hives sit in separate try blocks, so a
				// failure in HKCU does not stop HKLM.
				foreach (string name in names7)
				{
					RegistryKey keyAddins = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Office\\" + name + "\\Addins", !_Simulate);
					if (keyAddins != null)
					{
						// Add-in keys are recognised by a "ObteTo." ProgID prefix.
						foreach (string clsid in keyAddins.GetSubKeyNames().Where(key => (key.StartsWith("ObteTo.", StringComparison.OrdinalIgnoreCase))))
						{
							WriteMessage("Removing add-in dll " + name + ": '" + clsid + "'");
							if (!_Simulate) TryDeleteSubKeyTree(keyAddins, clsid);
						}

						keyAddins.Close();
					}

					if (IsX64)
					{
						keyAddins = Registry.CurrentUser.OpenSubKey("Software\\Wow6432Node\\Microsoft\\Office\\" + name + "\\Addins", !_Simulate);
						if (keyAddins != null)
						{
							foreach (string clsid in keyAddins.GetSubKeyNames().Where(key => (key.StartsWith("ObteTo.", StringComparison.OrdinalIgnoreCase))))
							{
								WriteMessage("Removing add-in dll " + name + ": '" + clsid + "'");
								if (!_Simulate) TryDeleteSubKeyTree(keyAddins, clsid);
							}

							keyAddins.Close();
						}
					}
				}
			}
			catch (Exception ex)
			{
				errors = true;
				WriteException(ex);
			}

			try
			{
				foreach (string name in names7)
				{
					RegistryKey keyAddins = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Office\\" + name + "\\Addins", !_Simulate);
					if (keyAddins != null)
					{
						foreach (string clsid in keyAddins.GetSubKeyNames().Where(key => (key.StartsWith("ObteTo.", StringComparison.OrdinalIgnoreCase))))
						{
							WriteMessage("Removing add-in dll " + name + ": '" + clsid + "'");
							if (!_Simulate) TryDeleteSubKeyTree(keyAddins, clsid);
						}

						keyAddins.Close();
					}

					if (IsX64)
					{
						keyAddins = Registry.LocalMachine.OpenSubKey("Software\\Wow6432Node\\Microsoft\\Office\\" + name + "\\Addins", !_Simulate);
						if (keyAddins != null)
						{
							foreach (string clsid in keyAddins.GetSubKeyNames().Where(key => (key.StartsWith("ObteTo.", StringComparison.OrdinalIgnoreCase))))
							{
								WriteMessage("Removing add-in dll " + name + ": '" + clsid + "'");
								if (!_Simulate) TryDeleteSubKeyTree(keyAddins, clsid);
							}

							keyAddins.Close();
						}
					}
				}
			}
			catch (Exception ex)
			{
				errors = true;
				WriteException(ex);
			}

			//'-----------------------
			//' Office versions . .
			//'-----------------------
			try
			{
				// For every Office version key under HKCU, three per-application places are
				// cleaned: auto-open values in Options, entries in AddInLoadTimes and entries in
				// Add-in Manager. The Office key is reopened for each application name.
				foreach (string name in names7)
				{
					RegistryKey keyOffice = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Office", !_Simulate);
					if (keyOffice != null)
					{
						foreach (string ver in keyOffice.GetSubKeyNames())
						{
							RegistryKey keyAddins = keyOffice.OpenSubKey(ver + "\\" + name + "\\Options", !_Simulate);
							if (keyAddins != null)
							{
								// Excel records auto-loaded add-ins in values named OPEN, OPEN1
								// and so on. One is removed when its path contains "ObteTo."
								// after the first character.
								foreach (string val in keyAddins.GetValueNames().Where(valueName => valueName.StartsWith("Open", StringComparison.OrdinalIgnoreCase)))
								{
									string dll = keyAddins.GetValueAsString(val);
									if (!string.IsNullOrEmpty(dll) && (dll.IndexOf("ObteTo.", StringComparison.OrdinalIgnoreCase) > 0))
									{
										WriteMessage("Removing add-in function " + name + ": " + ver + ", '" + dll + "'");
										if (!_Simulate)
											keyAddins.DeleteValue(val);
									}
								}
								keyAddins.Close();
							}

							keyAddins = keyOffice.OpenSubKey(ver + "\\" + name + "\\AddInLoadTimes", !_Simulate);
							if (keyAddins != null)
							{
								// Load-time and disabled-add-in entries are matched by a value
								// name with the vendor ProgID prefix, not by their data.
								foreach (string val in keyAddins.GetValueNames().Where(valueName => valueName.StartsWith("ObteTo.", StringComparison.OrdinalIgnoreCase)))
								{
									WriteMessage("Removing add-in load time " + name + ": " + val);
									if (!_Simulate)
										keyAddins.DeleteValue(val);
								}
								keyAddins.Close();
							}

							keyAddins = keyOffice.OpenSubKey(ver + "\\" + name + "\\Add-in Manager", !_Simulate);
							if (keyAddins != null)
							{
								foreach (string val in keyAddins.GetValueNames().Where(valueName => valueName.StartsWith("ObteTo.", StringComparison.OrdinalIgnoreCase)))
								{
									WriteMessage("Removing disabled add-in " + name + ": " + val);
									if (!_Simulate)
										keyAddins.DeleteValue(val);
								}
								keyAddins.Close();
							}
						}
						keyOffice.Close();
					}

					if (IsX64)
					{
						keyOffice = Registry.CurrentUser.OpenSubKey("Software\\Wow6432Node\\Microsoft\\Office", !_Simulate);
						if (keyOffice != null)
						{
							foreach (string ver in keyOffice.GetSubKeyNames())
							{
								RegistryKey keyAddins = keyOffice.OpenSubKey(ver + "\\" + name + "\\Options", !_Simulate);
								if (keyAddins != null)
								{
									foreach (string val in keyAddins.GetValueNames().Where(valueName => valueName.StartsWith("Open", StringComparison.OrdinalIgnoreCase)))
									{
										string dll = keyAddins.GetValueAsString(val);
										if (!string.IsNullOrEmpty(dll) && (dll.IndexOf("ObteTo.", StringComparison.OrdinalIgnoreCase) > 0))
										{
											WriteMessage("Removing add-in function " + name + ": " + ver + ", '" + dll + "'");
											if (!_Simulate)
												keyAddins.DeleteValue(val);
										}
									}
									keyAddins.Close();
								}

								keyAddins = keyOffice.OpenSubKey(ver + "\\" + name + "\\AddInLoadTimes", !_Simulate);
								if (keyAddins != null)
								{
									foreach (string val in keyAddins.GetValueNames().Where(valueName => valueName.StartsWith("ObteTo.", StringComparison.OrdinalIgnoreCase)))
									{
										WriteMessage("Removing add-in load time " + name + ": " + val);
										if (!_Simulate)
											keyAddins.DeleteValue(val);
									}
									keyAddins.Close();
								}

								keyAddins = keyOffice.OpenSubKey(ver + "\\" + name + "\\Add-in Manager", !_Simulate);
								if (keyAddins != null)
								{
									foreach (string val in keyAddins.GetValueNames().Where(valueName => valueName.StartsWith("ObteTo.", StringComparison.OrdinalIgnoreCase)))
									{
										WriteMessage("Removing disabled add-in " + name + ": " + val);
										if (!_Simulate)
											keyAddins.DeleteValue(val);
									}
									keyAddins.Close();
								}
							}
							keyOffice.Close();
						}
					}
				}
			}
			catch (Exception ex)
			{
				errors = true;
				WriteException(ex);
			}

			Registry.CurrentUser.Flush();
			Registry.LocalMachine.Flush();

			if (_Progress)
				Console.CursorVisible = true;

			return !errors;
		}

		private static bool CleanFileTypes()
		{
			bool errors = false;
			if (_Progress)
				Console.CursorVisible = false;

			try
			{
				WriteMessage("Cleaning File Types...", true);

				int count = 0;

				//'-----------------------
				//' File Types
				//'-----------------------
				string[] keys = Registry.ClassesRoot.GetSubKeyNames();
				HashSet<string> deleteKeys = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
				foreach (string key in keys)
				{
					if (key.StartsWith(".", StringComparison.OrdinalIgnoreCase))
					{
						// An empty name reads the key's default value, which for an extension key
						// names its ProgID.
						string val = Registry.ClassesRoot.OpenSubKey(key).GetValueAsString("");
						if ((val != null) && val.StartsWith("ObteTo.", StringComparison.OrdinalIgnoreCase))
						{
							WriteMessage("Removing file type '" + key + "', " + val);
							if (!_Simulate)
							{
								TryDeleteSubKeyTree(Registry.ClassesRoot, key);
								TryDeleteSubKeyTree(Registry.ClassesRoot, val);
								deleteKeys.Add(key);
							}
						}
					}

					count++;
					// Shows the share of HKCR keys scanned, so 250 of 1000 gives 25%. The trailing
					// spaces blank out longer text left on the rewritten line.
					if (_Progress)
						WriteMessage(string.Format("Cleaning File Types...{0}%     ", 100 * count / keys.Length), 0, -1, true);
				}

				// Per-user Explorer overrides are removed for the same extensions, using the names
				// collected above.
				RegistryKey keyToasts = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Explorer\\FileExts", !_Simulate);
				if (keyToasts != null)
				{
					foreach (string key in deleteKeys)
					{
						TryDeleteSubKeyTree(keyToasts, key);
					}
					keyToasts.Close();
				}

				keyToasts = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\ApplicationAssociationToasts", !_Simulate);
				if (keyToasts != null)
				{
					// Association-toast values whose names carry the vendor ProgID prefix are
					// removed; passing false makes DeleteValue ignore a value already gone.
					keys = keyToasts.GetValueNames();
					foreach (string key in keys.Where(key => key.StartsWith("ObteTo.", StringComparison.OrdinalIgnoreCase)))
					{
						WriteMessage("Removing application association '" + key + "'");
						if (!_Simulate) keyToasts.DeleteValue(key, false);
					}

					keyToasts.Close();
				}
			}
			catch (Exception ex)
			{
				errors = true;
				WriteException(ex);
			}

			Registry.ClassesRoot.Flush();
			Registry.CurrentUser.Flush();
			if (_Progress)
				Console.CursorVisible = true;
			return !errors;
		}

		private static bool ResolveFonts()
		{
			bool errors = false;

			WriteMessage("Resolving Fonts issue...", true);

			// Font names come from resource S400, split on ';'. An empty piece never matches
			// below, because IndexOf of an empty string returns 0, which fails both the '> 0' and
			// the '>= 1' tests.
			string[] fontsList = LoadResString(400).Split(';');

			try
			{
				RegistryKey keyDlls = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\SharedDLLs", !_Simulate);
				if (keyDlls != null)
				{
					foreach (string key in keyDlls.GetValueNames())
					{
						// A SharedDLLs value is dropped when its name contains a listed font after
						// the first character. In a 64-bit process the WOW64 copy is checked the
						// same way.
						string font = fontsList.FirstOrDefault(p => (key.IndexOf(p, StringComparison.OrdinalIgnoreCase) > 0));
						if (font != null)
						{
							WriteMessage("Resolving shared font '" + font + "'");
							if (!_Simulate) keyDlls.DeleteValue(key, false);
						}
					}

					keyDlls.Close();
				}

				if (IsX64)
				{
					keyDlls = Registry.LocalMachine.OpenSubKey("Software\\Wow6432Node\\Microsoft\\Windows\\CurrentVersion\\SharedDLLs", !_Simulate);
					if (keyDlls != null)
					{
						foreach (string key in keyDlls.GetValueNames())
						{
							string font = fontsList.FirstOrDefault(p => (key.IndexOf(p, StringComparison.OrdinalIgnoreCase) > 0));
							if (font != null)
							{
								WriteMessage("Resolving shared font '" + font + "'");
								if (!_Simulate) keyDlls.DeleteValue(key, false);
							}
						}

						keyDlls.Close();
					}
				}
			}
			catch (Exception ex)
			{
				errors = true;
				WriteException(ex);
			}


			//'-----------------------
			//' Installer
			//'-----------------------
			try
			{
				// Installer component records whose values mention a font are deleted whole, under
				// both the native and the WOW64 UserData keys.
				RegistryKey installCache = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Installer\\UserData", !_Simulate);
				if (installCache != null)
				{
					foreach (string userdata in installCache.GetSubKeyNames())
					{
						RegistryKey installComponents = installCache.OpenSubKey(userdata + "\\Components", !_Simulate);
						if (installComponents != null)
						{
							foreach (string component in installComponents.GetSubKeyNames())
							{
								RegistryKey keyComponent = installComponents.OpenSubKey(component);
								foreach (string key in keyComponent.GetValueNames())
								{
									bool found = false;

									string val = keyComponent.GetValueAsString(key);
									if (val != null)
									{
										// found carries the inner break outward, so scanning of
										// this component's values stops after the first matching
										// font.
										foreach (string font in fontsList.Where(fn => (val.IndexOf(fn, StringComparison.OrdinalIgnoreCase) >= 1)))
										{
											WriteMessage("Resolving font component " + component + ", '" + font + "'");
											if (!_Simulate)
											{
												keyComponent.Close();
												TryDeleteSubKeyTree(installComponents, component);
											}
											found = true;
											break;
										}
									}

									if (found) break;
								}
								keyComponent.Close();
							}
							installComponents.Close();
						}
					}
					installCache.Close();
				}

				if (IsX64)
				{
					installCache = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Wow6432Node\\Microsoft\\Windows\\CurrentVersion\\Installer\\UserData", !_Simulate);
					if (installCache != null)
					{
						foreach (string userdata in installCache.GetSubKeyNames())
						{
							RegistryKey installComponents = installCache.OpenSubKey(userdata + "\\Components", !_Simulate);
							if (installComponents != null)
							{
								foreach (string component in installComponents.GetSubKeyNames())
								{
									RegistryKey keyComponent = installComponents.OpenSubKey(component);
									foreach (string key in keyComponent.GetValueNames())
									{
										bool found = false;

										string val = keyComponent.GetValueAsString(key);
										if (val != null)
										{
											foreach (string font in fontsList.Where(fn => (val.IndexOf(fn, StringComparison.OrdinalIgnoreCase) >= 1)))
											{
												WriteMessage("Resolving font component " + component + ", '" + font + "'");
												if (!_Simulate)
												{
													keyComponent.Close();
													TryDeleteSubKeyTree(installComponents, component);
												}
												found = true;
												break;
											}
										}

										if (found) break;
									}
									keyComponent.Close();
								}
								installComponents.Close();
							}
						}
						installCache.Close();
					}
				}
			}
			catch (Exception ex)
			{
				errors = true;
				WriteException(ex);
			}

			Registry.LocalMachine.Flush();
			return !errors;
		}

		private static bool CleanSharedDlls()
		{
			bool errors = false;

			if (_Progress)
				Console.CursorVisible = false;

			WriteMessage("Cleaning SharedDLLs...", true);
			try
			{
				// SharedDLLs value names are file paths; one is removed when it contains the
				// vendor prefix after the first character.
				var keyDlls = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\SharedDLLs", !_Simulate);
				int count1 = 0;
				if (keyDlls != null)
				{
					string[] vals = keyDlls.GetValueNames();
					count1 = vals.Length;
					int count = 0;
					foreach (string clsid in vals)
					{
						if (clsid.IndexOf("ObteTo.", StringComparison.OrdinalIgnoreCase) > 0)
						{
							WriteMessage("Removing shared dll '" + clsid + "'");
							if (!_Simulate) keyDlls.DeleteValue(clsid, false);
						}

						count++;
						// In a 64-bit process the first pass fills 0-50% and the second the rest.
						// With 200 native and 100 WOW64 values, halfway through the second pass
						// shows 100 * (50 + 200) / (100 + 200) = 83%.
						if (_Progress)
							WriteMessage(string.Format("Cleaning SharedDLLs...{0}%     ", (IsX64 ? 50 : 100) * count / count1), 0, -1, true);
					}
					keyDlls.Close();
				}

				if (IsX64)
				{
					keyDlls = Registry.LocalMachine.OpenSubKey("Software\\Wow6432Node\\Microsoft\\Windows\\CurrentVersion\\SharedDLLs", !_Simulate);
					if (keyDlls != null)
					{
						string[] vals = keyDlls.GetValueNames();
						int count = 0;
						foreach (string clsid in vals)
						{
							if (clsid.IndexOf("ObteTo.", StringComparison.OrdinalIgnoreCase) > 0)
							{
								WriteMessage("Removing shared dll '" + clsid + "'");
								if (!_Simulate) keyDlls.DeleteValue(clsid, false);
							}

							count++;
							if (_Progress)
								WriteMessage(string.Format("Cleaning SharedDLLs...{0}%     ", 100 * (count + count1) / (vals.Length + count1)), 0, -1, true);
						}
						keyDlls.Close();
					}
				}
			}
			catch (Exception ex)
			{
				errors = true;
				WriteException(ex);
			}

			Registry.LocalMachine.Flush();
			if (_Progress)
				Console.CursorVisible = true;
			return !errors;
		}

		private static bool CleanNativeImages()
		{
			bool errors = false;

			if (_Progress)
				Console.CursorVisible = false;

			try
			{
				WriteMessage("Cleaning Native Images...", true);
				// Native-image index entries for both bitnesses and both the IL and NI trees are
				// walked three levels deep.
				foreach (string native in new string[] { "v2.0.50727_32\\IL", "v2.0.50727_32\\NI", "v2.0.50727_64\\IL", "v2.0.50727_64\\NI" })
				{
					RegistryKey keyNative = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Fusion\\NativeImagesIndex\\" + native, !_Simulate);
					if (keyNative != null)
					{
						foreach (string major in keyNative.GetSubKeyNames())
						{
							bool done = false;
							foreach (string mid in keyNative.OpenSubKey(major).GetSubKeyNames())
							{
								foreach (string small in keyNative.OpenSubKey(major + "\\" + mid).GetSubKeyNames())
								{
									string fname = keyNative.OpenSubKey(major + "\\" + mid + "\\" + small).GetValueAsString("DisplayName");
									// The first vendor DisplayName under a top-level entry sets
									// done and stops both inner loops.
									if ((fname != null) && fname.StartsWith("ObteTo.", StringComparison.OrdinalIgnoreCase))
									{
										done = true;
										WriteMessage("Removing native image index for '" + fname + "'");
										break;
									}
								}

								if (done) break;
							}

							// The whole top-level index entry is removed as soon as any nested
							// entry under it names a "ObteTo." assembly. The non-short-circuit
							// '&' has no side effect here.
							if (!_Simulate & done)
								TryDeleteSubKeyTree(keyNative, major);
						}
						keyNative.Close();
					}
				}
			}
			catch (Exception ex)
			{
				errors = true;
				WriteException(ex);
			}


			try
			{
				// NGen root keys whose names contain the vendor prefix after the first character
				// are removed, plus the WOW64 copy in a 64-bit process.
				RegistryKey keyNative = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\.NETFramework\\v2.0.50727\\NGenService\\Roots", !_Simulate);
				if (keyNative != null)
				{
					foreach (string key in keyNative.GetSubKeyNames().Where(key => (key.IndexOf("ObteTo.", StringComparison.OrdinalIgnoreCase) > 0)))
					{
						WriteMessage("Removing native image root '" + key + "'");
						if (!_Simulate) TryDeleteSubKeyTree(keyNative, key);
					}
				}

				if (IsX64)
				{
					keyNative = Registry.LocalMachine.OpenSubKey("Software\\Wow6432Node\\Microsoft\\.NETFramework\\v2.0.50727\\NGenService\\Roots", !_Simulate);
					if (keyNative != null)
					{
						foreach (string key in keyNative.GetSubKeyNames().Where(key => (key.IndexOf("ObteTo.", StringComparison.OrdinalIgnoreCase) > 0)))
						{
							WriteMessage("Removing native image root '" + key + "'");
							if (!_Simulate) TryDeleteSubKeyTree(keyNative, key);
						}
					}
				}
			}
			catch (Exception ex)
			{
				errors = true;
				WriteException(ex);
			}

			Registry.LocalMachine.Flush();
			if (_Progress)
				Console.CursorVisible = true;
			return !errors;
		}

		private static bool CleanTypes()
		{
			bool errors = false;
			if (_Progress)
				Console.CursorVisible = false;

			try
			{
				// The four HKCR class roots are opened once and reused for every type. The WOW64
				// roots are opened only in a 64-bit process and through TryOpenSubKey, so a
				// failure there logs and leaves null instead of aborting.
				RegistryKey keylocalClasses = Registry.ClassesRoot.OpenSubKey("CLSID", !_Simulate);
				RegistryKey keylocalRecords = Registry.ClassesRoot.OpenSubKey("Record", !_Simulate);
				RegistryKey keylocalTypeLibs = Registry.ClassesRoot.OpenSubKey("TypeLib", !_Simulate);
				RegistryKey keylocalInterfaces = Registry.ClassesRoot.OpenSubKey("Interface", !_Simulate);
				RegistryKey keylocalClasses64 = IsX64 ? TryOpenSubKey(Registry.ClassesRoot, "Wow6432Node\\" + "CLSID", !_Simulate) : null;
				RegistryKey keylocalTypeLibs64 = IsX64 ? TryOpenSubKey(Registry.ClassesRoot, "Wow6432Node\\" + "TypeLib", !_Simulate) : null;
				RegistryKey keylocalInterfaces64 = IsX64 ? TryOpenSubKey(Registry.ClassesRoot, "Wow6432Node\\" + "Interface", !_Simulate) : null;

				try
				{
					// ExtractTypes maps each vendor GUID to a ProgID, a class name or a file path.
					// Every GUID is tried under all class roots; TryDeleteSubKeyTree checks
					// existence first, so roots lacking it are passed over, and the mapped value
					// is also tried as an HKCR key.
					var types = ExtractTypes();

					WriteMessage("Cleaning Type Registrations...", true);
					int count = 0;
					foreach (var type in types)
					{
						WriteMessage("Removing type '" + type.Key + "', " + type.Value);
						if (!_Simulate)
						{
							TryDeleteSubKeyTree(Registry.ClassesRoot, type.Value);
							TryDeleteSubKeyTree(keylocalClasses, type.Key);
							TryDeleteSubKeyTree(keylocalRecords, type.Key);
							TryDeleteSubKeyTree(keylocalTypeLibs, type.Key);
							TryDeleteSubKeyTree(keylocalInterfaces, type.Key);
							if (IsX64)
							{
								if (keylocalClasses64 != null) TryDeleteSubKeyTree(keylocalClasses64, type.Key);
								if (keylocalTypeLibs64 != null) TryDeleteSubKeyTree(keylocalTypeLibs64, type.Key);
								if (keylocalInterfaces64 != null) TryDeleteSubKeyTree(keylocalInterfaces64, type.Key);
							}
						}

						count++;
						// Shows the share of found types removed, so 30 of 120 gives 25%.
						if (_Progress)
							WriteMessage(string.Format("Cleaning Type Registrations...{0}%     ", 100 * count / types.Count), 0, -1, true);
					}

					if (types.Count > 0) WriteSuccess(string.Format("Successfully cleaned {0} type registrations...", types.Count));
				}
				catch (Exception ex)
				{
					errors = true;
					WriteException(ex);
				}

				// Keys are closed whatever the inner try did, since its exceptions are caught
				// above.
				if (keylocalClasses64 != null) keylocalClasses64.Close();
				if (keylocalTypeLibs64 != null) keylocalTypeLibs64.Close();
				if (keylocalInterfaces64 != null) keylocalInterfaces64.Close();

				keylocalRecords.Close();
				keylocalInterfaces.Close();
				keylocalTypeLibs.Close();
				keylocalClasses.Close();
			}
			catch (Exception ex)
			{
				errors = true;
				WriteException(ex);
			}
			Registry.ClassesRoot.Flush();
			if (_Progress)
				Console.CursorVisible = true;
			return !errors;
		}

		private static Dictionary<string, string> ExtractTypes()
		{
			WriteMessage("Scanning Root...", true);

			// Keys compare case-insensitively, so one GUID written in upper and in lower case
			// counts once. Each of the four scans sits in its own try, so a failure ends only that
			// scan and whatever was already found is still returned.
			var types = new Dictionary<string, string>(1000, StringComparer.OrdinalIgnoreCase);

			//'-----------------------
			//' Get classes from root
			//'-----------------------
			try
			{
				// First scan: vendor ProgIDs at the HKCR top level, keyed by the default value of
				// their CLSID subkey.
				string[] rootNames = Registry.ClassesRoot.GetSubKeyNames();
				int count1 = 0;
				foreach (string rootName in rootNames)
				{
					if (rootName.StartsWith("ObteTo.", StringComparison.OrdinalIgnoreCase))
					{
						string clsid = Registry.ClassesRoot.OpenSubKey(rootName + "\\CLSID")?.GetValueAsString(null);
						if ((clsid != null) && !types.ContainsKey(clsid))
						{
							types.Add(clsid, rootName);
						}
					}

					count1++;
					if (_Progress)
						WriteMessage(string.Format("Scanning Root...{0}%     ", 100 * count1 / rootNames.Length), 0, -1, true);
				}
			}
			catch (Exception ex)
			{
				WriteException(ex);
			}

			//'-----------------------
			//' Get registrations from CLSIDs
			//'-----------------------
			try
			{
				WriteMessage("Scanning CLSIDs...", true);
				// Second scan: each CLSID not yet known is tested by its default value, the
				// InprocServer32 Assembly value, each versioned InprocServer32 subkey, and finally
				// a LocalServer32 path mentioning the vendor prefix after the first character. The
				// first test that hits decides the recorded value.
				string[] clsids = Registry.ClassesRoot.OpenSubKey("CLSID").GetSubKeyNames();
				int count1 = clsids.Length;
				int count = 0;
				foreach (string clsid in clsids)
				{
					if (!types.ContainsKey(clsid))
					{
						RegistryKey key = Registry.ClassesRoot.OpenSubKey("CLSID\\" + clsid);
						// A CLSID whose default value starts with "ObteTo." is taken directly;
						// otherwise InprocServer32 and LocalServer32 are checked.
						string rootName = key.GetValueAsString(null);
						if ((rootName != null) && rootName.StartsWith("ObteTo.", StringComparison.OrdinalIgnoreCase))
						{
							types.Add(clsid, rootName);
						}
						else
						{
							RegistryKey inprocServer = key.OpenSubKey("InprocServer32");
							if (inprocServer != null)
							{
								string assembly = inprocServer.GetValueAsString("Assembly");
								rootName = inprocServer.GetValueAsString("Class");

								if ((assembly != null) && assembly.StartsWith("ObteTo.", StringComparison.OrdinalIgnoreCase))
								{
									types.Add(clsid, rootName);
								}
								else
								{
									foreach (string name in inprocServer.GetSubKeyNames())
									{
										RegistryKey v7Version = inprocServer.OpenSubKey(name);
										if (v7Version != null)
										{
											assembly = v7Version.GetValueAsString("Assembly");
											rootName = v7Version.GetValueAsString("Class");
											v7Version.Close();

											if ((assembly != null) && assembly.StartsWith("ObteTo.", StringComparison.OrdinalIgnoreCase))
											{
												types.Add(clsid, rootName);
												break;
											}
										}
									}
								}
								inprocServer.Close();
							}

							if (!types.ContainsKey(clsid))
							{
								RegistryKey outprocServer = key.OpenSubKey("LocalServer32");
								rootName = outprocServer?.GetValueAsString(null);
								if ((rootName != null) && (rootName.IndexOf("ObteTo.", StringComparison.OrdinalIgnoreCase) > 0))
								{
									types.Add(clsid, rootName);
								}
							}
						}
						key.Close();
					}

					count++;
					// When 64-bit, the native CLSID scan fills 0-50% and the WOW64 scan the rest,
					// using the same formula as CleanSharedDlls.
					if (_Progress)
						WriteMessage(string.Format("Scanning CLSIDs...{0}%     ", (IsX64 ? 50 : 100) * count / count1), 0, -1, true);
				}

				if (IsX64)
				{
					RegistryKey rkWow = Registry.ClassesRoot.OpenSubKey("Wow6432Node\\CLSID");
					if (rkWow != null)
					{
						clsids = rkWow.GetSubKeyNames();
						count = 0;
						foreach (string clsid in clsids)
						{
							if (!types.ContainsKey(clsid))
							{
								RegistryKey key = rkWow.OpenSubKey(clsid);
								string rootName = key.GetValueAsString(null);
								if ((rootName != null) && rootName.StartsWith("ObteTo.", StringComparison.OrdinalIgnoreCase))
								{
									types.Add(clsid, rootName);
								}
								else
								{
									RegistryKey inprocServer = key.OpenSubKey("InprocServer32");
									if (inprocServer != null)
									{
										string assembly = inprocServer.GetValueAsString("Assembly");
										rootName = inprocServer.GetValueAsString("Class");

										if ((assembly != null) && assembly.StartsWith("ObteTo.", StringComparison.OrdinalIgnoreCase))
										{
											types.Add(clsid, rootName);
										}
										else
										{
											foreach (string name in inprocServer.GetSubKeyNames())
											{
												RegistryKey v7Version = inprocServer.OpenSubKey(name);
												if (v7Version != null)
												{
													assembly = v7Version.GetValueAsString("Assembly");
													rootName = v7Version.GetValueAsString("Class");
													v7Version.Close();

													if ((assembly != null) && (assembly.StartsWith("ObteTo.", StringComparison.OrdinalIgnoreCase)))
													{
														types.Add(clsid, rootName);
														break;
													}
												}
											}
										}

										inprocServer.Close();
									}

									if (!types.ContainsKey(clsid))
									{
										RegistryKey outprocServer = key.OpenSubKey("LocalServer32");
										rootName = outprocServer?.GetValueAsString(null);
										if ((rootName != null) && (rootName.IndexOf("ObteTo.", StringComparison.OrdinalIgnoreCase) > 0))
										{
											types.Add(clsid, rootName);
										}
									}
								}
								key.Close();
							}

							count++;
							if (_Progress)
								WriteMessage(string.Format("Scanning CLSIDs...{0}%     ", 100 * (count + count1) / (clsids.Length + count1)), 0, -1, true);
						}
						rkWow.Close();
					}
				}

			}
			catch (Exception ex)
			{
				WriteException(ex);
			}

			//'-----------------------
			//' Get registrations from records
			//'-----------------------
			try
			{
				WriteMessage("Scanning Records...", true);
				// Third scan: record GUIDs whose version subkeys name a vendor assembly; the Class
				// value is what gets recorded.
				string[] records = Registry.ClassesRoot.OpenSubKey("Record").GetSubKeyNames();
				int count = 0;
				foreach (string record in records)
				{
					if (!types.ContainsKey(record))
					{
						string[] versions = Registry.ClassesRoot.OpenSubKey("Record\\" + record).GetSubKeyNames();
						foreach (string version in versions)
						{
							RegistryKey ver = Registry.ClassesRoot.OpenSubKey("Record\\" + record + "\\" + version);
							if (ver != null)
							{
								string assembly = ver.GetValueAsString("Assembly");
								string cls = ver.GetValueAsString("Class");
								ver.Close();

								if ((assembly != null) && assembly.StartsWith("ObteTo.", StringComparison.OrdinalIgnoreCase))
								{
									types.Add(record, cls);
									break;
								}
							}
						}
					}

					count++;
					if (_Progress)
						WriteMessage(string.Format("Scanning Records...{0}%     ", 100 * count / records.Length), 0, -1, true);
				}
			}
			catch (Exception ex)
			{
				WriteException(ex);
			}

			//'-----------------------
			//' Get registrations from typelibs
			//'-----------------------
			try
			{
				WriteMessage("Scanning TypeLibs...", true);
				// Fourth scan: type libraries whose win32 path for locale 0 contains the vendor
				// prefix anywhere, since the test here is '> -1'. The path itself is recorded.
				string[] typelibs = Registry.ClassesRoot.OpenSubKey("TypeLib").GetSubKeyNames();
				int count1 = typelibs.Length;
				int count = 0;
				foreach (string typelib in typelibs)
				{
					if (!types.ContainsKey(typelib))
					{
						string[] versions = Registry.ClassesRoot.OpenSubKey("TypeLib\\" + typelib).GetSubKeyNames();
						foreach (string version in versions)
						{
							string fname = Registry.ClassesRoot.OpenSubKey("TypeLib\\" + typelib + "\\" + version + "\\0\\win32")?.GetValueAsString(null);
							if ((fname != null) && (fname.IndexOf("ObteTo.", StringComparison.OrdinalIgnoreCase) > -1))
							{
								types.Add(typelib, fname);
								break;
							}
						}
					}

					count++;
					if (_Progress)
						WriteMessage(string.Format("Scanning TypeLibs...{0}%     ", (IsX64 ? 50 : 100) * count / count1), 0, -1, true);
				}

				if (IsX64)
				{
					RegistryKey keyWow = Registry.ClassesRoot.OpenSubKey("Wow6432Node\\TypeLib");
					if (keyWow != null)
					{
						typelibs = keyWow.GetSubKeyNames();
						count = 0;
						foreach (string typelib in typelibs)
						{
							if (!types.ContainsKey(typelib))
							{
								string[] versions = keyWow.OpenSubKey(typelib).GetSubKeyNames();
								foreach (string version in versions)
								{
									string fname = keyWow.OpenSubKey(typelib + "\\" + version + "\\0\\win32")?.GetValueAsString(null);
									if ((fname != null) && (fname.IndexOf("ObteTo.", StringComparison.OrdinalIgnoreCase) > -1))
									{
										types.Add(typelib, fname);
										break;
									}
								}
							}

							count++;
							if (_Progress)
								WriteMessage(string.Format("Scanning TypeLibs...{0}%     ", 100 * (count + count1) / (typelibs.Length + count1)), 0, -1, true);
						}
						keyWow.Close();
					}
				}

			}
			catch (Exception ex)
			{
				WriteException(ex);
			}

			// Ends the line that the in-place progress messages kept rewriting.
			Console.WriteLine();
			return types;
		}

		private static bool DeleteStateInfo()
		{
			bool error = false;

			try
			{
				// The StateInfo subtree under the current-version root is removed first. The XML
				// settings file is handled in a separate try, so a failure in one part does not
				// stop the other.
				WriteMessage("Deleting " + _Acronym + " UI state info from registry");
				if (Exists(Registry.CurrentUser, REG_ROOT6 + "\\StateInfo"))
				{
					Registry.CurrentUser.DeleteSubKeyTree(REG_ROOT6 + "\\StateInfo");
				}
			}
			catch (Exception ex)
			{
				error = true;
				WriteException(ex);
			}

			try
			{
				WriteMessage("Deleting " + _Acronym + " UI state info from xml-based settings");
				string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
				// Example: with GDM6 this is "%APPDATA%\Software\ObteTo\GDM6\GDM6.Settings".
				path = Path.Combine(path, REG_ROOT6 + "\\" + _Acronym + ".Settings");

				if (File.Exists(path))
				{
					var doc = new XmlDocument();
					doc.Load(path);

					// The Settings section is looked for among the children of the document's
					// first node and removed with its contents. The file is rewritten only when
					// that section was found.
					XmlNode section = doc.ChildNodes[0].SelectSingleNode("section[@name='Settings']");
					if (section != null)
					{
						doc.ChildNodes[0].RemoveChild(section);
						doc.Save(path);
					}
				}
			}
			catch (Exception ex)
			{
				error = true;
				WriteException(ex);
			}

			return !error;
		}

		//'-----------------------
		//' Backup Functions
		//'-----------------------
		private static bool BackupRegistry()
		{
			bool error = false;
			bool copied = false;

			try
			{
				WriteMessage("Backing up " + _Acronym + " server registrations");

				// Servers and Settings are copied from the current-version root into the temp key
				// without overwrite.
				RegistryKey keySource = Registry.CurrentUser.OpenSubKey(REG_ROOT6 + "\\Servers", false);
				// The backup goes to a sibling key, "Software\ObteTo.Temp", which
				// RestoreRegistry reads back and then deletes.
				RegistryKey keyTarget = Registry.CurrentUser.CreateSubKey("Software\\ObteTo.Temp\\" + _Acronym + "\\Servers", RegistryKeyPermissionCheck.ReadWriteSubTree);

				if (keySource != null)
				{
					// copied is true only when a Servers key existed and CopyRegistry raised no
					// error; an empty Servers key still counts. Settings copies never affect it.
					copied = CopyRegistry(keySource, keyTarget);
				}
			}
			catch (Exception ex)
			{
				error = true;
				WriteException(ex);
			}

			try
			{
				WriteMessage("Backing up " + _Acronym + " UI settings");

				RegistryKey keySource = Registry.CurrentUser.OpenSubKey(REG_ROOT6 + "\\Settings", false);
				RegistryKey keyTarget = Registry.CurrentUser.CreateSubKey("Software\\ObteTo.Temp\\" + _Acronym + "\\Settings", RegistryKeyPermissionCheck.ReadWriteSubTree);

				if (keySource != null)
				{
					CopyRegistry(keySource, keyTarget);
				}
			}
			catch (Exception ex)
			{
				error = true;
				WriteException(ex);
			}

			// For GDM6_APP with nothing copied, older version keys are tried newest first, each
			// step only while copied stays false. Without overwrite, a value already put in the
			// temp key by an earlier source is kept.
			if (!copied && (string.Compare(_Acronym, GDM6_APP, StringComparison.OrdinalIgnoreCase) == 0))
			{
				try
				{
					WriteMessage("Backing up GDM5 server registrations");

					RegistryKey keySource = Registry.CurrentUser.OpenSubKey("Software\\ObteTo\\GDM5\\Servers", false);
					RegistryKey keyTarget = Registry.CurrentUser.CreateSubKey("Software\\ObteTo.Temp\\GDM6\\Servers", RegistryKeyPermissionCheck.ReadWriteSubTree);

					if (keySource != null)
					{
						copied = CopyRegistry(keySource, keyTarget);
					}
				}
				catch (Exception ex)
				{
					error = true;
					WriteException(ex);
				}

				try
				{
					WriteMessage("Backing up GDM5 UI settings");

					RegistryKey keySource = Registry.CurrentUser.OpenSubKey("Software\\ObteTo\\GDM5\\Settings", false);
					RegistryKey keyTarget = Registry.CurrentUser.CreateSubKey("Software\\ObteTo.Temp\\GDM6\\Settings", RegistryKeyPermissionCheck.ReadWriteSubTree);

					if (keySource != null)
					{
						CopyRegistry(keySource, keyTarget);
					}
				}
				catch (Exception ex)
				{
					error = true;
					WriteException(ex);
				}

				if (!copied)
				{
					try
					{
						WriteMessage("Backing up GDM4 server registrations");

						RegistryKey keySource = Registry.CurrentUser.OpenSubKey("Software\\ObteTo\\GDM4\\Servers", false);
						RegistryKey keyTarget = Registry.CurrentUser.CreateSubKey("Software\\ObteTo.Temp\\GDM6\\Servers", RegistryKeyPermissionCheck.ReadWriteSubTree);

						if (keySource != null)
						{
							copied = CopyRegistry(keySource, keyTarget);
						}
					}
					catch (Exception ex)
					{
						error = true;
						WriteException(ex);
					}

					try
					{
						WriteMessage("Backing up GDM4 UI settings");

						RegistryKey keySource = Registry.CurrentUser.OpenSubKey("Software\\ObteTo\\GDM4\\Settings", false);
						RegistryKey keyTarget = Registry.CurrentUser.CreateSubKey("Software\\ObteTo.Temp\\GDM6\\Settings", RegistryKeyPermissionCheck.ReadWriteSubTree);

						if (keySource != null)
						{
							CopyRegistry(keySource, keyTarget);
						}
					}
					catch (Exception ex)
					{
						error = true;
						WriteException(ex);
					}
				}

				if (!copied)
				{
					try
					{
						WriteMessage("Backing up GDM3 server registrations");

						RegistryKey keySource = Registry.CurrentUser.OpenSubKey("Software\\ObteTo\\GDM3\\Servers", false);
						RegistryKey keyTarget = Registry.CurrentUser.CreateSubKey("Software\\ObteTo.Temp\\GDM6\\Servers", RegistryKeyPermissionCheck.ReadWriteSubTree);

						if (keySource != null)
						{
							CopyRegistry(keySource, keyTarget);
						}
					}
					catch (Exception ex)
					{
						error = true;
						WriteException(ex);
					}

					try
					{
						WriteMessage("Backing up GDM3 UI settings");

						RegistryKey keySource = Registry.CurrentUser.OpenSubKey("Software\\ObteTo\\GDM3\\Settings", false);
						RegistryKey keyTarget = Registry.CurrentUser.CreateSubKey("Software\\ObteTo.Temp\\GDM6\\Settings", RegistryKeyPermissionCheck.ReadWriteSubTree);

						if (keySource != null)
						{
							CopyRegistry(keySource, keyTarget);
						}
					}
					catch (Exception ex)
					{
						error = true;
						WriteException(ex);
					}
				}
			}
			else if (!copied && (string.Compare(_Acronym, GCB6_APP, StringComparison.OrdinalIgnoreCase) == 0))
			{
				// For GCB6_APP only the previous version's keys are tried.
				try
				{
					WriteMessage("Backing up GCB5 server registrations");

					RegistryKey keySource = Registry.CurrentUser.OpenSubKey("Software\\ObteTo\\GCB5\\Servers", false);
					RegistryKey keyTarget = Registry.CurrentUser.CreateSubKey("Software\\ObteTo.Temp\\GCB6\\Servers", RegistryKeyPermissionCheck.ReadWriteSubTree);

					if (keySource != null)
					{
						CopyRegistry(keySource, keyTarget);
					}
				}
				catch (Exception ex)
				{
					error = true;
					WriteException(ex);
				}

				try
				{
					WriteMessage("Backing up GCB5 UI settings");

					RegistryKey keySource = Registry.CurrentUser.OpenSubKey("Software\\ObteTo\\GCB5\\Settings", false);
					RegistryKey keyTarget = Registry.CurrentUser.CreateSubKey("Software\\ObteTo.Temp\\GCB6\\Settings", RegistryKeyPermissionCheck.ReadWriteSubTree);

					if (keySource != null)
					{
						CopyRegistry(keySource, keyTarget);
					}
				}
				catch (Exception ex)
				{
					error = true;
					WriteException(ex);
				}
			}

			Registry.CurrentUser.Flush();
			return !error;
		}

		private static bool RestoreRegistry()
		{
			bool error = false;

			try
			{
				WriteMessage("Restoring " + _Acronym + " server registrations");

				RegistryKey keySource = Registry.CurrentUser.OpenSubKey("Software\\ObteTo.Temp\\" + _Acronym + "\\Servers", false);
				RegistryKey keyTarget = Registry.CurrentUser.CreateSubKey(REG_ROOT6 + "\\Servers", RegistryKeyPermissionCheck.ReadWriteSubTree);

				if (keySource == null) { }
				else
				{
					// Restored values overwrite the current ones, including the default value.
					CopyRegistry(keySource, keyTarget, true);
				}
			}
			catch (Exception ex)
			{
				error = true;
				WriteException(ex);
			}

			try
			{
				WriteMessage("Restoring " + _Acronym + " UI settings");

				RegistryKey keySource = Registry.CurrentUser.OpenSubKey("Software\\ObteTo.Temp\\" + _Acronym + "\\Settings", false);
				RegistryKey keyTarget = Registry.CurrentUser.CreateSubKey(REG_ROOT6 + "\\Settings", RegistryKeyPermissionCheck.ReadWriteSubTree);

				if (keySource == null) { }
				else
				{
					CopyRegistry(keySource, keyTarget, true);
				}
			}
			catch (Exception ex)
			{
				error = true;
				WriteException(ex);
			}

			try
			{
				WriteMessage("Deleting backup data");
				// The whole temp tree is removed, including backups saved under other acronyms.
				if (Exists(Registry.CurrentUser, "Software\\ObteTo.Temp"))
				{
					Registry.CurrentUser.DeleteSubKeyTree("Software\\ObteTo.Temp");
				}
			}
			catch (Exception ex)
			{
				error = true;
				WriteException(ex);
			}

			Registry.CurrentUser.Flush();
			return !error;
		}

		//'-----------------------
		//' Copy Functions
		//'-----------------------
		private static bool CopyServers()
		{
			bool errors = false;
			try
			{
				// The previous version's Servers key is preferred, and the fixed older root is the
				// fallback. With GCB6_APP the source is REG_ROOT + "\\GCB5\\Servers", otherwise
				// REG_ROOT4 + "\\Servers". Copied values overwrite the current version's values.
				RegistryKey keySource = Registry.CurrentUser.OpenSubKey(REG_ROOT5 + "\\Servers", false) ?? Registry.CurrentUser.OpenSubKey(REG_ROOT4 + "\\Servers", false);
				RegistryKey keyTarget = Registry.CurrentUser.CreateSubKey(REG_ROOT6 + "\\Servers", RegistryKeyPermissionCheck.ReadWriteSubTree);

				if ((keySource != null) && (keyTarget != null))
				{
					WriteMessage("Copying server registrations...");
					CopyRegistry(keySource, keyTarget, true);
				}
				else
				{
					WriteWarning("No server registrations found to copy");
				}
			}
			catch (Exception ex)
			{
				errors = true;
				WriteException(ex);
			}

			Registry.CurrentUser.Flush();
			return !errors;
		}

		private static bool ImportRegistry()
		{
			// The prefix 'ImportReg' also matches 'ImportRegistry:...', and the text after the
			// first colon becomes an absolute path, so 'ImportRegistry:r.xml' resolves against the
			// current directory. A missing file is not an error.
			string filename = Strings.Trim(GetPathValue("ImportReg", true));
			if (!File.Exists(filename))
				return true;

			bool errors = false;

			try
			{
				// The extension picks the format: .xml is parsed here, .reg is handed to regedit,
				// and any other extension does nothing and succeeds.
				if (filename.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
				{
					var doc = new XmlDocument();
					doc.Load(filename);

					if (string.CompareOrdinal(doc.DocumentElement.Name, "Registry") == 0)
					{
						WriteMessage("Importing registry...");

						// Each top-level RegistryKey element needs non-empty Root and Key
						// attributes. Root must be HKCR, HKCU, HKLM or HKU; an unknown root skips
						// the element. A failure on one element is logged, and the others still
						// import.
						foreach (XmlNode node in doc.DocumentElement.SelectNodes("RegistryKey[@Root!='' and @Key!='']"))
						{
							var rk = GetRegistryRoot(GetAttributeValue(node, "Root"));
							if (rk != null)
							{
								try
								{
									// CreateSubKey opens or creates the key, and the using block
									// disposes it once its subtree is written.
									using (var rkSub = rk.CreateSubKey(GetAttributeValue(node, "Key")))
									{
										CreateRegistryKeys(rkSub, node);
									}
								}
								catch (Exception ex)
								{
									WriteException(ex);
								}
							}
						}
					}
				}
				else if (filename.EndsWith(".reg", StringComparison.OrdinalIgnoreCase))
				{
					// regedit runs silently and is waited for; its exit code is not read.
					Process process = Process.Start("regedit.exe", "/s \"" + filename + "\"");
					process.WaitForExit();
				}
			}
			catch (Exception ex)
			{
				errors = true;
				WriteException(ex);
			}

			return !errors;
		}

		private static void CreateRegistryKeys(RegistryKey rk, XmlNode node)
		{
			// Values are written before child keys are recursed into. Each child key is created,
			// filled and disposed in turn, and a failing child is logged while its siblings
			// continue.
			foreach (XmlNode val in node.SelectNodes("RegistryValue[@Type!='']"))
			{
				CreateRegistryValue(rk, val);
			}
			foreach (XmlNode sub in node.SelectNodes("RegistryKey[@Key!='']"))
			{
				try
				{
					using (var rksub = rk.CreateSubKey(GetAttributeValue(sub, "Key")))
					{
						CreateRegistryKeys(rksub, sub);
					}
				}
				catch (Exception ex)
				{
					WriteException(ex);
				}
			}
		}

		private static bool CreateRegistryValue(RegistryKey rk, XmlNode node)
		{
			try
			{
				// An optional Key attribute targets a subkey of rk, created if needed. An empty
				// Name writes the key's default value.
				var key = GetAttributeValue(node, "Key");
				var rkk = string.IsNullOrEmpty(key) ? rk : rk.CreateSubKey(key);
				var name = GetAttributeValue(node, "Name");
				if (string.IsNullOrEmpty(name)) name = null;
				// Type is matched ignoring case. 'int' and 'dword' store a DWORD that SetValue has
				// to convert from the Value text, 'binary' stores the UTF-8 bytes of the text, and
				// any other type stores a string after %BINDIR% and %APPDIR% expansion. Failures
				// are logged and return false.
				switch (GetAttributeValue(node, "Type").ToLower())
				{
					case "int":
					case "dword":
						rkk.SetValue(name, GetAttributeValue(node, "Value"), RegistryValueKind.DWord);
						break;

					case "binary":
						rkk.SetValue(name, System.Text.Encoding.UTF8.GetBytes(GetAttributeValue(node, "Value", string.Empty)), RegistryValueKind.Binary);
						break;

					default:
						rkk.SetValue(name, ParseRegistryValue(GetAttributeValue(node, "Value", string.Empty)), RegistryValueKind.String);
						break;
				}
				return true;
			}
			catch (Exception ex)
			{
				WriteException(ex);
				return false;
			}
		}

		private static string ParseRegistryValue(string value)
		{
			// Tokens are case-sensitive. With BinFolder C:\P\Bin, '%BINDIR%\x.dll' becomes
			// C:\P\Bin\x.dll. AppFolder is resolved only when its token appears.
			if (value.IndexOf("%BINDIR%", StringComparison.Ordinal) > -1)
				value = value.Replace("%BINDIR%", BinFolder);
			if (value.IndexOf("%APPDIR%", StringComparison.Ordinal) > -1)
				value = value.Replace("%APPDIR%", AppFolder);
			return value;
		}

		private static RegistryKey GetRegistryRoot(string root, RegistryKey @default = null)
		{
			// The abbreviation is upper-cased, so 'hkcu' works. Any other name returns the
			// default, which is null unless given.
			switch (root.ToUpper())
			{
				case "HKCR": return Registry.ClassesRoot;
				case "HKCU": return Registry.CurrentUser;
				case "HKLM": return Registry.LocalMachine;
				case "HKU": return Registry.Users;
				default: return @default;
			}
		}

		//'-----------------------
		//' Utility Functions
		//'-----------------------
		private static bool IsX64 => (IntPtr.Size == 8);

		/// <summary>
		/// Resolution order, stopping at the first folder that exists: the Bin: argument, the Bin
		/// value under the current-version Locations key in HKLM, the same value in HKCU, then this
		/// program's own directory. A trailing backslash is trimmed and the result cached.
		/// </summary>
		private static string BinFolder
		{
			get
			{
				if (_BinFolder != null)
					return _BinFolder;

				// Registry reads below are wrapped in empty catches, so a denied or missing key
				// just moves on to the next source.
				_BinFolder = GetPathValue("Bin:");
				if (string.IsNullOrEmpty(_BinFolder) || !Directory.Exists(_BinFolder))
				{
					string key = REG_ROOT6 + "\\Locations";
					try
					{
						var rk = Registry.LocalMachine.OpenSubKey(key);
						if (rk != null)
						{
							_BinFolder = rk.GetValue("Bin") as string;
							rk.Close();
						}
					}
					catch { }

					if (string.IsNullOrEmpty(_BinFolder) || !Directory.Exists(_BinFolder))
					{
						try
						{
							var rk = Registry.CurrentUser.OpenSubKey(key);
							if (rk != null)
							{
								_BinFolder = rk.GetValue("Bin") as string;
								rk.Close();
							}
						}
						catch { }
					}
				}
				if (string.IsNullOrEmpty(_BinFolder) || !Directory.Exists(_BinFolder))
				{
					// Last resort: the folder holding this assembly, which always exists.
					_BinFolder = Path.GetDirectoryName(typeof(GdmInstall).Assembly.Location);
				}

				if (_BinFolder.EndsWith("\\"))
					_BinFolder = _BinFolder.Substring(0, _BinFolder.Length - 1);

				return _BinFolder;
			}
		}

		/// <summary>
		/// Resolution order: the App: argument, then the default value of Locations in HKLM, then
		/// in HKCU. Failing all three, it takes the parent of BinFolder when that ends in '\Bin'
		/// (C:\P\Bin gives C:\P), or BinFolder itself.
		/// </summary>
		private static string AppFolder
		{
			get
			{
				if (_AppFolder != null)
					return _AppFolder;

				_AppFolder = GetPathValue("App:");
				if (string.IsNullOrEmpty(_AppFolder) || !Directory.Exists(_AppFolder))
				{
					string key = REG_ROOT6 + "\\Locations";
					try
					{
						RegistryKey rk = Registry.LocalMachine.OpenSubKey(key);
						if (rk != null)
						{
							_AppFolder = rk.GetValue(null) as string;
							rk.Close();
						}
					}
					catch { }

					if (string.IsNullOrEmpty(_AppFolder) || !Directory.Exists(_AppFolder))
					{
						try
						{
							RegistryKey rk = Registry.CurrentUser.OpenSubKey(key);
							if (rk != null)
							{
								_AppFolder = rk.GetValue(null) as string;
								rk.Close();
							}
						}
						catch { }
					}
				}
				if (string.IsNullOrWhiteSpace(_AppFolder) || !Directory.Exists(_AppFolder))
				{
					// A trailing backslash is trimmed only for a folder found through the argument
					// or the registry; the fallback comes from BinFolder, which is already
					// trimmed.
					_AppFolder = BinFolder.EndsWith("\\Bin", StringComparison.OrdinalIgnoreCase) ? Directory.GetParent(BinFolder).FullName : BinFolder;
				}
				else if (_AppFolder.EndsWith("\\"))
					_AppFolder = _AppFolder.Substring(0, _AppFolder.Length - 1);
				return _AppFolder;
			}
		}

		[DebuggerStepThrough()]
		private static void CheckPrivileges(bool abort = false)
		{
			// Elevated processes return at once. Others get a warning that is shown even without
			// +Verbose, and the process exits only when abort is true.
			if (IsUserAdministrator())
				return;

			Console.WriteLine();
			WriteWarning("You may not have sufficient privileges to perform all the actions.\r\nLog on as administrator and then retry.", true);
			Console.WriteLine();

			if (abort)
				Environment.Exit(0);
		}

		[DebuggerStepThrough()]
		private static bool IsUserAdministrator()
		{
			// Tests the current token for the Administrators role. Under UAC a non-elevated
			// administrator's token is filtered, so this reports false until the tool runs
			// elevated.
			return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
		}

		[DebuggerStepThrough()]
		private static void WriteMessage(string message, bool force = false)
		{
			// Every message is logged when logging is on, whether or not it is shown; force
			// overrides the verbose gate.
			_LogList?.Add(message);
			if (!_Verbose && !force)
				return;

			Console.ForegroundColor = ConsoleColor.White;
			Console.WriteLine(message);
			Console.ResetColor();
		}

		[DebuggerStepThrough()]
		private static void WriteMessage(string message, int left, int top, bool force = false)
		{
			_LogList?.Add(message);
			if (!_Verbose && !force)
				return;

			// A negative top means the line just written, so a percentage rewrites the line above
			// it; a negative left becomes column 0.
			if (left < 0)
				left = 0;
			if (top < 0)
				top = Console.CursorTop - 1;

			Console.SetCursorPosition(left, top);
			Console.ForegroundColor = ConsoleColor.White;
			Console.WriteLine(message);
			Console.ResetColor();
		}

		[DebuggerStepThrough()]
		private static void WriteMessage(Exception exception, bool force = false)
		{
			WriteMessage(exception.Message, force);
		}

		[DebuggerStepThrough()]
		private static void WriteSuccess(string message, bool force = false)
		{
			// Same gating as WriteMessage, shown in a different colour.
			_LogList?.Add(message);
			if (!_Verbose && !force)
				return;

			Console.ForegroundColor = ConsoleColor.DarkCyan;
			Console.WriteLine(message);
			Console.ResetColor();
		}

		[DebuggerStepThrough()]
		private static void WriteSuccess(Exception exception, bool force = false)
		{
			WriteSuccess(exception.Message, force);
		}

		[DebuggerStepThrough()]
		private static void WriteWarning(string message, bool force = false)
		{
			_LogList?.Add(message);
			if (!_Verbose && !force)
				return;

			Console.ForegroundColor = ConsoleColor.Yellow;
			Console.WriteLine(message);
			Console.ResetColor();
		}

		[DebuggerStepThrough()]
		private static void WriteWarning(Exception exception, bool force = false)
		{
			WriteWarning(exception.Message, force);
		}

		[DebuggerStepThrough()]
		private static void WriteException(Exception exception, bool force = false)
		{
			// Formats source, message and stack trace between blank lines; a null exception writes
			// nothing. Display needs +Errors or force.
			var msg = exception != null ? string.Format("{0}{1}: {2}{0}{3}{0}", "\r\n", exception.Source, exception.Message, exception.StackTrace) : null;
			if (msg == null)
				return;

			_LogList?.Add(msg);
			if (!_ShowErrors && !force)
				return;

			Console.ForegroundColor = ConsoleColor.Red;
			Console.Write(msg);
			Console.ResetColor();
		}

		[DebuggerStepThrough()]
		private static void WriteError(string message, bool force = false)
		{
			_LogList?.Add(message);
			// Error lines share the +Errors gate with exceptions, not the verbose gate.
			if (!_ShowErrors && !force)
				return;

			Console.ForegroundColor = ConsoleColor.Red;
			Console.WriteLine(message);
			Console.ResetColor();
		}

		[DebuggerStepThrough()]
		private static void WriteError(Exception exception, bool force = false)
		{
			WriteError(exception.Message, force);
		}

		[DebuggerStepThrough()]
		private static void SaveLog()
		{
			if (_LogList == null)
				return;

			try
			{
				// Appends to a file in the temp folder named after this program plus a random
				// number, such as <name>123456.log, so separate runs usually get separate files.
				// Write failures are ignored.
				File.AppendAllLines(Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().Location) + new Random().Next().ToString() + ".log"), _LogList);
			}
			catch { }
		}

		private static bool CopyRegistry(this RegistryKey source, RegistryKey destination, bool overwrite = false)
		{
			// A null side means nothing to copy and counts as success. Subkeys are copied first by
			// recursion, each created in the destination, and then values.
			if ((source == null) || (destination == null))
				return true;

			bool error = false;
			try
			{
				foreach (var keyName in source.GetSubKeyNames())
				{
					// A subtree that reports an error marks this call failed while the loop
					// continues; an exception thrown here stops the remaining subkeys.
					if (!CopyRegistry(source.OpenSubKey(keyName, false), destination.CreateSubKey(keyName, RegistryKeyPermissionCheck.ReadWriteSubTree), overwrite))
						error = true;
				}
			}
			catch (Exception ex)
			{
				error = true;
				WriteException(ex);
			}

			try
			{
				// The explicit default-value copy runs only with overwrite set.
				if ((source.GetValue(null) != null) & overwrite)
				{
					destination.SetValue(null, source.GetValue(null));
				}

				// Without overwrite, a value is copied only when the destination has none by that
				// name, compared ignoring case; with overwrite every value is replaced.
				foreach (string valueName in source.GetValueNames().Where(key => overwrite || !destination.GetValueNames().Contains(key, StringComparer.OrdinalIgnoreCase)))
				{
					destination.SetValue(valueName, source.GetValue(valueName));
				}
			}
			catch (Exception ex)
			{
				error = true;
				WriteException(ex);
			}

			return !error;
		}

		private static bool DeleteSubKeys(this RegistryKey source)
		{
			if (source == null)
				return true;

			bool error = false;
			try
			{
				foreach (var key in source.GetSubKeyNames())
				{
					source.DeleteSubKeyTree(key);
				}
			}
			catch
			{
				error = true;
			}
			return !error;
		}

		private static bool Exists(this RegistryKey source, string key)
		{
			// Opens the key read-only only to test that it is present, then closes it at once.
			var rk = source.OpenSubKey(key, false);
			bool exists = rk != null;
			rk?.Close();
			return exists;
		}

		private static string GetValueAsString(this RegistryKey registryKey, string name, string defaultValue = null)
		{
			// Byte-array values are decoded as UTF-8 text, and other non-null values go through
			// Convert.ToString, so a DWORD 5 becomes '5'. A missing value returns defaultValue.
			var rvalue = registryKey.GetValue(name, defaultValue);
			if (rvalue != null)
			{
				if (Information.VarType(rvalue) == (VariantType.Byte | VariantType.Array))
				{
					return Encoding.UTF8.GetString((byte[])rvalue);
				}

				return Convert.ToString(rvalue);
			}

			return defaultValue;
		}

		private static int GetValueAsInteger(this RegistryKey registryKey, string name, int min, int max, int defaultValue)
		{
			int value = GetValueAsInteger(registryKey, name, defaultValue);
			if ((value >= min) && (value <= max))
			{
				return value;
			}

			return defaultValue;
		}

		private static int GetValueAsInteger(this RegistryKey registryKey, string name, int defaultValue = 0)
		{
			var rvalue = registryKey.GetValue(name, defaultValue);
			if ((rvalue != null) && Information.IsNumeric(rvalue))
			{
				return Convert.ToInt32(Conversion.Val(rvalue));
			}

			return defaultValue;
		}

		private static double GetValueAsDouble(this RegistryKey registryKey, string name, double min, double max, double defaultValue)
		{
			double value = GetValueAsDouble(registryKey, name, defaultValue);
			if ((value >= min) && (value <= max))
			{
				return value;
			}

			return defaultValue;
		}

		private static double GetValueAsDouble(this RegistryKey registryKey, string name, double defaultValue = 0)
		{
			var rvalue = registryKey.GetValue(name, defaultValue);
			if ((rvalue != null) && Information.IsNumeric(rvalue))
			{
				return Convert.ToDouble(Conversion.Val(rvalue));
			}

			return defaultValue;
		}

		private static bool GetValueAsBoolean(this RegistryKey registryKey, string name, bool defaultValue = false)
		{
			var rvalue = registryKey.GetValue(name, defaultValue);
			if (rvalue == null)
			{
				return defaultValue;
			}
			else if (Information.IsNumeric(rvalue))
			{
				int inum = Convert.ToInt32(Conversion.Val(rvalue));
				if (inum == 0) return false;
				if (inum == 1) return true;
			}
			else
			{
				if (string.Compare(Convert.ToString(rvalue), bool.TrueString, StringComparison.OrdinalIgnoreCase) == 0) return true;
				if (string.Compare(Convert.ToString(rvalue), bool.FalseString, StringComparison.OrdinalIgnoreCase) == 0) return false;
			}

			return Convert.ToBoolean(rvalue);
		}

		private static DateTime GetValueAsDateTime(this RegistryKey registryKey, string name, DateTime defaultValue = default(DateTime), string cultureName = null)
		{
			var rvalue = registryKey.GetValue(name, defaultValue);
			if (rvalue == null)
			{
				return defaultValue;
			}

			DateTime dateTime;
			try
			{
				if (string.IsNullOrEmpty(Strings.Trim(cultureName)))
					cultureName = "en-GB";

				if (!DateTime.TryParse(Convert.ToString(rvalue), new CultureInfo(cultureName, true), DateTimeStyles.AssumeLocal, out dateTime) &&
					!DateTime.TryParse(Convert.ToString(rvalue), new CultureInfo(Thread.CurrentThread.CurrentCulture.Name, true), DateTimeStyles.None, out dateTime))
				{
					dateTime = defaultValue;
				}
			}
			catch
			{
				dateTime = defaultValue;
			}

			return dateTime;
		}

		private static RegistryKey TryOpenSubKey(this RegistryKey registryKey, string name, bool writable)
		{
			try
			{
				// Returns null both when the key is absent and when opening throws, for example
				// for lack of access; the exception is logged.
				return registryKey.OpenSubKey(name, writable);
			}
			catch (Exception ex)
			{
				WriteException(ex);
				return null;
			}
		}

		private static bool TryDeleteSubKeyTree(this RegistryKey registryKey, string key)
		{
			try
			{
				// Returns true only when the key existed and was deleted. Absent keys return false
				// without a message, and failures are logged rather than thrown.
				if ((Exists(registryKey, key)))
				{
					registryKey.DeleteSubKeyTree(key, false);
					return true;
				}
			}
			catch (ArgumentException)
			{
				WriteWarning("Key does not exist '" + key + "'");
			}
			catch (Exception ex)
			{
				WriteException(ex);
			}

			return false;
		}

		[DebuggerStepThrough()]
		private static void SetAttributeValue(this XmlNode node, string name, object value)
		{
			if (value != null)
				AddAttribute(node, name, value);
		}

		[DebuggerStepThrough()]
		private static string GetAttributeValue(this XmlNode node, string name, string @default = null)
		{
			// Whitespace-only and missing attributes both return the default, and so does a null
			// node.
			var att = node?.Attributes.GetNamedItem(name);
			if (string.IsNullOrWhiteSpace(att?.InnerText))
				return @default;

			return att.InnerText;
		}

		[DebuggerStepThrough()]
		private static string GetNodeValue(XmlNode node, string name, string defaultValue = null)
		{
			// Returns the trimmed text of the first matching child; a missing element and blank
			// text both give the default.
			var node2 = node.SelectSingleNode(name);
			if (node2 != null)
			{
				if (!string.IsNullOrEmpty(Strings.Trim(node2.InnerText)))
				{
					return Strings.Trim(node2.InnerText);
				}

				return defaultValue;
			}

			return defaultValue;
		}

		[DebuggerStepThrough()]
		private static XmlAttribute AddAttribute(this XmlNode node, string name, object value = null)
		{
			var att = node.OwnerDocument.CreateAttribute(name);
			node.Attributes.SetNamedItem(att);
			if (value != null)
				att.Value = value.ToString();
			return att;
		}

		[DebuggerStepThrough()]
		private static string GetValue(this XmlNode node, string @default = null)
		{
			if (string.IsNullOrWhiteSpace(node?.InnerText))
				return @default;

			return node.InnerText;
		}

		[DebuggerStepThrough()]
		private static XmlNode GetOrAddNode(this XmlNode parent, string name)
		{
			return parent.SelectSingleNode(name) ?? AddNode(parent, name);
		}

		[DebuggerStepThrough()]
		private static XmlNode AddNode(this XmlNode parent, string name, object value = null, bool cDataSec = false)
		{
			var node2 = parent.OwnerDocument.CreateElement(name);
			if (value != null)
			{
				if (cDataSec)
					node2.AppendChild(parent.OwnerDocument.CreateCDataSection(value.ToString()));
				else
					node2.InnerText = value.ToString();
			}
			parent.AppendChild(node2);
			return node2;
		}
		
		[DebuggerStepThrough()]
		private static XmlNode CreateNode(this XmlNode parent, string name, object value = null, bool cDataSec = false)
		{
			var node = parent.OwnerDocument.CreateElement(name);
			if (value != null)
			{
				if (cDataSec)
					node.AppendChild(parent.OwnerDocument.CreateCDataSection(value.ToString()));
				else
					node.InnerText = value.ToString();
			}
			return node;
		}

		[DebuggerStepThrough()]
		private static string ToString(this AssemblyFileVersionAttribute version, int fieldCount)
		{
			return new Version(version.Version).ToString(fieldCount);
		}
		
		[DebuggerStepThrough()]
		private static string ToString(this GuidAttribute guid, string format)
		{
			return new Guid(guid.Value).ToString(format);
		}

		//*====================================================================================*
		//*                              Params and Resource Helpers
		//*====================================================================================*

		[DebuggerStepThrough()]
		private static bool IsOff(string param)
		{
			return _Params.Contains("-" + param, StringComparer.CurrentCultureIgnoreCase);
		}
		
		[DebuggerStepThrough()]
		private static bool IsOn(string param)
		{
			// Whole-argument match with a '+' prefix, ignoring case under the current culture.
			return _Params.Contains("+" + param, StringComparer.CurrentCultureIgnoreCase);
		}

		[DebuggerStepThrough()]
		private static bool IsSpecified(string param)
		{
			// Whole-argument match, so 'CleanInstall' does not also trigger 'CleanInstallCache'.
			return _Params.Contains(param, StringComparer.CurrentCultureIgnoreCase);
		}

		[DebuggerStepThrough()]
		private static bool IsSpecified(string param, bool partial)
		{
			// Partial mode tests whether an argument starts with param; InStr positions are
			// 1-based and Text comparison ignores case, so 'Config' matches 'config:x.xml'.
			return partial ? _Params.Any(sc => Strings.InStr(sc, param, CompareMethod.Text) == 1) : _Params.Contains(param, StringComparer.CurrentCultureIgnoreCase);
		}

		[DebuggerStepThrough()]
		private static string GetPathValue(string param)
		{
			// Null when the argument is absent or has no value; otherwise Path.GetFullPath makes
			// the value absolute against the current directory.
			string value = GetParamValue(param);
			if (string.IsNullOrEmpty(value))
				return null;

			return Path.GetFullPath(value);
		}

		[DebuggerStepThrough()]
		private static string GetPathValue(string param, bool partial)
		{
			// Same as above, but the value is cut at the first colon as in the partial
			// GetParamValue.
			string value = GetParamValue(param, partial);
			if (string.IsNullOrEmpty(value))
				return null;

			return Path.GetFullPath(value);
		}

		[DebuggerStepThrough()]
		private static string GetParamValue(string param)
		{
			// Takes the first argument starting with param and returns what follows it, so param
			// 'Bin:' with argument 'bin:C:\P' gives 'C:\P'. VB Mid is 1-based, hence Len(param) +
			// 1. No match gives null.
			return _Params.Where(sc => Strings.InStr(sc, param, CompareMethod.Text) == 1).Select(sc => Strings.Mid(sc, Strings.Len(param) + 1)).FirstOrDefault();
		}

		[DebuggerStepThrough()]
		private static string GetParamValue(string param, bool partial)
		{
			if (!partial)
				return GetParamValue(param);

			// Partial mode cuts after the first ':' in the argument rather than after param, so
			// 'ImportReg' applied to 'ImportRegistry:r.xml' still yields 'r.xml'. Without a colon
			// the rest after param is returned, which is empty for a bare 'EnablePlugins'.
			return _Params.Where(sc => Strings.InStr(sc, param, CompareMethod.Text) == 1).Select(sc => new { sc, ps = Strings.InStr(sc, ":") }).Select(p => p.ps > 0 ? Strings.Mid(p.sc, p.ps + 1) : Strings.Mid(p.sc, Strings.Len(param) + 1)).FirstOrDefault();
		}

		[DebuggerStepThrough()]
		private static string LoadResData(string key)
		{
			byte[] data = LoadResBytes(key);
			if (data == null)
				return string.Empty;

			return new ASCIIEncoding().GetString((byte[])data);
		}

		[DebuggerStepThrough()]
		private static byte[] LoadResBytes(string key)
		{
			return _Resources.GetObject(key) as byte[];
		}

		[DebuggerStepThrough()]
		private static UnmanagedMemoryStream LoadResStream(string key)
		{
			return _Resources.GetStream(key);
		}

		[DebuggerStepThrough()]
		private static string LoadResString(int id)
		{
			// Numeric ids map to keys with an 'S' prefix, so 400 reads key S400.
			return LoadResString("S" + id.ToString());
		}

		[DebuggerStepThrough()]
		private static string LoadResString(int id, params object[] args)
		{
			string text = LoadResString("S" + id.ToString());
			if (!string.IsNullOrEmpty(text))
			{
				text = string.Format(text, args);
			}
			return text;
		}

		[DebuggerStepThrough()]
		private static string LoadResString(string key, params object[] args)
		{
			string text = LoadResString(key);
			if (!string.IsNullOrEmpty(text))
			{
				text = string.Format(text, args);
			}
			return text;
		}

		[DebuggerStepThrough()]
		private static string LoadResString(string key)
		{
			// Non-string resources and missing keys both come back as null.
			return _Resources.GetObject(key) as string;
		}

		[DebuggerStepThrough()]
		private static bool CopyFile(string source, string destination, FileOperations flags)
		{
			var fileOp = new SHFILEOPSTRUCT()
			{
				hWnd = GetActiveWindow(),
				wFunc = FO_COPY,
				pFrom = source + "\0",
				pTo = destination + "\0",
				fFlags = (ushort)flags};

			return SHFileOperation(ref fileOp) == 0 && fileOp.fAnyOperationsAborted == 0;
		}

		[DebuggerStepThrough()]
		private static bool MoveFile(string source, string destination, FileOperations flags)
		{
			var fileOp = new SHFILEOPSTRUCT()
			{
				hWnd = GetActiveWindow(),
				wFunc = FO_MOVE,
				pFrom = source + "\0",
				pTo = destination + "\0",
				fFlags = (ushort)flags};

			return SHFileOperation(ref fileOp) == 0 && fileOp.fAnyOperationsAborted == 0;
		}

		[DebuggerStepThrough()]
		private static bool DeleteFile(string source, FileOperations flags)
		{
			// SHFileOperation expects a list ended by two nulls; the appended '\0' plus the
			// marshaler's own terminator supply them. Success needs a zero return and no aborted
			// operation. The flags carry no undo option, so items are removed rather than sent to
			// the Recycle Bin.
			var fileOp = new SHFILEOPSTRUCT()
			{
				hWnd = GetActiveWindow(),
				wFunc = FO_DELETE,
				pFrom = source + "\0",
				fFlags = (ushort)flags};

			return SHFileOperation(ref fileOp) == 0 && fileOp.fAnyOperationsAborted == 0;
		}

		private static MsiAssignmentType MsiGetAssignmentType(string productCode)
		{
			var type = MsiAssignmentType.Unknown;
			// The buffer holds 256 characters, and the length goes in and out by reference; any
			// non-zero return leaves Unknown. Numeric text is cast to the enum, so '1' gives
			// PerMachine.
			int length = 256;
			var buffer = new StringBuilder(length);
			if (MsiGetProductInfo(productCode, "AssignmentType", buffer, ref length) != 0)
				return type;

			string value = buffer.ToString();
			if (Information.IsNumeric(value))
				type = (MsiAssignmentType)int.Parse(value);

			return type;
		}

		private static bool MsiIsProductInstalled(string productCode)
		{
			// Any state other than Unknown counts, so advertised, absent or broken products are
			// reported as installed as well.
			return MsiQueryProductState(productCode) != MsiInstallState.Unknown;
		}

		/// <summary>
		/// Mirrors the native shell structure field by field. As a C# struct it is laid out
		/// sequentially, so the field order must not change. fFlags receives FileOperations values.
		/// </summary>
		public struct SHFILEOPSTRUCT
		{
			public IntPtr hWnd;
			public int wFunc;
			public string pFrom;
			public string pTo;
			public ushort fFlags;
			public int fAnyOperationsAborted;
			public int hNameMappings;
			public string lpszProgressTitle;
		}

		/// <summary>
		/// Shell file-operation flags. Silent is the sum of the four others: 4 + 16 + 512 + 1024 =
		/// 1556.
		/// </summary>
		private enum FileOperations : ushort
		{
			NoProgress = 4,
			NoConfirmation = 16,
			NoConfirmMkDir = 512,
			NoErrorUI = 1024,
			Silent = 1556
		}

		/// <summary>
		/// Values of the MSI AssignmentType product property, plus Unknown for a property that
		/// could not be read.
		/// </summary>
		private enum MsiAssignmentType
		{
			Unknown = -1,
			PerUser = 0,
			PerMachine = 1
		}

		/// <summary>
		/// Mirrors the install-state codes returned by MsiQueryProductState; the only one tested in
		/// this code is Unknown.
		/// </summary>
		private enum MsiInstallState
		{
			NotUsed = -7,
			BadConfig = -6,
			Incomplete = -5,
			SourceAbsent = -4,
			MoreData = -3,
			InvalidArgument = -2,
			Unknown = -1,
			Broken = 0,
			Advertised = 1,
			Removed = 1,
			Absent = 2,
			Local = 3,
			Source = 4,
			Default = 5
		}
	}

}
