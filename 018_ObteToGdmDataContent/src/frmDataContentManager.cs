/*
 * Builds the "Content Manager" window: a folder tree on the left, a five-tab control (Contents,
 * Contacts, Datasets, Input Files, Licenses) whose tabs each host a panel, an item report below,
 * and command-bar and docking-pane ActiveX hosts. InitializeComponent suspends layout and calls
 * BeginInit on each ActiveX host before setting properties, loads their OcxState from the form's
 * resources, wires control events to the form's handlers, then calls EndInit and resumes layout.
 * CreateDataSetNode turns a DataContentSet into a tree node keyed by its type, Id and Code.
 */
#region

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using AxXtremeReportControl;
using ObteTo.Gdm.Security;
using ObteTo.DataLibrary;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.UI;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Types;
using ObteTo.Gdm.Extensibility;
using System.ComponentModel;
using AxXtremeCommandBars;
using XtremeCommandBars;
using XtremeDockingPane;
using System.Drawing;
using DataContentSet = ObteTo.Gdm.API.DataContentSet;
using Font = System.Drawing.Font;

#endregion

#pragma warning disable 1591

namespace ObteTo.Gdm.DataContent
{
    internal partial class frmDataContentManager : Form
	{
        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDataContentManager));
            this.tvFolders = new System.Windows.Forms.TreeView();
            this.pnlClient = new System.Windows.Forms.Panel();
            this.tbManager = new System.Windows.Forms.TabControl();
            this.tbContents = new System.Windows.Forms.TabPage();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.tbContacts = new System.Windows.Forms.TabPage();
            this.pnlContact = new System.Windows.Forms.Panel();
            this.tbDatasets = new System.Windows.Forms.TabPage();
            this.pnlSet = new System.Windows.Forms.Panel();
            this.tbInputFiles = new System.Windows.Forms.TabPage();
            this.pnlFile = new System.Windows.Forms.Panel();
            this.tbLicenses = new System.Windows.Forms.TabPage();
            this.pnlUsers = new System.Windows.Forms.Panel();
            this.rptUsers = new AxXtremeReportControl.AxReportControl();
            this.tsDataUserCmds = new System.Windows.Forms.ToolStrip();
            this.tbAddUser = new System.Windows.Forms.ToolStripButton();
            this.tbRemoveUser = new System.Windows.Forms.ToolStripButton();
            this.pnlLicense = new System.Windows.Forms.Panel();
            this.butNewContent = new System.Windows.Forms.ToolStripButton();
            this.butEditContent = new System.Windows.Forms.ToolStripButton();
            this.butDeleteContent = new System.Windows.Forms.ToolStripButton();
            this.butNewContact = new System.Windows.Forms.ToolStripButton();
            this.butSaveContact = new System.Windows.Forms.ToolStripButton();
            this.butDeleteContact = new System.Windows.Forms.ToolStripButton();
            this.butAddUser = new System.Windows.Forms.ToolStripButton();
            this.butRemoveUser = new System.Windows.Forms.ToolStripButton();
            this.butNewLicense = new System.Windows.Forms.ToolStripButton();
            this.butEditLicense = new System.Windows.Forms.ToolStripButton();
            this.butDeleteLicense = new System.Windows.Forms.ToolStripButton();
            this.butAddDataSet = new System.Windows.Forms.ToolStripButton();
            this.butEditSet = new System.Windows.Forms.ToolStripButton();
            this.butDeleteSet = new System.Windows.Forms.ToolStripButton();
            this.butNewFile = new System.Windows.Forms.ToolStripButton();
            this.butEditFile = new System.Windows.Forms.ToolStripButton();
            this.butDeleteFile = new System.Windows.Forms.ToolStripButton();
            this.pnlReport = new System.Windows.Forms.Panel();
            this.rptItems = new AxXtremeReportControl.AxReportControl();
            this.CmdBar1 = new AxXtremeCommandBars.AxCommandBars();
            this.DkPane1 = new AxXtremeDockingPane.AxDockingPane();
            this.pnlClient.SuspendLayout();
            this.tbManager.SuspendLayout();
            this.tbContents.SuspendLayout();
            this.tbContacts.SuspendLayout();
            this.tbDatasets.SuspendLayout();
            this.tbInputFiles.SuspendLayout();
            this.tbLicenses.SuspendLayout();
            this.pnlUsers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.rptUsers)).BeginInit();
            this.tsDataUserCmds.SuspendLayout();
            this.pnlReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.rptItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.CmdBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.DkPane1)).BeginInit();
            this.SuspendLayout();
            // 
            // tvFolders
            // 
            this.tvFolders.HideSelection = false;
            this.tvFolders.LineColor = System.Drawing.Color.Gray;
            this.tvFolders.Location = new System.Drawing.Point(3, 37);
            this.tvFolders.Name = "tvFolders";
            this.tvFolders.ShowLines = false;
            this.tvFolders.ShowRootLines = false;
            this.tvFolders.Size = new System.Drawing.Size(235, 490);
            this.tvFolders.TabIndex = 0;
            this.tvFolders.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvFolders_AfterSelect);
            // 
            // pnlClient
            // 
            this.pnlClient.Controls.Add(this.tbManager);
            this.pnlClient.Location = new System.Drawing.Point(241, 37);
            this.pnlClient.Name = "pnlClient";
            this.pnlClient.Size = new System.Drawing.Size(585, 490);
            this.pnlClient.TabIndex = 3;
            this.pnlClient.MouseClick += new System.Windows.Forms.MouseEventHandler(this.DetailsPanel_MouseClick);
            // 
            // tbManager
            // 
            this.tbManager.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Bottom) 
            |System.Windows.Forms.AnchorStyles.Left) 
            |System.Windows.Forms.AnchorStyles.Right)));
            this.tbManager.Controls.Add(this.tbContents);
            this.tbManager.Controls.Add(this.tbContacts);
            this.tbManager.Controls.Add(this.tbDatasets);
            this.tbManager.Controls.Add(this.tbInputFiles);
            this.tbManager.Controls.Add(this.tbLicenses);
            this.tbManager.Location = new System.Drawing.Point(6, 3);
            this.tbManager.Name = "tbManager";
            this.tbManager.SelectedIndex = 0;
            this.tbManager.Size = new System.Drawing.Size(570, 484);
            this.tbManager.TabIndex = 7;
            this.tbManager.Tag = "3";
            this.tbManager.SelectedIndexChanged += new System.EventHandler(this.tbManager_SelectedIndexChanged);
            // 
            // tbContents
            // 
            this.tbContents.BackColor = System.Drawing.Color.Transparent;
            this.tbContents.Controls.Add(this.pnlContent);
            this.tbContents.Location = new System.Drawing.Point(4, 22);
            this.tbContents.Name = "tbContents";
            this.tbContents.Padding = new System.Windows.Forms.Padding(3);
            this.tbContents.Size = new System.Drawing.Size(562, 458);
            this.tbContents.TabIndex = 1;
            this.tbContents.Tag = "2";
            this.tbContents.Text = "Contents";
            this.tbContents.UseVisualStyleBackColor = true;
            // 
            // pnlContent
            // 
            this.pnlContent.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Bottom) 
            |System.Windows.Forms.AnchorStyles.Left) 
            |System.Windows.Forms.AnchorStyles.Right)));
            this.pnlContent.Location = new System.Drawing.Point(6, 6);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(550, 446);
            this.pnlContent.TabIndex = 9;
            // 
            // tbContacts
            // 
            this.tbContacts.Controls.Add(this.pnlContact);
            this.tbContacts.Location = new System.Drawing.Point(4, 22);
            this.tbContacts.Name = "tbContacts";
            this.tbContacts.Padding = new System.Windows.Forms.Padding(3);
            this.tbContacts.Size = new System.Drawing.Size(562, 458);
            this.tbContacts.TabIndex = 2;
            this.tbContacts.Tag = "3";
            this.tbContacts.Text = "Contacts";
            this.tbContacts.UseVisualStyleBackColor = true;
            // 
            // pnlContact
            // 
            this.pnlContact.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Bottom) 
            |System.Windows.Forms.AnchorStyles.Left) 
            |System.Windows.Forms.AnchorStyles.Right)));
            this.pnlContact.Location = new System.Drawing.Point(6, 6);
            this.pnlContact.Name = "pnlContact";
            this.pnlContact.Size = new System.Drawing.Size(550, 446);
            this.pnlContact.TabIndex = 24;
            // 
            // tbDatasets
            // 
            this.tbDatasets.Controls.Add(this.pnlSet);
            this.tbDatasets.Location = new System.Drawing.Point(4, 22);
            this.tbDatasets.Name = "tbDatasets";
            this.tbDatasets.Padding = new System.Windows.Forms.Padding(3);
            this.tbDatasets.Size = new System.Drawing.Size(562, 458);
            this.tbDatasets.TabIndex = 4;
            this.tbDatasets.Text = "Datasets";
            this.tbDatasets.UseVisualStyleBackColor = true;
            // 
            // pnlSet
            // 
            this.pnlSet.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Bottom) 
            |System.Windows.Forms.AnchorStyles.Left) 
            |System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSet.Location = new System.Drawing.Point(6, 6);
            this.pnlSet.Name = "pnlSet";
            this.pnlSet.Size = new System.Drawing.Size(550, 446);
            this.pnlSet.TabIndex = 11;
            // 
            // tbInputFiles
            // 
            this.tbInputFiles.Controls.Add(this.pnlFile);
            this.tbInputFiles.Location = new System.Drawing.Point(4, 22);
            this.tbInputFiles.Name = "tbInputFiles";
            this.tbInputFiles.Padding = new System.Windows.Forms.Padding(3);
            this.tbInputFiles.Size = new System.Drawing.Size(562, 458);
            this.tbInputFiles.TabIndex = 5;
            this.tbInputFiles.Text = "Input Files";
            this.tbInputFiles.UseVisualStyleBackColor = true;
            // 
            // pnlFile
            // 
            this.pnlFile.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Bottom) 
            |System.Windows.Forms.AnchorStyles.Left) 
            |System.Windows.Forms.AnchorStyles.Right)));
            this.pnlFile.Location = new System.Drawing.Point(6, 6);
            this.pnlFile.Name = "pnlFile";
            this.pnlFile.Size = new System.Drawing.Size(550, 446);
            this.pnlFile.TabIndex = 17;
            // 
            // tbLicenses
            // 
            this.tbLicenses.Controls.Add(this.pnlUsers);
            this.tbLicenses.Controls.Add(this.pnlLicense);
            this.tbLicenses.Location = new System.Drawing.Point(4, 22);
            this.tbLicenses.Name = "tbLicenses";
            this.tbLicenses.Padding = new System.Windows.Forms.Padding(3);
            this.tbLicenses.Size = new System.Drawing.Size(562, 458);
            this.tbLicenses.TabIndex = 6;
            this.tbLicenses.Text = "Licenses";
            this.tbLicenses.UseVisualStyleBackColor = true;
            // 
            // pnlUsers
            // 
            this.pnlUsers.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Left) 
            |System.Windows.Forms.AnchorStyles.Right)));
            this.pnlUsers.Controls.Add(this.rptUsers);
            this.pnlUsers.Controls.Add(this.tsDataUserCmds);
            this.pnlUsers.Location = new System.Drawing.Point(6, 242);
            this.pnlUsers.Name = "pnlUsers";
            this.pnlUsers.Size = new System.Drawing.Size(550, 210);
            this.pnlUsers.TabIndex = 27;
            // 
            // rptUsers
            // 
            this.rptUsers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rptUsers.Location = new System.Drawing.Point(0, 25);
            this.rptUsers.Name = "rptUsers";
            this.rptUsers.OcxState = ((System.Windows.Forms.AxHost.State) (resources.GetObject("rptUsers.OcxState")));
            this.rptUsers.Size = new System.Drawing.Size(550, 185);
            this.rptUsers.TabIndex = 21;
            this.rptUsers.SelectionChanged += new System.EventHandler(this.rptUsers_SelectionChanged);
            this.rptUsers.KeyDownEvent += new AxXtremeReportControl._DReportControlEvents_KeyDownEventHandler(this.rptUsers_KeyDownEvent);
            this.rptUsers.MouseUpEvent += new AxXtremeReportControl._DReportControlEvents_MouseUpEventHandler(this.rptUsers_MouseUpEvent);
            // 
            // tsDataUserCmds
            // 
            this.tsDataUserCmds.AutoSize = false;
            this.tsDataUserCmds.BackColor = System.Drawing.Color.Transparent;
            this.tsDataUserCmds.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsDataUserCmds.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbAddUser,
            this.tbRemoveUser});
            this.tsDataUserCmds.Location = new System.Drawing.Point(0, 0);
            this.tsDataUserCmds.Name = "tsDataUserCmds";
            this.tsDataUserCmds.Size = new System.Drawing.Size(550, 25);
            this.tsDataUserCmds.TabIndex = 25;
            this.tsDataUserCmds.Text = "toolStrip7";
            this.tsDataUserCmds.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tsDataUserCmds_ItemClicked);
            // 
            // tbAddUser
            // 
            this.tbAddUser.Enabled = false;
            this.tbAddUser.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbAddUser.Name = "tbAddUser";
            this.tbAddUser.Size = new System.Drawing.Size(33, 22);
            this.tbAddUser.Text = "&Add";
            // 
            // tbRemoveUser
            // 
            this.tbRemoveUser.Enabled = false;
            this.tbRemoveUser.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbRemoveUser.Name = "tbRemoveUser";
            this.tbRemoveUser.Size = new System.Drawing.Size(54, 22);
            this.tbRemoveUser.Text = "&Remove";
            // 
            // pnlLicense
            // 
            this.pnlLicense.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Bottom) 
            |System.Windows.Forms.AnchorStyles.Left) 
            |System.Windows.Forms.AnchorStyles.Right)));
            this.pnlLicense.Location = new System.Drawing.Point(6, 6);
            this.pnlLicense.Name = "pnlLicense";
            this.pnlLicense.Size = new System.Drawing.Size(550, 235);
            this.pnlLicense.TabIndex = 26;
            // 
            // butNewContent
            // 
            this.butNewContent.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butNewContent.Name = "butNewContent";
            this.butNewContent.Size = new System.Drawing.Size(48, 26);
            this.butNewContent.Text = "&New";
            // 
            // butEditContent
            // 
            this.butEditContent.Enabled = false;
            this.butEditContent.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butEditContent.Name = "butEditContent";
            this.butEditContent.Size = new System.Drawing.Size(45, 26);
            this.butEditContent.Text = "&Edit";
            // 
            // butDeleteContent
            // 
            this.butDeleteContent.Enabled = false;
            this.butDeleteContent.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butDeleteContent.Name = "butDeleteContent";
            this.butDeleteContent.Size = new System.Drawing.Size(58, 26);
            this.butDeleteContent.Text = "&Delete";
            // 
            // butNewContact
            // 
            this.butNewContact.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butNewContact.Name = "butNewContact";
            this.butNewContact.Size = new System.Drawing.Size(48, 26);
            this.butNewContact.Text = "&New";
            // 
            // butSaveContact
            // 
            this.butSaveContact.Enabled = false;
            this.butSaveContact.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butSaveContact.Name = "butSaveContact";
            this.butSaveContact.Size = new System.Drawing.Size(51, 26);
            this.butSaveContact.Text = "&Save";
            // 
            // butDeleteContact
            // 
            this.butDeleteContact.Enabled = false;
            this.butDeleteContact.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butDeleteContact.Name = "butDeleteContact";
            this.butDeleteContact.Size = new System.Drawing.Size(58, 26);
            this.butDeleteContact.Text = "&Delete";
            // 
            // butAddUser
            // 
            this.butAddUser.Enabled = false;
            this.butAddUser.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butAddUser.Name = "butAddUser";
            this.butAddUser.Size = new System.Drawing.Size(46, 26);
            this.butAddUser.Text = "&Add";
            // 
            // butRemoveUser
            // 
            this.butRemoveUser.Enabled = false;
            this.butRemoveUser.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butRemoveUser.Name = "butRemoveUser";
            this.butRemoveUser.Size = new System.Drawing.Size(66, 26);
            this.butRemoveUser.Text = "&Remove";
            // 
            // butNewLicense
            // 
            this.butNewLicense.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butNewLicense.Name = "butNewLicense";
            this.butNewLicense.Size = new System.Drawing.Size(48, 26);
            this.butNewLicense.Text = "&New";
            // 
            // butEditLicense
            // 
            this.butEditLicense.Enabled = false;
            this.butEditLicense.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butEditLicense.Name = "butEditLicense";
            this.butEditLicense.Size = new System.Drawing.Size(45, 26);
            this.butEditLicense.Text = "&Edit";
            // 
            // butDeleteLicense
            // 
            this.butDeleteLicense.Enabled = false;
            this.butDeleteLicense.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butDeleteLicense.Name = "butDeleteLicense";
            this.butDeleteLicense.Size = new System.Drawing.Size(58, 26);
            this.butDeleteLicense.Text = "&Delete";
            // 
            // butAddDataSet
            // 
            this.butAddDataSet.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butAddDataSet.Name = "butAddDataSet";
            this.butAddDataSet.Size = new System.Drawing.Size(48, 26);
            this.butAddDataSet.Text = "&New";
            // 
            // butEditSet
            // 
            this.butEditSet.Enabled = false;
            this.butEditSet.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butEditSet.Name = "butEditSet";
            this.butEditSet.Size = new System.Drawing.Size(45, 26);
            this.butEditSet.Text = "&Edit";
            // 
            // butDeleteSet
            // 
            this.butDeleteSet.Enabled = false;
            this.butDeleteSet.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butDeleteSet.Name = "butDeleteSet";
            this.butDeleteSet.Size = new System.Drawing.Size(58, 26);
            this.butDeleteSet.Text = "&Delete";
            // 
            // butNewFile
            // 
            this.butNewFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butNewFile.Name = "butNewFile";
            this.butNewFile.Size = new System.Drawing.Size(48, 26);
            this.butNewFile.Text = "&New";
            // 
            // butEditFile
            // 
            this.butEditFile.Enabled = false;
            this.butEditFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butEditFile.Name = "butEditFile";
            this.butEditFile.Size = new System.Drawing.Size(45, 26);
            this.butEditFile.Text = "&Edit";
            // 
            // butDeleteFile
            // 
            this.butDeleteFile.Enabled = false;
            this.butDeleteFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butDeleteFile.Name = "butDeleteFile";
            this.butDeleteFile.Size = new System.Drawing.Size(58, 26);
            this.butDeleteFile.Text = "&Delete";
            // 
            // pnlReport
            // 
            this.pnlReport.Controls.Add(this.rptItems);
            this.pnlReport.Location = new System.Drawing.Point(244, 386);
            this.pnlReport.Name = "pnlReport";
            this.pnlReport.Size = new System.Drawing.Size(330, 141);
            this.pnlReport.TabIndex = 6;
            // 
            // rptItems
            // 
            this.rptItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rptItems.Location = new System.Drawing.Point(0, 0);
            this.rptItems.Name = "rptItems";
            this.rptItems.OcxState = ((System.Windows.Forms.AxHost.State) (resources.GetObject("rptItems.OcxState")));
            this.rptItems.Size = new System.Drawing.Size(330, 141);
            this.rptItems.TabIndex = 3;
            this.rptItems.RowDblClick += new AxXtremeReportControl._DReportControlEvents_RowDblClickEventHandler(this.rptItems_RowDblClick);
            this.rptItems.SelectionChanged += new System.EventHandler(this.rptItems_SelectionChanged);
            this.rptItems.KeyDownEvent += new AxXtremeReportControl._DReportControlEvents_KeyDownEventHandler(this.rptItems_KeyDownEvent);
            this.rptItems.KeyUpEvent += new AxXtremeReportControl._DReportControlEvents_KeyUpEventHandler(this.rptItems_KeyUpEvent);
            this.rptItems.MouseUpEvent += new AxXtremeReportControl._DReportControlEvents_MouseUpEventHandler(this.rptItems_MouseUpEvent);
            this.rptItems.DrawItem += new AxXtremeReportControl._DReportControlEvents_DrawItemEventHandler(this.rptItems_DrawItem);
            // 
            // CmdBar1
            // 
            this.CmdBar1.Enabled = true;
            this.CmdBar1.Location = new System.Drawing.Point(12, 7);
            this.CmdBar1.Name = "CmdBar1";
            this.CmdBar1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("CmdBar1.OcxState")));
            this.CmdBar1.Size = new System.Drawing.Size(24, 24);
            this.CmdBar1.TabIndex = 4;
            this.CmdBar1.Execute += new AxXtremeCommandBars._DCommandBarsEvents_ExecuteEventHandler(this.CmdBar1_Execute);
            this.CmdBar1.UpdateEvent += new AxXtremeCommandBars._DCommandBarsEvents_UpdateEventHandler(this.CmdBar1_UpdateEvent);
            this.CmdBar1.ControlNotify += new AxXtremeCommandBars._DCommandBarsEvents_ControlNotifyEventHandler(this.CmdBar1_ControlNotify);
            // 
            // DkPane1
            // 
            this.DkPane1.Enabled = true;
            this.DkPane1.Location = new System.Drawing.Point(42, 7);
            this.DkPane1.Name = "DkPane1";
            this.DkPane1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("DkPane1.OcxState")));
            this.DkPane1.Size = new System.Drawing.Size(24, 24);
            this.DkPane1.TabIndex = 5;
            this.DkPane1.AttachPaneEvent += new AxXtremeDockingPane._DDockingPaneEvents_AttachPaneEventHandler(this.DkPane1_AttachPaneEvent);
            // 
            // frmDataContentManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(829, 573);
            this.Controls.Add(this.CmdBar1);
            this.Controls.Add(this.DkPane1);
            this.Controls.Add(this.pnlClient);
            this.Controls.Add(this.tvFolders);
            this.Controls.Add(this.pnlReport);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDataContentManager";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Content Manager";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDataContentManager_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmDataContentManager_FormClosed);
            this.Load += new System.EventHandler(this.frmDataContentManager_Load);
            this.pnlClient.ResumeLayout(false);
            this.tbManager.ResumeLayout(false);
            this.tbContents.ResumeLayout(false);
            this.tbContacts.ResumeLayout(false);
            this.tbDatasets.ResumeLayout(false);
            this.tbInputFiles.ResumeLayout(false);
            this.tbLicenses.ResumeLayout(false);
            this.pnlUsers.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.rptUsers)).EndInit();
            this.tsDataUserCmds.ResumeLayout(false);
            this.tsDataUserCmds.PerformLayout();
            this.pnlReport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.rptItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.CmdBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.DkPane1)).EndInit();
            this.ResumeLayout(false);
        }

	    /// <summary>
	    /// Returns a node for tvFolders without adding it; the caller decides where it goes.
	    /// </summary>
	    private TreeNode CreateDataSetNode(DataContentSet ds)
	    {
		    // The node key combines KeyRefType.DataContentSet with ds.Id and ds.Code, and ds.Name
		    // is the visible text; a null ds throws on the ds.Id access.
		    return tvFolders.CreateNode(KeyInfo.GetKey(KeyRefType.DataContentSet, ds.Id, ds.Code), ds.Name, "1120");
		}

        /// <summary>
        /// HideSelection is false, so the selected folder stays highlighted while focus is in the
        /// tabs.
        /// </summary>
        private System.Windows.Forms.TreeView tvFolders;
        private System.Windows.Forms.Panel pnlClient;
        private System.Windows.Forms.TabControl tbManager;
        private System.Windows.Forms.TabPage tbContents;
        private System.Windows.Forms.Panel pnlContent;
        private System.Windows.Forms.TabPage tbContacts;
        private System.Windows.Forms.Panel pnlContact;
        private System.Windows.Forms.TabPage tbDatasets;
        private System.Windows.Forms.Panel pnlSet;
        private System.Windows.Forms.TabPage tbInputFiles;
        private System.Windows.Forms.Panel pnlFile;
        private System.Windows.Forms.TabPage tbLicenses;
        /// <summary>
        /// Anchored bottom, left and right only, so it stays pinned to the tab's bottom while
        /// pnlLicense above it stretches.
        /// </summary>
        private System.Windows.Forms.Panel pnlUsers;
        private AxXtremeReportControl.AxReportControl rptUsers;
        private System.Windows.Forms.ToolStrip tsDataUserCmds;
        /// <summary>
        /// Starts disabled; clicks reach tsDataUserCmds_ItemClicked through the strip's ItemClicked
        /// event, not a Click handler on the button.
        /// </summary>
        private System.Windows.Forms.ToolStripButton tbAddUser;
        private System.Windows.Forms.ToolStripButton tbRemoveUser;
        private System.Windows.Forms.Panel pnlLicense;
        private System.Windows.Forms.ToolStripButton butNewContent;
        private System.Windows.Forms.ToolStripButton butEditContent;
        private System.Windows.Forms.ToolStripButton butDeleteContent;
        private System.Windows.Forms.ToolStripButton butNewContact;
        private System.Windows.Forms.ToolStripButton butSaveContact;
        private System.Windows.Forms.ToolStripButton butDeleteContact;
        private System.Windows.Forms.ToolStripButton butAddUser;
        private System.Windows.Forms.ToolStripButton butRemoveUser;
        private System.Windows.Forms.ToolStripButton butNewLicense;
        private System.Windows.Forms.ToolStripButton butEditLicense;
        private System.Windows.Forms.ToolStripButton butDeleteLicense;
        private System.Windows.Forms.ToolStripButton butAddDataSet;
        private System.Windows.Forms.ToolStripButton butEditSet;
        private System.Windows.Forms.ToolStripButton butDeleteSet;
        private System.Windows.Forms.ToolStripButton butNewFile;
        private System.Windows.Forms.ToolStripButton butEditFile;
        private System.Windows.Forms.ToolStripButton butDeleteFile;
        private System.Windows.Forms.Panel pnlReport;
        private AxXtremeReportControl.AxReportControl rptItems;
        /// <summary>
        /// Command actions arrive through Execute, and enabled or checked state is refreshed
        /// through UpdateEvent.
        /// </summary>
        private AxXtremeCommandBars.AxCommandBars CmdBar1;
        private AxXtremeDockingPane.AxDockingPane DkPane1;
	}
}
#pragma warning restore 1591
