/*
 * Extends Thread as java.util.TimerThread, whose run method returns at once without processing
 * anything.
 */
using java.lang;

namespace java.util
{
	#region TimerThread

	/// <summary>
	/// Wrapper class for java.util.TimerThread
	/// </summary>
	public class TimerThread : java.lang.Thread
    {
		#region Constructors

		public TimerThread() { }

		#endregion Constructors

		#region Methods

		public void run() { }
		#endregion Methods
	}
	#endregion TimerThread
}
