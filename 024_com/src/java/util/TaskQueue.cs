namespace java.util
{
	#region TaskQueue

	/// <summary>
	/// Wrapper class for java.util.TaskQueue
	/// </summary>
	public class TaskQueue
    {
		#region Constructors

		/// <summary>
		/// Holds no members.
		/// </summary>
		public TaskQueue() { }

		#endregion Constructors
	}
	#endregion TaskQueue
}
