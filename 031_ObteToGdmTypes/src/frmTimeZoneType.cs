/*
 * Gives frmCodeNameType one time zone type's values and hooks. With no selItem the dialog adds a
 * type built by NewItem from code and name; otherwise it edits the given one, read-only for system
 * types or when the policy denies updating its Uri. Both Create and Update set the manager's
 * SelTimeZoneType after a successful save, and the description is never used.
 */
using System;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Types
{
	/// <summary>
	/// Add/edit dialog of a time zone type (TypesManager.ShowEditTimeZoneType): code and name through
	/// frmCodeNameType; saved with CreateTimeZoneType/UpdateTimeZoneType, the saved type becomes SelTimeZoneType.
	/// </summary>
	internal class frmTimeZoneType : frmCodeNameType
	{
		private readonly TimeZoneType _SelItem;

		public frmTimeZoneType(TypesManager manager, TimeZoneType selItem)
			: base(manager, "Time Zone Type", "idh_timezonetypes")
		{
			_SelItem = selItem;
		}

		protected override bool IsEdit => _SelItem is object;
		protected override bool IsReadOnly => _SelItem.IsSystem || !_MngRef.PolicyControl.CanUpdate(_SelItem.Uri);
		protected override string ItemCode => _SelItem.Code;
		protected override string ItemName => _SelItem.Name;
		protected override bool HasDescription => false;
		protected override string ItemDescription => null;

		protected override bool CodeExists(string code) => _MngRef.TimeZoneTypes.Find(code, FindByMethod.Code) is object;

		/// <summary>
		/// A Find match counts as a duplicate unless the entered name is the selected type's
		/// current name ignoring case. For example, "Europe" edited to "EUROPE" returns false.
		/// </summary>
		protected override bool NameExists(string name)
		{
			var item = _MngRef.TimeZoneTypes.Find(name, FindByMethod.Name, _SelItem?.Id ?? int.MinValue);
			return item is object && (_SelItem is null || 0 != string.Compare(_SelItem.Name, name, StringComparison.OrdinalIgnoreCase));
		}

		protected override object NewItem(string code, string name, string desc) => new TimeZoneType() { Code = code, Name = name };

		protected override bool CanCreate(object item) => _MngRef.PolicyControl.CanCreate(((TimeZoneType)item).Uri);

		protected override bool Create(object item)
		{
			var type = (TimeZoneType)item;
			if (!_MngRef.CreateTimeZoneType(ref type))
				return false;
			_MngRef.SelTimeZoneType = type;
			return true;
		}

		/// <summary>
		/// Only the name changes. It is set on a clone of _SelItem, and the saved type is then
		/// found again by Id in TimeZoneTypes to become the selection.
		/// </summary>
		protected override bool Update(string name, string desc)
		{
			var type = _SelItem.Clone();
			type.Name = name;
			if (!_MngRef.UpdateTimeZoneType(ref type))
				return false;
			_MngRef.SelTimeZoneType = _MngRef.TimeZoneTypes.Find(type.Id);
			return true;
		}
	}
}
