using System;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Vba
{
    /// <summary>
    /// Provides simple logging for an application process through
    /// writing of start and end tags as well as logging of information
    /// into process log files.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_VbaLogger))]
    [Guid("D3459644-8A65-477C-BAA9-93530828868C")]
    public class VbaLogger : _VbaLogger
    {
        #region Fields
        /// <summary>
        /// Never null after construction; every call is forwarded to it.
        /// </summary>
        private readonly LoggerBase _Log;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructs an instance of the VbaLogger class using a specified
        /// LoggerBase object.
        /// </summary>
        /// <param name="logger"></param>
        internal VbaLogger(LoggerBase logger)
        {
            // Internal, so COM clients go through CreateLogger. A null logger falls back to a
            // logger named "Vba" writing to the location from ResModule.GetVbaErrLogs.
            _Log = logger ?? new LoggerBase("Vba", ResModule.GetVbaErrLogs());
        }
        #endregion

        #region Methods

        /// <summary>
        /// Creates a logger instance
        /// </summary>
        /// <param name="name">Name of logger</param>
        /// <param name="location">Location were logged data should be saved</param>
        /// <returns></returns>
        public static VbaLogger CreateLogger(string name, string location) => new VbaLogger(new LoggerBase(name, location));
        
        /// <summary>
        /// Adds a message depending on log settings.
        /// </summary>
        /// <param name="message">The message to add to log.</param> 
        /// <param name="level">Appropriate logging level of message.</param>
        /// <param name="flush">Whether to flush log immediately to disk.</param>
        public void Add(string message, VbaLoggingLevel level = VbaLoggingLevel.Verbose, bool flush = false)
        {
            // The Vba level is cast by number to LoggingLevel, so the two enums must keep matching
            // values. LoggerBase.Add takes level and flush before the message.
            _Log.Add((LoggingLevel)level, flush, message);
        }

        /// <summary>
        /// Writes process log entries to disk.
        /// </summary>
        public void Flush()
        {
            _Log.Flush();
        }
        #endregion
    }
}
