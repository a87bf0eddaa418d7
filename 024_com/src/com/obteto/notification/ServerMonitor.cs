/*
 * A TimerTask whose run method returns at once, so running it has no effect.
 */
using TimerTask = java.util.TimerTask;
namespace com.obteto.notification
{
	public class ServerMonitor : TimerTask
	{
		public virtual void run()
		{
		}
	}
}
