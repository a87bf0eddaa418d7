/*
 * Fits a data output file into the shared code/name dialog by overriding frmCodeNameType's hooks;
 * there is no parent list. Any non-null item counts as an edit. System items and items whose Uri
 * may not be updated are read-only. A new item must pass a create check on its own Uri. Saving
 * goes through the TypesManager, and the saved file then becomes the selection.
 */
using System;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Types
{
	/// <summary>
	/// Add/edit dialog of a data output file (TypesManager.ShowEditDataOutputFile): code, name and
	/// details through frmCodeNameType; saved with CreateDataOutputFile/UpdateDataOutputFile, the
	/// saved file becomes SelDataOutputFile.
	/// </summary>
	internal class frmDataOutputFile : frmCodeNameType
	{
		private readonly DataOutputFile _SelItem;

		public frmDataOutputFile(TypesManager manager, DataOutputFile selItem)
			: base(manager, "Data Output File", "idh_dataoutputfiles")
		{
			_SelItem = selItem;
		}

		protected override bool IsEdit => _SelItem is object;
		protected override bool IsReadOnly => _SelItem.IsSystem || !_MngRef.PolicyControl.CanUpdate(_SelItem.Uri);
		protected override string ItemCode => _SelItem.Code;
		protected override string ItemName => _SelItem.Name;
		protected override string ItemDescription => _SelItem.Details;

		protected override bool CodeExists(string code) => _MngRef.DataOutputFiles.Find(code, FindByMethod.Code) is object;

		protected override bool NameExists(string name)
		{
			var item = _MngRef.DataOutputFiles.Find(name, FindByMethod.Name, _SelItem?.Id ?? int.MinValue);
			// Any match is a duplicate when adding. When editing, a name equal to the stored one
			// ignoring case is never reported.
			return item is object && (_SelItem is null || 0 != string.Compare(_SelItem.Name, name, StringComparison.OrdinalIgnoreCase));
		}

		protected override object NewItem(string code, string name, string desc) => new DataOutputFile() { Code = code, Name = name, Details = desc };

		protected override bool CanCreate(object item) => _MngRef.PolicyControl.CanCreate(((DataOutputFile)item).Uri);

		protected override bool Create(object item)
		{
			var value = (DataOutputFile)item;
			if (!_MngRef.CreateDataOutputFile(ref value))
				return false;
			_MngRef.SelDataOutputFile = value;
			return true;
		}

		protected override bool Update(string name, string desc)
		{
			// Only the name and details are copied onto a clone, so the code cannot change, and
			// _SelItem stays as it was if the update fails.
			var value = _SelItem.Clone();
			value.Name = name;
			value.Details = desc;
			if (!_MngRef.UpdateDataOutputFile(ref value))
				return false;
			_MngRef.SelDataOutputFile = value;
			return true;
		}
	}
}
