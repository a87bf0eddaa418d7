/*
 * An abstract base for tasks that implements java.lang.Runnable; only subclasses can build it,
 * through the protected constructor.
 */
namespace java.util
{
	public abstract class TimerTask : java.lang.Runnable
	{
		protected TimerTask()
		{
		}
	}
}
