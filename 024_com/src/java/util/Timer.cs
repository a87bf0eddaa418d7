/*
 * Scheduling type whose constructors ignore the name and flag. Every schedule and
 * scheduleAtFixedRate overload discards the task, delay, date and period, so no TimerTask runs
 * through it. cancel does nothing and purge returns 1.
 */
using java.lang;

namespace java.util
{
	public class Timer
	{
		public Timer()
		{
		}

		public Timer(bool p1)
		{
		}

		public Timer(String p1)
		{
		}

		public Timer(String p1, bool p2)
		{
		}

		public void cancel()
		{
		}

		public int purge()
		{
			return 1;
		}

		public void schedule(TimerTask p1, Date p2)
		{
		}

		public void schedule(TimerTask p1, long p2)
		{
		}

		public void schedule(TimerTask p1, long p2, long p3)
		{
		}

		public void schedule(TimerTask p1, Date p2, long p3)
		{
		}

		public void scheduleAtFixedRate(TimerTask p1, long p2, long p3)
		{
		}

		public void scheduleAtFixedRate(TimerTask p1, Date p2, long p3)
		{
		}
	}
}
