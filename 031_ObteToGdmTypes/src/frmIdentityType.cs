/*
 * Gives frmCodeNameType one identity type's values and hooks. Passing no identity type makes it an
 * add dialog; otherwise the code and name come from the given type, and read-only follows its
 * system flag and the update policy on its Uri. Create saves a type built by NewItem, and Update
 * saves a renamed clone. Either one then points the manager's SelIdentityType at the result; the
 * description is never used.
 */
using System;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Types
{
	/// <summary>
	/// Add/edit dialog of a identity type (TypesManager.ShowEditIdentityType): code and name through
	/// frmCodeNameType; saved with CreateIdentityType/UpdateIdentityType, the saved type becomes SelIdentityType.
	/// </summary>
	internal class frmIdentityType : frmCodeNameType
	{
		private readonly IdentityType _SelItem;

		public frmIdentityType(TypesManager manager, IdentityType selItem)
			: base(manager, "Identity Type", "idh_identitytypes")
		{
			_SelItem = selItem;
		}

		protected override bool IsEdit => _SelItem is object;
		protected override bool IsReadOnly => _SelItem.IsSystem || !_MngRef.PolicyControl.CanUpdate(_SelItem.Uri);
		protected override string ItemCode => _SelItem.Code;
		protected override string ItemName => _SelItem.Name;
		protected override bool HasDescription => false;
		protected override string ItemDescription => null;

		protected override bool CodeExists(string code) => _MngRef.IdentityTypes.Find(code, FindByMethod.Code) is object;

		/// <summary>
		/// Returns false when the entered name equals the selected type's current name ignoring
		/// case (editing "Client" to "CLIENT"), so keeping one's own name is not a duplicate. Any
		/// other match from Find counts as one.
		/// </summary>
		protected override bool NameExists(string name)
		{
			var item = _MngRef.IdentityTypes.Find(name, FindByMethod.Name, _SelItem?.Id ?? int.MinValue);
			return item is object && (_SelItem is null || 0 != string.Compare(_SelItem.Name, name, StringComparison.OrdinalIgnoreCase));
		}

		protected override object NewItem(string code, string name, string desc) => new IdentityType() { Code = code, Name = name };

		protected override bool CanCreate(object item) => _MngRef.PolicyControl.CanCreate(((IdentityType)item).Uri);

		protected override bool Create(object item)
		{
			var type = (IdentityType)item;
			if (!_MngRef.CreateIdentityType(ref type))
				return false;
			_MngRef.SelIdentityType = type;
			return true;
		}

		protected override bool Update(string name, string desc)
		{
			var type = _SelItem.Clone();
			type.Name = name;
			if (!_MngRef.UpdateIdentityType(ref type))
				return false;
			// SelIdentityType is re-read from IdentityTypes by the saved Id instead of using the
			// ref result.
			_MngRef.SelIdentityType = _MngRef.IdentityTypes.Find(type.Id);
			return true;
		}
	}
}
