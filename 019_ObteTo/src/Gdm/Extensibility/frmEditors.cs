/*
 * Shows a dialog that lists editor kinds and records the one the user picks. Load adds one row per
 * allowed kind, tags each record with its EditorKind and preselects the default kind if it is
 * listed. OK is enabled only while exactly one row is selected, and double-click goes through that
 * same button. On OK, the selected kind is first offered to the manager's callback, which can
 * cancel it or handle it itself. Otherwise the kind is stored in the manager's SelEditor and the
 * dialog closes with OK.
 */
using AxXtremeReportControl;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Ixbetia.WinACL;
using XtremeReportControl;

namespace ObteTo.Gdm.Extensibility
{
    partial class frmEditors : Form
    {
        /// <summary>
        /// Supplies Title and Description in Load and receives SelEditor when the user confirms.
        /// </summary>
        private readonly EditorsManager _MngRef;
        private readonly IEnumerable<EditorKind> _Kinds;
        private readonly EditorKind _Default;
        private readonly DialogActionEventHandler _Callback;
        
        /// <summary>
        /// The caller's callback is taken once, here. A null kinds lists every editor, and
        /// EditorKind.None preselects nothing.
        /// </summary>
        public frmEditors(EditorsManager manager, IEnumerable<EditorKind> kinds, EditorKind @default)
        {
            InitializeComponent();

            _MngRef = manager;
            // The callback may be null; btnOK_Click then stores the selection directly.
            _Callback = manager.AcquireCallback();
            _Kinds = kinds;
            _Default = @default;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The OK button is enabled only while one row is selected, and every record added in
            // Load carries an EditorKind tag, so this cast reads back that kind.
            EditorKind kind = (EditorKind)((ReportRecord)rptEditors.SelectedRows[0].Record).Tag;

            if (_Callback != null)
            {
                DialogActionEventArgs args = new DialogActionEventArgs(DialogAction.New, kind);
                _Callback(this, args);

                // A cancelled action keeps the dialog open and leaves SelEditor untouched, so the
                // user can pick again.
                if (args.Cancel) return;

                if (args.Handled)
                {
                    // The callback has already acted on the kind, so the dialog closes without
                    // setting SelEditor or reporting OK.
                    DialogResult = DialogResult.None;
                    Close();
                    return;
                }
            }

            _MngRef.SelEditor = kind;

            DialogResult = DialogResult.OK;
            Close();
        }

        private void rptEditors_RowDblClick(object sender, _DReportControlEvents_RowDblClickEvent e)
        {
            // Checking Enabled keeps a double-click from bypassing the one-selected-row rule that
            // guards btnOK_Click.
            if (btnOK.Enabled)
                btnOK.PerformClick();
        }

        private void rptEditors_SelectionChanged(object sender, EventArgs e)
        {
            // With MultipleSelection off, this enables OK for a selected row and disables it when
            // the selection is empty.
            btnOK.Enabled = (rptEditors.SelectedRows.Count == 1);
        }

        private void rptEditors_KeyDownEvent(object sender, _DReportControlEvents_KeyDownEvent e)
        {
            var keyData = e.GetKeyData();

            rptEditors.SelectRow(keyData);
        }

        private void frmEditors_Load(object sender, EventArgs e)
        {
            SuspendLayout();

            SettingsManager.ApplyTheme(this);

            if (!string.IsNullOrEmpty(_MngRef.Title))
                Text = _MngRef.Title;

            // Falls back to a resource string when the manager gives no description.
            lblInfo.Text = string.IsNullOrEmpty(_MngRef.Description) ? ResModule.LoadResString(265) : _MngRef.Description;
            
            rptEditors.AllowColumnResize = false;
            rptEditors.AllowColumnRemove = false;
            rptEditors.AllowColumnReorder = false;
            rptEditors.MultipleSelection = false;
            rptEditors.AllowEdit = false;
            rptEditors.ShowHeader = false;
            rptEditors.ShowRowFocus = false;
            rptEditors.Icons = ResourceManager.ReportIcons;

            // One icon column and one name column; the header is hidden, so the column captions
            // are never shown.
            rptEditors.Columns.Add(0, "Icon", 1700, string.Empty, ReportColumnOption.None);
            rptEditors.Columns.Add(1, "Name", 100, ReportColumnOption.Filtrable);

            ResumeLayout();

            // Rows always come in this fixed order, whatever order _Kinds has, and a kind repeated
            // in _Kinds still yields one row, since only Contains is tested. For example, kinds
            // {Text, Xml} give the rows XML Editor, then Text Editor.
            if (_Kinds == null || _Kinds.Contains(EditorKind.Xml))
            {
                ReportRecord rec = (ReportRecord)rptEditors.Records.Add();

                rec.AddItem(string.Empty).Icon = 2121;
                rec.AddItem("XML Editor");

                // This tag is what btnOK_Click and the default-row lookup below read back.
                rec.Tag = EditorKind.Xml;
            }

            if (_Kinds == null || _Kinds.Contains(EditorKind.XmlSchema))
            {
                ReportRecord rec = (ReportRecord)rptEditors.Records.Add();

                rec.AddItem(string.Empty).Icon = 2122;
                rec.AddItem("XML Schema Editor");

                rec.Tag = EditorKind.XmlSchema;
            }

            if (_Kinds == null || _Kinds.Contains(EditorKind.Xslt))
            {
                ReportRecord rec = (ReportRecord)rptEditors.Records.Add();

                rec.AddItem(string.Empty).Icon = 2123;
                rec.AddItem("XSLT Editor");

                rec.Tag = EditorKind.Xslt;
            }

            if (_Kinds == null || _Kinds.Contains(EditorKind.Html))
            {
                ReportRecord rec = (ReportRecord)rptEditors.Records.Add();

                rec.AddItem(string.Empty).Icon = 2120;
                rec.AddItem("HTML Editor");

                rec.Tag = EditorKind.Html;
            }

            if (_Kinds == null || _Kinds.Contains(EditorKind.Text))
            {
                ReportRecord rec = (ReportRecord)rptEditors.Records.Add();

                rec.AddItem(string.Empty).Icon = 2131;
                rec.AddItem("Text Editor");

                rec.Tag = EditorKind.Text;
            }

            if (_Kinds == null || _Kinds.Contains(EditorKind.Metadata))
            {
                ReportRecord rec = (ReportRecord)rptEditors.Records.Add();

                rec.AddItem(string.Empty).Icon = 2130;
                rec.AddItem("Metadata Editor");

                rec.Tag = EditorKind.Metadata;
            }

            if (_Kinds == null || _Kinds.Contains(EditorKind.CSharp))
            {
                ReportRecord rec = (ReportRecord)rptEditors.Records.Add();

                rec.AddItem(string.Empty).Icon = 1544;
                rec.AddItem("C# Editor");

                rec.Tag = EditorKind.CSharp;
            }

            if (_Kinds == null || _Kinds.Contains(EditorKind.VB))
            {
                ReportRecord rec = (ReportRecord)rptEditors.Records.Add();

                rec.AddItem(string.Empty).Icon = 1543;
                rec.AddItem("Visual Basic Editor");

                rec.Tag = EditorKind.VB;
            }

            // Rows exist only after Populate, so the selection clearing and the default lookup
            // must come after it.
            rptEditors.Populate();
            // Clears any selection so that the only row selected is the default chosen below.
            rptEditors.SelectedRows.DeleteAll();

            if (_Default != EditorKind.None)
            {
                // If the default kind was filtered out by _Kinds, no row matches and nothing is
                // selected.
                var row = rptEditors.Rows.Cast<ReportRow>().FirstOrDefault(p =>
                    (EditorKind)((ReportRecord)p.Record).Tag == _Default);
                
                if (row != null)
                {
                    row.Selected = true;
                    rptEditors.FocusedRow = row;

                    row.EnsureVisible();
                }
            }

            // Moves focus into the list so that arrow keys and Enter work at once.
            rptEditors.Select();
        }

        private void frmEditors_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Returns activation to the owner window once the dialog is gone.
            Form owner = Owner;
            if (owner != null)
                owner.Activate();
        }
    }
}
