/*
 * Holds a list of VersionInformation records on the shared Entities base collection, supplying the
 * sort comparison and lookups by id or name. Each record's Id returns its Version, so every sort
 * order is by version number, and Find by id matches version numbers. Find returns the first match
 * or null. Remove, Contains and the string indexer all go through Find. The explicit
 * _VersionInformations members forward calls to the base for COM clients.
 */
using System;
using System.Collections;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using ObteTo;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System.Collections.Generic;

namespace ObteTo.Gcb.API
{
	[Serializable]
	[GuidAttribute("CADFA327-218D-4D75-B341-4F18153E7BC6")]
[ComDefaultInterface(typeof(_VersionInformations))]
[ClassInterface(ClassInterfaceType.None)]
	public	class	VersionInformations : ObteTo.Gdm.Base.Entities<VersionInformations, VersionInformation>, _VersionInformations
	{
		#region COM Interface
		System.Collections.IEnumerator _VersionInformations.GetEnumerator() { return base.GetEnumerator(); }
		void _VersionInformations.FromArray(ref VersionInformation[] infos) { base.FromArray(infos); }
		void _VersionInformations.AddRange(VersionInformations infos) { base.AddRange(infos); }
		void _VersionInformations.InsertRange(int index, VersionInformations infos) { base.InsertRange(index, infos); }
		VersionInformations _VersionInformations.GetRange(int index, int count) => new VersionInformations(base.GetRange(index, count));
		#endregion

		#region IComparer Interface
		/// <summary>
		/// Both branches give the same order because Id returns Version. For example, versions 3,
		/// 1, 2 sort to 1, 2, 3 whichever SortBy is set.
		/// </summary>
		protected	override	int Compare(VersionInformation x, VersionInformation y)
		{
			int r;

			if (base.SortBy == SortByMethod.Id)
				r = x.Id.CompareTo(y.Id);
			else
				r = x.Version.CompareTo(y.Version);

			return (r);
		}
		#endregion

		public	VersionInformation Find(int id)
		{
			return (Find(id, FindByMethod.Id, Int32.MinValue));
		}
		public	VersionInformation Find(String name)
		{
			return (Find(name, FindByMethod.Name, Int32.MinValue));
		}

		public	override	VersionInformation Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
		{
			VersionInformation info;

			switch	(findBy)
			{
				case	FindByMethod.Id:
					// Convert.ToInt32 runs once for each element checked, so text that is not a
					// number throws as soon as the list has an element. excludeId is not applied
					// to id lookups.
					info = this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
					break;

				case	FindByMethod.Name:
					// Name matching skips the record whose Id equals excludeId, so a
					// duplicate-name check can leave out one record. The default Int32.MinValue
					// excludes nothing unless a version has that number.
					info = this.FirstOrDefault(p => (String.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0) && (p.Id != excludeId));
					break;
				default:
					// Any other findBy dispatches again: an expression that Information.IsNumeric
					// accepts is searched as an Id, and anything else as a Name. The same
					// excludeId and ignoreCase are reused.
					info = Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase);
					break;
			}
			return (info);
		}

		public	VersionInformation this[string name]
		{
			get { return (Find(name)); }
		}

		public	void Remove(int id)
		{
			// A missing id yields null from Find, and that null is then passed to the base Remove.
			Remove(Find(id));
		}
		public	bool Contains(int id)
		{
			return (Find(id) != null);
		}
		public	bool Contains(String name)
		{
			return (Find(name) != null);
		}

		/// <summary>
		/// 50 is only the initial capacity given to the base; the list can grow beyond it.
		/// </summary>
		public 	VersionInformations()
			: base(50)
		{
		}
		public 	VersionInformations(int capacity)
			: base(capacity)
		{
		}

		public 	VersionInformations(IEnumerable<VersionInformation> infos)
			: base(infos)
		{
		}
		#region COM Interface
		VersionInformation[] _VersionInformations.ToArray() => base.ToArray();
		bool _VersionInformations.Swap(int fromIndex, int toIndex) => base.Swap(fromIndex, toIndex);
		void _VersionInformations.RemoveRange(int index, int count) => base.RemoveRange(index, count);
		void _VersionInformations.Reverse() => base.Reverse();
		void _VersionInformations.ReverseRange(int index, int count) => base.ReverseRange(index, count);
		void _VersionInformations.Remove(VersionInformation infos) => base.Remove(infos);
		#endregion
	}
}
