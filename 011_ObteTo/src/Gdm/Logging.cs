using System;
using System.IO;
using System.Text;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm
{
    /// <summary>A log that takes messages and exceptions (see <see cref="Logger.GetLogger"/>).</summary>
    public interface ILogger : IMessageLogger, IExceptionLogger
    {
    }

    [Flags]
    public enum LoggerOption
    {
        None = 0,
        /// <summary>Every entry is written through to the file at once.</summary>
        AutoFlush = 0x1,
        /// <summary>An existing log file is added to instead of started anew.</summary>
        Append = 0x2,
    }

    public delegate void OnLoggerEventHandler(object sender, LoggerEventArgs e);

    /// <summary>One entry passed to the <see cref="Logger.OnLogging"/> subscribers.</summary>
    public class LoggerEventArgs : EventArgs
    {
        public string Name { get; }
        public LoggingLevel Level { get; }
        public Exception Exception { get; }
        public string Context { get; }
        public DateTime Time { get; } = DateTime.Now;

        private readonly string _Message;

        /// <summary>The text of the entry; for an exception, its message.</summary>
        public string Message => _Message ?? Exception?.Message;

        /// <summary>
        /// A progress message for the splash screen: a plain message (no exception) of the
        /// program's own log (Logger.Add/LogEvent; the API and IDE logs are left out) at the
        /// Information or Status level, such as "Initializing Menus...".
        /// </summary>
        public bool IsSplashEvent()
        {
            return Exception == null && !string.IsNullOrEmpty(_Message) && (Name == null || Name == Logger.APP)
                && (Level == LoggingLevel.Information || Level == LoggingLevel.Status);
        }

        public LoggerEventArgs(string name, LoggingLevel level, string message)
        {
            Name = name;
            Level = level;
            _Message = message;
        }

        public LoggerEventArgs(string name, LoggingLevel level, Exception exception, string context)
        {
            Name = name;
            Level = level;
            Exception = exception;
            Context = context;
        }
    }

    /// <summary>
    /// A named log file, name.log in the given folder: one line per entry with its time and
    /// level. Without <see cref="LoggerOption.Append"/> an earlier file of that name is replaced.
    /// </summary>
    public class LoggerBase : ILogger, IDisposable
    {
        private readonly object _Lock = new object();
        private readonly string _Name;
        private readonly string _Path;
        private StreamWriter _Writer;

        public string Name => _Name;
        public string FileName => _Path;

        public LoggerBase(string name, string location, LoggerOption options = LoggerOption.None)
        {
            _Name = name;
            _Path = System.IO.Path.Combine(location ?? string.Empty, name + ".log");
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(_Path)));
            var stream = new FileStream(_Path, options.HasFlag(LoggerOption.Append) ? FileMode.Append : FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
            _Writer = new StreamWriter(stream, Encoding.UTF8) { AutoFlush = options.HasFlag(LoggerOption.AutoFlush) };
        }

        public void Add(LoggingLevel level, bool flush, string message)
        {
            Add(level, flush, DateTime.Now, message);
        }

        public void Add(LoggingLevel level, bool flush, DateTime time, string message)
        {
            lock (_Lock)
            {
                if (_Writer == null) return;
                _Writer.WriteLine("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}", time, level, message);
                if (flush) _Writer.Flush();
            }
        }

        public void Add(LoggingLevel level, bool flush, Exception exception, string context)
        {
            var text = exception?.GetFormattedException(true) ?? string.Empty;
            Add(level, flush, string.IsNullOrEmpty(context) ? text : context + ": " + text);
        }

        public void Flush()
        {
            lock (_Lock)
            {
                _Writer?.Flush();
            }
        }

        public void Dispose()
        {
            lock (_Lock)
            {
                _Writer?.Dispose();
                _Writer = null;
            }
        }

        void IMessageLogger.Add(string message) => Add(LoggingLevel.Information, false, message);
        void IMessageLogger.Add(bool flush, string message) => Add(LoggingLevel.Information, flush, message);
        void IMessageLogger.Add(LoggingLevel level, string message) => Add(level, false, message);
        void IMessageLogger.Add(LoggingLevel level, bool flush, string message) => Add(level, flush, message);
        void IExceptionLogger.Add(Exception exception) => Add(LoggingLevel.Error, false, exception, null);
        void IExceptionLogger.Add(Exception exception, string context) => Add(LoggingLevel.Error, false, exception, context);
        void IExceptionLogger.Add(LoggingLevel level, Exception exception) => Add(level, false, exception, null);
        void IExceptionLogger.Add(LoggingLevel level, Exception exception, string context) => Add(level, false, exception, context);
        void IExceptionLogger.Add(bool flush, Exception exception) => Add(LoggingLevel.Error, flush, exception, null);
        void IExceptionLogger.Add(bool flush, Exception exception, string context) => Add(LoggingLevel.Error, flush, exception, context);
        void IExceptionLogger.Add(LoggingLevel level, bool flush, Exception exception) => Add(level, flush, exception, null);
        void IExceptionLogger.Add(LoggingLevel level, bool flush, Exception exception, string context) => Add(level, flush, exception, context);
    }
}
