/*
 * Shows a dialog that loads the given services and finaliser profile into a ServicesControl, where
 * the user edits them and confirms the list. OK starts disabled and is enabled by the control's
 * OnChange, so it can only be confirmed after a change. On OK the control's services are written
 * to the manager's SelServiceItems, and Cancel leaves them untouched. Option flags decide whether
 * the control is read-only and whether it can be customised.
 */
#region Using directives
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ObteTo.Gcb.API;
using ObteTo.Gdm;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.UI;
using ObteTo.Gdm.Settings;
#endregion

namespace ObteTo.Gcb.Extensibility
{
  /// <summary>
  /// Services User Interface.
  /// </summary>
  internal class frmServices : Form
  {
    #region Private Fields
    private readonly GcbManager _MngRef;
    private readonly ServiceItems _Services;
    private readonly FinaliserProfile _Profile;
    private readonly SelectOption _Options;
    #endregion

    #region Designer Fields
    private IContainer components;
    private ServicesControl servicesControl1;
    internal Button btnOK;
    internal Button btnCancel;
    #endregion

    #region Event Handlers
    private void btnOK_Click(object sender, EventArgs e)
    {
      _MngRef.SelServiceItems = servicesControl1.GetServices();
      DialogResult = DialogResult.OK;
      Close();
    }

    private void servicesControl1_OnChange(object sender, EventArgs e)
    {
      btnOK.Enabled = true;
    }
    #endregion

    #region Constructors
    public frmServices(GcbManager manager, ServiceItems services, FinaliserProfile profile, SelectOption options)
    {
      InitializeComponent();
      this._MngRef = manager;
      // A null list is replaced by an empty collection, so the control is always given one.
      this._Services = services ?? new ServiceItems();
      this._Profile = profile;
      this._Options = options;
    }
    #endregion

    #region File Events
    private void frmServices_Load(object sender, EventArgs e)
    {
      SuspendLayout();
      Icon = GlobalResources.LoadGlbResIcon(1215);
      SettingsManager.RestoreState(this);
      SettingsManager.ApplyTheme(this);
      servicesControl1.ReadOnly = _Options.HasFlag(SelectOption.DisableKeyField);
      // Customisation needs NotifyOnDoubleClick and a writable control. For example,
      // DisableKeyField plus NotifyOnDoubleClick gives a read-only control that cannot be
      // customised.
      servicesControl1.Customizable = !servicesControl1.ReadOnly && _Options.HasFlag(SelectOption.NotifyOnDoubleClick);
      servicesControl1.Initialize(_MngRef);
      servicesControl1.InitializeServices(_Services, _Profile);
      ResumeLayout();
      // This is set after InitializeServices, so OK starts disabled even if loading the services
      // raised OnChange.
      btnOK.Enabled = false;
    }

    private void frmServices_FormClosing(object sender, FormClosingEventArgs e)
    {
      SettingsManager.SaveState(this);
    }

    private void frmServices_FormClosed(object sender, FormClosedEventArgs e)
    {
      Owner?.Activate();
    }
    #endregion

    #region Designer
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      servicesControl1 = new ServicesControl();
      btnOK = new Button();
      btnCancel = new Button();
      SuspendLayout();
      // servicesControl1
      servicesControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      servicesControl1.Location = new Point(8, 8);
      servicesControl1.Name = "servicesControl1";
      servicesControl1.Padding = new Padding(1);
      servicesControl1.Size = new Size(418, 469);
      servicesControl1.TabIndex = 0;
      servicesControl1.OnChange += servicesControl1_OnChange;
      // btnOK
      btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      btnOK.Enabled = false;
      btnOK.Location = new Point(260, 481);
      btnOK.Name = "btnOK";
      btnOK.Size = new Size(80, 24);
      btnOK.TabIndex = 1;
      btnOK.Text = "OK";
      btnOK.UseVisualStyleBackColor = true;
      btnOK.Click += btnOK_Click;
      // btnCancel
      btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      btnCancel.DialogResult = DialogResult.Cancel;
      btnCancel.Location = new Point(346, 481);
      btnCancel.Name = "btnCancel";
      btnCancel.Size = new Size(80, 24);
      btnCancel.TabIndex = 2;
      btnCancel.Text = "Cancel";
      btnCancel.UseVisualStyleBackColor = true;
      // frmServices
      AcceptButton = btnOK;
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      CancelButton = btnCancel;
      ClientSize = new Size(434, 511);
      Controls.Add(btnOK);
      Controls.Add(btnCancel);
      Controls.Add(servicesControl1);
      MaximizeBox = false;
      MinimizeBox = false;
      MinimumSize = new Size(300, 400);
      Name = "frmServices";
      StartPosition = FormStartPosition.CenterParent;
      Text = "Configure Services";
      FormClosing += frmServices_FormClosing;
      FormClosed += frmServices_FormClosed;
      Load += frmServices_Load;
      ResumeLayout(false);
    }
    #endregion
  }


}
