/*
 * Static front for logging that sends every call to one IAppLogger kept in a static field. Each
 * method passes its arguments on unchanged through a null-conditional call. Until SetLogger
 * installs a logger, or after it is given null, every call does nothing and returns normally.
 * Messages sent before that point are dropped rather than held back. Because the field is static,
 * one SetLogger call affects every caller in the process, so it should run before any code that
 * needs its output recorded.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.Base
{
  [ComVisible(false)]
  [EditorBrowsable(EditorBrowsableState.Never)]
  public static class AppLogger
  {
    #region Private Members

    /// <summary>
    /// The one logger all methods share. It is null until SetLogger is called, and no locking
    /// guards reads or writes.
    /// </summary>
    private static IAppLogger _Logger;
    #endregion

    #region Public Methods

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void SetLogger(IAppLogger logger)
    {
      // Replaces any earlier logger. Passing null switches all output off again.
      _Logger = logger;
    }

    public static void Add(string message)
    {
      // The null-conditional means a missing logger leaves no trace and raises no error; the same
      // holds for every overload below.
      _Logger?.Add(message);
    }

    public static void Add(bool flush, string message)
    {
      _Logger?.Add(flush, message);
    }

    public static void Add(LoggingLevel level, string message)
    {
      _Logger?.Add(level, message);
    }

    public static void Add(LoggingLevel level, bool flush, string message)
    {
      _Logger?.Add(level, flush, message);
    }

    public static void Add(Exception exception)
    {
      _Logger?.Add(exception);
    }

    public static void Add(Exception exception, string context)
    {
      _Logger?.Add(exception, context);
    }

    public static void Add(LoggingLevel level, Exception exception)
    {
      _Logger?.Add(level, exception);
    }

    public static void Add(LoggingLevel level, Exception exception, string context)
    {
      _Logger?.Add(level, exception, context);
    }

    public static void Add(bool flush, Exception exception)
    {
      _Logger?.Add(flush, exception);
    }

    public static void Add(bool flush, Exception exception, string context)
    {
      _Logger?.Add(flush, exception, context);
    }

    public static void Add(LoggingLevel level, bool flush, Exception exception)
    {
      _Logger?.Add(level, flush, exception);
    }

    public static void Add(LoggingLevel level, bool flush, Exception exception, string context)
    {
      _Logger?.Add(level, flush, exception, context);
    }

    public static void LogEvent(string message)
    {
      _Logger?.LogEvent(message);
    }

    public static void LogEvent(LoggingLevel level, string message)
    {
      _Logger?.LogEvent(level, message);
    }

    public static void LogEvent(Exception exception)
    {
      _Logger?.LogEvent(exception);
    }

    public static void LogEvent(LoggingLevel level, Exception exception)
    {
      _Logger?.LogEvent(level, exception);
    }

    public static void LogEvent(LoggingLevel level, Exception exception, string context)
    {
      _Logger?.LogEvent(level, exception, context);
    }

    /// <summary>
    /// The timer methods forward the key string as it is. Pairing StartTimer, SplitTimer and
    /// StopTimer calls by key is up to the installed logger.
    /// </summary>
    public static void SplitTimer(string key)
    {
      _Logger?.SplitTimer(key);
    }

    public static void SplitTimer(string key, string message)
    {
      _Logger?.SplitTimer(key, message);
    }

    public static void StartTimer(string key)
    {
      _Logger?.StartTimer(key);
    }

    public static void StopTimer(string key)
    {
      _Logger?.StopTimer(key);
    }
    
    public static void StopTimer(string key, string message)
    {
      _Logger?.StopTimer(key, message);
    }

    /// <summary>
    /// Forwards the flush request. With no logger it does nothing.
    /// </summary>
    public static void Flush()
    {
      _Logger?.Flush();
    }

    #endregion
  }
}
