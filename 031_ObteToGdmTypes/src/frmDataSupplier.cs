/*
 * Fits a data supplier into the shared code/name dialog by overriding frmCodeNameType's hooks;
 * there is no parent list. A given supplier is edited. It is read-only if it is a system item or
 * if its Uri may not be updated. A new supplier is checked against create rights on its own Uri.
 * The TypesManager does the saving, and the saved supplier becomes its selection.
 */
using System;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Types
{
	/// <summary>
	/// Add/edit dialog of a data supplier (TypesManager.ShowEditDataSupplier): code, name and details through
	/// frmCodeNameType; saved with CreateDataSupplier/UpdateDataSupplier, the saved data supplier becomes SelDataSupplier.
	/// </summary>
	internal class frmDataSupplier : frmCodeNameType
	{
		private readonly DataSupplier _SelItem;

		public frmDataSupplier(TypesManager manager, DataSupplier selItem)
			: base(manager, "Data Supplier", "idh_datasuppliers")
		{
			_SelItem = selItem;
		}

		protected override bool IsEdit => _SelItem is object;
		protected override bool IsReadOnly => _SelItem.IsSystem || !_MngRef.PolicyControl.CanUpdate(_SelItem.Uri);
		protected override string ItemCode => _SelItem.Code;
		protected override string ItemName => _SelItem.Name;
		protected override string ItemDescription => _SelItem.Details;

		protected override bool CodeExists(string code) => _MngRef.DataSuppliers.Find(code, FindByMethod.Code) is object;

		protected override bool NameExists(string name)
		{
			var item = _MngRef.DataSuppliers.Find(name, FindByMethod.Name, _SelItem?.Id ?? int.MinValue);
			// A rename that changes only letter case, such as "North" to "NORTH", is never
			// flagged. While adding, any match is flagged.
			return item is object && (_SelItem is null || 0 != string.Compare(_SelItem.Name, name, StringComparison.OrdinalIgnoreCase));
		}

		protected override object NewItem(string code, string name, string desc) => new DataSupplier() { Code = code, Name = name, Details = desc };

		protected override bool CanCreate(object item) => _MngRef.PolicyControl.CanCreate(((DataSupplier)item).Uri);

		protected override bool Create(object item)
		{
			var value = (DataSupplier)item;
			if (!_MngRef.CreateDataSupplier(ref value))
				return false;
			_MngRef.SelDataSupplier = value;
			return true;
		}

		protected override bool Update(string name, string desc)
		{
			// A clone takes the new name and details, so _SelItem keeps its values when the update
			// fails.
			var value = _SelItem.Clone();
			value.Name = name;
			value.Details = desc;
			if (!_MngRef.UpdateDataSupplier(ref value))
				return false;
			_MngRef.SelDataSupplier = value;
			return true;
		}
	}
}
