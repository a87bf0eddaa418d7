/*
 * Fits a data content into the shared code/name dialog by overriding frmCodeNameType's hooks. The
 * parent list offers every supplier by name and Id. It preselects the given supplier or the edited
 * content's supplier. SelParentId then decides which supplier the new or updated content is saved
 * under. Read-only state and create rights both follow the supplier's Uri rather than the
 * content's own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Types
{
	/// <summary>
	/// Add/edit dialog of a data content of a supplier (TypesManager.ShowEditDataContent): code,
	/// name and details, and the supplier it belongs to (the given one, else picked from the
	/// suppliers); saved with CreateDataContent/UpdateDataContent, the saved content becomes
	/// SelDataContent.
	/// </summary>
	internal class frmDataContent : frmCodeNameType
	{
		private readonly DataSupplier _Supplier;
		private readonly DataContent _SelItem;

		public frmDataContent(TypesManager manager, DataSupplier supplier, DataContent selItem)
			: base(manager, "Data Content", "idh_datacontents")
		{
			_Supplier = supplier;
			_SelItem = selItem;
		}

		protected override bool IsEdit => _SelItem is object && _SelItem.Id > 0;
		/// <summary>
		/// With no supplier given, this dialog is never read-only.
		/// </summary>
		protected override bool IsReadOnly => _Supplier is object && !_MngRef.PolicyControl.CanUpdate(_Supplier.Uri);
		protected override string ItemCode => _SelItem.Code;
		protected override string ItemName => _SelItem.Name;
		protected override string ItemDescription => _SelItem.Details;

		protected override string ParentCaption => "&Supplier:";
		protected override IEnumerable<KeyValuePair<string, int>> ParentItems => _MngRef.DataSuppliers.Select(s => new KeyValuePair<string, int>(s.Name, s.Id));
		protected override int ParentId => _Supplier?.Id ?? _SelItem?.SupplierId ?? -1;

		protected override bool CodeExists(string code) => _MngRef.DataSuppliers.FindContent(code) is object;

		protected override bool NameExists(string name)
		{
			var item = _MngRef.DataSuppliers.FindContent(name, FindByMethod.Name, IsEdit ? _SelItem.Id : int.MinValue);
			// A match counts as a duplicate when adding. When editing, it counts only if the typed
			// name differs from the stored one ignoring case, so renaming "Roads" to "ROADS" is
			// never reported even if another content matches.
			return item is object && (!IsEdit || 0 != string.Compare(_SelItem.Name, name, StringComparison.OrdinalIgnoreCase));
		}

		protected override object NewItem(string code, string name, string desc) => new DataContent() { Code = code, Name = name, Details = desc, SupplierId = SelParentId };

		// Contents are updated under their supplier's rights.
		protected override bool CanCreate(object item) => !(_MngRef.DataSuppliers.Find(SelParentId) is DataSupplier s) || _MngRef.PolicyControl.CanUpdate(s.Uri);

		protected override bool Create(object item)
		{
			var content = (DataContent)item;
			if (!_MngRef.CreateDataContent(_MngRef.DataSuppliers.Find(SelParentId), ref content))
				return false;
			_MngRef.SelDataContent = content;
			return true;
		}

		protected override bool Update(string name, string desc)
		{
			// The update works on a clone, so _SelItem is untouched if saving fails. SupplierId is
			// taken from the picked parent, so the content can move to another supplier.
			var content = _SelItem.Clone();
			content.Name = name;
			content.Details = desc;
			content.SupplierId = SelParentId;
			if (!_MngRef.UpdateDataContent(_MngRef.DataSuppliers.Find(SelParentId), ref content))
				return false;
			_MngRef.SelDataContent = content;
			return true;
		}
	}
}
