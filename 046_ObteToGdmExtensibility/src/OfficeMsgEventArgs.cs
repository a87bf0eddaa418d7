using ObteTo.Gdm.UI;

namespace ObteTo.Gdm.Extensibility
{
	/// <summary>
	/// Provides information for Office based messages.
	/// </summary>
	public class OfficeMsgEventArgs : MsgEventArgs
	{
        /// <summary>
        /// Both values are fixed at construction, so the same instance can be handed to several
        /// plugins.
        /// </summary>
        private readonly OfficeMsg _Msg;
        private readonly OfficeMsgOption _Options;

        /// <summary>
        /// Gets the value of the message being sent.
        /// </summary>
        public OfficeMsg Msg => _Msg;
        /// <summary>
        /// Gets the value of the messaging option being sent.
        /// </summary>
        public OfficeMsgOption Options => _Options;

        /// <summary>
        /// Initialize a new instance of <see cref="OfficeMsgEventArgs"/> class.
        /// </summary>
        /// <param name="msg">Specifies the message value.</param>
        public OfficeMsgEventArgs(OfficeMsg msg)
            : this(msg, OfficeMsgOption.OwnedPlugins, null, null)
        {
        }
        /// <summary>
        /// Initialize a new instance of <see cref="OfficeMsgEventArgs"/> class.
        /// </summary>
        /// <param name="msg">Specifies the message value.</param>
        /// <param name="options">Specifies the messaging option value(s).</param>
        public OfficeMsgEventArgs(OfficeMsg msg, OfficeMsgOption options)
            : this(msg, options, null, null)
        {
        }
        /// <summary>
        /// Initialize a new instance of <see cref="OfficeMsgEventArgs"/> class.
        /// </summary>
        /// <param name="msg">Specifies the message value.</param>
        /// <param name="wParam">Specifies the data information associated with the message.</param>
        public OfficeMsgEventArgs(OfficeMsg msg, object wParam)
            : this(msg, OfficeMsgOption.OwnedPlugins, wParam, null)
        {
        }
        /// <summary>
        /// Initialize a new instance of <see cref="OfficeMsgEventArgs"/> class.
        /// </summary>
        /// <param name="msg">Specifies the message value.</param>
        /// <param name="options">Specifies the messaging option value(s).</param>
        /// <param name="wParam">Specifies the data information associated with the message.</param>
        public OfficeMsgEventArgs(OfficeMsg msg, OfficeMsgOption options, object wParam)
            : this(msg, options, wParam, null)
        {
        }
        /// <summary>
        /// Initialize a new instance of <see cref="OfficeMsgEventArgs"/> class.
        /// </summary>
        /// <param name="msg">Specifies the message value.</param>
        /// <param name="wParam">Specifies the data information associated with the message.</param>
        /// <param name="lParam">Specifies the extended information associated with the message.</param>
        public OfficeMsgEventArgs(OfficeMsg msg, object wParam, object lParam)
            : this(msg, OfficeMsgOption.OwnedPlugins, wParam, lParam)
        {
        }
        /// <summary>
        /// Initialize a new instance of <see cref="OfficeMsgEventArgs"/> class.
        /// </summary>
        /// <param name="msg">Specifies the message value.</param>
        /// <param name="options">Specifies the messaging option value(s).</param>
        /// <param name="wParam">Specifies the data information associated with the message.</param>
        /// <param name="lParam">Specifies the extended information associated with the message.</param>
        public OfficeMsgEventArgs(OfficeMsg msg, OfficeMsgOption options, object wParam, object lParam)
            : base(wParam, lParam)
		{
			// Every shorter constructor chains here. Those without an options argument default to
			// OwnedPlugins.
			_Msg = msg;
			_Options = options;
		}
	}
}
