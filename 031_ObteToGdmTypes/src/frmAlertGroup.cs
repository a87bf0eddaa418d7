/*
 * Edits one alert group in a fixed-size dialog with up to four tabs: Details, Events, Policies and
 * Users. The constructor keeps the manager, its callback and a working copy of the item, and works
 * out a read-only flag and which tabs to show. InitializeComponent builds the controls and
 * connects their events to handlers in the other part of this class. Several controls share one
 * handler, so any edit enables btnOK. The Load handler then fills the controls from the working
 * copy.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using XtremeReportControl;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Controls;

using Ixbetia.WinACL;
using WinForms = System.Windows.Forms;

namespace ObteTo.Gdm.Types
{
    partial class frmAlertGroup : Form
    {
        readonly TypesManager _MngRef;
        readonly DialogActionEventHandler _Callback;
        readonly AlertGroupPage _Pages;
        /// <summary>
        /// Working copy that every handler reads and writes; it is the value returned by Clone, or
        /// a new NotificationAlert when no item was passed in.
        /// </summary>
        NotificationAlert _SelItem;
        /// <summary>
        /// True only for an existing item whose Uri fails CanUpdate; a new item is never read-only.
        /// </summary>
        readonly bool _ReadOnly;

        System.ComponentModel.IContainer components;

        internal System.Windows.Forms.TabControl tbPages;

        internal System.Windows.Forms.TabPage tpDetails;

        internal System.Windows.Forms.TabPage tpEvents;

        internal System.Windows.Forms.TabPage tpPolicies;

        internal System.Windows.Forms.Label lblInfo;

        internal System.Windows.Forms.PictureBox imgAlert;

        internal System.Windows.Forms.Label Label2;

        internal System.Windows.Forms.Label Label1;

        internal System.Windows.Forms.Label lblAlertsInfo;

        internal System.Windows.Forms.Label lblOptionsInfo;

        internal System.Windows.Forms.PictureBox imgOptions;

        internal System.Windows.Forms.PictureBox imgAlertMethods;

        internal System.Windows.Forms.Label Label5;

        internal Ixbetia.WinACL.Separator Separator1;

        internal Ixbetia.WinACL.Separator Separator2;

        internal System.Windows.Forms.Label Label6;

        internal System.Windows.Forms.PictureBox imgDirectAlert;

        internal System.Windows.Forms.PictureBox imgSummaryEmail;

        internal System.Windows.Forms.PictureBox imgDigestEmail;

        internal System.Windows.Forms.PictureBox imgDirectEmail;

        internal System.Windows.Forms.Label lblExpiryInfo;

        internal System.Windows.Forms.PictureBox imgEvents;

        internal System.Windows.Forms.Label lblEventsInfo;

        internal System.Windows.Forms.PictureBox imgPolicies;

        internal System.Windows.Forms.Label lblPoliciesInfo;

        internal System.Windows.Forms.Label Label3;

        internal System.Windows.Forms.PictureBox imgPoliciesNote;

        internal System.Windows.Forms.Label lblPoliciesNote;

        internal System.Windows.Forms.TextBox txtName;

        internal System.Windows.Forms.CheckBox chkEnabled;

        internal System.Windows.Forms.TextBox txtDescription;

        internal System.Windows.Forms.Button btnCancel;

        internal System.Windows.Forms.Button btnOK;

        internal System.Windows.Forms.CheckBox chkDirectAlert;

        internal System.Windows.Forms.CheckBox chkSummaryEmail;

        internal System.Windows.Forms.CheckBox chkDirectEmail;

        internal System.Windows.Forms.CheckBox chkDigestEmail;

        internal System.Windows.Forms.Button btnExpiry;

        internal System.Windows.Forms.DateTimePicker dtpExpiry;

        internal AxXtremeReportControl.AxReportControl rptEvents;

        internal System.Windows.Forms.Button btnEvents;

        internal System.Windows.Forms.Button btnPolicies;

        internal AxXtremeReportControl.AxReportControl rptPolicies;

        TabPage tpUsers;

        internal System.Windows.Forms.Label lblUsersInfo;

        internal System.Windows.Forms.PictureBox imgUsers;

        internal AxXtremeReportControl.AxReportControl rptUsers;

        internal System.Windows.Forms.PictureBox imgUsersNote;

        internal System.Windows.Forms.Label lblUsersNote;

        System.Windows.Forms.Label lblStatistics;

        public frmAlertGroup(TypesManager manager, NotificationAlert selItem, AlertGroupPage pages)
        {
            InitializeComponent();
            _MngRef = manager;
            _Callback = manager.AcquireCallback();
            _SelItem = selItem != null ? selItem.Clone() : new NotificationAlert();
            _ReadOnly = selItem != null && !_MngRef.PolicyControl.CanUpdate(selItem.Uri);
            // If pages has no bit in common with All, for example 0, every tab is shown. Otherwise
            // the value is kept exactly as it was passed in.
            _Pages = (pages & AlertGroupPage.All) == 0 ? AlertGroupPage.All : pages;
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // Only a managed dispose releases the designer container; the base form is
                // disposed in every case.
                if (disposing && components != null)
                    components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Shared handlers are connected here: txtDescription uses txtName_TextChanged, and
        /// chkEnabled and the four delivery boxes use chkDirectAlert_CheckedChanged. btnOK and
        /// btnExpiry start disabled.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAlertGroup));
            lblInfo = new System.Windows.Forms.Label();
            imgAlert = new System.Windows.Forms.PictureBox();
            txtName = new System.Windows.Forms.TextBox();
            Label2 = new System.Windows.Forms.Label();
            txtDescription = new System.Windows.Forms.TextBox();
            Label1 = new System.Windows.Forms.Label();
            chkEnabled = new System.Windows.Forms.CheckBox();
            imgAlertMethods = new System.Windows.Forms.PictureBox();
            lblAlertsInfo = new System.Windows.Forms.Label();
            lblOptionsInfo = new System.Windows.Forms.Label();
            imgOptions = new System.Windows.Forms.PictureBox();
            tbPages = new System.Windows.Forms.TabControl();
            tpDetails = new System.Windows.Forms.TabPage();
            Label3 = new System.Windows.Forms.Label();
            btnExpiry = new System.Windows.Forms.Button();
            dtpExpiry = new System.Windows.Forms.DateTimePicker();
            lblExpiryInfo = new System.Windows.Forms.Label();
            imgSummaryEmail = new System.Windows.Forms.PictureBox();
            imgDigestEmail = new System.Windows.Forms.PictureBox();
            imgDirectEmail = new System.Windows.Forms.PictureBox();
            chkSummaryEmail = new System.Windows.Forms.CheckBox();
            chkDirectEmail = new System.Windows.Forms.CheckBox();
            chkDigestEmail = new System.Windows.Forms.CheckBox();
            chkDirectAlert = new System.Windows.Forms.CheckBox();
            imgDirectAlert = new System.Windows.Forms.PictureBox();
            Separator2 = new Ixbetia.WinACL.Separator();
            Label6 = new System.Windows.Forms.Label();
            Label5 = new System.Windows.Forms.Label();
            Separator1 = new Ixbetia.WinACL.Separator();
            tpEvents = new System.Windows.Forms.TabPage();
            rptEvents = new AxXtremeReportControl.AxReportControl();
            btnEvents = new System.Windows.Forms.Button();
            imgEvents = new System.Windows.Forms.PictureBox();
            lblEventsInfo = new System.Windows.Forms.Label();
            tpPolicies = new System.Windows.Forms.TabPage();
            rptPolicies = new AxXtremeReportControl.AxReportControl();
            imgPoliciesNote = new System.Windows.Forms.PictureBox();
            lblPoliciesNote = new System.Windows.Forms.Label();
            btnPolicies = new System.Windows.Forms.Button();
            imgPolicies = new System.Windows.Forms.PictureBox();
            lblPoliciesInfo = new System.Windows.Forms.Label();
            tpUsers = new System.Windows.Forms.TabPage();
            lblStatistics = new System.Windows.Forms.Label();
            imgUsersNote = new System.Windows.Forms.PictureBox();
            lblUsersNote = new System.Windows.Forms.Label();
            rptUsers = new AxXtremeReportControl.AxReportControl();
            lblUsersInfo = new System.Windows.Forms.Label();
            imgUsers = new System.Windows.Forms.PictureBox();
            btnCancel = new System.Windows.Forms.Button();
            btnOK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)imgAlert).BeginInit();
            ((System.ComponentModel.ISupportInitialize)imgAlertMethods).BeginInit();
            ((System.ComponentModel.ISupportInitialize)imgOptions).BeginInit();
            tbPages.SuspendLayout();
            tpDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)imgSummaryEmail).BeginInit();
            ((System.ComponentModel.ISupportInitialize)imgDigestEmail).BeginInit();
            ((System.ComponentModel.ISupportInitialize)imgDirectEmail).BeginInit();
            ((System.ComponentModel.ISupportInitialize)imgDirectAlert).BeginInit();
            tpEvents.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)rptEvents).BeginInit();
            ((System.ComponentModel.ISupportInitialize)imgEvents).BeginInit();
            tpPolicies.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)rptPolicies).BeginInit();
            ((System.ComponentModel.ISupportInitialize)imgPoliciesNote).BeginInit();
            ((System.ComponentModel.ISupportInitialize)imgPolicies).BeginInit();
            tpUsers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)imgUsersNote).BeginInit();
            ((System.ComponentModel.ISupportInitialize)rptUsers).BeginInit();
            ((System.ComponentModel.ISupportInitialize)imgUsers).BeginInit();
            SuspendLayout();
            // 
            // lblInfo
            // 
            lblInfo.Location = new System.Drawing.Point(81, 8);
            lblInfo.Name = "lblInfo";
            lblInfo.Size = new System.Drawing.Size(286, 32);
            lblInfo.TabIndex = 0;
            lblInfo.Text = "info...";
            // 
            // imgAlert
            // 
            imgAlert.Location = new System.Drawing.Point(8, 8);
            imgAlert.Name = "imgAlert";
            imgAlert.Size = new System.Drawing.Size(32, 32);
            imgAlert.TabIndex = 14;
            imgAlert.TabStop = false;
            // 
            // txtName
            // 
            txtName.Location = new System.Drawing.Point(84, 48);
            txtName.MaxLength = 50;
            txtName.Name = "txtName";
            txtName.Size = new System.Drawing.Size(270, 20);
            txtName.TabIndex = 2;
            txtName.TextChanged += new System.EventHandler(txtName_TextChanged);
            // 
            // Label2
            // 
            Label2.AutoSize = true;
            Label2.Location = new System.Drawing.Point(12, 51);
            Label2.Name = "Label2";
            Label2.Size = new System.Drawing.Size(38, 13);
            Label2.TabIndex = 1;
            Label2.Text = "&Name:";
            // 
            // txtDescription
            // 
            txtDescription.Location = new System.Drawing.Point(84, 74);
            txtDescription.MaxLength = 250;
            txtDescription.Multiline = true;
            txtDescription.Name = "txtDescription";
            txtDescription.Size = new System.Drawing.Size(270, 45);
            txtDescription.TabIndex = 4;
            txtDescription.TextChanged += new System.EventHandler(txtName_TextChanged);
            // 
            // Label1
            // 
            Label1.AutoSize = true;
            Label1.Location = new System.Drawing.Point(12, 77);
            Label1.Name = "Label1";
            Label1.Size = new System.Drawing.Size(63, 13);
            Label1.TabIndex = 3;
            Label1.Text = "&Description:";
            // 
            // chkEnabled
            // 
            chkEnabled.AutoSize = true;
            chkEnabled.Checked = true;
            chkEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
            chkEnabled.Location = new System.Drawing.Point(84, 125);
            chkEnabled.Name = "chkEnabled";
            chkEnabled.Size = new System.Drawing.Size(65, 17);
            chkEnabled.TabIndex = 5;
            chkEnabled.Text = "Ena&bled";
            chkEnabled.UseVisualStyleBackColor = true;
            chkEnabled.CheckedChanged += new System.EventHandler(chkDirectAlert_CheckedChanged);
            // 
            // imgAlertMethods
            // 
            imgAlertMethods.Location = new System.Drawing.Point(8, 164);
            imgAlertMethods.Name = "imgAlertMethods";
            imgAlertMethods.Size = new System.Drawing.Size(32, 32);
            imgAlertMethods.TabIndex = 15;
            imgAlertMethods.TabStop = false;
            // 
            // lblAlertsInfo
            // 
            lblAlertsInfo.Location = new System.Drawing.Point(81, 164);
            lblAlertsInfo.Name = "lblAlertsInfo";
            lblAlertsInfo.Size = new System.Drawing.Size(280, 32);
            lblAlertsInfo.TabIndex = 6;
            lblAlertsInfo.Text = "info...";
            // 
            // lblOptionsInfo
            // 
            lblOptionsInfo.Location = new System.Drawing.Point(81, 272);
            lblOptionsInfo.Name = "lblOptionsInfo";
            lblOptionsInfo.Size = new System.Drawing.Size(280, 32);
            lblOptionsInfo.TabIndex = 11;
            lblOptionsInfo.Text = "info...";
            // 
            // imgOptions
            // 
            imgOptions.Location = new System.Drawing.Point(8, 272);
            imgOptions.Name = "imgOptions";
            imgOptions.Size = new System.Drawing.Size(32, 32);
            imgOptions.TabIndex = 15;
            imgOptions.TabStop = false;
            // 
            // tbPages
            // 
            tbPages.Controls.Add(tpDetails);
            tbPages.Controls.Add(tpEvents);
            tbPages.Controls.Add(tpPolicies);
            tbPages.Controls.Add(tpUsers);
            tbPages.Location = new System.Drawing.Point(8, 8);
            tbPages.Name = "tbPages";
            tbPages.SelectedIndex = 0;
            tbPages.Size = new System.Drawing.Size(382, 410);
            tbPages.TabIndex = 0;
            // 
            // tpDetails
            // 
            tpDetails.Controls.Add(Label3);
            tpDetails.Controls.Add(btnExpiry);
            tpDetails.Controls.Add(dtpExpiry);
            tpDetails.Controls.Add(lblExpiryInfo);
            tpDetails.Controls.Add(imgSummaryEmail);
            tpDetails.Controls.Add(imgDigestEmail);
            tpDetails.Controls.Add(imgDirectEmail);
            tpDetails.Controls.Add(chkSummaryEmail);
            tpDetails.Controls.Add(chkDirectEmail);
            tpDetails.Controls.Add(chkDigestEmail);
            tpDetails.Controls.Add(chkDirectAlert);
            tpDetails.Controls.Add(imgDirectAlert);
            tpDetails.Controls.Add(lblOptionsInfo);
            tpDetails.Controls.Add(Separator2);
            tpDetails.Controls.Add(imgOptions);
            tpDetails.Controls.Add(Label6);
            tpDetails.Controls.Add(lblAlertsInfo);
            tpDetails.Controls.Add(Label5);
            tpDetails.Controls.Add(imgAlertMethods);
            tpDetails.Controls.Add(Separator1);
            tpDetails.Controls.Add(chkEnabled);
            tpDetails.Controls.Add(imgAlert);
            tpDetails.Controls.Add(Label1);
            tpDetails.Controls.Add(lblInfo);
            tpDetails.Controls.Add(txtDescription);
            tpDetails.Controls.Add(txtName);
            tpDetails.Controls.Add(Label2);
            tpDetails.Location = new System.Drawing.Point(4, 22);
            tpDetails.Name = "tpDetails";
            tpDetails.Padding = new System.Windows.Forms.Padding(3);
            tpDetails.Size = new System.Drawing.Size(374, 384);
            tpDetails.TabIndex = 0;
            tpDetails.Text = "Details";
            tpDetails.UseVisualStyleBackColor = true;
            // 
            // Label3
            // 
            Label3.AutoSize = true;
            Label3.Location = new System.Drawing.Point(12, 316);
            Label3.Name = "Label3";
            Label3.Size = new System.Drawing.Size(38, 13);
            Label3.TabIndex = 12;
            Label3.Text = "&Expiry:";
            // 
            // btnExpiry
            // 
            btnExpiry.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            btnExpiry.Enabled = false;
            btnExpiry.Location = new System.Drawing.Point(238, 313);
            btnExpiry.Name = "btnExpiry";
            btnExpiry.Size = new System.Drawing.Size(22, 22);
            btnExpiry.TabIndex = 14;
            btnExpiry.UseVisualStyleBackColor = true;
            btnExpiry.Click += new System.EventHandler(btnExpiry_Click);
            // 
            // dtpExpiry
            // 
            dtpExpiry.Checked = false;
            dtpExpiry.CustomFormat = "dd-MMM-yyyy HH:mm:ss";
            dtpExpiry.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            dtpExpiry.Location = new System.Drawing.Point(84, 314);
            dtpExpiry.Name = "dtpExpiry";
            dtpExpiry.ShowCheckBox = true;
            dtpExpiry.ShowUpDown = true;
            dtpExpiry.Size = new System.Drawing.Size(152, 20);
            dtpExpiry.TabIndex = 13;
            dtpExpiry.ValueChanged += new System.EventHandler(dtpExpiry_ValueChanged);
            dtpExpiry.MouseWheel += new System.Windows.Forms.MouseEventHandler(dtpExpiry_MouseWheel);
            // 
            // lblExpiryInfo
            // 
            lblExpiryInfo.Location = new System.Drawing.Point(81, 337);
            lblExpiryInfo.Name = "lblExpiryInfo";
            lblExpiryInfo.Size = new System.Drawing.Size(280, 40);
            lblExpiryInfo.TabIndex = 32;
            lblExpiryInfo.Text = "info...";
            // 
            // imgSummaryEmail
            // 
            imgSummaryEmail.Location = new System.Drawing.Point(203, 230);
            imgSummaryEmail.Name = "imgSummaryEmail";
            imgSummaryEmail.Size = new System.Drawing.Size(16, 16);
            imgSummaryEmail.TabIndex = 31;
            imgSummaryEmail.TabStop = false;
            // 
            // imgDigestEmail
            // 
            imgDigestEmail.Location = new System.Drawing.Point(84, 230);
            imgDigestEmail.Name = "imgDigestEmail";
            imgDigestEmail.Size = new System.Drawing.Size(16, 16);
            imgDigestEmail.TabIndex = 30;
            imgDigestEmail.TabStop = false;
            // 
            // imgDirectEmail
            // 
            imgDirectEmail.Location = new System.Drawing.Point(203, 207);
            imgDirectEmail.Name = "imgDirectEmail";
            imgDirectEmail.Size = new System.Drawing.Size(16, 16);
            imgDirectEmail.TabIndex = 29;
            imgDirectEmail.TabStop = false;
            // 
            // chkSummaryEmail
            // 
            chkSummaryEmail.AutoSize = true;
            chkSummaryEmail.Location = new System.Drawing.Point(225, 230);
            chkSummaryEmail.Name = "chkSummaryEmail";
            chkSummaryEmail.Size = new System.Drawing.Size(76, 17);
            chkSummaryEmail.TabIndex = 10;
            chkSummaryEmail.Text = "Daily email";
            chkSummaryEmail.UseVisualStyleBackColor = true;
            chkSummaryEmail.CheckedChanged += new System.EventHandler(chkDirectAlert_CheckedChanged);
            // 
            // chkDirectEmail
            // 
            chkDirectEmail.AutoSize = true;
            chkDirectEmail.Location = new System.Drawing.Point(225, 207);
            chkDirectEmail.Name = "chkDirectEmail";
            chkDirectEmail.Size = new System.Drawing.Size(81, 17);
            chkDirectEmail.TabIndex = 8;
            chkDirectEmail.Text = "Direct email";
            chkDirectEmail.UseVisualStyleBackColor = true;
            chkDirectEmail.CheckedChanged += new System.EventHandler(chkDirectAlert_CheckedChanged);
            // 
            // chkDigestEmail
            // 
            chkDigestEmail.AutoSize = true;
            chkDigestEmail.Location = new System.Drawing.Point(106, 230);
            chkDigestEmail.Name = "chkDigestEmail";
            chkDigestEmail.Size = new System.Drawing.Size(83, 17);
            chkDigestEmail.TabIndex = 9;
            chkDigestEmail.Text = "Hourly email";
            chkDigestEmail.UseVisualStyleBackColor = true;
            chkDigestEmail.CheckedChanged += new System.EventHandler(chkDirectAlert_CheckedChanged);
            // 
            // chkDirectAlert
            // 
            chkDirectAlert.AutoSize = true;
            chkDirectAlert.Location = new System.Drawing.Point(106, 207);
            chkDirectAlert.Name = "chkDirectAlert";
            chkDirectAlert.Size = new System.Drawing.Size(77, 17);
            chkDirectAlert.TabIndex = 7;
            chkDirectAlert.Text = "Direct alert";
            chkDirectAlert.UseVisualStyleBackColor = true;
            chkDirectAlert.CheckedChanged += new System.EventHandler(chkDirectAlert_CheckedChanged);
            // 
            // imgDirectAlert
            // 
            imgDirectAlert.Location = new System.Drawing.Point(84, 207);
            imgDirectAlert.Name = "imgDirectAlert";
            imgDirectAlert.Size = new System.Drawing.Size(16, 16);
            imgDirectAlert.TabIndex = 24;
            imgDirectAlert.TabStop = false;
            // 
            // Separator2
            // 
            Separator2.Location = new System.Drawing.Point(56, 260);
            Separator2.Name = "Separator2";
            Separator2.Size = new System.Drawing.Size(305, 2);
            Separator2.TabIndex = 23;
            // 
            // Label6
            // 
            Label6.AutoSize = true;
            Label6.Location = new System.Drawing.Point(5, 253);
            Label6.Name = "Label6";
            Label6.Size = new System.Drawing.Size(43, 13);
            Label6.TabIndex = 22;
            Label6.Text = "Options";
            // 
            // Label5
            // 
            Label5.AutoSize = true;
            Label5.Location = new System.Drawing.Point(5, 146);
            Label5.Name = "Label5";
            Label5.Size = new System.Drawing.Size(33, 13);
            Label5.TabIndex = 6;
            Label5.Text = "&Alerts";
            // 
            // Separator1
            // 
            Separator1.Location = new System.Drawing.Point(46, 153);
            Separator1.Name = "Separator1";
            Separator1.Size = new System.Drawing.Size(315, 2);
            Separator1.TabIndex = 7;
            // 
            // tpEvents
            // 
            tpEvents.Controls.Add(rptEvents);
            tpEvents.Controls.Add(btnEvents);
            tpEvents.Controls.Add(imgEvents);
            tpEvents.Controls.Add(lblEventsInfo);
            tpEvents.Location = new System.Drawing.Point(4, 22);
            tpEvents.Name = "tpEvents";
            tpEvents.Padding = new System.Windows.Forms.Padding(3);
            tpEvents.Size = new System.Drawing.Size(374, 384);
            tpEvents.TabIndex = 1;
            tpEvents.Text = "Events";
            tpEvents.UseVisualStyleBackColor = true;
            // 
            // rptEvents
            // 
            rptEvents.Location = new System.Drawing.Point(8, 48);
            rptEvents.Name = "rptEvents";
            rptEvents.OcxState = (System.Windows.Forms.AxHost.State)resources.GetObject("rptEvents.OcxState");
            rptEvents.Size = new System.Drawing.Size(357, 261);
            rptEvents.TabIndex = 1;
            rptEvents.KeyDownEvent += new AxXtremeReportControl._DReportControlEvents_KeyDownEventHandler(rptEvents_KeyDownEvent);
            // 
            // btnEvents
            // 
            btnEvents.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnEvents.Location = new System.Drawing.Point(200, 315);
            btnEvents.Name = "btnEvents";
            btnEvents.Size = new System.Drawing.Size(165, 24);
            btnEvents.TabIndex = 2;
            btnEvents.Text = "  Add/Remove &Events...";
            btnEvents.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btnEvents.UseVisualStyleBackColor = true;
            btnEvents.Click += new System.EventHandler(btnEvents_Click);
            // 
            // imgEvents
            // 
            imgEvents.Location = new System.Drawing.Point(8, 8);
            imgEvents.Name = "imgEvents";
            imgEvents.Size = new System.Drawing.Size(32, 32);
            imgEvents.TabIndex = 16;
            imgEvents.TabStop = false;
            // 
            // lblEventsInfo
            // 
            lblEventsInfo.Location = new System.Drawing.Point(81, 8);
            lblEventsInfo.Name = "lblEventsInfo";
            lblEventsInfo.Size = new System.Drawing.Size(280, 32);
            lblEventsInfo.TabIndex = 0;
            lblEventsInfo.Text = "info...";
            // 
            // tpPolicies
            // 
            tpPolicies.Controls.Add(rptPolicies);
            tpPolicies.Controls.Add(imgPoliciesNote);
            tpPolicies.Controls.Add(lblPoliciesNote);
            tpPolicies.Controls.Add(btnPolicies);
            tpPolicies.Controls.Add(imgPolicies);
            tpPolicies.Controls.Add(lblPoliciesInfo);
            tpPolicies.Location = new System.Drawing.Point(4, 22);
            tpPolicies.Name = "tpPolicies";
            tpPolicies.Size = new System.Drawing.Size(374, 384);
            tpPolicies.TabIndex = 2;
            tpPolicies.Text = "Policies";
            tpPolicies.UseVisualStyleBackColor = true;
            // 
            // rptPolicies
            // 
            rptPolicies.Location = new System.Drawing.Point(8, 48);
            rptPolicies.Name = "rptPolicies";
            rptPolicies.OcxState = (System.Windows.Forms.AxHost.State)resources.GetObject("rptPolicies.OcxState");
            rptPolicies.Size = new System.Drawing.Size(357, 261);
            rptPolicies.TabIndex = 1;
            rptPolicies.KeyDownEvent += new AxXtremeReportControl._DReportControlEvents_KeyDownEventHandler(rptPolicies_KeyDownEvent);
            // 
            // imgPoliciesNote
            // 
            imgPoliciesNote.Location = new System.Drawing.Point(8, 348);
            imgPoliciesNote.Name = "imgPoliciesNote";
            imgPoliciesNote.Size = new System.Drawing.Size(16, 16);
            imgPoliciesNote.TabIndex = 25;
            imgPoliciesNote.TabStop = false;
            // 
            // lblPoliciesNote
            // 
            lblPoliciesNote.Location = new System.Drawing.Point(30, 348);
            lblPoliciesNote.Name = "lblPoliciesNote";
            lblPoliciesNote.Size = new System.Drawing.Size(335, 32);
            lblPoliciesNote.TabIndex = 19;
            lblPoliciesNote.Text = "info...";
            // 
            // btnPolicies
            // 
            btnPolicies.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnPolicies.Location = new System.Drawing.Point(200, 315);
            btnPolicies.Name = "btnPolicies";
            btnPolicies.Size = new System.Drawing.Size(165, 24);
            btnPolicies.TabIndex = 2;
            btnPolicies.Text = "  Add/Remove &Policies...";
            btnPolicies.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btnPolicies.UseVisualStyleBackColor = true;
            btnPolicies.Click += new System.EventHandler(btnPolicies_Click);
            // 
            // imgPolicies
            // 
            imgPolicies.Location = new System.Drawing.Point(8, 8);
            imgPolicies.Name = "imgPolicies";
            imgPolicies.Size = new System.Drawing.Size(32, 32);
            imgPolicies.TabIndex = 18;
            imgPolicies.TabStop = false;
            // 
            // lblPoliciesInfo
            // 
            lblPoliciesInfo.Location = new System.Drawing.Point(81, 8);
            lblPoliciesInfo.Name = "lblPoliciesInfo";
            lblPoliciesInfo.Size = new System.Drawing.Size(280, 32);
            lblPoliciesInfo.TabIndex = 0;
            lblPoliciesInfo.Text = "info...";
            // 
            // tpUsers
            // 
            tpUsers.Controls.Add(lblStatistics);
            tpUsers.Controls.Add(imgUsersNote);
            tpUsers.Controls.Add(lblUsersNote);
            tpUsers.Controls.Add(rptUsers);
            tpUsers.Controls.Add(lblUsersInfo);
            tpUsers.Controls.Add(imgUsers);
            tpUsers.Location = new System.Drawing.Point(4, 22);
            tpUsers.Name = "tpUsers";
            tpUsers.Padding = new System.Windows.Forms.Padding(3);
            tpUsers.Size = new System.Drawing.Size(374, 384);
            tpUsers.TabIndex = 3;
            tpUsers.Text = "Users";
            tpUsers.UseVisualStyleBackColor = true;
            // 
            // lblStatistics
            // 
            lblStatistics.AutoSize = true;
            lblStatistics.Location = new System.Drawing.Point(5, 314);
            lblStatistics.Name = "lblStatistics";
            lblStatistics.Size = new System.Drawing.Size(56, 13);
            lblStatistics.TabIndex = 28;
            lblStatistics.Text = "statistics...";
            // 
            // imgUsersNote
            // 
            imgUsersNote.Location = new System.Drawing.Point(8, 348);
            imgUsersNote.Name = "imgUsersNote";
            imgUsersNote.Size = new System.Drawing.Size(16, 16);
            imgUsersNote.TabIndex = 27;
            imgUsersNote.TabStop = false;
            // 
            // lblUsersNote
            // 
            lblUsersNote.Location = new System.Drawing.Point(30, 348);
            lblUsersNote.Name = "lblUsersNote";
            lblUsersNote.Size = new System.Drawing.Size(335, 32);
            lblUsersNote.TabIndex = 26;
            lblUsersNote.Text = "info...";
            // 
            // rptUsers
            // 
            rptUsers.Location = new System.Drawing.Point(8, 48);
            rptUsers.Name = "rptUsers";
            rptUsers.OcxState = (System.Windows.Forms.AxHost.State)resources.GetObject("rptUsers.OcxState");
            rptUsers.Size = new System.Drawing.Size(357, 261);
            rptUsers.TabIndex = 21;
            rptUsers.KeyDownEvent += new AxXtremeReportControl._DReportControlEvents_KeyDownEventHandler(rptUsers_KeyDownEvent);
            rptUsers.MouseDownEvent += new AxXtremeReportControl._DReportControlEvents_MouseDownEventHandler(rptUsers_MouseDownEvent);
            // 
            // lblUsersInfo
            // 
            lblUsersInfo.Location = new System.Drawing.Point(81, 8);
            lblUsersInfo.Name = "lblUsersInfo";
            lblUsersInfo.Size = new System.Drawing.Size(280, 32);
            lblUsersInfo.TabIndex = 20;
            lblUsersInfo.Text = "info...";
            // 
            // imgUsers
            // 
            imgUsers.Location = new System.Drawing.Point(8, 8);
            imgUsers.Name = "imgUsers";
            imgUsers.Size = new System.Drawing.Size(32, 32);
            imgUsers.TabIndex = 19;
            imgUsers.TabStop = false;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(310, 424);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(80, 24);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            btnOK.Enabled = false;
            btnOK.Location = new System.Drawing.Point(224, 424);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(80, 24);
            btnOK.TabIndex = 1;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new System.EventHandler(btnOK_Click);
            // 
            // frmAlertGroup
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(397, 456);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(tbPages);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmAlertGroup";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Alert Group";
            FormClosed += new System.Windows.Forms.FormClosedEventHandler(frmAlertGroup_FormClosed);
            Load += new System.EventHandler(frmAlertGroup_Load);
            ((System.ComponentModel.ISupportInitialize)imgAlert).EndInit();
            ((System.ComponentModel.ISupportInitialize)imgAlertMethods).EndInit();
            ((System.ComponentModel.ISupportInitialize)imgOptions).EndInit();
            tbPages.ResumeLayout(false);
            tpDetails.ResumeLayout(false);
            tpDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)imgSummaryEmail).EndInit();
            ((System.ComponentModel.ISupportInitialize)imgDigestEmail).EndInit();
            ((System.ComponentModel.ISupportInitialize)imgDirectEmail).EndInit();
            ((System.ComponentModel.ISupportInitialize)imgDirectAlert).EndInit();
            tpEvents.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)rptEvents).EndInit();
            ((System.ComponentModel.ISupportInitialize)imgEvents).EndInit();
            tpPolicies.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)rptPolicies).EndInit();
            ((System.ComponentModel.ISupportInitialize)imgPoliciesNote).EndInit();
            ((System.ComponentModel.ISupportInitialize)imgPolicies).EndInit();
            tpUsers.ResumeLayout(false);
            tpUsers.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)imgUsersNote).EndInit();
            ((System.ComponentModel.ISupportInitialize)rptUsers).EndInit();
            ((System.ComponentModel.ISupportInitialize)imgUsers).EndInit();
            ResumeLayout(false);
        }
    }
}
