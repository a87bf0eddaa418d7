// Stand-in for the RTD server host of the Office add-in framework: the COM real-time-data server
// that Excel starts and asks for topic values. Excel and COM registration can't be had here, so
// only the members the add-ins call are declared; registration does nothing.
using System;
using System.ComponentModel;

namespace ObroVik.RTD
{
	/// <summary>
	/// Base of an add-in's RTD server. The derived module holds its ADXRTDTopic components in the
	/// container returned by GetContainer, and Interval is the refresh period in milliseconds.
	/// </summary>
	[ToolboxItem(false)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class ADXRTDServerModule : Component
	{
		private static ADXRTDServerModule currentInstance;
		private int interval = 2000;

		/// <summary>
		/// The module created last becomes CurrentInstance until it is disposed.
		/// </summary>
		public ADXRTDServerModule()
		{
			currentInstance = this;
		}

		public static ADXRTDServerModule CurrentInstance
		{
			get { return currentInstance; }
		}

		[DefaultValue(2000)]
		[Description("Specifies the interval, in milliseconds, between refreshes of the RTD topics.")]
		public int Interval
		{
			get { return this.interval; }
			set
			{
				if (value <= 0)
				{
					throw new ArgumentOutOfRangeException("value", value, "The interval must be positive.");
				}
				this.interval = value;
			}
		}

		public virtual IContainer GetContainer()
		{
			return null;
		}

		/// <summary>
		/// COM registration of the server for Excel; not available in this stand-in.
		/// </summary>
		public static void ADXRTDServerRegister(Type t)
		{
		}

		public static void ADXRTDServerUnregister(Type t)
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && currentInstance == this)
			{
				currentInstance = null;
			}
			base.Dispose(disposing);
		}
	}
}
