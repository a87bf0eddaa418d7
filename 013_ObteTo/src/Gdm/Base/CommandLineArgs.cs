using System;
using System.Linq;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using System.Runtime.InteropServices;

using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Base
{
    /// <summary>
    /// Class CommandLineArgs describes command line arguments of the current application.
    /// </summary>
    [ComVisible(false)]
    public class CommandLineArgs
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandLineArgs"/> class with the current command line arguments.
        /// </summary>
        public CommandLineArgs()
            : this(Environment.GetCommandLineArgs())
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandLineArgs"/> class with the supplied set of arguments.
        /// </summary>
        /// <param name="args">The command line argument values in the string format.</param>
        public CommandLineArgs(string args)
            : this(GetParameters(args))
        { }
        #endregion

        /// <summary>
        /// This field holds the first instance created, either by Current or by any constructor.
        /// </summary>
        private static CommandLineArgs _Current;

        /// <summary>
        /// Starts as an empty array so that searches work even when the constructor receives null.
        /// </summary>
        private readonly String[] _Params = new String[0];
        private readonly bool _LoggingEnabled;
        private readonly LoggingLevel _LoggingLevel;
        private readonly bool _AutoFlushLog;
        private readonly bool _AppendLog;
        private readonly bool _OpsVersion;
        private readonly bool _ExtendedVersion;
        private readonly bool _HotDeploy;
        private readonly bool _Simulation;

    
        #region Properties

        /// <summary>
        /// Gets the logging level.
        /// </summary>
        /// <value>The logging level.</value>
        public virtual LoggingLevel LoggingLevel
        { get { return _LoggingLevel; } }

        /// <summary>
        /// Gets a value indicating whether this instance is logging enabled.
        /// </summary>
        /// <value><c>true</c> if this instance is logging enabled; otherwise, <c>false</c>.</value>
        public virtual bool IsLoggingEnabled
        { get { return _LoggingEnabled; } }
        
        /// <summary>
        /// Gets a value indicating whether [automatic flush log].
        /// </summary>
        /// <value><c>true</c> if [automatic flush log]; otherwise, <c>false</c>.</value>
        public virtual bool AutoFlushLog
        { get { return _AutoFlushLog; } }
        
        /// <summary>
        /// Gets a value indicating whether [append log].
        /// </summary>
        /// <value><c>true</c> if [append log]; otherwise, <c>false</c>.</value>
        public virtual bool AppendLog
        { get { return _AppendLog; } }
        
        /// <summary>
        /// Gets a value indicating whether this instance is ops version.
        /// </summary>
        /// <value><c>true</c> if this instance is ops version; otherwise, <c>false</c>.</value>
        public virtual bool IsOpsVersion
        { get { return _OpsVersion; } }
        
        /// <summary>
        /// Gets a value indicating whether this instance is extended version.
        /// </summary>
        /// <value><c>true</c> if this instance is extended version; otherwise, <c>false</c>.</value>
        public virtual bool IsExtendedVersion
        { get { return _ExtendedVersion; } }
        
        /// <summary>
        /// Gets a value indicating whether this instance is hot deploy enabled.
        /// </summary>
        /// <value><c>true</c> if this instance is hot deploy enabled; otherwise, <c>false</c>.</value>
        public virtual bool IsHotDeployEnabled
        { get { return _HotDeploy; } }

        /// <summary>
        /// When enabled makes all processing to be performed without writing to a database.
        /// </summary>
        /// <value><c>true</c> if this simulated commits instead of writing to database; otherwise, <c>false</c>.</value>
        /// <remarks>This parameter is used when system test is performed.</remarks>
        public virtual bool IsSimulation
        { get { return _Simulation; } }

        /// <summary>
        /// Determines whether this instance is empty.
        /// </summary>
        /// <returns><c>true</c> if this instance is empty; otherwise, <c>false</c>.</returns>
        public virtual bool IsEmpty()
        {
            return (this._Params.Length == 0);
        }

        /// <summary>
        /// Determines whether the set of command line arguments contains the specified parameter in off state (with "-" prefix).
        /// </summary>
        /// <param name="param">The parameter.</param>
        /// <param name="params">The set of command line arguments to search for parameter.</param>
        /// <returns><c>true</c> if the parameter was found and switched off.</returns>
        public static bool IsOff(String param, IEnumerable<String> @params)
        {
            if (@params == null) return false;
            // Matching is on the whole argument and ignores case: "-x" matches, but "-x:1" does
            // not.
            return @params.Contains("-" + param, StringComparer.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// Determines whether the set of command line arguments contains the specified parameter in on state (with "+" prefix). 
        /// </summary>
        /// <param name="param">The parameter.</param>
        /// <param name="params">The set of command line arguments to search for parameter.</param>
        /// <returns><c>true</c> if the parameter is in the set and switched on.</returns>
        public static bool IsOn(String param, IEnumerable<String> @params)
        {
            if (@params == null) return false;
            return @params.Contains("+" + param, StringComparer.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// Determines whether the set of command line arguments contains the specified parameter.
        /// </summary>
        /// <param name="param">The parameter.</param>
        /// <param name="params">The set of command line arguments to search for parameter.</param>
        /// <returns><c>true</c> if the parameter is in the set.</returns>
        public static bool IsSpecified(String param, IEnumerable<String> @params)
        {
            if (@params == null) return false;
            return @params.Contains(param, StringComparer.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// Determines whether the set of command line arguments contains the parameters which begins with <paramref name="param"/> if <paramref name="partial"/> is true; otherwise , use exact match.
        /// </summary>
        /// <param name="param">The parameter.</param>
        /// <param name="params">The set of command line arguments to search for parameter.</param>
        /// <param name="partial">If <c>true</c> searches for parameters beginning with <paramref name="param"/>; otherwise , use exact match.</param>
        /// <returns><c>true</c> if the parameter was found</returns>
        public static bool IsSpecified(String param, IEnumerable<String> @params, bool partial)
        {
            if (!partial) return IsSpecified(param, @params);

            // InStr is compared with 1, so it returns 1-based positions and this is a
            // case-insensitive "starts with" test. Unlike the other overloads, a null @params
            // throws an exception here.
            return @params.Any(sc => sc.InStr(param, true) == 1);
        }
        private void InitializeLogging(out bool enabled, out bool flush, out LoggingLevel level, out bool append)
        {
            flush = false;
            level = LoggingLevel.None;
            append = false;

            // in the list of params, there is either /log (enabled param)
            // or /log:(COIWE+^) where params are:
            //  C => Critical
            //  O => Operations
            //  I => Information
            //  W => Warnings
            //  E => Errors
            //  + => Auto-flush (defaults to off)
            //  ^ => Append (defaults to off)
            // Examples:
            // /log              ==> log enabled for critical messages only
            // /log:             ==> log enabled for critical messages only
            // /log:C            ==> log enabled for critical messages only
            // /log:+C           ==> log enabled for critical messages only, and auto-flushed
            // /log:^O           ==> log enabled for operations messages with the append mode, not auto-flushed
            // /log:O|W|E        ==> message level enabled for operations, warnings and errors

            enabled = this.IsOn("log") || this.IsSpecified("/log") || this.IsSpecified("/log:", true);
            // When logging is off, level stays None and flush and append stay false.
            if (!enabled) return; // nothing more to do

            // A plain /log has no "/log:" argument, so the default "Critical" is used.
            String param = this.GetParamValue("/log:", true, LoggingLevel.Critical.ToString());
            // Leading '+' and '^' marks are removed until the first letter; i only moves forward
            // past any other character.
            for (int i = 0; i < param.Length; )
            {
                // if letter, abort!
                if (Char.IsLetter(param[i])) break;

                // if auto flush specifier
                bool s = false;
                switch (param[i])
                {
                    case '+':
                        flush = true;
                        s = true;
                        break;
                    case '^':
                        append = true;
                        s = true;
                        break;
                }
                
                // skip if we did something
                if (s) param = param.Substring(1);
                else i++;
            }

            // An empty string, for example from "/log:", produces no flags, and the fallback below
            // then gives Critical.
            string[] flags = param.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string str in flags)
            {
                // parse full type
                LoggingLevel l;
                // A flag that is not a full level name is treated as a set of initial letters;
                // every level whose first letter appears in it is added. For example, "OWE" gives
                // Operations, Warnings and Errors.
                if (Enum<LoggingLevel>.TryParse(str, true, out l))
                {
                    level |= l;
                }
                else
                {
                    // or partial type
                    level = Enum.GetValues(typeof(LoggingLevel)).Cast<LoggingLevel>()
                                            .Where(lx => str.IndexOf(lx.ToString().Substring(0, 1), StringComparison.OrdinalIgnoreCase) > -1)
                                            .Aggregate(level, (cx, lx) => cx | lx);
                }
            }

            // now, if no flags found (incorrect param) then
            // setup as most basic one
            if (level == LoggingLevel.None) level = LoggingLevel.Critical;
        }


        /// <summary>
        /// Current system command line argument object.
        /// </summary>
        /// <value>Command line argument object instantiated from System command line arguments if an <see cref="CommandLineArgs"/> object has not been already created; otherwise , returns the initially created object.</value>
        public static CommandLineArgs Current
        {
            // This is lazy and not thread-safe, and any instance constructed earlier takes
            // priority.
            get { return _Current ?? (_Current = new CommandLineArgs(Environment.GetCommandLineArgs())); }
            protected set { _Current = value; }
        }

        /// <summary>
        /// Determines whether current command line arguments contains the specified parameter in off state (with "-" prefix).
        /// </summary>
        /// <param name="param">The parameter.</param>
        /// <returns><c>true</c> if the supplied parameter was found and switched off.</returns>
        public virtual Boolean IsOff(String param)
		{
			return this._Params.Contains("-" + param, StringComparer.CurrentCultureIgnoreCase);
		}

		/// <summary>
		/// Determines whether the current command line arguments contains the specified parameter in on state (with "+" prefix). 
		/// </summary>
		/// <param name="param">The parameter.</param>
		/// <returns><c>true</c> if the supplied parameter was found and switched on.</returns>
		public virtual Boolean IsOn(String param)
		{
			return this._Params.Contains("+" + param, StringComparer.CurrentCultureIgnoreCase);
		}

		/// <summary>
        /// Determines whether the current command line arguments contains the specified parameter.
        /// </summary>
        /// <param name="param">The parameter.</param>
        /// <returns><c>true</c> if the supplied parameter is found.</returns>
        public virtual Boolean IsSpecified(String param)
		{
			return this._Params.Contains(param, StringComparer.CurrentCultureIgnoreCase);
		}

		/// <summary>
		/// Determines whether the set of command line arguments contains the parameters which begins with <paramref name="param"/> if <paramref name="partial"/> is true; otherwise , use exact match.
		/// </summary>
		/// <param name="param">The parameter.</param>
		/// <param name="partial">If <c>true</c> searches for parameters beginning with <paramref name="param"/>; otherwise , use exact match.</param>
		/// <returns><c>true</c> if the supplied parameter was found</returns>
		public virtual Boolean IsSpecified(String param, Boolean partial)
        {
        	if (!partial) return IsSpecified(param);

            return this._Params.Any(sc => sc.InStr(param, true) == 1);
        }

        /// <summary>
        /// Gets the value of the specified parameter.
        /// </summary>
        /// <param name="param">The parameter.</param>
        /// <returns>The value of the specified parameter. Returns <see langword="null"/> if not found.</returns>
        public virtual String GetParamValue(String param)
        {
            return this.GetParamValue(param, null);
        }


        /// <summary>
        /// Gets the value of the specified parameter.
        /// </summary>
        /// <param name="param">The parameter.</param>
        /// <param name="default">The value to return if parameter was not defined.</param>
        /// <returns>The value of the specified parameter. Returns default value if not found.</returns>
        public virtual String GetParamValue(String param, String @default)
        {
            foreach (var p in this._Params)
            {
                // The value starts right after the parameter text, because Mid is 1-based. For
                // example, "/log:CW" with "/log:" gives "CW".
                if (p.InStr(param, true) == 1) return p.Mid(param.Len() + 1);
            }

            return @default;
        }

		/// <summary>
		/// Returns the parameter values.
		/// </summary>
		/// <param name="param">The parameter name.</param>
		/// <param name="partial">if set to <c>true</c>, <paramref name="param"/> is a partial parameter name (begins with); otherwise it matches the exact parameter name.</param>
		/// <returns>System.String.</returns>
		public virtual String GetParamValue(String param, Boolean partial)
        {
            return this.GetParamValue(param, partial, null);
        }


		/// <summary>
		/// Returns the parameter values.
		/// </summary>
		/// <param name="param">The parameter name.</param>
		/// <param name="default">The default value to return if <paramref name="param"/> is not found.</param>
		/// <param name="partial">if set to <c>true</c>, <paramref name="param"/> is a partial parameter name (begins with); otherwise it matches the exact parameter name.</param>
		/// <returns>System.String.</returns>
		public virtual String GetParamValue(String param, Boolean partial, String @default)
        {
			if (partial)
			{
				// Only the first argument that matches is used.
				foreach (var p in this._Params.Where(p => p.InStr(param, true) == 1))
				{
					int i = p.InStr(":");
					int j = p.InStr("=");

					// The value is split at whichever of ':' or '=' comes first. For example,
					// "/a=b:c" gives "b:c".
					if (i > 0) if (j == 0 || i < j) return p.Mid(i + 1);
					if (j > 0) if (i == 0 || j < i) return p.Mid(j + 1);

					// With neither separator, the rest of the argument after the parameter text is
					// returned.
					return p.Mid(param.Len() + 1);
				}
			}
			else
			{
				return GetParamValue(param, @default);
			}

			return @default;
        }

        /// <summary>
        /// Gets the arguments that make up the current command line.
        /// </summary>
        /// <value>The arguments that make up the current command line.</value>
        public IEnumerable<String> Arguments
        { get { return this._Params; } }
        #endregion

        /// <summary>
        /// Initializes an instance of the <see cref="CommandLineArgs"/> class.
        /// </summary>
        /// <param name="params">The command line arguments.</param>
        public CommandLineArgs(IEnumerable<String> @params)
        {
            // The first instance made becomes Current, even if it was built from other arguments.
            if (_Current == null) _Current = this;

            if (@params != null)
            {
                this._Params = @params.ToArray();
            }

            // Set up environments flags
            this._OpsVersion = this.IsOn("ops") || this.IsSpecified("/ops");
            // The xv, hd and sim flags need both forms, "+name" and "/name", to be present.
            this._ExtendedVersion = this.IsOn("xv") && this.IsSpecified("/xv");
            this._HotDeploy = this.IsOn("hd") && this.IsSpecified("/hd");
            this._Simulation = this.IsOn("sim") && this.IsSpecified("/sim");

            // finally logging since it uses environment flag for setup
            InitializeLogging(out this._LoggingEnabled, out this._AutoFlushLog, out this._LoggingLevel, out this._AppendLog);
        }

        /// <summary>
        /// Splits the supplied command line text into its arguments.
        /// </summary>
        /// <param name="args">The command line argument values in the string format.</param>
        /// <returns>The sequence of the arguments.</returns>
        public static IEnumerable<String> GetParameters(string args)
        {
            Match rx = null;

            try
            {
                // A trim or regex failure is swallowed, and in that case no parameters are
                // returned.
                rx = Regex.Match(Strings.Trim(args), ResModule.LoadResString("REGEX_PARAMS"));
            }
            catch { }

            while ((rx != null) && (rx.Success))
            {
                // All double quotes are removed from each match.
                yield return rx.Value.Replace('"', String.Empty, 1, -1);
                rx = rx.NextMatch();
            }

        }
    }
}
