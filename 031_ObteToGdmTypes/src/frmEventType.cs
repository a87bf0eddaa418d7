/*
 * Fits an event type into the shared code/name dialog by overriding frmCodeNameType's hooks,
 * without a description field. It is read-only when opened with onlyStatuses, when it is a system
 * type, or when its Uri may not be updated. New types are checked for create rights on their own
 * Uri. They are saved through the TypesManager, and the saved type is then selected.
 */
using System;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Types
{
	/// <summary>
	/// Add/edit dialog of a event type (onlyStatuses: the type itself stays read-only) (TypesManager.ShowEditEventType): code and name through
	/// frmCodeNameType; saved with CreateEventType/UpdateEventType, the saved type becomes SelEventType.
	/// </summary>
	internal class frmEventType : frmCodeNameType
	{
		private readonly EventType _SelItem;
		private readonly bool _OnlyStatuses;

		public frmEventType(TypesManager manager, EventType selItem, bool onlyStatuses)
			: base(manager, "Event Type", "idh_eventtypes")
		{
			_SelItem = selItem;
			_OnlyStatuses = onlyStatuses;
		}

		protected override bool IsEdit => _SelItem is object;
		protected override bool IsReadOnly => _OnlyStatuses || _SelItem.IsSystem || !_MngRef.PolicyControl.CanUpdate(_SelItem.Uri);
		protected override string ItemCode => _SelItem.Code;
		protected override string ItemName => _SelItem.Name;
		protected override bool HasDescription => false;
		protected override string ItemDescription => null;

		protected override bool CodeExists(string code) => _MngRef.EventTypes.Find(code, FindByMethod.Code) is object;

		protected override bool NameExists(string name)
		{
			var item = _MngRef.EventTypes.Find(name, FindByMethod.Name, _SelItem?.Id ?? int.MinValue);
			return item is object && (_SelItem is null || 0 != string.Compare(_SelItem.Name, name, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// desc is ignored because this dialog shows no description.
		/// </summary>
		protected override object NewItem(string code, string name, string desc) => new EventType() { Code = code, Name = name };

		protected override bool CanCreate(object item) => _MngRef.PolicyControl.CanCreate(((EventType)item).Uri);

		protected override bool Create(object item)
		{
			var type = (EventType)item;
			if (!_MngRef.CreateEventType(ref type))
				return false;
			_MngRef.SelEventType = type;
			return true;
		}

		protected override bool Update(string name, string desc)
		{
			// Only the name is copied onto a clone, so _SelItem is left unchanged if the update
			// fails.
			var type = _SelItem.Clone();
			type.Name = name;
			if (!_MngRef.UpdateEventType(ref type))
				return false;
			// After an update, the selection is looked up again by Id in the manager's list
			// instead of being taken from the returned clone, unlike on create.
			_MngRef.SelEventType = _MngRef.EventTypes.Find(type.Id);
			return true;
		}
	}
}
