/*
 * Tells frmCodeNameType how calendar types are read, checked for duplicates in the manager's
 * CalendarTypes list, and saved. For a new type the base dialog calls CodeExists, NameExists,
 * NewItem and CanCreate before Create. For an edited type it calls NameExists before Update.
 */
using System;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Types
{
	/// <summary>
	/// Add/edit dialog of a calendar type (TypesManager.ShowEditCalendarType): code, name and description through
	/// frmCodeNameType; saved with CreateCalendarType/UpdateCalendarType, the saved type becomes SelCalendarType.
	/// </summary>
	internal class frmCalendarType : frmCodeNameType
	{
		private readonly CalendarType _SelItem;

		public frmCalendarType(TypesManager manager, CalendarType selItem)
			: base(manager, "Calendar Type", "idh_calendartypes")
		{
			_SelItem = selItem;
		}

		protected override bool IsEdit => _SelItem is object;
		/// <summary>
		/// Reached only when IsEdit is true, because _SelItem is dereferenced here.
		/// </summary>
		protected override bool IsReadOnly => _SelItem.IsSystem || !_MngRef.PolicyControl.CanUpdate(_SelItem.Uri);
		protected override string ItemCode => _SelItem.Code;
		protected override string ItemName => _SelItem.Name;
		protected override string ItemDescription => _SelItem.Description;

		protected override bool CodeExists(string code) => _MngRef.CalendarTypes.Find(code, FindByMethod.Code) is object;

		protected override bool NameExists(string name)
		{
			var item = _MngRef.CalendarTypes.Find(name, FindByMethod.Name, _SelItem?.Id ?? int.MinValue);
			// While editing, a match counts only if the name differs from the item's own name
			// ignoring case, so renaming "Fiscal" to "FISCAL" raises no prompt.
			return item is object && (_SelItem is null || 0 != string.Compare(_SelItem.Name, name, StringComparison.OrdinalIgnoreCase));
		}

		protected override object NewItem(string code, string name, string desc) => new CalendarType() { Code = code, Name = name, Description = desc };

		protected override bool CanCreate(object item) => _MngRef.PolicyControl.CanCreate(((CalendarType)item).Uri);

		protected override bool Create(object item)
		{
			var type = (CalendarType)item;
			if (!_MngRef.CreateCalendarType(ref type))
				return false;
			_MngRef.SelCalendarType = type;
			return true;
		}

		protected override bool Update(string name, string desc)
		{
			// Edits a clone so _SelItem stays unchanged when the update fails.
			var type = _SelItem.Clone();
			type.Name = name;
			type.Description = desc;
			if (!_MngRef.UpdateCalendarType(ref type))
				return false;
			// Reads the selection back from the list by id instead of keeping the clone.
			_MngRef.SelCalendarType = _MngRef.CalendarTypes.Find(type.Id);
			return true;
		}
	}
}
