/*
 * Fits a package entry for a content set into the shared code/name dialog by overriding
 * frmCodeNameType's hooks. The parent list flattens the sets found in the given supplier's
 * contents, or in every supplier's contents. The picked set's Id becomes the entry's ContentSetId.
 * Rights follow the data package's Uri, so without a package nothing is restricted here. The
 * manager call takes the package when there is one, and otherwise takes the picked set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Types
{
	/// <summary>
	/// Add/edit dialog of a dataset package (TypesManager.ShowEditDatasetPackage): code, name and
	/// details of the package's entry for a content set, the content set picked from the
	/// supplier's (or all) sets; saved under the data package when one is given, else under the
	/// content set, the saved entry becomes SelDatasetPackage.
	/// </summary>
	internal class frmDatasetPackage : frmCodeNameType
	{
		private readonly DataSupplier _Supplier;
		private readonly DataPackage _Package;
		private readonly DataContentSet _ContentSet;
		private readonly DatasetPackage _SelItem;

		public frmDatasetPackage(TypesManager manager, DataSupplier supplier, DataPackage package, DataContentSet contentSet, DatasetPackage selItem)
			: base(manager, "Dataset Package", "idh_datasetpackages")
		{
			_Supplier = supplier;
			_Package = package;
			_ContentSet = contentSet;
			_SelItem = selItem;
		}

		protected override bool IsEdit => _SelItem is object && _SelItem.Id > 0;
		protected override bool IsReadOnly => _Package is object && !_MngRef.PolicyControl.CanUpdate(_Package.Uri);
		protected override string ItemCode => _SelItem.Code;
		protected override string ItemName => _SelItem.Name;
		protected override string ItemDescription => _SelItem.Details;

		protected override string ParentCaption => "Content &Set:";
		protected override IEnumerable<KeyValuePair<string, int>> ParentItems =>
			(_Supplier is object ? _Supplier.Contents : _MngRef.DataSuppliers.SelectMany(s => s.Contents)).SelectMany(c => c.Sets).Select(s => new KeyValuePair<string, int>(s.Name, s.Id));
		protected override int ParentId => _ContentSet?.Id ?? _SelItem?.ContentSetId ?? -1;

		protected override bool CodeExists(string code) => _MngRef.DataSuppliers.FindSetPackage(code) is object;

		protected override bool NameExists(string name)
		{
			var item = _MngRef.DataSuppliers.FindSetPackage(name, FindByMethod.Name, IsEdit ? _SelItem.Id : int.MinValue);
			// When adding, any match is a duplicate. When editing, a name equal to the stored one
			// ignoring case is never reported.
			return item is object && (!IsEdit || 0 != string.Compare(_SelItem.Name, name, StringComparison.OrdinalIgnoreCase));
		}

		protected override object NewItem(string code, string name, string desc) =>
			new DatasetPackage() { Code = code, Name = name, Details = desc, ContentSetId = SelParentId, PackageId = _Package?.Id ?? _SelItem?.PackageId ?? 0 };

		protected override bool CanCreate(object item) => _Package is null || _MngRef.PolicyControl.CanUpdate(_Package.Uri);

		protected override bool Create(object item)
		{
			var value = (DatasetPackage)item;
			// With a package, the picked set reaches the manager only through the entry's
			// ContentSetId. Without a package, the set itself is looked up by that Id.
			bool done = _Package is object
				? _MngRef.CreateDatasetPackage(_Package, ref value)
				: _MngRef.CreateDatasetPackage(_MngRef.DataSuppliers.FindSet(SelParentId), ref value);
			if (!done)
				return false;
			_MngRef.SelDatasetPackage = value;
			return true;
		}

		protected override bool Update(string name, string desc)
		{
			// Edits a clone, so _SelItem keeps its values if saving fails. The picked set may
			// replace the entry's ContentSetId.
			var value = _SelItem.Clone();
			value.Name = name;
			value.Details = desc;
			value.ContentSetId = SelParentId;
			bool done = _Package is object
				? _MngRef.UpdateDatasetPackage(_Package, ref value)
				: _MngRef.UpdateDatasetPackage(_MngRef.DataSuppliers.FindSet(SelParentId), ref value);
			if (!done)
				return false;
			_MngRef.SelDatasetPackage = value;
			return true;
		}
	}
}
