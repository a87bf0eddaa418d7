/*
 * Exposes java.lang.Thread as a class implementing Runnable. It holds no state, its one
 * constructor does nothing, and TimerThread derives from it.
 */
using cs = System.Threading;
using System.Runtime.Remoting.Messaging;
using System.Security.Permissions;
using System.Threading;
using System.Runtime.CompilerServices;

namespace java.lang
{
	#region Thread

	/// <summary>
	/// Wrapper class for java.lang.Thread
	/// </summary>
	public class Thread : Runnable
    {
		#region Constructors

		public Thread() { }

		#endregion Constructors
	}
	#endregion Thread
}
