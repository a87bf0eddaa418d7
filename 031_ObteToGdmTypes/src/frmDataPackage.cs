/*
 * Fits a data package into the shared code/name dialog by overriding frmCodeNameType's hooks;
 * there is no parent to pick. A non-null selection means edit. It is read-only when it is marked
 * as a system item or when its Uri may not be updated. Creating checks the new item's own Uri.
 * Both paths save through the TypesManager before selecting the result.
 */
using System;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Types
{
	/// <summary>
	/// Add/edit dialog of a data package (TypesManager.ShowEditDataPackage): code, name and details through
	/// frmCodeNameType; saved with CreateDataPackage/UpdateDataPackage, the saved data package becomes SelDataPackage.
	/// </summary>
	internal class frmDataPackage : frmCodeNameType
	{
		private readonly DataPackage _SelItem;

		public frmDataPackage(TypesManager manager, DataPackage selItem)
			: base(manager, "Data Package", "idh_datapackages")
		{
			_SelItem = selItem;
		}

		protected override bool IsEdit => _SelItem is object;
		protected override bool IsReadOnly => _SelItem.IsSystem || !_MngRef.PolicyControl.CanUpdate(_SelItem.Uri);
		protected override string ItemCode => _SelItem.Code;
		protected override string ItemName => _SelItem.Name;
		protected override string ItemDescription => _SelItem.Details;

		protected override bool CodeExists(string code) => _MngRef.DataPackages.Find(code, FindByMethod.Code) is object;

		protected override bool NameExists(string name)
		{
			// The search is given the edited package's Id, or int.MinValue when adding. On edit, a
			// hit is ignored when the typed name matches the stored name ignoring case.
			var item = _MngRef.DataPackages.Find(name, FindByMethod.Name, _SelItem?.Id ?? int.MinValue);
			return item is object && (_SelItem is null || 0 != string.Compare(_SelItem.Name, name, StringComparison.OrdinalIgnoreCase));
		}

		protected override object NewItem(string code, string name, string desc) => new DataPackage() { Code = code, Name = name, Details = desc };

		protected override bool CanCreate(object item) => _MngRef.PolicyControl.CanCreate(((DataPackage)item).Uri);

		protected override bool Create(object item)
		{
			var value = (DataPackage)item;
			if (!_MngRef.CreateDataPackage(ref value))
				return false;
			_MngRef.SelDataPackage = value;
			return true;
		}

		protected override bool Update(string name, string desc)
		{
			// Changes are made on a clone that keeps the code, so _SelItem is untouched if saving
			// fails.
			var value = _SelItem.Clone();
			value.Name = name;
			value.Details = desc;
			if (!_MngRef.UpdateDataPackage(ref value))
				return false;
			_MngRef.SelDataPackage = value;
			return true;
		}
	}
}
