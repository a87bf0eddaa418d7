using System;

namespace ObroVik.RTD
{
	/// <summary>
	/// Handler of ADXRTDTopic.RefreshData: the sender is the topic, the result is its new value.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public delegate object OBDELIXRefreshData_EventHandler(object sender);

	/// <summary>
	/// Why a ClickTwice update was cancelled. No caller names a reason yet.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public enum OBDELIXClickTwiceUpdateCancelledReasons
	{
	}
}
