/*
 * Holds a list of Option objects and adds searches that reach the entities nested inside options:
 * option dates, tenors, option versions and tenor versions. Each nested search asks the options in
 * list order and stops at the first non-null answer. Clone builds a new list from each option's
 * Clone(true), and ToOptionInfos produces OptionInfo clones. The EnforceRelations overloads pass a
 * model id and URI out to every option. Lookup by id, name, data type or URI goes through one Find
 * override, which the indexer, Remove and Contains reuse.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
	[Serializable]
	[GuidAttribute("6B105FEB-FF90-464F-A458-0DEAAE017711")]
	[ComDefaultInterfaceAttribute(typeof(_Options))]
	[ClassInterfaceAttribute(ClassInterfaceType.None)]
	public class Options : Entities<Options, Option>, _Options
	{
		// enumeration interface
		System.Collections.IEnumerator _Options.GetEnumerator()
		{
			return base.GetEnumerator();
		}
		void _Options.FromArray(ref Option[] options)
		{
			base.FromArray(options);
		}
		void _Options.AddRange(Options options)
		{
			base.AddRange(options);
		}
		void _Options.InsertRange(int index, Options options)
		{
			base.InsertRange(index, options);
		}
		Options _Options.GetRange(int index, int count)
		{
			// Wraps the range in a typed Options for the COM interface.
			return new Options(base.GetRange(index, count));
		}
		Int32Collection _Options.GetIds()
		{
			// Collected through the GetIds extension and wrapped for COM.
			return new Int32Collection(this.GetIds());
		}
		StringCollection _Options.GetUris()
		{
			return new StringCollection(this.GetUris());
		}
		/// <summary>
		/// Sorts by SortByMethod.Id here, while the version collections sort by UniqueIdentifier.
		/// TypeId orders by numeric DataTypeId. Every other method orders by name, ignoring case.
		/// </summary>
		protected override int Compare(Option x, Option y)
		{
			switch (SortBy)
			{
				case SortByMethod.Uri:
					return string.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);
				
				case SortByMethod.Id:
					return (x.Id.CompareTo(y.Id));

				case SortByMethod.TypeId:
					return x.DataTypeId.CompareTo(y.DataTypeId);

				default:
					return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
			}    
		}
		// helper methods
		public Option Find(int id) => Find(id, FindByMethod.Id);
		public Option Find(string name) => Find(name, FindByMethod.Name);
		/// <summary>
		/// Returns the first matching option or null. excludeId filters name, type and URI matches
		/// but not Id matches.
		/// </summary>
		public override Option Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
		{
			switch (findBy)
			{
				case FindByMethod.Id:
					return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
				case FindByMethod.Name:
					return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
				case FindByMethod.Type:
					// Type lookup compares DataTypeId numerically, so the expression must convert
					// to an int. For example, 5 returns the first option with DataTypeId 5 whose
					// Id is not excludeId.
					return this.FirstOrDefault(p => p.DataTypeId == Convert.ToInt32(expression) && p.Id != excludeId);
				case FindByMethod.Uri:
					return this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
				default:
					// Unlisted methods are resolved by value: numeric expressions search by Id,
					// and others by Name.
					return Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase);
			}
		}
		// option date
		public OptionDate FindOptionDate(int id) => FindOptionDate(id, FindByMethod.Id);
		/// <summary>
		/// The date is passed on with the Name method; how a date is matched is left to each
		/// option's FindOptionDate.
		/// </summary>
		public OptionDate FindOptionDate(DateTime onDate) => FindOptionDate(onDate, FindByMethod.Name);
		public OptionDate FindOptionDate(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
		{ 
			// Options are asked in order, and later options are skipped once one of them returns a
			// date.
			return this.Select(option => option.FindOptionDate(expression, findBy, excludeId, ignoreCase)).FirstOrDefault(cd => cd != null);
		}
		// tenor
		public OptionTenor FindTenor(int id) => FindTenor(id, FindByMethod.Id);
		public OptionTenor FindTenor(string name) => FindTenor(name, FindByMethod.Name);
		public OptionTenor FindTenor(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
		{ 
			// Returns the first tenor found in any option, or null if none matches.
			return this.Select(option => option.FindTenor(expression, findBy, excludeId, ignoreCase)).FirstOrDefault(tn => tn != null);
		}
		// option version
		public OptionVersion FindOptionVersion(int id) => FindOptionVersion(id, FindByMethod.Id);
		public OptionVersion FindOptionVersion(string name) => FindOptionVersion(name, FindByMethod.Name);
		public OptionVersion FindOptionVersion(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
		{ 
			// Returns the first option version found across options in list order.
			return this.Select(option => option.FindOptionVersion(expression, findBy, excludeId, ignoreCase)).FirstOrDefault(cv => cv != null);
		}
		// tenor version
		public OptionTenorVersion FindTenorVersion(int id) => FindTenorVersion(id, FindByMethod.Id);
		public OptionTenorVersion FindTenorVersion(string name) => FindTenorVersion(name, FindByMethod.Name);
		public OptionTenorVersion FindTenorVersion(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
		{
			// Each option searches its own tenor versions; the first non-null result ends the
			// search.
			return this.Select(option => option.FindTenorVersion(expression, findBy, excludeId, ignoreCase)).FirstOrDefault(tv => tv != null);
		}
		// copy
		public override Options Clone()
		{
			// The new list holds the result of each option's Clone(true), not the original
			// options.
			return new Options(this.Select(p => p.Clone(true)));
		}
		// cast
		public OptionInfos ToOptionInfos()
		{
			// Each option is cast to OptionInfo, and that OptionInfo is cloned, so the result
			// holds OptionInfo clones rather than the options themselves.
			return new OptionInfos(this.Select(p => ((OptionInfo)p).Clone()));
		}
		// ids
		public virtual void ResetIds()
		{
			// Each option resets its own ids.
			this.ForEach(p => p.ResetIds());
		}
		public void EnforceRelations()
		{
			this.ForEach(p => p.EnforceRelations());
		}
		/// <summary>
		/// The same model id and URI are given to every option.
		/// </summary>
		public void EnforceRelations(int modelId, string modelUri)
		{
			this.ForEach(p => p.EnforceRelations(modelId, modelUri));
		}
		public static void EnforceRelations(IEnumerable<Option> options)
		{
			// A static form for any sequence of options; it uses a ForEach extension over
			// IEnumerable.
			options.ForEach(p => p.EnforceRelations());
		}
		public static void EnforceRelations(IEnumerable<Option> options, int modelId, string modelUri)
		{
			options.ForEach(p => p.EnforceRelations(modelId, modelUri));
		}

		// properties
		public Option this[string name] => Find(name);

		// helper methods
		public void Remove(int id) => Remove(Find(id));
		/// <summary>
		/// Removes the first option whose name matches, ignoring case.
		/// </summary>
		public void Remove(string name) => Remove(Find(name));
		public bool Contains(int id) => Find(id) != null;
		public bool Contains(string name) => Find(name) != null;

		// constructors
		public Options() : base(10)
		{
		}
		/// <summary>
		/// Passes the requested capacity to the base; the parameterless constructor uses 10.
		/// </summary>
		public Options(int capacity) : base(capacity)
		{
		}
		public Options(IEnumerable<Option> options) : base(options)
		{
		}
		/// <summary>
		/// Each OptionInfo is turned into a new Option through Option's OptionInfo constructor
		/// before the base list is filled.
		/// </summary>
		public Options(IEnumerable<OptionInfo> options) : base(options.Select(option => new Option(option)))
		{
		}
	}
}
