namespace ObteTo.Gdm.Controls
{
	/// <summary>
	/// This enum indicates the state of tray alert
	/// </summary>
	public enum TrayAlertState
	{
		Closed = 0,
		/// <summary>
		/// The numeric values do not follow declaration order: Closed 0, Expanding 1, Shown 2,
		/// Collapsing 3.
		/// </summary>
		Collapsing = 3,
		Expanding = 1,
		Shown = 2
	}
}
