/*
 * Collects an access type, resource, source name, base type and range, then creates a source
 * through the TypesManager. On load the lists are filled and any field the caller preset is
 * locked. The combo handlers refill dependent lists and re-enable OK. On OK the input is checked
 * and the create policy is tested against a URI built from the input. The manager's callback can
 * then cancel or take over before the manager creates the source and records it as its selected
 * source.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using Ixbetia.WinACL;

namespace ObteTo.Gdm.Types;

internal class frmSource : Form
{
  #region Click events

  private void btnOK_Click(object sender, EventArgs e)
  {
    // -1 marks an unselected combo; the check below treats it like a blank field, so nothing
    // reaches the manager without both selections.
    int accessTypeId = -1, baseTypeId = -1;
    var resource = cmbResource.Text.Trim();
    var source = txtSource.Text.Trim();
    var sourceRange = txtRange.Text.Trim();
    BaseTypeAttribute baseTypeAttr = 0;
    if (cmbAccessType.SelectedItem != null)
      accessTypeId = cmbAccessType.GetSelData<int>();
    if (cmbBaseType.SelectedItem != null)
    {
      baseTypeId = cmbBaseType.GetSelData<int>();
      baseTypeAttr = ((BaseType)baseTypeId).GetAttributes();
    }
    // All five values are required, and text that is blank after trimming counts as missing;
    // returning without closing lets the user correct the input.
    if (accessTypeId == -1 || baseTypeId == -1 || string.IsNullOrEmpty(resource) ||
        string.IsNullOrEmpty(source) || string.IsNullOrEmpty(sourceRange))
    {
      TaskDialog.Show(ResModule.LoadResString(100), TaskDialogIcon.Error);
      return;
    }
    // Permission is decided on a URI built from the access type's name, the resource and the
    // source, so changing any of the three can change the answer.
    var uri = UriBase.GetUri(MetaType.AccessTypes, _MngRef.AccessTypes.GetName(accessTypeId), resource, source);
    if (_MngRef.PolicyControl.CanCreate(uri))
    {
      var item = new NodeItem(resource, source);
      if (_Callback != null)
      {
        // The callback is told about the Start action first: Cancel keeps the dialog open, while
        // Handled closes it with DialogResult.None, so no source is created here and the caller
        // does not see OK.
        var e2 = new DialogActionEventArgs(DialogAction.Start, accessTypeId, item);
        _Callback(this, e2);
        if (e2.Cancel)
          return;
        if (e2.Handled)
        {
          DialogResult = DialogResult.None;
          Close();
          return;
        }
      }
      // The item goes by ref, so the manager may replace it, and the item it leaves becomes
      // SelSource; on failure the dialog stays open.
      if (!_MngRef.CreateSource(accessTypeId, (BaseType)baseTypeId, ref item, sourceRange))
        return;
      _MngRef.SelSource = item;
      DialogResult = DialogResult.OK;
      Close();
    }
    else
    {
      // After a denied create, the source text is selected and focused so another name can be
      // typed straight away.
      ErrorDialog.Show(GenericError.AccessDenied, ResModule.LoadResString(188, source), TaskDialogIcon.None);
      txtSource.SelectAll();
      txtSource.Select();
    }
  }

  #endregion Click events

  #region ComboBox events

  private void cmbBaseType_SelectedIndexChanged(object sender, EventArgs e)
  {
    if (cmbBaseType.SelectedItem == null)
      return;
    var baseTypeAttr = ((BaseType)cmbBaseType.GetSelData<int>()).GetAttributes();
    // The range is required (btnOK_Click), so it stays open for every base type.
    txtRange.Enabled = true;
    btnRangePkr.Enabled = true;
    cmbBaseType.Select();
    btnOK.Enabled = true;
  }

  private void btnRangePkr_Click(object sender, EventArgs e)
  {
    if (cmbBaseType.SelectedItem == null)
      return;
    var baseTypeAttr = ((BaseType)cmbBaseType.GetSelData<int>()).GetAttributes();
    // The current range text seeds the picker, and only an OK from it overwrites the field with
    // the URI string of the manager's selected range.
    if (_MngRef.ShowSelectRange(txtRange.Text) == DialogResult.OK)
      txtRange.Text = _MngRef.SelRangeUri.GetUri();
  }

  private void cmbAccessType_SelectedIndexChanged(object sender, EventArgs e)
  {
    if (cmbAccessType.SelectedItem != null)
    {
      var sel = (ItemData)cmbAccessType.SelectedItem;
      // Clearing the selection before refilling stops a resource from the previous access type
      // staying selected; each new item stores the access type id as its data.
      cmbResource.SelectedItem = null;
      cmbResource.Populate(_MngRef.GetResources(Convert.ToInt32(sel.Data)),
        item => new ItemData(item.Name, Convert.ToInt32(sel.Data)));
    }
    else
    {
      // With no access type chosen, the resource list is emptied rather than left showing another
      // type's resources.
      cmbResource.Items.Clear();
      cmbResource.SelectedItem = null;
    }
    cmbAccessType.Select();
    // Any change re-enables OK; btnOK_Click still rejects incomplete input.
    btnOK.Enabled = true;
  }

  /// <summary>
  /// Shared by the resource combo, the range text and the source text, so an edit in any of them
  /// enables OK.
  /// </summary>
  private void txtSource_TextChanged(object sender, EventArgs e) => btnOK.Enabled = true;

  #endregion ComboBox events

  #region Form events

  /// <summary>
  /// Fills the lists and locks each field the caller preset. A preset field stays editable only
  /// when its value cannot be matched in the list, or for the source, is blank after trimming.
  /// Access types are listed only when the manager returns resources for them. OK starts disabled and is enabled by any later edit. Focus goes to the
  /// first field still enabled.
  /// </summary>
  private void frmSource_Load(object sender, EventArgs e)
  {
    SuspendLayout();
    SettingsManager.ApplyTheme(this);
    imgSource.Image = null; // the source image id is not known (blank)
    lblInfo.Text = ResModule.LoadResString(163);
    btnRangePkr.Image = null; // the search image id is not known (blank)
    GlobalResources.AddFieldReqIcon(new Control[] { cmbAccessType, cmbResource, txtSource, cmbBaseType, cmbBaseType, btnRangePkr }, false);
    ResumeLayout();
    var items = cmbAccessType.Items;
    items.AddRange(_MngRef.AccessTypes.Where(type => _MngRef.GetResources(type.Id) != null)
                           .Select(type => new ItemData(type.Name, type.Id)).ToArray());
    if (_AccessType != null)
    {
      cmbAccessType.SelectByData(_AccessType.Id);
      if (cmbAccessType.SelectedItem != null)
      {
        cmbAccessType.Enabled = false;
        cmbResource.SelectByItem(_Resource, true);
        cmbResource.Enabled = cmbResource.SelectedItem == null;
        if (!string.IsNullOrEmpty(Strings.Trim(_Source)))
        {
          txtSource.Text = Strings.Trim(_Source);
          txtSource.Enabled = false;
        }
      }
    }
    _MngRef.PopulateTypeList(cmbBaseType, MetaType.BaseTypes);
    cmbBaseType.SelectByData((int)_BaseType);
    // The base type is locked only when the preset value was found in the list.
    cmbBaseType.Enabled = cmbBaseType.SelectedItem == null;
    // Set after all presets, so OK starts disabled even if the selections above enabled it through
    // their change handlers.
    btnOK.Enabled = false;
    if (cmbAccessType.Enabled)
      cmbAccessType.Select();
    else if (cmbResource.Enabled)
      cmbResource.Select();
    else if (txtSource.Enabled)
      txtSource.Select();
    else if (cmbBaseType.Enabled)
      cmbBaseType.Select();
  }

  /// <summary>
  /// Activates the owner after closing so focus returns to the calling window; does nothing when
  /// there is no owner.
  /// </summary>
  private void frmSource_FormClosed(object sender, FormClosedEventArgs e) => Owner?.Activate();

  #endregion Form events

  #region Constructors

  public frmSource(TypesManager manager, AccessType accessType, string resource, string source, BaseType baseType)
  {
    InitializeComponent();
    _MngRef = manager;
    // The callback is taken once per dialog; when it is null, btnOK_Click skips the Start
    // notification.
    _Callback = manager.AcquireCallback();
    _AccessType = accessType;
    _Resource = resource;
    _Source = source;
    _BaseType = baseType;
  }

  #endregion Constructors

  #region Fields

  private readonly TypesManager _MngRef;
  private readonly DialogActionEventHandler _Callback;

  private readonly AccessType _AccessType;
  private readonly string _Resource, _Source;
  private readonly BaseType _BaseType;

  #endregion Fields

  #region Designer

  private IContainer components;
  internal GroupBox GroupBox1;
  internal PictureBox imgSource;
  internal Label lblInfo;
  internal Label Label1;
  internal Label Label2;
  internal Label Label3;
  internal Label Label4;
  internal Label Label5;
  internal ComboBox cmbResource;
  internal TextBox txtSource;
  internal ComboBox cmbBaseType;
  internal TextBox txtRange;
  internal Button btnRangePkr;
  internal Button btnOK;
  internal Button btnCancel;
  internal ComboBox cmbAccessType;

  protected override void Dispose(bool disposing)
  {
    try
    {
      // Disposes designer-created components only when called from Dispose(), not from a
      // finalizer; base.Dispose runs even if that throws.
      if (disposing && components != null)
        components.Dispose();
    }
    finally
    {
      base.Dispose(disposing);
    }
  }

  private void InitializeComponent()
  {
    GroupBox1 = new GroupBox();
    lblInfo = new Label();
    Label5 = new Label();
    cmbAccessType = new ComboBox();
    cmbResource = new ComboBox();
    btnRangePkr = new Button();
    txtRange = new TextBox();
    cmbBaseType = new ComboBox();
    txtSource = new TextBox();
    Label4 = new Label();
    Label3 = new Label();
    Label2 = new Label();
    imgSource = new PictureBox();
    Label1 = new Label();
    btnCancel = new Button();
    btnOK = new Button();
    GroupBox1.SuspendLayout();
    ((ISupportInitialize)imgSource).BeginInit();
    SuspendLayout();
    //
    // GroupBox1
    //
    GroupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
    GroupBox1.Controls.Add(lblInfo);
    GroupBox1.Controls.Add(Label5);
    GroupBox1.Controls.Add(cmbAccessType);
    GroupBox1.Controls.Add(cmbResource);
    GroupBox1.Controls.Add(btnRangePkr);
    GroupBox1.Controls.Add(txtRange);
    GroupBox1.Controls.Add(cmbBaseType);
    GroupBox1.Controls.Add(txtSource);
    GroupBox1.Controls.Add(Label4);
    GroupBox1.Controls.Add(Label3);
    GroupBox1.Controls.Add(Label2);
    GroupBox1.Controls.Add(imgSource);
    GroupBox1.Controls.Add(Label1);
    GroupBox1.Location = new Point(8, 8);
    GroupBox1.Name = "GroupBox1";
    GroupBox1.Size = new Size(395, 218);
    GroupBox1.TabIndex = 0;
    GroupBox1.TabStop = false;
    GroupBox1.Text = "Details";
    //
    // lblInfo
    //
    lblInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
    lblInfo.Location = new Point(81, 18);
    lblInfo.Name = "lblInfo";
    lblInfo.Size = new Size(295, 44);
    lblInfo.TabIndex = 0;
    lblInfo.Text = "info...";
    //
    // Label5
    //
    Label5.AutoSize = true;
    Label5.Location = new Point(7, 72);
    Label5.Name = "Label5";
    Label5.Size = new Size(68, 13);
    Label5.TabIndex = 1;
    Label5.Text = "&Access type:";
    //
    // cmbAccessType
    //
    cmbAccessType.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
    cmbAccessType.DropDownStyle = ComboBoxStyle.DropDownList;
    cmbAccessType.FormattingEnabled = true;
    cmbAccessType.IntegralHeight = false;
    cmbAccessType.Location = new Point(84, 69);
    cmbAccessType.Name = "cmbAccessType";
    cmbAccessType.Size = new Size(292, 21);
    cmbAccessType.TabIndex = 2;
    cmbAccessType.SelectedIndexChanged += cmbAccessType_SelectedIndexChanged;
    //
    // cmbResource
    //
    cmbResource.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
    cmbResource.DropDownStyle = ComboBoxStyle.DropDownList;
    cmbResource.FormattingEnabled = true;
    cmbResource.IntegralHeight = false;
    cmbResource.Location = new Point(84, 96);
    cmbResource.Name = "cmbResource";
    cmbResource.Size = new Size(292, 21);
    cmbResource.TabIndex = 4;
    cmbResource.SelectedIndexChanged += txtSource_TextChanged;
    //
    // btnRangePkr
    //
    btnRangePkr.Anchor = AnchorStyles.Top | AnchorStyles.Right;
    btnRangePkr.Enabled = false;
    btnRangePkr.Location = new Point(353, 184);
    btnRangePkr.Name = "btnRangePkr";
    btnRangePkr.Size = new Size(23, 20);
    btnRangePkr.TabIndex = 11;
    btnRangePkr.UseVisualStyleBackColor = true;
    btnRangePkr.Click += btnRangePkr_Click;
    //
    // txtRange
    //
    txtRange.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
    txtRange.Enabled = false;
    txtRange.Location = new Point(84, 184);
    txtRange.MaxLength = 150;
    txtRange.Name = "txtRange";
    txtRange.Size = new Size(266, 20);
    txtRange.TabIndex = 10;
    txtRange.TextChanged += txtSource_TextChanged;
    //
    // cmbBaseType
    //
    cmbBaseType.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
    cmbBaseType.DropDownStyle = ComboBoxStyle.DropDownList;
    cmbBaseType.FormattingEnabled = true;
    cmbBaseType.IntegralHeight = false;
    cmbBaseType.Location = new Point(84, 157);
    cmbBaseType.Name = "cmbBaseType";
    cmbBaseType.Size = new Size(292, 21);
    cmbBaseType.TabIndex = 8;
    cmbBaseType.SelectedIndexChanged += cmbBaseType_SelectedIndexChanged;
    //
    // txtSource
    //
    txtSource.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
    txtSource.Location = new Point(84, 131);
    txtSource.MaxLength = 100;
    txtSource.Name = "txtSource";
    txtSource.Size = new Size(292, 20);
    txtSource.TabIndex = 6;
    txtSource.TextChanged += txtSource_TextChanged;
    //
    // Label4
    //
    Label4.AutoSize = true;
    Label4.Location = new Point(7, 188);
    Label4.Name = "Label4";
    Label4.Size = new Size(42, 13);
    Label4.TabIndex = 9;
    Label4.Text = "Ran&ge:";
    //
    // Label3
    //
    Label3.AutoSize = true;
    Label3.Location = new Point(7, 160);
    Label3.Name = "Label3";
    Label3.Size = new Size(57, 13);
    Label3.TabIndex = 7;
    Label3.Text = "&Base type:";
    //
    // Label2
    //
    Label2.AutoSize = true;
    Label2.Location = new Point(7, 134);
    Label2.Name = "Label2";
    Label2.Size = new Size(44, 13);
    Label2.TabIndex = 5;
    Label2.Text = "&Source:";
    //
    // imgSource
    //
    imgSource.Location = new Point(10, 18);
    imgSource.Name = "imgSource";
    imgSource.Size = new Size(32, 32);
    imgSource.TabIndex = 12;
    imgSource.TabStop = false;
    //
    // Label1
    //
    Label1.AutoSize = true;
    Label1.Location = new Point(7, 99);
    Label1.Name = "Label1";
    Label1.Size = new Size(56, 13);
    Label1.TabIndex = 3;
    Label1.Text = "&Resource:";
    //
    // btnCancel
    //
    btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
    btnCancel.DialogResult = DialogResult.Cancel;
    btnCancel.Location = new Point(323, 232);
    btnCancel.Name = "btnCancel";
    btnCancel.Size = new Size(80, 24);
    btnCancel.TabIndex = 2;
    btnCancel.Text = "Cancel";
    btnCancel.UseVisualStyleBackColor = true;
    //
    // btnOK
    //
    btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
    btnOK.Enabled = false;
    btnOK.Location = new Point(237, 232);
    btnOK.Name = "btnOK";
    btnOK.Size = new Size(80, 24);
    btnOK.TabIndex = 1;
    btnOK.Text = "OK";
    btnOK.UseVisualStyleBackColor = true;
    btnOK.Click += btnOK_Click;
    //
    // frmSource
    //
    AcceptButton = btnOK;
    AutoScaleDimensions = new SizeF(6f, 13f);
    AutoScaleMode = AutoScaleMode.Font;
    CancelButton = btnCancel;
    ClientSize = new Size(414, 264);
    Controls.Add(btnCancel);
    Controls.Add(btnOK);
    Controls.Add(GroupBox1);
    FormBorderStyle = FormBorderStyle.FixedDialog;
    MaximizeBox = false;
    MinimizeBox = false;
    Name = "frmSource";
    ShowIcon = false;
    ShowInTaskbar = false;
    StartPosition = FormStartPosition.CenterParent;
    Text = "Source";
    FormClosed += frmSource_FormClosed;
    Load += frmSource_Load;
    GroupBox1.ResumeLayout(false);
    GroupBox1.PerformLayout();
    ((ISupportInitialize)imgSource).EndInit();
    ResumeLayout(false);
  }

  #endregion Designer
}
