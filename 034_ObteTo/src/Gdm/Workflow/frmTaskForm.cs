/*
 * Shows a task's form as a web page in an embedded browser, with script-error and context-menu
 * options read from settings. The form is the page's scripting object, so page script can call
 * CloseTaskForm to close it with OK. Without a task, the browser is left empty.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Workflow.API;

namespace ObteTo.Gdm.Workflow
{
  /// <summary>
  /// task form viewer
  /// </summary>
  [System.Runtime.InteropServices.ComVisible(true)]
  [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
  public class frmTaskForm : Form
  {
    private readonly GdmPlugin _Plugin;
    private readonly TaskExecution _Task;

    private IContainer components;
    private WebBrowser wbCtl;

    /// <summary>
    /// Reached from page script through ObjectForScripting, which is why the class is ComVisible.
    /// </summary>
    public void CloseTaskForm()
    {
      DialogResult = DialogResult.OK;
      Close();
    }

    private void frmTaskForm_Load(object sender, EventArgs e)
    {
      wbCtl.ScriptErrorsSuppressed = SettingsManager.GetValueAsBoolean("GwfScriptErrors", false);
      wbCtl.IsWebBrowserContextMenuEnabled = SettingsManager.GetValueAsBoolean("GwfWebContextMenu", false);
      // Browser shortcuts are enabled only when the context menu is.
      wbCtl.WebBrowserShortcutsEnabled = wbCtl.IsWebBrowserContextMenuEnabled;
      wbCtl.ObjectForScripting = this;
      if (_Task == null) return;

      // Builds the service URI with a TaskId parameter. If the URI carries no username, the domain
      // user ID is used, with its lowercase form as the password.
      ServerUri uri = new ServerUri(_Plugin.WorkflowAPI.ServerUri.GetServiceUri("veldelia/GWF/taskFormReader.jsp", true));
      uri.SetParameter("TaskId", _Task.Id.ToString());
      if (string.IsNullOrEmpty(uri.Username))
      { uri.Username = CoreGlobals.GetDomainUserId(); uri.Password = uri.Username.ToLower(); }
      Text = "Task Form - " + _Task.Task.Name;
      wbCtl.Navigate(uri.GetUri());
    }

    private void frmTaskForm_FormClosed(object sender, FormClosedEventArgs e)
    {
      Owner?.Activate();
    }

    public frmTaskForm(GdmPlugin plugin, TaskExecution task)
    {
      InitializeComponent();
      _Plugin = plugin; _Task = task;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      wbCtl = new WebBrowser();
      SuspendLayout();
      // wbCtl
      wbCtl.AllowWebBrowserDrop = false;
      wbCtl.Dock = DockStyle.Fill;
      wbCtl.IsWebBrowserContextMenuEnabled = false;
      wbCtl.Location = new Point(0, 0);
      wbCtl.MinimumSize = new Size(20, 20);
      wbCtl.Name = "wbCtl";
      wbCtl.ScriptErrorsSuppressed = true;
      wbCtl.Size = new Size(814, 592);
      wbCtl.TabIndex = 0;
      wbCtl.WebBrowserShortcutsEnabled = false;
      // frmTaskForm
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      ClientSize = new Size(814, 592);
      Controls.Add(wbCtl);
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "frmTaskForm";
      ShowIcon = false;
      ShowInTaskbar = false;
      Text = "Task Form";
      FormClosed += frmTaskForm_FormClosed;
      Load += frmTaskForm_Load;
      ResumeLayout(false);
    }
  }
}
