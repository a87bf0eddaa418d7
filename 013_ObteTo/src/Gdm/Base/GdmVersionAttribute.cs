/*
 * Attaches a version with optional minimum and maximum versions to any target. Each constructor
 * leaves all three values non-null, substituting an empty Version for anything absent.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.Base
	{
	[ComVisible (false)]
	[AttributeUsage(AttributeTargets.All)]
	public class GdmVersionAttribute : Attribute
		{
		private readonly Version _Maximum;
		private readonly Version _Minimum;
		private readonly Version _Version;

		public Version Version { get { return _Version; } }
		public Version Minimum { get { return _Minimum; } }
		public Version Maximum { get { return _Maximum; } }

		public GdmVersionAttribute (string version) : this (version, null, null)
			{
			}
		public GdmVersionAttribute (string version, string minimum) : this (version, minimum, null)
			{
			}
		/// <summary>
		/// A null, omitted or malformed string makes TryParse return false, so that field falls
		/// back to new Version(), which is 0.0. A typical case is the maximum when only two strings
		/// are given.
		/// </summary>
		public GdmVersionAttribute (string version, string minimum, string maximum)
			{
			if (Version.TryParse (version, out _Version) == false) _Version = new Version ();
			if (Version.TryParse (minimum, out _Minimum) == false) _Minimum = new Version ();
			if (Version.TryParse (maximum, out _Maximum) == false) _Maximum = new Version ();
			}

		public GdmVersionAttribute (Version version) : this (version, null, null)
			{
			}
		public GdmVersionAttribute (Version version, Version minimum) : this (version, minimum, null)
			{
			}
		public GdmVersionAttribute (Version version, Version minimum, Version maximum)
			{
			// A null argument also becomes 0.0, so an unspecified bound cannot be told apart from
			// an explicit 0.0 version.
			_Version = version ?? new Version ();
			_Minimum = minimum ?? new Version ();
			_Maximum = maximum ?? new Version ();
			}
		}
	}
