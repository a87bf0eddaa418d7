namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// Base functionality to be implemented by all TimingLoggers.
  /// This Interface behaves by granting the user the ability to time
  /// and log application steps and processes based on borh split and total
  /// time.
  /// </summary>
  [System.Runtime.InteropServices.ComVisible(false)]
  public interface ITimingLogger
  {
    /// <summary>
    /// Starts or restarts a stopwatch. It can start or restart any of a number of
    /// distinct timers where the timer is distinguished by the unique key parameter.
    /// </summary>
    /// <param name="key"></param>
    void StartTimer(string key);
    /// <summary>
    /// Examines the specified stopwatch by its unique key. When the timer is found
    /// the Split method for that timer is invoked and the watch continues running.
    /// </summary>
    /// <param name="key"></param>
    void SplitTimer(string key);
    /// <summary>
    /// Examines the specified stopwatch by its unique key. When the timer is found
    /// the Split method for that timer is invoked and the watch continues running. 
    /// This method also takes that supplied Timing message and writes it to the log
    /// </summary>
    /// <param name="key"></param>
    /// <param name="message"></param>
    void SplitTimer(string key, string message);
    /// <summary>
    /// Examines the specified stopwatch by its unique key. When the timer is found
    /// the Stop method for that timer is invoked and the watch stops running.
    /// </summary>
    /// <param name="key"></param>
    void StopTimer(string key);
    /// <summary>
    ///Examines the specified stopwatch by its unique key. When the timer is found
    /// the Stop method for that timer is invoked and the watch stops running. 
    /// This method also takes that supplied Timing message and writes it to the log
    /// </summary>
    /// <param name="key"></param>
    /// <param name="message"></param>
    void StopTimer(string key, string message);
  }
}
