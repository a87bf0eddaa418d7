namespace ObteTo.Gdm.Dialogs
{
    using ObteTo.Gdm.Base;
    using ObteTo.Gdm.Controls;

    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public partial class CommonDialogs
    {
        #region Dialogs

        /// <summary>
        /// The owner defaults to the active form so the dialog stays modal to the current window.
        /// </summary>
        private static IWin32Window GetOwner(IWin32Window owner)
        {
            WaitCursor.Show();
            return owner ?? Form.ActiveForm;
        }

        /// <summary>
        /// Asks a name and description and saves the object into its store under that name; the
        /// saved data is SelStoreData.
        /// </summary>
        public DialogResult ShowSaveToStore(IPersistenceStore persistable, string name, int iconId, IWin32Window owner = null)
        {
            SelStoreData = null;
            owner = GetOwner(owner);
            using (var frm = new frmSaveToStore(this, persistable, name, iconId))
                return DialogResult = frm.ShowDialog(owner);
        }

        /// <summary>
        /// Asks a name and description (starting from the given data when there is one); the
        /// answer is SelStoreData, or goes to the callback.
        /// </summary>
        public DialogResult ShowSaveToStore(int iconId, StoreData storeData, IWin32Window owner = null)
        {
            SelStoreData = null;
            owner = GetOwner(owner);
            using (var frm = new frmSaveToStore(this, storeData, iconId))
                return DialogResult = frm.ShowDialog(owner);
        }

        /// <summary>
        /// Picks one of the data stored in the store; the choice is SelStoreData.
        /// </summary>
        public DialogResult ShowSelectFromStore(StoreBase store, IWin32Window owner = null)
        {
            SelStoreData = null;
            owner = GetOwner(owner);
            using (var frm = new frmSelectPkr(this, store))
                return DialogResult = frm.ShowDialog(owner);
        }

        /// <summary>
        /// Picks a frequency; the choice is SelRangeUri (its frequency part).
        /// </summary>
        public DialogResult ShowSelectFrequency(object value = null, IWin32Window owner = null)
            => ShowSelectPicker(ResModule.SELPKR_FREQUENCIES, value, owner);

        /// <summary>
        /// Picks a scale; the choice is SelRangeUri (its scale part).
        /// </summary>
        public DialogResult ShowSelectScale(object value = null, IWin32Window owner = null)
            => ShowSelectPicker(ResModule.SELPKR_SCALES, value, owner);

        private DialogResult ShowSelectPicker(int selType, object value, IWin32Window owner)
        {
            SelRangeUri = null;
            owner = GetOwner(owner);
            using (var frm = new frmSelectPkr(this, selType, value))
                return DialogResult = frm.ShowDialog(owner);
        }

        /// <summary>
        /// Picks a date (or a range of dates) on a calendar within the criteria; the choice is
        /// SelStartDate and SelEndDate.
        /// </summary>
        public DialogResult ShowSelectDate(DateTimeCriteria criteria = default, IWin32Window owner = null)
        {
            owner = GetOwner(owner);
            using (var frm = new frmCalendar(this, criteria))
                return DialogResult = frm.ShowDialog(owner);
        }

        /// <summary>
        /// Edits a cron rule; the rule is SelCronRule.
        /// </summary>
        public DialogResult ShowSelectCronRule(string rule, CronRuleOption options, IWin32Window owner = null)
        {
            SelCronRule = null;
            owner = GetOwner(owner);
            using (var frm = new frmCronRule(this, rule, options))
                return DialogResult = frm.ShowDialog(owner);
        }

        /// <summary>
        /// Edits a relative date rule (over the range when given); the rule is SelRelativeRule.
        /// </summary>
        public DialogResult ShowSelectRelativeRule(string rule = null, IWin32Window owner = null)
            => ShowSelectRelativeRule(null, rule, owner);

        public DialogResult ShowSelectRelativeRule(RangeUri range, string rule, IWin32Window owner = null)
        {
            SelRelativeRule = null;
            owner = GetOwner(owner);
            using (var frm = new frmRelativeRule(this, range, rule))
                return DialogResult = frm.ShowDialog(owner);
        }

        /// <summary>
        /// Edits (or, read only, shows) a list of enumeration values; the list is
        /// SelEnumerations.
        /// </summary>
        public DialogResult ShowEnumerations(IEnumerable<string> enumerations, bool readOnly = false, IWin32Window owner = null)
        {
            SelEnumerations = null;
            owner = GetOwner(owner);
            using (var frm = new frmEnumerations(this, enumerations, readOnly))
                return DialogResult = frm.ShowDialog(owner);
        }

        /// <summary>
        /// Splits text into a table, the user choosing the column delimiters; the table is
        /// TextToTable.
        /// </summary>
        public DialogResult ShowTextToTable(string data, string rowDelimiter = null, int maxCols = 0, IWin32Window owner = null)
        {
            TextToTable = null;
            owner = GetOwner(owner);
            using (var frm = new frmTxtToTbl(this, data, rowDelimiter, maxCols))
                return DialogResult = frm.ShowDialog(owner);
        }

        /// <summary>
        /// Edits the configurable properties of the object.
        /// </summary>
        public DialogResult ShowConfigure(object source, IWin32Window owner = null)
        {
            owner = GetOwner(owner);
            using (var frm = new frmConfigure(this, source))
                return DialogResult = frm.ShowDialog(owner);
        }

        /// <summary>
        /// Asks a reason (chosen among the given ones or typed) with the buttons of the info; the
        /// answer, reason and button, is returned.
        /// </summary>
        public ReasonDialogResult ShowReasonDialog(ReasonDialogInfo info, IEnumerable<IMetaType> reasons = null, Func<IMetaType> newFunc = null, IWin32Window owner = null)
        {
            owner = GetOwner(owner);
            using (var frm = new frmReasonDlg(this, info, reasons, newFunc))
            {
                // The form always closes with OK; the result says whether it was cancelled.
                frm.ShowDialog(owner);
                var result = frm.TaskDialogResult;
                DialogResult = result.Canceled ? DialogResult.Cancel : DialogResult.OK;
                return result;
            }
        }

        /// <summary>
        /// Shows a list of errors, warnings and messages (a process log); a modeless list stays
        /// open beside its owner and leaves the result None.
        /// </summary>
        public DialogResult ShowErrorList(ErrorListView.ErrorItem[] items, IWin32Window owner = null, bool modeless = false)
        {
            WaitCursor.Show();
            if (modeless)
            {
                new frmErrorList(this, items).Show(owner);
                return DialogResult = DialogResult.None;
            }
            owner = owner ?? Form.ActiveForm;
            using (var frm = new frmErrorList(this, items))
                return DialogResult = frm.ShowDialog(owner);
        }

        #endregion
    }
}
