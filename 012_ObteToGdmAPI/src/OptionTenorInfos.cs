/*
 * Holds a sortable, searchable list of tenor info records on top of the generic entity collection.
 * Explicit interface members expose the base list operations, wrapping ranges, id lists and uri
 * lists in new collection objects. Compare supplies the ordering for the chosen SortBy, and Find
 * backs the name indexer, Remove and Contains.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
	[Serializable]
	[GuidAttribute("DE020745-18CE-4E5E-8594-1A3043E87871")]
	[ComDefaultInterfaceAttribute(typeof(_OptionTenorInfos))]
	[ClassInterface(ClassInterfaceType.None)]
	public class OptionTenorInfos : ObteTo.Gdm.Base.Entities<OptionTenorInfos, OptionTenorInfo>, _OptionTenorInfos
	{
		// COM interface
		System.Collections.IEnumerator _OptionTenorInfos.GetEnumerator()
		{
			return base.GetEnumerator();
		}
		void _OptionTenorInfos.FromArray(ref OptionTenorInfo[] tenors)
		{
			base.FromArray(tenors);
		}
		void _OptionTenorInfos.AddRange(OptionTenorInfos tenors)
		{
			base.AddRange(tenors);
		}
		void _OptionTenorInfos.InsertRange(int index, OptionTenorInfos tenors)
		{
			base.InsertRange(index, tenors);
		}
		OptionTenorInfos _OptionTenorInfos.GetRange(int index, int count)
		{
			// The base range is wrapped in a new OptionTenorInfos so the interface returns this
			// collection type.
			return new OptionTenorInfos(base.GetRange(index, count));
		}
		Int32Collection _OptionTenorInfos.GetIds()
		{
			return new Int32Collection(this.GetIds());
		}
		StringCollection _OptionTenorInfos.GetUris()
		{
			return new StringCollection(this.GetUris());
		}
		/// <summary>
		/// Uri and the default name ordering compare ordinally and ignore case, while TypeId sorts
		/// on DataTypeId.
		/// </summary>
		protected override int Compare(OptionTenorInfo x, OptionTenorInfo y)
		{
			switch (SortBy)
			{
				case ObteTo.Gdm.Base.SortByMethod.Uri:
					return string.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);

				case ObteTo.Gdm.Base.SortByMethod.Id:
					return (x.Id.CompareTo(y.Id));

				case ObteTo.Gdm.Base.SortByMethod.TypeId:
					return x.DataTypeId.CompareTo(y.DataTypeId);

				default:
					return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
			}    
		}
		// helper methods
		public OptionTenorInfo Find(int id) => Find(id, ObteTo.Gdm.Base.FindByMethod.Id);
		public OptionTenorInfo Find(string name) => Find(name, ObteTo.Gdm.Base.FindByMethod.Name);
		/// <summary>
		/// Returns the first match, or null. excludeId applies only to name and uri searches, and
		/// its default of Int32.MinValue excludes nothing unless an item has that id. Any other
		/// findBy picks Id when Information.IsNumeric reports the expression numeric, and Name
		/// otherwise. So 42 is searched as an id and "Put3M" as a name.
		/// </summary>
		public override OptionTenorInfo Find(object expression, ObteTo.Gdm.Base.FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
		{
			switch (findBy)
			{
				case ObteTo.Gdm.Base.FindByMethod.Id:
					// Convert.ToInt32 runs on each item checked, so a non-numeric string throws
					// FormatException at the first item.
					return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
				case ObteTo.Gdm.Base.FindByMethod.Name:
					return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
				case ObteTo.Gdm.Base.FindByMethod.Uri:
					return this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
				default:
					return Find(expression, Information.IsNumeric(expression) ? ObteTo.Gdm.Base.FindByMethod.Id : ObteTo.Gdm.Base.FindByMethod.Name, excludeId, ignoreCase);
			}
		}
		// ids
		public virtual void ResetIds()
		{
			this.ForEach(p => p.ResetIds());
		}
		// properties
		public OptionTenorInfo this[string name] => Find(name);

		// helper methods
		public void Remove(int id) => Remove(Find(id));
		public void Remove(string name) => Remove(Find(name));
		public bool Contains(int id) => Find(id) != null;
		public bool Contains(string name) => Find(name) != null;

		// constructors
		public OptionTenorInfos() : base(15)
		{
		}
		public OptionTenorInfos(int capacity) : base(capacity)
		{
		}
		public OptionTenorInfos(IEnumerable<OptionTenorInfo> tenors) : base(tenors)
		{
		}
	}
}
