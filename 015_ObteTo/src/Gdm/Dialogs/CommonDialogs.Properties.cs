namespace ObteTo.Gdm.Dialogs
{
    using ObteTo.Gdm.Base;

    using System.Collections.Generic;
    using System.Windows.Forms;

    public partial class CommonDialogs
    {
        #region Properties Dialog

        /// <summary>The properties confirmed in the last properties dialog.</summary>
        public PropertyItems SelProperties { get; protected internal set; }

        /// <summary>
        /// Edits a list of properties with every type offered; the list is SelProperties.
        /// </summary>
        public virtual DialogResult ShowEditProperties(PropertyItems properties, IWin32Window owner = null)
            => ShowEditProperties(properties, null, null, PropertyViewOption.None, owner);

        /// <summary>
        /// Edits a list of properties, offering the stock ones by name and the given types; the
        /// meta and quick type lists come from this manager when it fills them. The list is
        /// SelProperties, or goes to the callback.
        /// </summary>
        public DialogResult ShowEditProperties(PropertyItems properties, IEnumerable<PropertyItem> stockProperties, IEnumerable<BaseType> types, PropertyViewOption options, IWin32Window owner = null)
        {
            SelProperties = null;
            owner = GetOwner(owner);
            using (var frm = new frmProperties(this, properties, stockProperties, types, this as IPopulateLists<MetaType>, this as IPopulateLists<QuickType>, options))
                return DialogResult = frm.ShowDialog(owner);
        }

        #endregion
    }
}
