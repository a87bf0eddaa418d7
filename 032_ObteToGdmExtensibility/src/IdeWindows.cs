/*
 * Tracks the forms hosted around one main IDE form and holds the shared state for the modal
 * dialogs. Forms come from three lists on the main form: MDI children, owned forms and external
 * forms. The IdeMsgOption flags choose which lists GetForms merges, in that order, and the
 * searching, naming, saving and closing methods all work on these lists. The close and dispose
 * methods hide and suspend the MDI client while they work, log each failure, and return true only
 * if no exception was collected. Any write to DialogResult also clears the title, description,
 * icon, image and banner.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using Ixbetia.WinACL;
using Ixbetia.WinAPI;

namespace ObteTo.Gdm.Extensibility
{
    public class IdeWindows : IWindows, IDialogs
    {
        /// <summary>
        /// Passed as the show command to the native ShowWindow call in ShowSaveChanges; it is the
        /// standard Win32 restore value, used when the main form is minimized.
        /// </summary>
        private const int SwRestore = 9;

        private readonly IdeForm _IdeMain;  // Refer too 'MainForm'.

        private string _Title;              // From IDialogs.
        private string _Description;        // From IDialogs.
        private Icon _Icon;                 // From IDialogs.
        private Image _Image;               // From IDialogs.
        private Image _Banner;              // From IDialogs.
        private DialogActionEventHandler _Callback;     // From IDialogs.
        private DialogResult _DlgResult;    // From IDialogs.
        private bool _Abort;                // From IDialogs.

        /// <summary>
        /// ShowWindows sets this to null before and after it shows the dialog, so it only holds a
        /// value while that dialog is open.
        /// </summary>
        private Form _SelWindow;            // The selected window from ShowWindows().


        /// <summary>
        /// A null window is ignored. A minimized window is set back to Normal before Activate so
        /// that it appears in its restored size.
        /// </summary>
        public void ShowWindow(Form window)
        {
            if (window == null) return;
            if (window.WindowState == FormWindowState.Minimized)
                window.WindowState = FormWindowState.Normal;
            window.Activate();
        }

        public void ShowWindows(IWin32Window owner = null)
        {
            ShowWindows(IdeMsgOption.AllRecipients, owner);
        }

        public void ShowWindows(IdeMsgOption options, IWin32Window owner = null)
        {
            ShowWindows(null, options, owner);
        }

        public void ShowWindows(Func<Form, IdeMsgOption, string> grouping, IWin32Window owner = null)
        {
            ShowWindows(grouping, IdeMsgOption.AllRecipients, owner);
        }

        /// <summary>
        /// ShowWindows clears SelWindow and shows frmWindows, passing this object. If the dialog
        /// ends with OK, it activates whatever SelWindow holds at that point.
        /// </summary>
        public void ShowWindows(Func<Form, IdeMsgOption, string> grouping, IdeMsgOption options, IWin32Window owner = null)
        {
            WaitCursor.Show();

            _SelWindow = null;

            // If options has none of the recipient bits, for example 0, it falls back to
            // AllRecipients, so the dialog never starts with an empty list.
            if ((options & IdeMsgOption.AllRecipients) == 0)
                options = IdeMsgOption.AllRecipients;

            // A missing owner falls back to the main form, and then to the active form if there is
            // no main form.
            if (owner == null) owner = IdeMain ?? Form.ActiveForm;
            // The result is stored through the DialogResult property, so the dialog info fields
            // are cleared as soon as the dialog closes.
            using (var dlg = new frmWindows(this, grouping, options)) DialogResult = dlg.ShowDialog(owner);

            if (DialogResult == DialogResult.OK) ShowWindow(_SelWindow);
            _SelWindow = null;
        }

        public bool HasFormsChanged(TriState state, IdeMsgOption options = IdeMsgOption.AllRecipients)
        {
            // False counts only changed forms that stay open on disconnect, True only those that
            // close on disconnect, and Default counts every changed form; other values never
            // match.
            return GetForms<IdeForm>(options).Any(frm => ((state == TriState.False && !frm.CloseOnDisconnect) || (state == TriState.True && frm.CloseOnDisconnect) || state == TriState.Default) && frm.Changed);
        }

        /// <summary>
        /// Returns the save-changes dialog result and also stores it in DialogResult. The state
        /// argument is passed to frmSaveChanges unchanged.
        /// </summary>
        public DialogResult ShowSaveChanges(TriState state, IdeMsgOption options = IdeMsgOption.AllRecipients, IWin32Window owner = null)
        {
            WaitCursor.Show();

            // Setting None here also runs ResetInfo, which empties the title and other info fields
            // before the dialog is created.
            DialogResult = DialogResult.None;

            // Restores a minimized main form through the native call so that the dialog has a
            // visible owner.
            if (IdeMain.WindowState == FormWindowState.Minimized)
                WinDeclarations.ShowWindow(IdeMain.Handle, SwRestore);

            if (owner == null) owner = IdeMain ?? Form.ActiveForm;
            using (var dlg = new frmSaveChanges(this, state, options)) return DialogResult = dlg.ShowDialog(owner);
        }

        /// <summary>
        /// Each changed IdeForm in the selected lists gets a CmdExecute message with command 503.
        /// The messages go through the main form's SendIdeMessage, one form at a time, in GetForms
        /// order.
        /// </summary>
        public void SaveAllForms(IdeMsgOption options = IdeMsgOption.AllRecipients)
        {
            foreach (IdeForm frm in GetForms<IdeForm>(options).Where(frm => frm.Changed))
                _IdeMain.SendIdeMessage(this, frm, new IdeMsgEventArgs(IdeMsg.CmdExecute, new IdeCmdExecuteEventArgs(503)));
        }

        public bool CloseActiveForm(CloseReason reason)
        {
            Exception exp;
            return CloseActiveForm(reason, out exp);
        }

        /// <summary>
        /// Returns false without doing anything if no form is active or if the active form is the
        /// main form. An IdeForm is closed with its own Close(FormClosingEventArgs), and a cancel
        /// from that call returns false and leaves the form open. Any other form gets a plain
        /// Close. Each form that is closed is also disposed. A thrown exception is logged and
        /// returned through the out parameter.
        /// </summary>
        public bool CloseActiveForm(CloseReason reason, out Exception exception)
        {
            exception = null;
            Form frm = Form.ActiveForm;
            if (frm == null || (_IdeMain != null && _IdeMain.Equals(frm))) return false;

            bool bMdiChild = frm.IsMdiChild;
            // The MDI client is only hidden and suspended for MDI children. It is shown and
            // resumed again on every path that exits: on cancel, after an exception and on
            // success.
            if (bMdiChild)
            {
                IdeMain.MdiClient.SuspendLayout();
                IdeMain.MdiClient.Hide();
            }

            try
            {
                if (frm is IdeForm)
                {
                    var e = new FormClosingEventArgs(reason, false);
                    ((IdeForm)frm).Close(e);
                    if (e.Cancel)
                    {
                        if (bMdiChild)
                        {
                            IdeMain.MdiClient.Show();
                            IdeMain.MdiClient.ResumeLayout();
                        }
                        return false;
                    }
                }
                else
                {
                    frm.Close();
                }
                frm.Dispose();
            }
            catch (Exception exp)
            {
                Logger.Add(exp, "IdeWindows_CloseActiveForm");
                exception = (exception == null ? exp : new Exception(string.Empty, exp));
            }

            if (!bMdiChild) return exception == null;

            IdeMain.MdiClient.Show();
            IdeMain.MdiClient.ResumeLayout();
            return exception == null;
        }

        public bool CloseActiveChild(CloseReason reason)
        {
            Exception exp;
            return CloseActiveChild(reason, out exp);
        }

        /// <summary>
        /// Works like CloseActiveForm but targets the main form's active MDI child. It always hides
        /// the MDI client, because the target is always an MDI child. It returns false when there
        /// is no active child.
        /// </summary>
        public bool CloseActiveChild(CloseReason reason, out Exception exception)
        {
            exception = null;
            Form frm = _IdeMain.ActiveMdiChild;
            if (frm == null) return false;

            IdeMain.MdiClient.SuspendLayout();
            IdeMain.MdiClient.Hide();

            try
            {
                if (frm is IdeForm)
                {
                    var e = new FormClosingEventArgs(reason, false);
                    ((IdeForm)frm).Close(e);
                    if (e.Cancel)
                    {
                        IdeMain.MdiClient.Show();
                        IdeMain.MdiClient.ResumeLayout();
                        return false;
                    }
                }
                else
                {
                    frm.Close();
                }
                frm.Dispose();
            }
            catch (Exception exp)
            {
                Logger.Add(exp, "IdeWindows_CloseActiveChild");
                exception = (exception == null ? exp : new Exception(string.Empty, exp));
            }

            IdeMain.MdiClient.Show();
            IdeMain.MdiClient.ResumeLayout();
            return exception == null;
        }

        public bool CloseAll(CloseReason reason, IdeMsgOption options = IdeMsgOption.AllRecipients)
        {
            Exception exp;
            return CloseAll(reason, out exp, options);
        }

        /// <summary>
        /// Closes the external forms first, then the owned forms, then the MDI children, each only
        /// if its flag is set in options. A form whose close is canceled stays open and does not
        /// make the result false; only exceptions do.
        /// </summary>
        public bool CloseAll(CloseReason reason, out Exception exception, IdeMsgOption options = IdeMsgOption.AllRecipients)
        {
            Logger.Add("Closing all forms...");

            exception = null;

            if (options.HasFlag(IdeMsgOption.ExternalForms))
            {
                // External forms with no border are left open.
                CloseForms(ExternalForms.Where(p => p.FormBorderStyle != FormBorderStyle.None && !p.Equals(this)), reason, ref exception);
            }

            if (options.HasFlag(IdeMsgOption.OwnedForms))
            {
                CloseForms(OwnedForms, reason, ref exception);
            }

            if (options.HasFlag(IdeMsgOption.MdiChildren))
            {
                IdeMain.MdiClient.SuspendLayout();
                IdeMain.MdiClient.Hide();
                CloseForms(MdiChildren, reason, ref exception);
                IdeMain.MdiClient.Show();
                IdeMain.MdiClient.ResumeLayout();
            }

            return exception == null;
        }

        /// <summary>
        /// The form lists are arrays taken before the loop starts, so closing forms does not change
        /// the sequence being walked. After the first failure, each later failure replaces the out
        /// exception with a new Exception that wraps only the latest one.
        /// </summary>
        private static void CloseForms(IEnumerable<Form> forms, CloseReason reason, ref Exception exception)
        {
            foreach (Form frm in forms)
            {
                try
                {
                    if (frm is IdeForm)
                    {
                        var e = new FormClosingEventArgs(reason, false);
                        ((IdeForm)frm).Close(e);
                        if (e.Cancel) continue;
                    }
                    else
                    {
                        frm.Close();
                    }
                    frm.Dispose();
                }
                catch (Exception exp)
                {
                    Logger.Add(exp, "IdeWindows_CloseAll");
                    exception = (exception == null ? exp : new Exception(string.Empty, exp));
                }
            }
        }

        public bool DisposeAllForms(CloseReason reason, bool silent = false, IdeMsgOption options = IdeMsgOption.AllRecipients)
        {
            Exception exp;
            return DisposeAllForms(reason, out exp, silent, options);
        }

        /// <summary>
        /// Uses the same list order and MDI client handling as CloseAll. The difference is that the
        /// forms are forced closed: a cancel from the close is not checked, and the form is
        /// disposed anyway.
        /// </summary>
        public bool DisposeAllForms(CloseReason reason, out Exception exception, bool silent = false, IdeMsgOption options = IdeMsgOption.AllRecipients)
        {
            Logger.Add("Disposing all forms...");

            exception = null;

            if (options.HasFlag(IdeMsgOption.ExternalForms))
            {
                DisposeForms(ExternalForms.Where(p => p.FormBorderStyle != FormBorderStyle.None && !p.Equals(this)), silent, ref exception);
            }

            if (options.HasFlag(IdeMsgOption.OwnedForms))
            {
                DisposeForms(OwnedForms, silent, ref exception);
            }

            if (options.HasFlag(IdeMsgOption.MdiChildren))
            {
                IdeMain.MdiClient.SuspendLayout();
                IdeMain.MdiClient.Hide();
                DisposeForms(MdiChildren, silent, ref exception);
                IdeMain.MdiClient.Show();
                IdeMain.MdiClient.ResumeLayout();
            }

            return exception == null;
        }

        private static void DisposeForms(IEnumerable<Form> forms, bool silent, ref Exception exception)
        {
            foreach (Form frm in forms)
            {
                try
                {
                    // When silent is false, an IdeForm whose CloseOnDisconnect is false is kept
                    // open. When silent is true, every form in the lists is closed and disposed.
                    if (!silent && frm is IdeForm && !((IdeForm)frm).CloseOnDisconnect) continue;

                    // Every IdeForm is closed with MdiFormClosing as the reason; the reason given
                    // by the caller does not reach this helper.
                    if (frm is IdeForm)
                        ((IdeForm)frm).Close(new FormClosingEventArgs(CloseReason.MdiFormClosing, false));
                    else
                        frm.Close();
                    frm.Dispose();
                }
                catch (Exception exp)
                {
                    Logger.Add(exp, "IdeWindows_DisposeAllForms");
                    exception = (exception == null ? exp : new Exception(string.Empty, exp));
                }
            }
        }

        /// <summary>
        /// Compares the title with the text of the forms in all three lists, ignoring case.
        /// </summary>
        public bool IsFormOpen(string title)
        {
            return GetFormNames().Any(fn => fn.Equals(title, StringComparison.OrdinalIgnoreCase));
        }

        public IdeForm FindIdeForm(string name)
        {
            return FindForm(name) as IdeForm;
        }

        /// <summary>
        /// Returns the first form whose text matches, ignoring case. The search order is MDI
        /// children, then owned forms, then external forms; it returns null when nothing matches.
        /// </summary>
        public Form FindForm(string name)
        {
            return GetForms().FirstOrDefault(frm => string.Compare(frm.Text, name, StringComparison.OrdinalIgnoreCase) == 0);
        }

        public Form FindExternalForm(string name)
        {
            return ExternalForms.FirstOrDefault(frm => string.Compare(frm.Text, name, StringComparison.OrdinalIgnoreCase) == 0);
        }

        public Form FindOwnedForm(string name)
        {
            return OwnedForms.FirstOrDefault(frm => string.Compare(frm.Text, name, StringComparison.OrdinalIgnoreCase) == 0);
        }

        public Form FindMdiChild(string name)
        {
            return MdiChildren.FirstOrDefault(frm => string.Compare(frm.Text, name, StringComparison.OrdinalIgnoreCase) == 0);
        }

        public Form FindMdiChild(IntPtr handle)
        {
            return MdiChildren.FirstOrDefault(frm => frm.Handle.Equals(handle));
        }

        /// <summary>
        /// Loops until it finishes. If the input box is canceled or returns an empty name, nothing
        /// changes. A new name is applied and ends the loop. A taken or reserved name shows a
        /// warning: Yes asks for a name again, and No leaves the text unchanged.
        /// </summary>
        public void RenameTab(Form tab)
        {
            do
            {
                string tabName = tab.Text;
                if (GdmGlobals.InputBox(ResModule.LoadResString(103), "Tab/Window Name", ref tabName) != DialogResult.OK || string.IsNullOrEmpty(tabName)) return;
                // The tab's own handle is excluded from the check, so the tab can keep its current
                // name or change only the case of it.
                if (IsTabNameNew(tabName, tab.Handle)) { tab.Text = tabName; return; }
            }
            while (TaskDialog.Show(ResModule.LoadResString(104), TaskDialogIcon.WarningError, TaskDialogButton.Yes | TaskDialogButton.No, null, null) == TaskDialogButton.Yes);
        }

        public bool IsTabNameNew(string name)
        {
            return IsTabNameNew(name, IntPtr.Zero);
        }

        /// <summary>
        /// Reserved names always count as taken. With a handle, the form that has that handle may
        /// already carry the name. For example, renaming the tab "Query1" to "query1" while passing
        /// its own handle returns true. Without a handle, every form name is compared, ignoring
        /// case.
        /// </summary>
        public bool IsTabNameNew(string name, IntPtr excludeHandle)
        {
            if (IsTabNameReserved(name)) return false;
            return excludeHandle != IntPtr.Zero ? GetForms().All(frm => string.Compare(frm.Text, name, StringComparison.OrdinalIgnoreCase) != 0 || frm.Handle == excludeHandle) : GetFormNames().All(tn => string.Compare(tn, name, StringComparison.OrdinalIgnoreCase) != 0);
        }

        /// <summary>
        /// Finds the highest number in use and returns that number plus one. Without an extension,
        /// only names where InStr finds the name at position 1 and that are longer than it are
        /// checked. For example, with "Query" and open tabs "Query1" and "Query3", the result is
        /// "Query4".
        /// </summary>
        public string GetNextTabName(string name)
        {
            int lst = 0;
            string ext = Strings.Trim(Path.GetExtension(name));
            if (ext.Length == 0)
            {
                lst = GetFormNames().Where(tn => Strings.InStr(tn, name, true) == 1 && Strings.Len(tn) > Strings.Len(name)).Select(tn => Convert.ToInt32(Conversion.Val(tn.GetEndingDigits()))).Prepend(lst).Max();
                return name + (lst + 1);
            }

            // With an extension, every open name that ends in that extension is checked, with or
            // without a trailing asterisk, whatever its prefix is. For example, with "Script.sql"
            // and an open tab "Other7.sql*", the result is "Script8.sql".
            foreach (string tn in GetFormNames())
            {
                var number = 0;
                if (tn.EndsWith(ext, StringComparison.OrdinalIgnoreCase))
                    number = Convert.ToInt32(Conversion.Val(tn.Substring(0, tn.Length - ext.Length).GetEndingDigits()));
                else if (tn.EndsWith(ext + "*", StringComparison.OrdinalIgnoreCase))
                    number = Convert.ToInt32(Conversion.Val(tn.Substring(0, tn.Length - ext.Length - 1).GetEndingDigits()));
                if (number > lst) lst = number;
            }

            string fn = name.Substring(0, name.Length - ext.Length);
            return fn + (lst + 1) + ext;
        }

        /// <summary>
        /// Resource 100 is read as a pipe-delimited list. The name is wrapped in pipes before the
        /// search, so only a whole entry matches and a part of an entry does not. The method is
        /// virtual, so subclasses can replace the list.
        /// </summary>
        public virtual bool IsTabNameReserved(string name)
        {
            return Strings.InStr(ResModule.LoadResString(100), "|" + name + "|", true) > 0;
        }

        public string[] GetFormNames(IdeMsgOption options = IdeMsgOption.AllRecipients)
        {
            return GetForms(options).Select(frm => frm.Text).ToArray();
        }

        public string[] GetFormNames(Type type, IdeMsgOption options = IdeMsgOption.AllRecipients)
        {
            return type != null ? GetForms(options).Where(type.IsInstanceOfType).Select(frm => frm.Text).ToArray() : GetFormNames(options);
        }

        public string[] GetExternalFormNames()
        {
            return ExternalForms.Select(frm => frm.Text).ToArray();
        }

        public string[] GetOwnedFormNames()
        {
            return OwnedForms.Select(frm => frm.Text).ToArray();
        }

        public string[] GetMdiChildrenNames()
        {
            return MdiChildren.Select(frm => frm.Text).ToArray();
        }

        public string[] GetExternalFormNames(Type type)
        {
            return type != null ? ExternalForms.Where(type.IsInstanceOfType).Select(frm => frm.Text).ToArray() : GetExternalFormNames();
        }

        public string[] GetOwnedFormNames(Type type)
        {
            return type != null ? OwnedForms.Where(type.IsInstanceOfType).Select(frm => frm.Text).ToArray() : GetOwnedFormNames();
        }

        public string[] GetMdiChildrenNames(Type type)
        {
            return type != null ? MdiChildren.Where(type.IsInstanceOfType).Select(frm => frm.Text).ToArray() : GetMdiChildrenNames();
        }

        /// <summary>
        /// The lists are joined in the order MDI children, owned forms, external forms. A list
        /// whose flag is not set adds nothing, so with no flags the result is an empty array.
        /// </summary>
        public Form[] GetForms(IdeMsgOption options = IdeMsgOption.AllRecipients)
        {
            Form[] none = new Form[0];
            return (options.HasFlag(IdeMsgOption.MdiChildren) ? MdiChildren : none).Concat(options.HasFlag(IdeMsgOption.OwnedForms) ? OwnedForms : none).Concat(options.HasFlag(IdeMsgOption.ExternalForms) ? ExternalForms : none).ToArray();
        }

        public Form[] GetForms(Type type, IdeMsgOption options = IdeMsgOption.AllRecipients)
        {
            return type != null ? GetForms(options).Where(type.IsInstanceOfType).ToArray() : GetForms(options);
        }

        public T[] GetForms<T>(IdeMsgOption options = IdeMsgOption.AllRecipients) where T : Form
        {
            return GetForms(options).Where(frm => frm is T).Cast<T>().ToArray();
        }

        /// <summary>
        /// A null type leaves only the filter for T. Otherwise a form must pass both the T check
        /// and the type check.
        /// </summary>
        public T[] GetForms<T>(Type type, IdeMsgOption options = IdeMsgOption.AllRecipients) where T : Form
        {
            return GetForms(options).Where(frm => frm is T && (type == null || type.IsInstanceOfType(frm))).Cast<T>().ToArray();
        }

        /// <summary>
        /// With a null type, the ExternalForms array is returned as the property gives it, not a
        /// filtered copy.
        /// </summary>
        public Form[] GetExternalForms(Type type)
        {
            return type != null ? ExternalForms.Where(type.IsInstanceOfType).ToArray() : ExternalForms;
        }

        public T[] GetExternalForms<T>() where T : Form
        {
            return ExternalForms.Where(frm => frm is T).Cast<T>().ToArray();
        }

        public T[] GetExternalForms<T>(Type type) where T : Form
        {
            return ExternalForms.Where(frm => frm is T && (type == null || type.IsInstanceOfType(frm))).Cast<T>().ToArray();
        }

        public Form[] GetOwnedForms(Type type)
        {
            return type != null ? OwnedForms.Where(type.IsInstanceOfType).ToArray() : OwnedForms;
        }

        public T[] GetOwnedForms<T>() where T : Form
        {
            return OwnedForms.Where(frm => frm is T).Cast<T>().ToArray();
        }

        public T[] GetOwnedForms<T>(Type type) where T : Form
        {
            return OwnedForms.Where(frm => frm is T && (type == null || type.IsInstanceOfType(frm))).Cast<T>().ToArray();
        }

        public Form[] GetMdiChildren(Type type)
        {
            return type != null ? MdiChildren.Where(type.IsInstanceOfType).ToArray() : MdiChildren;
        }

        public T[] GetMdiChildren<T>() where T : Form
        {
            return MdiChildren.Where(frm => frm is T).Cast<T>().ToArray();
        }

        public T[] GetMdiChildren<T>(Type type) where T : Form
        {
            return MdiChildren.Where(frm => frm is T && (type == null || type.IsInstanceOfType(frm))).Cast<T>().ToArray();
        }

        /// <summary>
        /// Requires an exact type match, so a subclass of the type returns false. It also returns
        /// false when there is no active MDI child.
        /// </summary>
        public bool IsMdiChildType(Type type)
        {
            return IdeMain.ActiveMdiChild != null && IdeMain.ActiveMdiChild.GetType() == type;
        }

        /// <summary>
        /// Read from the main form through its IMsgHandler interface. Each property is read again
        /// every time it is used, so callers always get the current lists.
        /// </summary>
        public Form[] ExternalForms => ((IMsgHandler)IdeMain).ExternalForms;

        public Form[] OwnedForms => IdeMain.OwnedForms;

        public Form[] MdiChildren => IdeMain.MdiChildren;

        // IDialogs Members:
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        public Icon Icon
        {
            get { return _Icon; }
            set { _Icon = value; }
        }

        public Image Image
        {
            get { return _Image; }
            set { _Image = value; }
        }

        public Image Banner
        {
            get { return _Banner; }
            set { _Banner = value; }
        }

        /// <summary>
        /// Passes the value to the public property, so a write through the interface also clears
        /// the info fields.
        /// </summary>
        DialogResult IDialogs.DialogResult
        {
            get { return DialogResult; }
            set { DialogResult = value; }
        }

        /// <summary>
        /// The setter is protected internal. Every write clears the title, description, icon, image
        /// and banner, so these must be set again after each result is stored.
        /// </summary>
        public DialogResult DialogResult
        {
            get
            {
                return _DlgResult;
            }
            protected internal set
            {
                _DlgResult = value;
                ResetInfo();
            }
        }

        public DialogActionEventHandler Callback
        {
            get { return _Callback; }
            set { _Callback = value; }
        }

        public bool HasCallback => _Callback != null;

        /// <summary>
        /// Returns the callback and clears it, so it is handed out only once. A second call returns
        /// null until a new callback is set.
        /// </summary>
        public DialogActionEventHandler AcquireCallback()
        {
            DialogActionEventHandler handler = _Callback;
            _Callback = null;
            return handler;
        }

        /// <summary>
        /// Any result other than OK counts as canceled, including None and the Cancel value that
        /// Reset sets.
        /// </summary>
        public bool Canceled => _DlgResult != DialogResult.OK;

        /// <summary>
        /// Sets the abort flag and then runs Application.DoEvents, so pending window messages are
        /// processed right away. The flag stays set until Reset clears it.
        /// </summary>
        public void Abort()
        {
            _Abort = true;
            Application.DoEvents();
        }

        public bool Aborted => _Abort;

        void IDialogs.ResetInfo()
        {
            ResetInfo();
        }

        /// <summary>
        /// Clears the text fields to empty strings rather than null. The callback, the result and
        /// the abort flag are left as they are.
        /// </summary>
        protected internal void ResetInfo()
        {
            _Title = string.Empty;
            _Description = string.Empty;
            _Icon = null;
            _Image = null;
            _Banner = null;
        }

        /// <summary>
        /// Puts all dialog state back to its starting values. The result is set to Cancel directly
        /// on the field, and ResetInfo is then called on its own. This is the only place that
        /// clears the abort flag.
        /// </summary>
        public void Reset()
        {
            _SelWindow = null;
            _Abort = false;
            _Callback = null;
            _DlgResult = DialogResult.Cancel;
            ResetInfo();
        }
        // :IDialogs Memebers


        public Form SelWindow
        {
            get { return _SelWindow; }
            protected internal set { _SelWindow = value; }
        }

        protected internal IdeForm IdeMain => _IdeMain;

        
        /// <summary>
        /// The main form is stored without a null check. Most members dereference IdeMain, so they
        /// throw if it is null.
        /// </summary>
        public IdeWindows(IdeForm ideMain)
        {
            _IdeMain = ideMain;
        }
    }
}
