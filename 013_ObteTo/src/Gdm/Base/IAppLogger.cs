namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// The application log as AppLogger forwards to it: messages, exceptions, events and timers.
  /// </summary>
  [System.Runtime.InteropServices.ComVisible(false)]
  public interface IAppLogger : IMessageLogger, IExceptionLogger, IEventLogger, ITimingLogger
  {
  }
}
