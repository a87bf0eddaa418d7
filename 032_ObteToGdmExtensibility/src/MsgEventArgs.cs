using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Extensibility
{
	/// <summary>
	/// Base of the host and Office message arguments: the data (WParam) and extended information
	/// (LParam) sent with a message. Recipients mark it handled or cancelled.
	/// </summary>
	public class MsgEventArgs : HandleableEventArgs
	{
		private object _WParam;
		private readonly object _LParam;

		/// <summary>
		/// Gets the data information associated with the message; a recipient may set it to hand a
		/// result back to the sender, which reads it after the send.
		/// </summary>
		public object WParam { get => _WParam; set => _WParam = value; }
		/// <summary>
		/// Gets the extended information associated with the message.
		/// </summary>
		public object LParam => _LParam;

		public MsgEventArgs()
			: this(null, null)
		{
		}
		public MsgEventArgs(object wParam)
			: this(wParam, null)
		{
		}
		public MsgEventArgs(object wParam, object lParam)
		{
			_WParam = wParam;
			_LParam = lParam;
		}
	}
}
