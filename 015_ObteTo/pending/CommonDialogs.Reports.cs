namespace ObteTo.Gdm.Dialogs
{
    using ObteTo.Gdm.Base;

    using System.Windows.Forms;

    public partial class CommonDialogs
    {
        #region Report Dialogs

        /// <summary>
        /// Edits a sort order, with a way back to the default one; the order is SelSortOrder.
        /// </summary>
        public DialogResult ShowSelectSortOrder(SortColumns sortOrder, SortColumns defaultOrder = null, IWin32Window owner = null)
        {
            SelSortOrder = null;
            owner = GetOwner(owner);
            using (var frm = new frmSortOrder(this, sortOrder, defaultOrder))
                return DialogResult = frm.ShowDialog(owner);
        }

        /// <summary>
        /// Edits selection rules; the rules are SelSelectionRules and the options
        /// SelSelectionOptions.
        /// </summary>
        public DialogResult ShowSelectionRules(SelectionRules rules, SelectionRuleOption options, IWin32Window owner = null)
        {
            SelSelectionRules = null;
            owner = GetOwner(owner);
            using (var frm = new frmSelectionRules(this, rules, options))
                return DialogResult = frm.ShowDialog(owner);
        }

        /// <summary>
        /// Shows the versions of an entity, to deploy, revert, roll back or delete them.
        /// </summary>
        public DialogResult ShowVersioning(IVersioning versioning, IWin32Window owner = null)
        {
            owner = GetOwner(owner);
            using (var frm = new frmVersioning(this, versioning))
                return DialogResult = frm.ShowDialog(owner);
        }

        /// <summary>
        /// Shows the relationships the handler draws.
        /// </summary>
        public DialogResult ShowRelationships(IRelationshipHandler handler, IWin32Window owner = null)
        {
            owner = GetOwner(owner);
            using (var frm = new frmRelationships(this, handler))
                return DialogResult = frm.ShowDialog(owner);
        }

        #endregion
    }
}
