/*
 * Supplies frmCodeNameType with one group type's values and hooks. A null selItem makes it an add
 * dialog; otherwise IsEdit is true and the fields come from that type. New types are built by
 * NewItem, checked by CanCreate and saved by Create, while Update changes only the name. Both save
 * paths end by setting the manager's SelGroupType, and the description argument is never used.
 */
using System;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Types
{
	/// <summary>
	/// Add/edit dialog of a group type (TypesManager.ShowEditGroupType): code and name through
	/// frmCodeNameType; saved with CreateGroupType/UpdateGroupType, the saved type becomes SelGroupType.
	/// </summary>
	internal class frmGroupType : frmCodeNameType
	{
		private readonly GroupType _SelItem;

		public frmGroupType(TypesManager manager, GroupType selItem)
			: base(manager, "Group Type", "idh_grouptypes")
		{
			_SelItem = selItem;
		}

		protected override bool IsEdit => _SelItem is object;
		protected override bool IsReadOnly => _SelItem.IsSystem || !_MngRef.PolicyControl.CanUpdate(_SelItem.Uri);
		protected override string ItemCode => _SelItem.Code;
		protected override string ItemName => _SelItem.Name;
		protected override bool HasDescription => false;
		protected override string ItemDescription => null;

		protected override bool CodeExists(string code) => _MngRef.GroupTypes.Find(code, FindByMethod.Code) is object;

		/// <summary>
		/// Reports a clash only when the name belongs to another group type. Typing the selected
		/// type's own name back in any case, such as "Sales" to "SALES", gives false even if Find
		/// matches. When adding, int.MinValue is passed as the Id.
		/// </summary>
		protected override bool NameExists(string name)
		{
			var item = _MngRef.GroupTypes.Find(name, FindByMethod.Name, _SelItem?.Id ?? int.MinValue);
			return item is object && (_SelItem is null || 0 != string.Compare(_SelItem.Name, name, StringComparison.OrdinalIgnoreCase));
		}

		protected override object NewItem(string code, string name, string desc) => new GroupType() { Code = code, Name = name };

		protected override bool CanCreate(object item) => _MngRef.PolicyControl.CanCreate(((GroupType)item).Uri);

		protected override bool Create(object item)
		{
			var type = (GroupType)item;
			if (!_MngRef.CreateGroupType(ref type))
				return false;
			_MngRef.SelGroupType = type;
			return true;
		}

		protected override bool Update(string name, string desc)
		{
			var type = _SelItem.Clone();
			type.Name = name;
			if (!_MngRef.UpdateGroupType(ref type))
				return false;
			// The selection is looked up again by Id in GroupTypes rather than taken from the
			// object returned through ref.
			_MngRef.SelGroupType = _MngRef.GroupTypes.Find(type.Id);
			return true;
		}
	}
}
