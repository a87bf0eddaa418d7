using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Ixbetia.WinACL;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Ide;

/// <summary>
/// Picks one saved workspace or data chart of the server store (IdeManager.ShowSelectWorkspace /
/// ShowSelectDataChart), like the common dialogs' store picker: the list
/// shows the store directory's items, OK hands the picked StoreData to the manager's callback
/// (Cancel keeps the dialog open, Handled closes it without OK) and else stores its name in SelValue
/// (the callers open or find the picked item by that name).
/// Built in code (no designer part stands for it).
/// </summary>
internal class frmSelectPkr : Form
{
    private readonly IdeManager _MngRef;
    private readonly StoreBase _Store;
    private readonly DialogActionEventHandler _Callback;

    internal Label lblDesc;
    internal ListView lvSelect;
    internal Button btnOK;
    internal Button btnCancel;

    public frmSelectPkr(IdeManager manager, StoreBase store)
    {
        InitializeComponent();
        _MngRef = manager;
        _Store = store;
        _Callback = manager.AcquireCallback();
    }

    private void InitializeComponent()
    {
        lblDesc = new Label { Location = new Point(12, 9), Size = new Size(360, 28), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right, Name = "lblDesc" };
        lvSelect = new ListView { Location = new Point(12, 40), Size = new Size(360, 240), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, View = View.List, MultiSelect = false, HideSelection = false, ShowItemToolTips = true, Name = "lvSelect" };
        btnOK = new Button { Text = "OK", Location = new Point(216, 290), Size = new Size(75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Name = "btnOK" };
        btnCancel = new Button { Text = "Cancel", Location = new Point(297, 290), Size = new Size(75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, DialogResult = DialogResult.Cancel, Name = "btnCancel" };
        btnOK.Click += btnOK_Click;
        lvSelect.MouseDoubleClick += (s, e) => btnOK_Click(s, e);
        AcceptButton = btnOK;
        CancelButton = btnCancel;
        ClientSize = new Size(384, 325);
        Controls.AddRange(new Control[] { lblDesc, lvSelect, btnOK, btnCancel });
        FormBorderStyle = FormBorderStyle.SizableToolWindow;
        MinimizeBox = false;
        MaximizeBox = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Name = "frmSelectPkr";
        Load += frmSelectPkr_Load;
    }

    private void frmSelectPkr_Load(object sender, EventArgs e)
    {
        // The directory's last path segment names what is picked ("Workspaces", "DataCharts").
        string kind = _Store == null ? string.Empty : Path.GetFileNameWithoutExtension(_Store.Folder);
        Text = string.IsNullOrEmpty(_MngRef.Title) ? kind : _MngRef.Title;
        lblDesc.Text = string.IsNullOrWhiteSpace(_MngRef.Description) ? $"Select a {kind.TrimEnd('s').ToLowerInvariant()}:" : _MngRef.Description;
        if (_Store == null)
            return;
        lvSelect.Items.AddRange(_Store.GetStoreInfos().Select(si => new ListViewItem(si.Name) { Tag = si, ToolTipText = si.Description }).ToArray());
    }

    internal void btnOK_Click(object sender, EventArgs e)
    {
        // Exactly one picked item goes on; a double click on empty space does nothing.
        if (lvSelect.SelectedItems.Count != 1)
            return;
        var selStoInfo = (StoreData)lvSelect.SelectedItems[0].Tag;
        if (_Callback != null)
        {
            var acquireArgs = new DialogActionEventArgs(DialogAction.Acquire, selStoInfo);
            _Callback(this, acquireArgs);
            if (acquireArgs.Cancel)
                return;
            if (acquireArgs.Handled)
            {
                DialogResult = DialogResult.None;
                Close();
                return;
            }
        }
        _MngRef.SelValue = selStoInfo.Name;
        DialogResult = DialogResult.OK;
        Close();
    }
}
