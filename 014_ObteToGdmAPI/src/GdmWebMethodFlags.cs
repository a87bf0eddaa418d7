using System;

namespace ObteTo.Gdm.API
{
	/// <summary>
	/// Flags that control how web methods are handled.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	[Flags]
	public enum GdmWebMethodFlags
	{
		/// <summary>
		/// This is a bit set, so Cache can be combined with any future flag.
		/// </summary>
		None = 0,
		Cache = 1
	}
}
