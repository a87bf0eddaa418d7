using System;

namespace com.obteto.intelligence.gd27
{

	/// <summary>
	/// Exports the given core instance and returns the exported file path.
	/// </summary>
	public class GdmxGD27Exporter
	{
		public GdmxGD27Exporter()
		{
		}
		/// <summary>
		/// Returns null, so no exported path is available to callers.
		/// </summary>
		public java.lang.String export(java.lang.String p1, java.lang.String[] p2, java.lang.String p3)
		{
			return null;
		}
	}
}
