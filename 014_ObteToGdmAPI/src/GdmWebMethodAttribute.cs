/*
 * Method attribute that holds a GdmWebMethodFlags value. The value is set by the constructor and
 * can be replaced later through Flags, and Cache reports whether the Cache flag is set.
 */
using System;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.API
{
	[AttributeUsage(AttributeTargets.Method), ComVisible(false)]
	public class GdmWebMethodAttribute: Attribute
	{
		private GdmWebMethodFlags _Flags;

		#region ## properties ##
		public bool Cache
		{
			get { return (_Flags.HasFlag(GdmWebMethodFlags.Cache)); }
		}

		public GdmWebMethodFlags Flags
		{
			get { return (_Flags); }
			set { _Flags = value; }
		}
		#endregion

		#region ## contructor(s) ##
		public GdmWebMethodAttribute(GdmWebMethodFlags flags)
		{
			_Flags = flags;
		}
		#endregion
	}
}
