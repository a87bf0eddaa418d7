using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Transforms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using static ObteTo.Gdm.API.ServerGlobals;
using API = ObteTo.Gdm.API;

namespace ObteTo.Gdm.Security
{
    internal partial class frmSecurity : System.Windows.Forms.Form, IListNavigator<ObteTo.Gdm.API.ServerSetting>
	{
        // The fields below repeat those declared in frmSecurity.cs; built once there.
        // private readonly SecurityManager _MngRef;
		// private KeyInfo _SelKey;

		// internal AxXtremeDockingPane.AxDockingPane DkPane1;
		// internal AxXtremeDockingPane.AxDockingPane DkPane2;
		// internal System.Windows.Forms.Panel pnlClient;
		// internal System.Windows.Forms.Panel pnlItems;
		// internal AxXtremeCommandBars.AxCommandBars CmdBar1;
		// internal System.Windows.Forms.TreeView tvSecurity;
		// internal AxXtremeReportControl.AxReportControl rptClient;
		// internal AxXtremeReportControl.AxReportControl rptItems;
		// internal System.Windows.Forms.TextBox txtPolicy;
		// internal AxXtremeReportControl.AxReportControl rptPolicies;
		// private System.Windows.Forms.Panel pnlPolicies;

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSecurity));
            this.CmdBar1 = new AxXtremeCommandBars.AxCommandBars();
            this.DkPane1 = new AxXtremeDockingPane.AxDockingPane();
            this.tvSecurity = new System.Windows.Forms.TreeView();
            this.pnlClient = new System.Windows.Forms.Panel();
            this.pnlPolicies = new System.Windows.Forms.Panel();
            this.rptPolicies = new AxXtremeReportControl.AxReportControl();
            this.DkPane2 = new AxXtremeDockingPane.AxDockingPane();
            this.rptClient = new AxXtremeReportControl.AxReportControl();
            this.pnlItems = new System.Windows.Forms.Panel();
            this.txtPolicy = new System.Windows.Forms.TextBox();
            this.rptItems = new AxXtremeReportControl.AxReportControl();
            ((System.ComponentModel.ISupportInitialize)(this.CmdBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DkPane1)).BeginInit();
            this.pnlClient.SuspendLayout();
            this.pnlPolicies.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rptPolicies)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DkPane2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rptClient)).BeginInit();
            this.pnlItems.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rptItems)).BeginInit();
            this.SuspendLayout();
            // 
            // CmdBar1
            // 
            this.CmdBar1.Enabled = true;
            this.CmdBar1.Location = new System.Drawing.Point(4, 2);
            this.CmdBar1.Name = "CmdBar1";
            this.CmdBar1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("CmdBar1.OcxState")));
            this.CmdBar1.Size = new System.Drawing.Size(24, 24);
            this.CmdBar1.TabIndex = 0;
            this.CmdBar1.Execute += new AxXtremeCommandBars._DCommandBarsEvents_ExecuteEventHandler(this.CmdBar1_Execute);
            this.CmdBar1.UpdateEvent += new AxXtremeCommandBars._DCommandBarsEvents_UpdateEventHandler(this.CmdBar1_UpdateEvent);
            this.CmdBar1.ControlNotify += new AxXtremeCommandBars._DCommandBarsEvents_ControlNotifyEventHandler(this.CmdBar1_ControlNotify);
            // 
            // DkPane1
            // 
            this.DkPane1.Enabled = true;
            this.DkPane1.Location = new System.Drawing.Point(34, 2);
            this.DkPane1.Name = "DkPane1";
            this.DkPane1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("DkPane1.OcxState")));
            this.DkPane1.Size = new System.Drawing.Size(24, 24);
            this.DkPane1.TabIndex = 1;
            this.DkPane1.AttachPaneEvent += new AxXtremeDockingPane._DDockingPaneEvents_AttachPaneEventHandler(this.DkPane1_AttachPaneEvent);
            // 
            // tvSecurity
            // 
            this.tvSecurity.HideSelection = false;
            this.tvSecurity.Indent = 16;
            this.tvSecurity.Location = new System.Drawing.Point(4, 32);
            this.tvSecurity.Name = "tvSecurity";
            this.tvSecurity.ShowLines = false;
            this.tvSecurity.Size = new System.Drawing.Size(218, 441);
            this.tvSecurity.TabIndex = 2;
            this.tvSecurity.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvSecurity_BeforeSelect);
            this.tvSecurity.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvSecurity_AfterSelect);
            this.tvSecurity.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tvSecurity_KeyUp);
            this.tvSecurity.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tvSecurity_MouseUp);
            // 
            // pnlClient
            // 
            this.pnlClient.Controls.Add(this.pnlPolicies);
            this.pnlClient.Controls.Add(this.DkPane2);
            this.pnlClient.Controls.Add(this.rptClient);
            this.pnlClient.Controls.Add(this.pnlItems);
            this.pnlClient.Location = new System.Drawing.Point(228, 32);
            this.pnlClient.Name = "pnlClient";
            this.pnlClient.Size = new System.Drawing.Size(502, 518);
            this.pnlClient.TabIndex = 3;
            // 
            // pnlPolicies
            // 
            this.pnlPolicies.Controls.Add(this.rptPolicies);
            this.pnlPolicies.Location = new System.Drawing.Point(33, 391);
            this.pnlPolicies.Name = "pnlPolicies";
            this.pnlPolicies.Size = new System.Drawing.Size(466, 124);
            this.pnlPolicies.TabIndex = 4;
            // 
            // rptPolicies
            // 
            this.rptPolicies.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rptPolicies.Location = new System.Drawing.Point(0, 0);
            this.rptPolicies.Name = "rptPolicies";
            this.rptPolicies.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("rptPolicies.OcxState")));
            this.rptPolicies.Size = new System.Drawing.Size(466, 124);
            this.rptPolicies.TabIndex = 3;
            this.rptPolicies.KeyUpEvent += new AxXtremeReportControl._DReportControlEvents_KeyUpEventHandler(this.rptPolicies_KeyUpEvent);
            this.rptPolicies.MouseUpEvent += new AxXtremeReportControl._DReportControlEvents_MouseUpEventHandler(this.rptPolicies_MouseUpEvent);
            this.rptPolicies.Leave += new System.EventHandler(this.rptItems_Leave);
            this.rptPolicies.Enter += new System.EventHandler(this.rptItems_Enter);
            // 
            // DkPane2
            // 
            this.DkPane2.Enabled = true;
            this.DkPane2.Location = new System.Drawing.Point(3, 3);
            this.DkPane2.Name = "DkPane2";
            this.DkPane2.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("DkPane2.OcxState")));
            this.DkPane2.Size = new System.Drawing.Size(24, 24);
            this.DkPane2.TabIndex = 0;
            this.DkPane2.AttachPaneEvent += new AxXtremeDockingPane._DDockingPaneEvents_AttachPaneEventHandler(this.DkPane2_AttachPaneEvent);
            // 
            // rptClient
            // 
            this.rptClient.Location = new System.Drawing.Point(33, 3);
            this.rptClient.Name = "rptClient";
            this.rptClient.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("rptClient.OcxState")));
            this.rptClient.Size = new System.Drawing.Size(466, 175);
            this.rptClient.TabIndex = 1;
            this.rptClient.RowDblClick += new AxXtremeReportControl._DReportControlEvents_RowDblClickEventHandler(this.rptClient_RowDblClick);
            this.rptClient.SelectionChanged += new System.EventHandler(this.rptClient_SelectionChanged);
            this.rptClient.KeyDownEvent += new AxXtremeReportControl._DReportControlEvents_KeyDownEventHandler(this.rptClient_KeyDownEvent);
            this.rptClient.KeyUpEvent += new AxXtremeReportControl._DReportControlEvents_KeyUpEventHandler(this.rptClient_KeyUpEvent);
            this.rptClient.MouseUpEvent += new AxXtremeReportControl._DReportControlEvents_MouseUpEventHandler(this.rptClient_MouseUpEvent);
            this.rptClient.DrawItem += new AxXtremeReportControl._DReportControlEvents_DrawItemEventHandler(this.rptClient_DrawItem);
            // 
            // pnlItems
            // 
            this.pnlItems.Controls.Add(this.txtPolicy);
            this.pnlItems.Controls.Add(this.rptItems);
            this.pnlItems.Location = new System.Drawing.Point(33, 184);
            this.pnlItems.Name = "pnlItems";
            this.pnlItems.Size = new System.Drawing.Size(466, 201);
            this.pnlItems.TabIndex = 2;
            // 
            // txtPolicy
            // 
            this.txtPolicy.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtPolicy.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPolicy.Location = new System.Drawing.Point(3, 3);
            this.txtPolicy.MaxLength = 255;
            this.txtPolicy.Name = "txtPolicy";
            this.txtPolicy.Size = new System.Drawing.Size(270, 13);
            this.txtPolicy.TabIndex = 1;
            this.txtPolicy.TabStop = false;
            this.txtPolicy.Visible = false;
            this.txtPolicy.GotFocus += new System.EventHandler(this.txtPolicy_GotFocus);
            this.txtPolicy.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtPolicy_KeyUp);
            this.txtPolicy.LostFocus += new System.EventHandler(this.txtPolicy_LostFocus);
            // 
            // rptItems
            // 
            this.rptItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rptItems.Location = new System.Drawing.Point(0, 0);
            this.rptItems.Name = "rptItems";
            this.rptItems.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("rptItems.OcxState")));
            this.rptItems.Size = new System.Drawing.Size(466, 201);
            this.rptItems.TabIndex = 0;
            this.rptItems.SelectionChanging += new AxXtremeReportControl._DReportControlEvents_SelectionChangingEventHandler(this.rptItems_SelectionChanging);
            this.rptItems.KeyDownEvent += new AxXtremeReportControl._DReportControlEvents_KeyDownEventHandler(this.rptItems_KeyDownEvent);
            this.rptItems.KeyUpEvent += new AxXtremeReportControl._DReportControlEvents_KeyUpEventHandler(this.rptItems_KeyUpEvent);
            this.rptItems.MouseDownEvent += new AxXtremeReportControl._DReportControlEvents_MouseDownEventHandler(this.rptItems_MouseDownEvent);
            this.rptItems.MouseUpEvent += new AxXtremeReportControl._DReportControlEvents_MouseUpEventHandler(this.rptItems_MouseUpEvent);
            this.rptItems.ItemButtonClick += new AxXtremeReportControl._DReportControlEvents_ItemButtonClickEventHandler(this.rptItems_ItemButtonClick);
            this.rptItems.Leave += new System.EventHandler(this.rptItems_Leave);
            this.rptItems.Enter += new System.EventHandler(this.rptItems_Enter);
            // 
            // frmSecurity
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.CmdBar1);
            this.Controls.Add(this.DkPane1);
            this.Controls.Add(this.pnlClient);
            this.Controls.Add(this.tvSecurity);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSecurity";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Server Administration";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSecurity_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmSecurity_FormClosed);
            this.Load += new System.EventHandler(this.frmSecurity_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmSecurity_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.CmdBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DkPane1)).EndInit();
            this.pnlClient.ResumeLayout(false);
            this.pnlPolicies.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rptPolicies)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DkPane2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rptClient)).EndInit();
            this.pnlItems.ResumeLayout(false);
            this.pnlItems.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rptItems)).EndInit();
            this.ResumeLayout(false);

		}

		/// <summary>
		/// True when the policy group belongs to the selected tenant, compared case-insensitively.
		/// In single-tenant mode it is always true.
		/// </summary>
		private bool IsInSelectedCompany(API.PolicyGroup pg)
		{
			return !IsMultiTenant || string.Compare(_SelKey.Code, pg.CompanyCode, StringComparison.OrdinalIgnoreCase) == 0;
		}

		/// <summary>
		/// System groups, and groups the policy control will not let be deleted, are kept from
		/// deletion.
		/// </summary>
		private bool IsProtected(API.PolicyGroup pg)
		{
			return pg.IsSystem || !_MngRef.PolicyControl.CanDelete(pg.Uri);
		}

		private bool IsInSelectedCompany(API.Workgroup wg)
		{
			return !IsMultiTenant || string.Compare(_SelKey.Code, wg.CompanyCode, StringComparison.OrdinalIgnoreCase) == 0;
		}

		private Permission dc(Permission pm, API.PolicyGroup pg)
		{
			Permission permission = pm;
			Permission? tmp = this._MngRef.PolicyGroups.Find(pg.Id)?.Permission;
			// When the group is not found, tmp is null and the lifted OR yields null, so the
			// result is default(Permission), not pm. When it is found, the flags combine; for
			// example Read | Write gives both.
			return (permission | tmp).GetValueOrDefault();
		}

		private Permission de(Permission pm, API.PolicyGroup pg)
		{
			Permission permission = pm;
			Permission? tmp = this._MngRef.PolicyGroups.Find(pg.Id)?.Permission;
			return (permission | tmp).GetValueOrDefault();
		}

		private bool IsProtected(API.Workgroup wg)
		{
			return wg.IsSystem || !_MngRef.PolicyControl.CanDelete(wg.Uri);
		}

		private bool IsInSelectedCompany(API.User user)
		{
			return !IsMultiTenant || string.Compare(_SelKey.Code, user.CompanyCode, StringComparison.OrdinalIgnoreCase) == 0;
		}

		private Permission dh(Permission pm, API.PolicyGroup pg)
		{
			Permission permission = pm;
			Permission? tmp = this._MngRef.PolicyGroups.Find(pg.Id)?.Permission;
			return (permission | tmp).GetValueOrDefault();
		}

		private bool IsProtected(API.User user)
		{
			// The signed-in user's own account counts as protected alongside system accounts, so
			// an administrator cannot delete their own account.
			return user.IsSystem || user.Id == this._MngRef.PolicyControl.UserId || !_MngRef.PolicyControl.CanDelete(user.Uri);
		}

		private bool IsCurrentUser(API.User user)
		{
			return user.Id == this._MngRef.PolicyControl.UserId;
		}

		/// <summary>
		/// True when the company is not the signed-in user's company, compared case-insensitively.
		/// </summary>
		private bool IsOtherCompany(API.CompanyInfo info)
		{
			return string.Compare(info.Code, this._MngRef.PolicyControl.CompanyCode, StringComparison.OrdinalIgnoreCase) != 0;
		}
	}
}
