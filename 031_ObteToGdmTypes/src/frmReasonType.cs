/*
 * Gives frmCodeNameType one reason type's values and hooks, mapping the base dialog's name field
 * onto the Reason property throughout. A null selItem means adding, and the new type is tied to
 * the category passed to the constructor. Create saves through CreateReasonType, and Update saves
 * a clone whose Reason is replaced. Either one sets SelReasonType on success; the description is
 * never used.
 */
using System;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Types
{
	/// <summary>
	/// Add/edit dialog of a reason type of a category (TypesManager.ShowEditReasonType): code and reason text through
	/// frmCodeNameType; saved with CreateReasonType/UpdateReasonType, the saved type becomes SelReasonType.
	/// </summary>
	internal class frmReasonType : frmCodeNameType
	{
		private readonly ReasonType _SelItem;
		/// <summary>
		/// Only read by NewItem, so the category matters when adding and is left as it stands when
		/// editing.
		/// </summary>
		private readonly ReasonCategory _Category;

		public frmReasonType(TypesManager manager, ReasonType selItem, ReasonCategory category)
			: base(manager, "Reason Type", "idh_reasontypes")
		{
			_SelItem = selItem;
			_Category = category;
		}

		protected override bool IsEdit => _SelItem is object;
		protected override bool IsReadOnly => _SelItem.IsSystem || !_MngRef.PolicyControl.CanUpdate(_SelItem.Uri);
		protected override string ItemCode => _SelItem.Code;
		protected override string ItemName => _SelItem.Reason;
		protected override bool HasDescription => false;
		protected override string ItemDescription => null;

		protected override bool CodeExists(string code) => _MngRef.ReasonTypes.Find(code, FindByMethod.Code) is object;

		/// <summary>
		/// Compares against the selected type's Reason, not a Name. Retyping the current reason in
		/// another case, "Late" to "LATE", is not reported as a duplicate even when Find returns a
		/// match.
		/// </summary>
		protected override bool NameExists(string name)
		{
			var item = _MngRef.ReasonTypes.Find(name, FindByMethod.Name, _SelItem?.Id ?? int.MinValue);
			return item is object && (_SelItem is null || 0 != string.Compare(_SelItem.Reason, name, StringComparison.OrdinalIgnoreCase));
		}

		protected override object NewItem(string code, string name, string desc) => new ReasonType() { Code = code, Reason = name, Category = _Category };

		protected override bool CanCreate(object item) => _MngRef.PolicyControl.CanCreate(((ReasonType)item).Uri);

		protected override bool Create(object item)
		{
			var type = (ReasonType)item;
			if (!_MngRef.CreateReasonType(ref type))
				return false;
			_MngRef.SelReasonType = type;
			return true;
		}

		protected override bool Update(string name, string desc)
		{
			var type = _SelItem.Clone();
			type.Reason = name;
			if (!_MngRef.UpdateReasonType(ref type))
				return false;
			// Looked up again by Id in ReasonTypes, so the selection is the collection's object
			// and not the one returned through ref.
			_MngRef.SelReasonType = _MngRef.ReasonTypes.Find(type.Id);
			return true;
		}
	}
}
