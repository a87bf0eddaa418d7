/*
 * Routes application logging through one static class. Each Add overload first raises the
 * OnLogging event for subscribers. Then, when logging is enabled and a logger of that name exists,
 * it writes to a LoggerBase kept in a case-insensitive table. The static constructor registers the
 * private AppLoggerImpl adapter with AppLogger and derives the log names from the process name.
 * Only when command-line logging is on does it create the timer table, the first-chance exception
 * list and three named loggers, then write an environment header. Timers record elapsed time into
 * the process log, and first-chance exceptions are buffered until DisablePrimaryExceptions writes
 * them to a separate log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.ExceptionServices;
using System.Security.Principal;
using System.Threading;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

using Ixbetia;

namespace ObteTo.Gdm
{
    public static class Logger
    {
        /// <summary>
        /// Process name, or "App" when it cannot be read or is empty; for example, a process named
        /// Tool gives logs named Tool, Tool-API and Tool-IDE.
        /// </summary>
        private static readonly string _App;
        /// <summary>
        /// Created only in the static constructor and only when logging was on; Contains treats
        /// null as holding no names.
        /// </summary>
        private static readonly Dictionary<string, LoggerBase> _Loggers;
        /// <summary>
        /// Exists only when the Information flag was set at startup, so timers do nothing
        /// otherwise.
        /// </summary>
        private static readonly Dictionary<string, TimeSpan> _Timers;
        /// <summary>
        /// Exists only when the Primary flag was set at startup; filled by the first-chance
        /// handler.
        /// </summary>
        private static readonly List<KeyValuePair<DateTime, string>> _PrimaryExceptions;
        /// <summary>
        /// A field initializer, so it runs before the static constructor body and Default is
        /// already set when it is passed to AppLogger.SetLogger.
        /// </summary>
        private static readonly AppLoggerImpl _Default = new AppLoggerImpl();
        public static string APP => _App;
        public static string API => _App + "-API";
        public static string IDE => _App + "-IDE";

        /// <summary>
        /// These settings are read from CommandLineArgs.Current on each access, while the static
        /// constructor applies them only once.
        /// </summary>
        public static bool IsEnabled => CommandLineArgs.Current.IsLoggingEnabled;
        public static bool AutoFlush => CommandLineArgs.Current.AutoFlushLog;
        public static bool AppendLog => CommandLineArgs.Current.AppendLog;
        public static LoggingLevel LoggingLevel => CommandLineArgs.Current.LoggingLevel;

        public static string Location => GdmGlobals.GetAppLogs();

        public static IAppLogger Default => _Default;

        /// <summary>
        /// Unknown names, or any name while logging is off, get the default adapter instead of
        /// null; its Add calls go to the process log.
        /// </summary>
        public static ILogger GetLogger(string name)
        {
            return (IsEnabled && Contains(name)) ? _Loggers[name] : (ILogger)_Default;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void EnablePrimaryExceptions()
        {
            // Subscribes only when logging is on with the Primary flag; each call adds another
            // subscription, and DisablePrimaryExceptions removes one.
            if (!IsEnabled || !LoggingLevel.HasFlag(LoggingLevel.Primary))
            {
                return;
            }

            // turn on first-chance exception tracking
            AppDomain.CurrentDomain.FirstChanceException += CurrentDomain_FirstChanceException;
        }

        /// <summary>
        /// First-chance notifications arrive when an exception is thrown, before any catch block
        /// runs, so exceptions that are later handled are captured too. Each entry pairs the local
        /// time with the formatted text.
        /// </summary>
        private static void CurrentDomain_FirstChanceException(object sender, FirstChanceExceptionEventArgs e)
        {
            try
            {
                // The list is null when the Primary flag was off at startup, and the entry is then
                // dropped.
                _PrimaryExceptions?.Add(new KeyValuePair<DateTime, string>(DateTime.Now, e.Exception.GetFormattedException(true, 3)));
            }
            catch
            {
                // do not fail (this is for debug logging where we usually want to execute the best path possible)
            }
        }

        public static void DisablePrimaryExceptions()
        {
            if (_PrimaryExceptions == null)
            {
                return;
            }

            try
            {
                // Entries go to their own log, named after the process with a "-PEX" suffix. Each
                // is written at Error level with the time it was captured, then the log is flushed
                // and disposed.
                var logger = new LoggerBase($"{_App}-PEX", Location, GetOptions());
                foreach (var kvp in _PrimaryExceptions)
                {
                    logger.Add(LoggingLevel.Error, false, kvp.Key, kvp.Value);
                }
                logger.Flush();
                logger.Dispose();
            }
            catch (Exception e)
            {
                // A failure is written to the process log, and the handler is still unsubscribed
                // afterwards.
                Add(e);
                // do not fail (this is for debug logging where we usually want to execute the best path possible)
            }

            AppDomain.CurrentDomain.FirstChanceException -= CurrentDomain_FirstChanceException;
        }

        /// <summary>
        /// Stores the current local time as a tick-based TimeSpan. Starting a key again restarts
        /// it, keys ignore case, and nothing happens when timers are off.
        /// </summary>
        public static void StartTimer(string key)
        {
            if (_Timers != null)
            {
                _Timers[key] = new TimeSpan(DateTime.Now.Ticks);
            }
        }

        public static void SplitTimer(string key)
        {
            SplitTimer(key, (string)null);
        }

        public static void SplitTimer(string key, int rows)
        {
            SplitTimer(key, rows, (string)null);
        }

        public static void SplitTimer(string key, int columns, int rows)
        {
            SplitTimer(key, columns, rows, (string)null);
        }

        /// <summary>
        /// Example: SplitTimer("load", 120, null) logs "load [120]", and the columns overload with
        /// 3 and 120 logs "load [3, 120]"; a message replaces the key in front of the brackets.
        /// </summary>
        public static void SplitTimer(string key, int rows, string message)
        {
            SplitTimer(key, $"{(message ?? key)} [{rows}]");
        }

        public static void SplitTimer(string key, int columns, int rows, string message)
        {
            SplitTimer(key, $"{(message ?? key)} [{columns}, {rows}]");
        }

        public static void SplitTimer(string key, string message)
        {
            RecordTimer(key, message, false);
        }

        public static void StopTimer(string key)
        {
            StopTimer(key, (string)null);
        }

        public static void StopTimer(string key, int rows)
        {
            StopTimer(key, rows, (string)null);
        }

        public static void StopTimer(string key, int columns, int rows)
        {
            StopTimer(key, columns, rows, (string)null);
        }

        public static void StopTimer(string key, int rows, string message)
        {
            StopTimer(key, $"{(message ?? key)} [{rows}]");
        }

        public static void StopTimer(string key, int columns, int rows, string message)
        {
            StopTimer(key, $"{(message ?? key)} [{columns}, {rows}]");
        }

        public static void StopTimer(string key, string message)
        {
            RecordTimer(key, message, true);
        }

        /// <summary>
        /// Elapsed time is now minus the stored start, written to the process log at Information
        /// level without a forced flush. A split keeps the start, so successive splits are
        /// cumulative. A stop removes the key, so later splits or stops for it do nothing until it
        /// is started again. The format shows minutes, seconds and seven fractional digits with no
        /// hours: a start at 10:00:00 and a stop at 10:01:02.5 logs "01:02:5000000: load".
        /// </summary>
        private static void RecordTimer(string key, string message, bool reset)
        {
            if (_Timers == null || !_Timers.TryGetValue(key, out var start))
            {
                return;
            }

            Add(LoggingLevel.Information, false, $"{new TimeSpan(DateTime.Now.Ticks).Subtract(start):mm\\:ss\\:fffffff}: {(message ?? key)}");
            if (reset)
            {
                _Timers.Remove(key);
            }
        }

        /// <summary>
        /// Null until the first handler is added; read and changed only under _OnLoggingLock.
        /// </summary>
        private static List<OnLoggerEventHandler> e_OnLogging;
        private static readonly object _OnLoggingLock = new object();

        public static event OnLoggerEventHandler OnLogging
        {
            // Handlers are kept in a list, so adding the same handler twice makes it run twice per
            // entry. Changes to the list are made under a lock.
            add { lock (_OnLoggingLock) { (e_OnLogging ?? (e_OnLogging = new List<OnLoggerEventHandler>())).Add(value); } }
            remove { lock (_OnLoggingLock) { e_OnLogging?.Remove(value); } }
        }

        public static void RaiseLogEvent(LoggerEventArgs e)
        {
            RaiseLogEvent(typeof(Logger), e);
        }

        /// <summary>
        /// Handlers are copied under the lock and run outside it, so a handler may add or remove
        /// handlers without changing the current dispatch. An exception from a handler reaches the
        /// caller, and the remaining handlers are skipped.
        /// </summary>
        public static void RaiseLogEvent(object sender, LoggerEventArgs e)
        {
            OnLoggerEventHandler[] handlers;
            lock (_OnLoggingLock)
            {
                handlers = e_OnLogging?.ToArray();
            }
            if (handlers != null)
            {
                foreach (var h in handlers)
                {
                    h?.Invoke(sender, e);
                }
            }
        }

        /// <summary>
        /// Only raises OnLogging with a null logger name; nothing is written to a log file.
        /// </summary>
        public static void LogEvent(string message)
        {
            LogEvent(LoggingLevel.Information, message);
        }

        public static void LogEvent(LoggingLevel level, string message)
        {
            RaiseLogEvent(new LoggerEventArgs((string)null, level, message));
        }

        /// <summary>
        /// Exception events default to Error level.
        /// </summary>
        public static void LogEvent(Exception exception)
        {
            LogEvent(LoggingLevel.Error, exception, (string)null);
        }

        public static void LogEvent(LoggingLevel level, Exception exception)
        {
            LogEvent(level, exception, (string)null);
        }

        public static void LogEvent(LoggingLevel level, Exception exception, string context)
        {
            RaiseLogEvent(new LoggerEventArgs((string)null, level, exception, context));
        }

        public static void Add(string message)
        {
            Add(_App, message);
        }

        public static void Add(bool flush, string message)
        {
            Add(_App, flush, message);
        }

        public static void Add(LoggingLevel level, string message)
        {
            Add(_App, level, message);
        }

        public static void Add(LoggingLevel level, bool flush, string message)
        {
            Add(_App, level, flush, message);
        }

        public static void Add(string name, string message)
        {
            Add(name, LoggingLevel.Information, false, message);
        }

        public static void Add(string name, bool flush, string message)
        {
            Add(name, LoggingLevel.Information, flush, message);
        }

        public static void Add(string name, LoggingLevel level, string message)
        {
            Add(name, level, false, message);
        }

        /// <summary>
        /// The event is raised on every call, even when logging is off or no logger has that name;
        /// the file write happens only when both hold. Example: Add("custom", "x") before
        /// Create("custom") reaches event subscribers only.
        /// </summary>
        public static void Add(string name, LoggingLevel level, bool flush, string message)
        {
            RaiseLogEvent(new LoggerEventArgs(name, level, message));
            if (IsEnabled && Contains(name))
            {
                _Loggers[name].Add(level, flush, message);
            }
        }

        public static void Add(Exception exception)
        {
            Add(_App, exception);
        }

        public static void Add(Exception exception, string context)
        {
            Add(_App, exception, context);
        }

        public static void Add(LoggingLevel level, Exception exception)
        {
            Add(_App, level, exception);
        }

        public static void Add(LoggingLevel level, Exception exception, string context)
        {
            Add(_App, level, exception, context);
        }

        public static void Add(bool flush, Exception exception)
        {
            Add(_App, flush, exception);
        }

        public static void Add(bool flush, Exception exception, string context)
        {
            Add(_App, flush, exception, context);
        }

        public static void Add(LoggingLevel level, bool flush, Exception exception)
        {
            Add(_App, level, flush, exception);
        }

        public static void Add(LoggingLevel level, bool flush, Exception exception, string context)
        {
            Add(_App, level, flush, exception, context);
        }

        /// <summary>
        /// Exception overloads default to Error, where message overloads default to Information.
        /// </summary>
        public static void Add(string name, Exception exception)
        {
            Add(name, LoggingLevel.Error, false, exception);
        }

        public static void Add(string name, Exception exception, string context)
        {
            Add(name, LoggingLevel.Error, false, exception, context);
        }

        public static void Add(string name, LoggingLevel level, Exception exception)
        {
            Add(name, level, false, exception);
        }

        public static void Add(string name, LoggingLevel level, Exception exception, string context)
        {
            Add(name, level, false, exception, context);
        }

        public static void Add(string name, bool flush, Exception exception)
        {
            Add(name, LoggingLevel.Error, flush, exception);
        }

        public static void Add(string name, bool flush, Exception exception, string context)
        {
            Add(name, LoggingLevel.Error, flush, exception, context);
        }

        public static void Add(string name, LoggingLevel level, bool flush, Exception exception)
        {
            Add(name, level, flush, exception, null);
        }

        /// <summary>
        /// Same event-then-write order as the message overload, with the exception and context
        /// passed to both.
        /// </summary>
        public static void Add(string name, LoggingLevel level, bool flush, Exception exception, string context)
        {
            RaiseLogEvent(new LoggerEventArgs(name, level, exception, context));
            if (IsEnabled && Contains(name))
            {
                _Loggers[name].Add(level, flush, exception, context);
            }
        }

        public static void Create(string name)
        {
            Create(name, GetOptions());
        }

        /// <summary>
        /// Does nothing when logging is off or the name already exists, ignoring case, so the
        /// options of the first Create for a name are kept.
        /// </summary>
        public static void Create(string name, LoggerOption options)
        {
            if (IsEnabled && !Contains(name))
            {
                _Loggers.Add(name, new LoggerBase(name, Location, options));
            }
        }

        public static bool Contains(string name)
        {
            return _Loggers != null && _Loggers.ContainsKey(name);
        }

        /// <summary>
        /// Flushes every named logger, including those made by Create.
        /// </summary>
        public static void Flush()
        {
            if (IsEnabled)
            {
                _Loggers.Values.ForEach(p => p.Flush());
            }
        }

        /// <summary>
        /// Example: with both switches on the result is AutoFlush combined with Append; with
        /// neither it is None.
        /// </summary>
        private static LoggerOption GetOptions()
        {
            var options = LoggerOption.None;

            if (AutoFlush)
            {
                options |= LoggerOption.AutoFlush;
            }

            if (AppendLog)
            {
                options |= LoggerOption.Append;
            }

            return options;
        }

        static Logger()
        {
            // Registered first, before any early return, so code writing through AppLogger reaches
            // this class even when logging is off.
            AppLogger.SetLogger(Default);

            // prep IDs
            try
            {
                // Reading the process name can throw; the failure is ignored and the empty check
                // below supplies "App".
                _App = Process.GetCurrentProcess().ProcessName;
            }
            catch
            {
                // default
            }

            if (string.IsNullOrEmpty(_App))
            {
                _App = "App";
            }

            // When logging is off, the three collections stay null and no loggers or header are
            // created.
            if (!IsEnabled)
            {
                return;
            }
            
            if (LoggingLevel.HasFlag(LoggingLevel.Information))
            {
                _Timers = new Dictionary<string, TimeSpan>(50, StringComparer.OrdinalIgnoreCase);
            }
            
            if (LoggingLevel.HasFlag(LoggingLevel.Primary))
            {
                _PrimaryExceptions = new List<KeyValuePair<DateTime, string>>(200);
            }

            var options = GetOptions();
            // The three default loggers share one folder and one set of options and differ only in
            // name.
            _Loggers = new Dictionary<string, LoggerBase>(10, StringComparer.OrdinalIgnoreCase)
            {
                {APP, new LoggerBase(APP, Location, options)},
                {API, new LoggerBase(API, Location, options)},
                {IDE, new LoggerBase(IDE, Location, options)}
            };

            var culture = CultureInfo.CurrentCulture;
            var format = culture.DateTimeFormat;
            var number = culture.NumberFormat;
            var tz = TimeZoneInfo.Local;

            // Header lines written to the process log, so each log starts with product, OS,
            // session, culture, number and date formats, display scaling, folders and the command
            // line.
            Add($"Product: {AppInfo.Acronym}, {GdmGlobals.ProductGuid:B}, {(GdmGlobals.IsClickOnce ? "ClickOnce" : (GdmGlobals.ProductIsPerMachine ? "PerMachine" : "PerUser"))}, {GdmGlobals.ProductVersion}");
            Add($"OS: {GdmGlobals.WindowsVersionText}, Platform: {(Environment.Is64BitOperatingSystem ? "x64" : "x86")}, Process: {(Environment.Is64BitProcess ? "x64" : "x86")}, Session: {(GdmGlobals.IsCitrix ? "Citrix" : (GdmGlobals.IsTerminal ? "Terminal" : "Windows"))}");
            Add($"AddDomain: {AppDomain.CurrentDomain.FriendlyName}, IsDefault: {AppDomain.CurrentDomain.IsDefaultAppDomain()}, ThreadId: {Thread.CurrentThread.ManagedThreadId}, ProcessId: {Process.GetCurrentProcess().Id}, AppHost: {GdmGlobals.AppHostType}");
            Add($"Culture: {culture.Name}, Calendar: {format.Calendar.GetType().Name}, TimeZone: {tz.Id}, Offset: {tz.BaseUtcOffset}, Daylight: {(tz.SupportsDaylightSavingTime ? "ON" : "OFF")} ({tz.DaylightName})");
            Add($"CurrencySymbol: {number.CurrencySymbol}, CurrencyDecimalSeparator: {number.CurrencyDecimalSeparator}, CurrencyGroupSeparator: {number.CurrencyGroupSeparator}");
            Add($"ShortDatePattern: {format.ShortDatePattern}, LongDatePattern: {format.LongDatePattern}, FirstDayOfWeek: {format.FirstDayOfWeek}");
            Add($"ShortTimePattern: {format.ShortTimePattern}, LongTimePattern: {format.LongTimePattern}");
            Add($"DPI: {GdmGlobals.DpiX}x{GdmGlobals.DpiY}, ScaleFactor: {GdmGlobals.DpiScaleFactor.Width}x{GdmGlobals.DpiScaleFactor.Height}");
            Add($"Location: {GdmGlobals.ProductFolder}, Bin: {GdmGlobals.BinFolder}, AppData: {GdmGlobals.GetUsersAppData()}");
            Add($"CommandLine: {Environment.CommandLine}");
        }

        /// <summary>
        /// Stateless adapter: each explicit interface member forwards to the static overload of the
        /// same shape without a logger name. Its messages therefore go to the process log and raise
        /// the same events as direct calls.
        /// </summary>
        private class AppLoggerImpl : IAppLogger, ITimingLogger, ILogger
        {
            void IMessageLogger.Add(string message)
            {
                ObteTo.Gdm.Logger.Add(message);
            }

            void IMessageLogger.Add(bool flush, string message)
            {
                ObteTo.Gdm.Logger.Add(flush, message);
            }

            void IMessageLogger.Add(LoggingLevel level, string message)
            {
                ObteTo.Gdm.Logger.Add(level, message);
            }

            void IMessageLogger.Add(LoggingLevel level, bool flush, string message)
            {
                ObteTo.Gdm.Logger.Add(level, flush, message);
            }

            void IExceptionLogger.Add(Exception exception)
            {
                ObteTo.Gdm.Logger.Add(exception);
            }

            void IExceptionLogger.Add(Exception exception, string context)
            {
                ObteTo.Gdm.Logger.Add(exception, context);
            }

            void IExceptionLogger.Add(LoggingLevel level, Exception exception)
            {
                ObteTo.Gdm.Logger.Add(level, exception);
            }

            void IExceptionLogger.Add(LoggingLevel level, Exception exception, string context)
            {
                ObteTo.Gdm.Logger.Add(level, exception, context);
            }

            void IExceptionLogger.Add(bool flush, Exception exception)
            {
                ObteTo.Gdm.Logger.Add(flush, exception);
            }

            void IExceptionLogger.Add(bool flush, Exception exception, string context)
            {
                ObteTo.Gdm.Logger.Add(flush, exception, context);
            }

            void IExceptionLogger.Add(LoggingLevel level, bool flush, Exception exception)
            {
                ObteTo.Gdm.Logger.Add(level, flush, exception);
            }

            void IExceptionLogger.Add(LoggingLevel level, bool flush, Exception exception, string context)
            {
                ObteTo.Gdm.Logger.Add(level, flush, exception, context);
            }

            void IEventLogger.LogEvent(string message)
            {
                ObteTo.Gdm.Logger.LogEvent(message);
            }

            void IEventLogger.LogEvent(LoggingLevel level, string message)
            {
                ObteTo.Gdm.Logger.LogEvent(level, message);
            }

            void IEventLogger.LogEvent(Exception exception)
            {
                ObteTo.Gdm.Logger.LogEvent(exception);
            }

            void IEventLogger.LogEvent(LoggingLevel level, Exception exception)
            {
                ObteTo.Gdm.Logger.LogEvent(level, exception);
            }

            void IEventLogger.LogEvent(LoggingLevel level, Exception exception, string context)
            {
                ObteTo.Gdm.Logger.LogEvent(level, exception, context);
            }

            void ITimingLogger.SplitTimer(string key)
            {
                ObteTo.Gdm.Logger.SplitTimer(key);
            }

            void ITimingLogger.SplitTimer(string key, string message)
            {
                ObteTo.Gdm.Logger.SplitTimer(key, message);
            }

            void ITimingLogger.StartTimer(string key)
            {
                ObteTo.Gdm.Logger.StartTimer(key);
            }

            void ITimingLogger.StopTimer(string key)
            {
                ObteTo.Gdm.Logger.StopTimer(key);
            }

            void ITimingLogger.StopTimer(string key, string message)
            {
                ObteTo.Gdm.Logger.StopTimer(key, message);
            }

            void IFlushable.Flush()
            {
                ObteTo.Gdm.Logger.Flush();
            }
        }
    }
}
