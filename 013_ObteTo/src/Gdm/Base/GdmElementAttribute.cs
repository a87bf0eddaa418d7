/*
 * Tags a property with an optional caption and a set of element flags. Each boolean property tests
 * one flag bit, so callers can query the attribute without doing bit arithmetic themselves.
 */
using System;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.Base
	{
	[ComVisible (false)]
	[AttributeUsage(AttributeTargets.Property)]
	public class GdmElementAttribute : Attribute
		{
		private readonly GdmElementFlags _Flags;
		private readonly string _Caption;

		public GdmElementFlags Flags { get { return _Flags; } }
		public string Caption { get { return _Caption; } }

		public bool Text { get { return Flags.HasFlag (GdmElementFlags.Text); } }
		public bool Json { get { return Flags.HasFlag (GdmElementFlags.Json); } }
		public bool Xml { get { return Flags.HasFlag (GdmElementFlags.Xml); } }
		public bool Base64 { get { return Flags.HasFlag (GdmElementFlags.Base64); } }
		public bool Binary { get { return Flags.HasFlag (GdmElementFlags.Binary); } }
		public bool Transform { get { return Flags.HasFlag (GdmElementFlags.Transform); } }
		public bool Column { get { return Flags.HasFlag (GdmElementFlags.Column); } }
		public bool Sortable { get { return Flags.HasFlag (GdmElementFlags.Sortable); } }
		public bool Sorted { get { return Flags.HasFlag (GdmElementFlags.Sorted); } }
		/// <summary>
		/// Ascending is simply the negation of Descending, so it reports true whenever the
		/// Descending bit is absent, even when Sorted is not set.
		/// </summary>
		public bool Ascending { get { return Descending == false; } }
		public bool Descending { get { return Flags.HasFlag (GdmElementFlags.Descending); } }
		public bool Groupable { get { return Flags.HasFlag (GdmElementFlags.Groupable); } }
		public bool Grouped { get { return Flags.HasFlag (GdmElementFlags.Grouped); } }

		/// <summary>
		/// Calling it with no arguments gives a null caption and the Column and Transform flags.
		/// Chaining keeps the field setup in the two-argument constructor.
		/// </summary>
		public GdmElementAttribute (GdmElementFlags flags = GdmElementFlags.Column | GdmElementFlags.Transform)
			: this (null, flags)
			{
			}
		/// <summary>
		/// An explicit flags value replaces the default rather than adding to it. For example,
		/// passing Sortable alone leaves Column and Transform unset.
		/// </summary>
		public GdmElementAttribute (string caption, GdmElementFlags flags = GdmElementFlags.Column | GdmElementFlags.Transform)
			{
			_Caption = caption;
			_Flags = flags;
			}
		}
	}
