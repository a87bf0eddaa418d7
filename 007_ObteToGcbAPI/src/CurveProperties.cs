/*
 * Holds CurveProperty items in an Entities-based collection and exposes it to COM through the
 * explicit _CurveProperties members, which forward to the base class or to instance methods. Name
 * lookups go through Find, and the string indexer, Remove(string) and Contains(string) all rely on
 * its single-argument form. The typed getters and setters read and write string values by property
 * name, through GetValueAs* and SetValue on this instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;

namespace ObteTo.Gcb.API
{
	/// <summary>
	/// Encapsulates a read/write collection that represents dynamic properties for the curve.
	/// </summary>
	[Guid("14E241A4-09D8-42BC-A6FD-F5FC2CAAF377"), ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(_CurveProperties))]
	[Serializable]
	public class CurveProperties : Entities<CurveProperties, CurveProperty>, _CurveProperties
	{
		#region "_CurveProperties Implementations"

		System.Collections.IEnumerator _CurveProperties.GetEnumerator()
		{
			return base.GetEnumerator();
		}
		void _CurveProperties.FromArray(ref CurveProperty[] items)
		{
			base.FromArray(items);
		}
		void _CurveProperties.AddRange(CurveProperties items)
		{
			base.AddRange(items);
		}
		void _CurveProperties.InsertRange(int index, CurveProperties items)
		{
			base.InsertRange(index, items);
		}
		CurveProperties _CurveProperties.GetRange(int index, int count)
		{
			// Wraps the base range in a new CurveProperties, so COM callers get this collection
			// type back rather than the base result.
			return new CurveProperties(base.GetRange(index, count));
		}
		CurveProperty[] _CurveProperties.ToArray()
		{
			return base.ToArray();
		}
		bool _CurveProperties.Swap(int fromIndex, int toIndex)
		{
			return base.Swap(fromIndex, toIndex);
		}
		void _CurveProperties.RemoveRange(int index, int count)
		{
			base.RemoveRange(index, count);
		}
		void _CurveProperties.Reverse()
		{
			base.Reverse();
		}
		void _CurveProperties.ReverseRange(int index, int count)
		{
			base.ReverseRange(index, count);
		}
		void _CurveProperties.Remove(CurveProperty item)
		{
			base.Remove(item);
		}

		Int32Collection _CurveProperties.GetIds()
		{
			// Copies the ids into an Int32Collection for the COM interface.
			return new Int32Collection(this.GetIds());
		}
		double _CurveProperties.GetValueAsDouble(string name)
		{
			return this.GetValueAsDouble(name);
		}
		int _CurveProperties.GetValueAsInteger(string name)
		{
			return this.GetValueAsInteger(name);
		}
		System.DateTime _CurveProperties.GetValueAsDateTime(string name)
		{
			return this.GetValueAsDateTime(name);
		}
		bool _CurveProperties.GetValueAsBoolean(string name)
		{
			return this.GetValueAsBoolean(name);
		}
		string _CurveProperties.GetValue(string name, bool ignoreCase)
		{
			return this.GetValue(name, ignoreCase);
		}
		CurveProperty _CurveProperties.SetValue(string name, string value)
		{
			return this.SetValue(name, value);
		}
		/// <summary>
		/// The interface needs a separate name for each value type, but all of them call SetValue;
		/// the compiler picks the overload from the argument's static type (DateTime here; int,
		/// double and bool below).
		/// </summary>
		CurveProperty _CurveProperties.SetValueAsDateTime(string name, System.DateTime value)
		{
			return this.SetValue(name, value);
		}
		CurveProperty _CurveProperties.SetValueAsInteger(string name, int value)
		{
			return this.SetValue(name, value);
		}
		CurveProperty _CurveProperties.SetValueAsDouble(string name, double value)
		{
			return this.SetValue(name, value);
		}
		CurveProperty _CurveProperties.SetValueAsBoolean(string name, bool value)
		{
			return this.SetValue(name, value);
		}
		#endregion

		#region "Inheritance Implementations"

		protected override int Compare(CurveProperty x, CurveProperty y)
		{
			// Ordinal, case-insensitive comparison of Name, so "Rate" and "RATE" compare as 0.
			// String.Compare treats a null Name as less than any string.
			return System.String.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
		}
		public override CurveProperty Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
		{
			// Passes every argument to BaseExtensions.Find unchanged, including the defaults:
			// excludeId int.MinValue and ignoreCase true.
			return BaseExtensions.Find<CurveProperty>(this, expression, findBy, excludeId, ignoreCase);
		}
		#endregion

		#region "Extended Properties"

		/// <summary>
		/// Returns whatever the single-argument Find yields; Contains treats a null result as "no
		/// property by this name".
		/// </summary>
		public CurveProperty this[string name]
		{
			get { return this.Find(name); }
		}
		public void Remove(string name)
		{
			// The Find result is passed on without a check, so an unknown name hands null to
			// Remove(CurveProperty).
			Remove(this.Find(name));
		}
		public bool Contains(string name)
		{
			return this.Find(name) != null;
		}
		#endregion

		#region "Configurations"

		public CurveProperties(System.Collections.Generic.IEnumerable<IReadOnlyPropertyItem> items) 
		{
			// Builds a new CurveProperty from each item's Name and Value and adds it to InnerList.
			// A null item throws when its Name is read.
			this.InnerList.AddRange(items.Select(item => { return new CurveProperty(item); }));
		}
		/// <summary>
		/// Starts with a capacity of 10.
		/// </summary>
		public CurveProperties() : base(10)
		{
		}
		public CurveProperties(int capacity) : base(capacity)
		{
		}
		public CurveProperties(System.Collections.Generic.IEnumerable<CurveProperty> items) : base(items)
		{
		}
		#endregion
	}
}
