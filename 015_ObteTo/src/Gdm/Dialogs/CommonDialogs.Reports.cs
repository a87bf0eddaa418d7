namespace ObteTo.Gdm.Dialogs
{
    using ObteTo.Gdm.Base;

    using System.Windows.Forms;

    using XtremeCommandBars;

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
        /// Shows the relationships the handler draws, as a dialog or (modeless) a window of its own.
        /// </summary>
        public DialogResult ShowRelationships(IRelationshipHandler handler, IWin32Window owner = null, bool modeless = false)
        {
            owner = GetOwner(owner);
            if (modeless)
            {
                new frmRelationships(this, handler).Show(owner);
                return DialogResult = DialogResult.None;
            }
            using (var frm = new frmRelationships(this, handler))
                return DialogResult = frm.ShowDialog(owner);
        }

        /// <summary>
        /// Shows the relationships of the source when it draws them itself; managers that know
        /// other sources override this. Other sources show nothing.
        /// </summary>
        public virtual DialogResult ShowRelationships(object source, IWin32Window owner = null, bool modeless = false)
        {
            return source is IRelationshipHandler handler
                ? ShowRelationships(handler, owner, modeless)
                : DialogResult = DialogResult.None;
        }

        /// <summary>
        /// Previews the print view and prints it on request, as a dialog or (modeless) a window of
        /// its own.
        /// </summary>
        public DialogResult ShowPrintPreview(IPrintView printView, IWin32Window owner = null, bool modeless = false)
        {
            owner = GetOwner(owner);
            if (modeless)
            {
                new frmPrintPreview(this, printView).Show(owner);
                return DialogResult = DialogResult.None;
            }
            using (var frm = new frmPrintPreview(this, printView))
                return DialogResult = frm.ShowDialog(owner);
        }

        #endregion
    }
}
