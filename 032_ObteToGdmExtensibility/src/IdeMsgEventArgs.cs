namespace ObteTo.Gdm.Extensibility
{
	/// <summary>
	/// Provides information for the messages sent between the host and its plugins.
	/// </summary>
	public class IdeMsgEventArgs : MsgEventArgs
	{
		private readonly IdeMsg _Msg;
		private readonly IdeMsgOption _Options;

		/// <summary>
		/// Gets the value of the message being sent.
		/// </summary>
		public IdeMsg Msg => _Msg;
		/// <summary>
		/// Gets the recipients and delivery option(s) of the message.
		/// </summary>
		public IdeMsgOption Options => _Options;

		// Constructors without an options argument address every recipient group.
		public IdeMsgEventArgs(IdeMsg msg)
			: this(msg, IdeMsgOption.AllRecipients, null, null)
		{
		}
		public IdeMsgEventArgs(IdeMsg msg, IdeMsgOption options)
			: this(msg, options, null, null)
		{
		}
		public IdeMsgEventArgs(IdeMsg msg, object wParam)
			: this(msg, IdeMsgOption.AllRecipients, wParam, null)
		{
		}
		public IdeMsgEventArgs(IdeMsg msg, IdeMsgOption options, object wParam)
			: this(msg, options, wParam, null)
		{
		}
		public IdeMsgEventArgs(IdeMsg msg, object wParam, object lParam)
			: this(msg, IdeMsgOption.AllRecipients, wParam, lParam)
		{
		}
		public IdeMsgEventArgs(IdeMsg msg, IdeMsgOption options, object wParam, object lParam)
			: base(wParam, lParam)
		{
			_Msg = msg;
			_Options = options;
		}
	}
}
