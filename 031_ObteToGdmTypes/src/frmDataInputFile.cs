/*
 * Fits a data input file into the shared code/name dialog by overriding frmCodeNameType's hooks.
 * The parent list holds contents: those of the given supplier, or of every supplier when none is
 * given. The picked content's Id becomes the file's ContentId on both create and update. Read-only
 * state and create rights follow the supplier's Uri, so without a supplier neither is restricted
 * here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Types
{
	/// <summary>
	/// Add/edit dialog of an input file of a data content (TypesManager.ShowEditDataContentFile):
	/// code, name and details, and the content it belongs to (the given one, else picked from the
	/// supplier's contents); saved with CreateDataContentFile/UpdateDataContentFile, the saved
	/// file becomes SelDataContentFile.
	/// </summary>
	internal class frmDataInputFile : frmCodeNameType
	{
		private readonly DataSupplier _Supplier;
		private readonly DataContent _Content;
		private readonly DataContentFile _SelItem;

		public frmDataInputFile(TypesManager manager, DataSupplier supplier, DataContent content, DataContentFile selItem)
			: base(manager, "Data Input File", "idh_datainputfiles")
		{
			_Supplier = supplier;
			_Content = content;
			_SelItem = selItem;
		}

		protected override bool IsEdit => _SelItem is object && _SelItem.Id > 0;
		protected override bool IsReadOnly => _Supplier is object && !_MngRef.PolicyControl.CanUpdate(_Supplier.Uri);
		protected override string ItemCode => _SelItem.Code;
		protected override string ItemName => _SelItem.Name;
		protected override string ItemDescription => _SelItem.Details;

		protected override string ParentCaption => "C&ontent:";
		protected override IEnumerable<KeyValuePair<string, int>> ParentItems =>
			(_Supplier is object ? _Supplier.Contents : _MngRef.DataSuppliers.SelectMany(s => s.Contents)).Select(c => new KeyValuePair<string, int>(c.Name, c.Id));
		protected override int ParentId => _Content?.Id ?? _SelItem?.ContentId ?? -1;

		protected override bool CodeExists(string code) => _MngRef.DataSuppliers.FindFile(code) is object;

		protected override bool NameExists(string name)
		{
			var item = _MngRef.DataSuppliers.FindFile(name, FindByMethod.Name, IsEdit ? _SelItem.Id : int.MinValue);
			// When editing, a match is ignored if the typed name equals the stored name ignoring
			// case. When adding, any match is a duplicate.
			return item is object && (!IsEdit || 0 != string.Compare(_SelItem.Name, name, StringComparison.OrdinalIgnoreCase));
		}

		protected override object NewItem(string code, string name, string desc) => new DataContentFile() { Code = code, Name = name, Details = desc, ContentId = SelParentId };

		protected override bool CanCreate(object item) => _Supplier is null || _MngRef.PolicyControl.CanUpdate(_Supplier.Uri);

		protected override bool Create(object item)
		{
			var file = (DataContentFile)item;
			// The owner is looked up by the picked content Id rather than taken from _Content, so
			// the user's pick wins.
			if (!_MngRef.CreateDataContentFile(_MngRef.DataSuppliers.FindContent(SelParentId), ref file))
				return false;
			_MngRef.SelDataContentFile = file;
			return true;
		}

		protected override bool Update(string name, string desc)
		{
			// Works on a clone, so _SelItem keeps its values when the update fails. The owner is
			// again found by the picked content Id.
			var file = _SelItem.Clone();
			file.Name = name;
			file.Details = desc;
			file.ContentId = SelParentId;
			if (!_MngRef.UpdateDataContentFile(_MngRef.DataSuppliers.FindContent(SelParentId), ref file))
				return false;
			_MngRef.SelDataContentFile = file;
			return true;
		}
	}
}
