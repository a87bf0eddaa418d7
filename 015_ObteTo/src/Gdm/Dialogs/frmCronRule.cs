/*
 * Runs a modal dialog for building a seven-field cron expression (second, minute, hour, day,
 * month, weekday, year) either by typing it or by clicking through per-field task-panel groups.
 * One shared CronRule object is the model. The rule text box, the preset list and seven
 * CronPartHandler instances all read and write it. When the text box or preset list has focus,
 * typed text is parsed into the rule. When a handler changes the rule, it writes the rule string
 * back into the text box unless that box has focus. Each text change then refreshes every group
 * caption and the next-run preview. Two flags, _SuppressEvents and each handler's SuppressFocus,
 * stop control events from writing back into the rule, and stop focus jumping, while controls are
 * being repopulated programmatically.
 */
namespace ObteTo.Gdm.Dialogs;

using System;
using System.Collections.Generic;
using System.Linq;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using Ixbetia.WinACL;

/// <summary>
/// The form owns a single set of editing controls (type combo, value grid, increment and week
/// panels) that every part handler shares. Only the handler in _ActivePart drives them at any
/// moment.
/// </summary>
internal class frmCronRule : System.Windows.Forms.Form
{
    /// <summary>
    /// The constructor takes a callback from the manager at construction time and builds the shared
    /// rule before any control exists. Handlers are attached later, in Load, because they need the
    /// task panel groups.
    /// </summary>
    public frmCronRule(CommonDialogs manager, string ruleString, CronRuleOption options)
    {
        InitializeComponent();
        _MngRef = manager;
        _Callback = manager.AcquireCallback();
        // Null, empty or all-whitespace input falls back to "0 0 0 * * ? *". Other input is
        // trimmed, so " 0 5 * * * ? * " is stored as "0 5 * * * ? *".
        _RuleString = string.IsNullOrEmpty(ruleString) || ruleString.Trim().Length == 0 ? "0 0 0 * * ? *" : ruleString.Trim();
        _Rule = new CronRule(this._RuleString, options);
        // The initial editing mode comes from whether CronRule reports that the starting string
        // can be normalized. While _UserMode is false, leaving the text box replaces its text with
        // the rule's own RuleString.
        _UserMode = CronRule.CanNormalize(this._RuleString);
    }

    /// <summary>
    /// The manager that supplied the callback. OK writes the chosen rule back to it through
    /// SelCronRule, and Report raises its report event.
    /// </summary>
    private readonly CommonDialogs _MngRef;
    /// <summary>
    /// An optional hook consulted on OK. It can cancel the close or take over handling the result.
    /// </summary>
    private readonly Ixbetia.WinACL.DialogActionEventHandler _Callback;
    /// <summary>
    /// The trimmed starting text. It is reapplied to txtRule at the end of Load.
    /// </summary>
    private readonly string _RuleString;
    /// <summary>
    /// The single rule instance shared by reference with every part handler, so an edit made
    /// through any group is immediately visible to the others.
    /// </summary>
    private readonly CronRule _Rule;

    /// <summary>
    /// The handler whose group is currently expanded. It is null until the first GroupExpanded
    /// event, which is why the forwarding event handlers use null-conditional calls.
    /// </summary>
    private CronPartHandler _ActivePart;
    /// <summary>
    /// Maps each rule part to its handler. Task panel group ids are the integer values of the same
    /// enum, so a group id can be cast back to a key.
    /// </summary>
    private readonly Dictionary<CronRulePart, CronPartHandler> _Parts = [];
    /// <summary>
    /// While true, the grid, week, increment and type-list event handlers return without touching
    /// the rule. It is set around programmatic resets so that repopulating controls does not
    /// rewrite the expression.
    /// </summary>
    private bool _SuppressEvents;
    /// <summary>
    /// True when the text box content should be kept as typed. It becomes false after a preset is
    /// chosen, so leaving the box reformats the text to RuleString.
    /// </summary>
    private bool _UserMode;
    private System.ComponentModel.IContainer components;

    internal System.Windows.Forms.GroupBox gbDetails;
    internal System.Windows.Forms.PictureBox pbRule;
    internal System.Windows.Forms.Label lblInfo;
    internal System.Windows.Forms.Panel pnlIncrement;
    internal System.Windows.Forms.Panel pnlWeek;
    internal System.Windows.Forms.Label Label1;
    internal System.Windows.Forms.Label Label2;
    internal System.Windows.Forms.Label Label3;
    internal System.Windows.Forms.Label Label4;
    internal System.Windows.Forms.Label Label5;
    internal System.Windows.Forms.Label Label6;
    internal System.Windows.Forms.Label Label9;
    internal System.Windows.Forms.TextBox txtResult;
    internal System.Windows.Forms.ComboBox cmbPreset;
    internal AxXtremeTaskPanel.AxTaskPanel TskPnl;
    internal System.Windows.Forms.Panel pnlCtl;
    internal System.Windows.Forms.DataGridView DataGrid;
    internal System.Windows.Forms.ComboBox cmbType;
    internal System.Windows.Forms.NumericUpDown udStart;
    internal System.Windows.Forms.NumericUpDown udStep;
    internal System.Windows.Forms.DomainUpDown udWeek;
    internal System.Windows.Forms.TextBox txtRule;
    internal System.Windows.Forms.Button btnOK;
    internal System.Windows.Forms.Button btnReport;
    internal System.Windows.Forms.Button btnCancel;

    /// <summary>
    /// Standard designer disposal. Designer components are released only on explicit disposal, and
    /// base disposal runs even if that throws.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        try
        {
            if (disposing && components is not null)
                components.Dispose();
        }
        finally
        {
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Builds the control tree and wires every event handler. Load later overrides several of these
    /// settings (panel size, grid styling, week panel position).
    /// </summary>
    private void InitializeComponent()
    {
        var headerStyle = new System.Windows.Forms.DataGridViewCellStyle();
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCronRule));
        this.gbDetails = new System.Windows.Forms.GroupBox();
        this.Label9 = new System.Windows.Forms.Label();
        this.cmbPreset = new System.Windows.Forms.ComboBox();
        this.pnlCtl = new System.Windows.Forms.Panel();
        this.pnlWeek = new System.Windows.Forms.Panel();
        this.udWeek = new System.Windows.Forms.DomainUpDown();
        this.Label5 = new System.Windows.Forms.Label();
        this.pnlIncrement = new System.Windows.Forms.Panel();
        this.Label4 = new System.Windows.Forms.Label();
        this.udStep = new System.Windows.Forms.NumericUpDown();
        this.udStart = new System.Windows.Forms.NumericUpDown();
        this.Label3 = new System.Windows.Forms.Label();
        this.cmbType = new System.Windows.Forms.ComboBox();
        this.DataGrid = new System.Windows.Forms.DataGridView();
        this.Label6 = new System.Windows.Forms.Label();
        this.Label2 = new System.Windows.Forms.Label();
        this.txtResult = new System.Windows.Forms.TextBox();
        this.txtRule = new System.Windows.Forms.TextBox();
        this.Label1 = new System.Windows.Forms.Label();
        this.lblInfo = new System.Windows.Forms.Label();
        this.pbRule = new System.Windows.Forms.PictureBox();
        this.TskPnl = new AxXtremeTaskPanel.AxTaskPanel();
        this.btnOK = new System.Windows.Forms.Button();
        this.btnCancel = new System.Windows.Forms.Button();
        this.btnReport = new System.Windows.Forms.Button();
        this.gbDetails.SuspendLayout();
        this.pnlCtl.SuspendLayout();
        this.pnlWeek.SuspendLayout();
        this.pnlIncrement.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)this.udStep).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this.udStart).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this.DataGrid).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this.pbRule).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this.TskPnl).BeginInit();
        this.SuspendLayout();
        //
        // gbDetails
        //
        this.gbDetails.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.gbDetails.Controls.Add(this.Label9);
        this.gbDetails.Controls.Add(this.cmbPreset);
        this.gbDetails.Controls.Add(this.pnlCtl);
        this.gbDetails.Controls.Add(this.Label6);
        this.gbDetails.Controls.Add(this.Label2);
        this.gbDetails.Controls.Add(this.txtResult);
        this.gbDetails.Controls.Add(this.txtRule);
        this.gbDetails.Controls.Add(this.Label1);
        this.gbDetails.Controls.Add(this.lblInfo);
        this.gbDetails.Controls.Add(this.pbRule);
        this.gbDetails.Controls.Add(this.TskPnl);
        this.gbDetails.Location = new System.Drawing.Point(8, 8);
        this.gbDetails.Name = "gbDetails";
        this.gbDetails.Size = new System.Drawing.Size(578, 415);
        this.gbDetails.TabIndex = 0;
        this.gbDetails.TabStop = false;
        this.gbDetails.Text = "Details";
        //
        // Label9
        //
        this.Label9.AutoSize = true;
        this.Label9.Location = new System.Drawing.Point(12, 63);
        this.Label9.Name = "Label9";
        this.Label9.Size = new System.Drawing.Size(64, 13);
        this.Label9.TabIndex = 1;
        this.Label9.Text = "&Pre-defined:";
        //
        // cmbPreset
        //
        this.cmbPreset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cmbPreset.FormattingEnabled = true;
        this.cmbPreset.Location = new System.Drawing.Point(96, 60);
        this.cmbPreset.Name = "cmbPreset";
        this.cmbPreset.Size = new System.Drawing.Size(469, 21);
        this.cmbPreset.TabIndex = 2;
        this.cmbPreset.SelectedIndexChanged += new System.EventHandler(this.cmbPreset_SelectedIndexChanged);
        //
        // pnlCtl
        //
        this.pnlCtl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.pnlCtl.BackColor = System.Drawing.SystemColors.Window;
        this.pnlCtl.Controls.Add(this.pnlWeek);
        this.pnlCtl.Controls.Add(this.pnlIncrement);
        this.pnlCtl.Controls.Add(this.cmbType);
        this.pnlCtl.Controls.Add(this.DataGrid);
        this.pnlCtl.Location = new System.Drawing.Point(100, 110);
        this.pnlCtl.Name = "pnlCtl";
        this.pnlCtl.Size = new System.Drawing.Size(460, 126);
        this.pnlCtl.TabIndex = 5;
        this.pnlCtl.Leave += new System.EventHandler(this.pnlCtl_Leave);
        //
        // pnlWeek
        //
        this.pnlWeek.Controls.Add(this.udWeek);
        this.pnlWeek.Controls.Add(this.Label5);
        this.pnlWeek.Location = new System.Drawing.Point(3, 94);
        this.pnlWeek.Name = "pnlWeek";
        this.pnlWeek.Size = new System.Drawing.Size(124, 26);
        this.pnlWeek.TabIndex = 2;
        this.pnlWeek.Visible = false;
        //
        // udWeek
        //
        this.udWeek.BackColor = System.Drawing.SystemColors.Window;
        this.udWeek.Font = new System.Drawing.Font("Tahoma", 8.25f);
        this.udWeek.Location = new System.Drawing.Point(46, 3);
        this.udWeek.Name = "udWeek";
        this.udWeek.ReadOnly = true;
        this.udWeek.Size = new System.Drawing.Size(75, 21);
        this.udWeek.TabIndex = 1;
        this.udWeek.Text = "udWeek";
        this.udWeek.SelectedItemChanged += new System.EventHandler(this.udWeek_SelectedItemChanged);
        this.udWeek.TextChanged += new System.EventHandler(this.udWeek_SelectedItemChanged);
        //
        // Label5
        //
        this.Label5.AutoSize = true;
        this.Label5.Location = new System.Drawing.Point(3, 5);
        this.Label5.Name = "Label5";
        this.Label5.Size = new System.Drawing.Size(39, 13);
        this.Label5.TabIndex = 0;
        this.Label5.Text = "Week:";
        //
        // pnlIncrement
        //
        this.pnlIncrement.Controls.Add(this.Label4);
        this.pnlIncrement.Controls.Add(this.udStep);
        this.pnlIncrement.Controls.Add(this.udStart);
        this.pnlIncrement.Controls.Add(this.Label3);
        this.pnlIncrement.Location = new System.Drawing.Point(236, 0);
        this.pnlIncrement.Name = "pnlIncrement";
        this.pnlIncrement.Size = new System.Drawing.Size(186, 26);
        this.pnlIncrement.TabIndex = 1;
        this.pnlIncrement.Visible = false;
        //
        // Label4
        //
        this.Label4.AutoSize = true;
        this.Label4.Location = new System.Drawing.Point(96, 5);
        this.Label4.Name = "Label4";
        this.Label4.Size = new System.Drawing.Size(32, 13);
        this.Label4.TabIndex = 2;
        this.Label4.Text = "Step:";
        //
        // udStep
        //
        this.udStep.Font = new System.Drawing.Font("Tahoma", 8.25f);
        this.udStep.Location = new System.Drawing.Point(132, 3);
        this.udStep.Name = "udStep";
        this.udStep.Size = new System.Drawing.Size(50, 21);
        this.udStep.TabIndex = 3;
        this.udStep.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        this.udStep.TextChanged += new System.EventHandler(this.udStart_ValueChanged);
        this.udStep.ValueChanged += new System.EventHandler(this.udStart_ValueChanged);
        //
        // udStart
        //
        this.udStart.Font = new System.Drawing.Font("Tahoma", 8.25f);
        this.udStart.Location = new System.Drawing.Point(40, 3);
        this.udStart.Name = "udStart";
        this.udStart.Size = new System.Drawing.Size(50, 21);
        this.udStart.TabIndex = 1;
        this.udStart.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        this.udStart.TextChanged += new System.EventHandler(this.udStart_ValueChanged);
        this.udStart.ValueChanged += new System.EventHandler(this.udStart_ValueChanged);
        //
        // Label3
        //
        this.Label3.AutoSize = true;
        this.Label3.Location = new System.Drawing.Point(3, 5);
        this.Label3.Name = "Label3";
        this.Label3.Size = new System.Drawing.Size(32, 13);
        this.Label3.TabIndex = 0;
        this.Label3.Text = "Start:";
        //
        // cmbType
        //
        this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cmbType.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        this.cmbType.FormattingEnabled = true;
        this.cmbType.Location = new System.Drawing.Point(3, 3);
        this.cmbType.Name = "cmbType";
        this.cmbType.Size = new System.Drawing.Size(230, 21);
        this.cmbType.TabIndex = 0;
        this.cmbType.SelectedIndexChanged += new System.EventHandler(this.cmbType_SelectedIndexChanged);
        //
        // DataGrid
        //
        this.DataGrid.BackgroundColor = System.Drawing.SystemColors.Window;
        this.DataGrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        headerStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        headerStyle.BackColor = System.Drawing.SystemColors.Control;
        headerStyle.ForeColor = System.Drawing.SystemColors.WindowText;
        headerStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        headerStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        headerStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        this.DataGrid.ColumnHeadersDefaultCellStyle = headerStyle;
        this.DataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.DataGrid.Location = new System.Drawing.Point(3, 30);
        this.DataGrid.Name = "DataGrid";
        this.DataGrid.ScrollBars = System.Windows.Forms.ScrollBars.None;
        this.DataGrid.Size = new System.Drawing.Size(454, 58);
        this.DataGrid.TabIndex = 3;
        this.DataGrid.SelectionChanged += new System.EventHandler(this.DataGrid_SelectionChanged);
        //
        // Label6
        //
        this.Label6.AutoSize = true;
        this.Label6.Location = new System.Drawing.Point(12, 89);
        this.Label6.Name = "Label6";
        this.Label6.Size = new System.Drawing.Size(69, 13);
        this.Label6.TabIndex = 3;
        this.Label6.Text = "&Components:";
        //
        // Label2
        //
        this.Label2.AutoSize = true;
        this.Label2.Location = new System.Drawing.Point(12, 358);
        this.Label2.Name = "Label2";
        this.Label2.Size = new System.Drawing.Size(40, 13);
        this.Label2.TabIndex = 8;
        this.Label2.Text = "Result:";
        //
        // txtResult
        //
        this.txtResult.BackColor = System.Drawing.SystemColors.Window;
        this.txtResult.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        this.txtResult.ForeColor = System.Drawing.SystemColors.WindowText;
        this.txtResult.Location = new System.Drawing.Point(96, 355);
        this.txtResult.Multiline = true;
        this.txtResult.Name = "txtResult";
        this.txtResult.ReadOnly = true;
        this.txtResult.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        this.txtResult.Size = new System.Drawing.Size(469, 48);
        this.txtResult.TabIndex = 9;
        this.txtResult.TabStop = false;
        //
        // txtRule
        //
        this.txtRule.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        this.txtRule.Location = new System.Drawing.Point(96, 330);
        this.txtRule.Name = "txtRule";
        this.txtRule.Size = new System.Drawing.Size(469, 21);
        this.txtRule.TabIndex = 7;
        this.txtRule.TextChanged += new System.EventHandler(this.txtRule_TextChanged);
        this.txtRule.GotFocus += new System.EventHandler(this.txtRule_GotFocus);
        this.txtRule.LostFocus += new System.EventHandler(this.txtRule_LostFocus);
        //
        // Label1
        //
        this.Label1.AutoSize = true;
        this.Label1.Location = new System.Drawing.Point(12, 333);
        this.Label1.Name = "Label1";
        this.Label1.Size = new System.Drawing.Size(32, 13);
        this.Label1.TabIndex = 6;
        this.Label1.Text = "&Rule:";
        //
        // lblInfo
        //
        this.lblInfo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.lblInfo.Location = new System.Drawing.Point(96, 21);
        this.lblInfo.Name = "lblInfo";
        this.lblInfo.Size = new System.Drawing.Size(469, 32);
        this.lblInfo.TabIndex = 0;
        this.lblInfo.Text = "info...";
        //
        // pbRule
        //
        this.pbRule.Location = new System.Drawing.Point(12, 21);
        this.pbRule.Name = "pbRule";
        this.pbRule.Size = new System.Drawing.Size(32, 32);
        this.pbRule.TabIndex = 26;
        this.pbRule.TabStop = false;
        //
        // TskPnl
        //
        this.TskPnl.Location = new System.Drawing.Point(96, 85);
        this.TskPnl.Name = "TskPnl";
        this.TskPnl.OcxState = (System.Windows.Forms.AxHost.State)resources.GetObject("TskPnl.OcxState");
        this.TskPnl.Size = new System.Drawing.Size(469, 241);
        this.TskPnl.TabIndex = 4;
        this.TskPnl.GroupExpanded += new AxXtremeTaskPanel._DTaskPanelEvents_GroupExpandedEventHandler(this.TskPnl_GroupExpanded);
        //
        // btnOK
        //
        this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.btnOK.Location = new System.Drawing.Point(420, 429);
        this.btnOK.Name = "btnOK";
        this.btnOK.Size = new System.Drawing.Size(80, 24);
        this.btnOK.TabIndex = 1;
        this.btnOK.Text = "OK";
        this.btnOK.UseVisualStyleBackColor = true;
        this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
        //
        // btnCancel
        //
        this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnCancel.Location = new System.Drawing.Point(506, 429);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new System.Drawing.Size(80, 24);
        this.btnCancel.TabIndex = 2;
        this.btnCancel.Text = "Cancel";
        this.btnCancel.UseVisualStyleBackColor = true;
        //
        // btnReport
        //
        this.btnReport.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.btnReport.Location = new System.Drawing.Point(8, 429);
        this.btnReport.Name = "btnReport";
        this.btnReport.Size = new System.Drawing.Size(80, 24);
        this.btnReport.TabIndex = 3;
        this.btnReport.Text = "Report...";
        this.btnReport.UseVisualStyleBackColor = true;
        this.btnReport.Click += new System.EventHandler(this.btnReport_Click);
        //
        // frmCronRule
        //
        this.AcceptButton = this.btnOK;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.btnCancel;
        this.ClientSize = new System.Drawing.Size(594, 460);
        this.Controls.Add(this.btnReport);
        this.Controls.Add(this.btnOK);
        this.Controls.Add(this.btnCancel);
        this.Controls.Add(this.gbDetails);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "frmCronRule";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Cron Expression";
        this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmCronRule_FormClosed);
        this.Load += new System.EventHandler(this.frmCronRule_Load);
        this.gbDetails.ResumeLayout(false);
        this.gbDetails.PerformLayout();
        this.pnlCtl.ResumeLayout(false);
        this.pnlWeek.ResumeLayout(false);
        this.pnlWeek.PerformLayout();
        this.pnlIncrement.ResumeLayout(false);
        this.pnlIncrement.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)this.udStep).EndInit();
        ((System.ComponentModel.ISupportInitialize)this.udStart).EndInit();
        ((System.ComponentModel.ISupportInitialize)this.DataGrid).EndInit();
        ((System.ComponentModel.ISupportInitialize)this.pbRule).EndInit();
        ((System.ComponentModel.ISupportInitialize)this.TskPnl).EndInit();
        this.ResumeLayout(false);
    }

    /// <summary>
    /// OK hands the current text to the optional callback first. Only when no callback exists, or
    /// the callback neither cancels nor handles the result, does the dialog store the rule and
    /// close with DialogResult.OK.
    /// </summary>
    private void btnOK_Click(object sender, EventArgs e)
    {
        if (_Callback is not null)
        {
            // The event arguments carry the raw text box content, not the normalized rule string,
            // so the callback sees exactly what is displayed.
            var args = new Ixbetia.WinACL.DialogActionEventArgs(Ixbetia.WinACL.DialogAction.Proceed, txtRule.Text);
            _Callback(this, args);
            // A cancelled action leaves the dialog open with nothing stored.
            if (args.Cancel)
                return;

            // A handled action closes the dialog with DialogResult.None and skips writing
            // SelCronRule, so the caller does not get an OK result.
            if (args.Handled)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                this.Close();
                return;
            }
        }

        // The stored value is the text box content as displayed, which may be unnormalized user
        // text.
        _MngRef.SelCronRule = this.txtRule.Text;
        this.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.Close();
    }

    /// <summary>
    /// Report forwards the current text to the manager's report event with ExecutionMethod.None.
    /// The button is shown only when that event has subscribers (set in Load).
    /// </summary>
    private void btnReport_Click(object sender, EventArgs e)
    {
        var args = new ExecutionEventArgs(txtRule.Text, ExecutionMethod.None);
        _MngRef.RaiseOnCronRuleReport(args);
    }

    /// <summary>
    /// Refreshes the handlers after the text changes. When the user is typing (text box or preset
    /// focused), the caret position picks which part group to open and reset. Every other group
    /// only has its caption refreshed. prevRule is accepted but not read here.
    /// </summary>
    private void SyncControls(string prevRule)
    {
        if (txtRule.Focused || cmbPreset.Focused)
        {
            // Counts the space-separated tokens before the caret. For "0 15 10 * * ? *" with the
            // caret just after "15" the prefix is "0 15", giving 2 and so Minute. With the caret
            // at position 0 the count is 0, which maps to None.
            int vd = txtRule.Text.Substring(0, txtRule.SelectionStart).Split([' '], StringSplitOptions.RemoveEmptyEntries).Length;
            var cp = vd switch
            {
                1 => CronRulePart.Second,
                2 => CronRulePart.Minute,
                3 => CronRulePart.Hour,
                4 => CronRulePart.Day,
                5 => CronRulePart.Month,
                6 => CronRulePart.Weekday,
                7 => CronRulePart.Year,
                _ => CronRulePart.None
            };
            if (cp != CronRulePart.None)
            {
                // The caret is still in the field whose group is already open. That group is reset
                // to defaults with events muted, then re-read from the rule without stealing focus
                // from the text box.
                if (_ActivePart is not null && _ActivePart.Part == cp)
                {
                    _ActivePart.SuppressFocus = true;
                    _SuppressEvents = true;
                    _ActivePart.SetDefaults();
                    _SuppressEvents = false;
                    _ActivePart.UpdatePanel();
                    _ActivePart.SuppressFocus = false;
                }
                else
                {
                    // The caret moved to another field, so that field's group is expanded.
                    // SuppressFocus stays set during the expansion, so the GroupExpanded handler
                    // leaves the keyboard focus in the text box.
                    _Parts[cp].SuppressFocus = true;
                    SelectComponent(cp);
                    _Parts[cp].SuppressFocus = false;
                }

                // The field being edited was refreshed above. The other groups only need their
                // captions updated to the newly parsed rule.
                foreach (var kv in _Parts.Where(kv => kv.Key != cp))
                    kv.Value.UpdateText();
            }
            else
            {
                // Caret position matched no field, for example at the very start or past a seventh
                // token. The open group, if any, is refreshed fully and the rest only have their
                // captions updated.
                foreach (var kv in _Parts)
                {
                    if (_ActivePart is not null && _ActivePart.Equals(kv.Value))
                    {
                        _ActivePart.SuppressFocus = true;
                        _SuppressEvents = true;
                        _ActivePart.SetDefaults();
                        _SuppressEvents = false;
                        _ActivePart.UpdatePanel();
                        _ActivePart.SuppressFocus = false;
                    }
                    else
                    {
                        kv.Value.UpdateText();
                    }
                }
            }
        }
        else
        {
            // A programmatic change (from a handler or from Load) needs caption refreshes only,
            // because the handler that caused it already updated its own controls.
            foreach (var kv in _Parts)
                kv.Value.UpdateText();
        }

        // Selects the preset whose stored data equals the normalized form of the current text.
        // Parsing the text into a fresh CronRule means spacing or case differences still match.
        cmbPreset.SelectByData(new CronRule(txtRule.Text).RuleString, true);
        if (cmbPreset.Focused && cmbPreset.SelectedItem is not null)
            AutoSelectPanel();
    }

    /// <summary>
    /// Writes either the next run time or a parse error into the result box, with the colour
    /// marking which case applies.
    /// </summary>
    private void ShowResult()
    {
        var result = CronRule.GetParserStatus(txtRule.Text);
        // A status of exactly 0xFF takes the success branch. Any other value is read as a set of
        // CronRulePart flags for the fields that parsed.
        if ((int)result == 0xFF)
        {
            var rule     = new CronRule(txtRule.Text);
            var runDate  = rule.GetNextRuleDate(DateTime.Now);
            // The next run is computed from the current local time. A min or max date result is
            // shown with "None" in place of a date, and both forms include the rule's "D"
            // formatted text.
            txtResult.Text = runDate.IsMinOrMax()
                ? ResModule.LoadResString(379, "None", rule.ToString("D"))
                : ResModule.LoadResString(379, runDate, rule.ToString("D"));
            // No next run keeps the normal text colour. A real run date is shown in blue.
            txtResult.ForeColor = runDate.IsMinOrMax() ? System.Drawing.SystemColors.WindowText : System.Drawing.Color.Blue;
            return;
        }

        // Error messages report the first field, in second-to-year order, whose flag is missing.
        // For example, a status with Second and Minute set but not Hour produces the resource 381
        // message for "Hour". A status with no flags, or with all seven flags set but not equal to
        // 0xFF, gets the generic resource 380 message.
        if (result == CronRulePart.None)
        {
            this.txtResult.Text = $"{ResModule.LoadResString(380)}";
        }
        else if (!result.HasFlag(CronRulePart.Second))
        {
            this.txtResult.Text = $"{ResModule.LoadResString(381, "Second")}";
        }
        else if (!result.HasFlag(CronRulePart.Minute))
        {
            this.txtResult.Text = $"{ResModule.LoadResString(381, "Minute")}";
        }
        else if (!result.HasFlag(CronRulePart.Hour))
        {
            this.txtResult.Text = $"{ResModule.LoadResString(381, "Hour")}";
        }
        else if (!result.HasFlag(CronRulePart.Day))
        {
            this.txtResult.Text = $"{ResModule.LoadResString(381, "Day")}";
        }
        else if (!result.HasFlag(CronRulePart.Month))
        {
            this.txtResult.Text = $"{ResModule.LoadResString(381, "Month")}";
        }
        else if (!result.HasFlag(CronRulePart.Weekday))
        {
            this.txtResult.Text = $"{ResModule.LoadResString(381, "Weekday")}";
        }
        else if (!result.HasFlag(CronRulePart.Year))
        {
            this.txtResult.Text = $"{ResModule.LoadResString(381, "Year")}";
        }
        else
        {
            this.txtResult.Text = $"{ResModule.LoadResString(380)}";
        }

        // Every error branch ends here, so all parse errors are shown in red.
        this.txtResult.ForeColor = System.Drawing.Color.Red;
    }

    /// <summary>
    /// Opens the group matching the shape of the whole rule. The checks run in order and the first
    /// that matches wins, so a rule that is both secondly and minutely opens Seconds. One-time
    /// rules open Days, and rules matching no shape fall back to Seconds.
    /// </summary>
    private void AutoSelectPanel()
    {
        this.SuspendLayout();
        this.TskPnl.SuspendLayout();
        this.pnlCtl.SuspendLayout();

        if (_Rule.IsSecondly())
            SelectComponent(CronRulePart.Second);
        else if (_Rule.IsMinutely())
            SelectComponent(CronRulePart.Minute);
        else if (_Rule.IsHourly())
            SelectComponent(CronRulePart.Hour);
        else if (_Rule.IsDaily())
            SelectComponent(CronRulePart.Day);
        else if (_Rule.IsWeekly())
            SelectComponent(CronRulePart.Weekday);
        else if (_Rule.IsMonthly())
            SelectComponent(CronRulePart.Month);
        else if (_Rule.IsYearly())
            SelectComponent(CronRulePart.Year);
        else if (_Rule.IsOneTime())
            SelectComponent(CronRulePart.Day);
        else
            SelectComponent(CronRulePart.Second);

        this.pnlCtl.ResumeLayout();
        this.TskPnl.ResumeLayout();
        this.ResumeLayout();
    }

    /// <summary>
    /// Runs whenever the user or SelectComponent expands a group. It moves the shared control panel
    /// under that group and hands the controls to the group's handler. Collapse events are ignored.
    /// </summary>
    private void TskPnl_GroupExpanded(object sender, AxXtremeTaskPanel._DTaskPanelEvents_GroupExpandedEvent e)
    {
        //  This groups wasn't expanded.
        if (!e.group.Expanded)
            return;

        // The control panel is placed 6 pixels right of the task panel and 7 + 20 × group index
        // pixels below its top. For example, group index 2 puts it at Top + 47.
        SuspendLayout();
        TskPnl.SuspendLayout();

        //  Move the panel control under the active group.
        pnlCtl.Location = new System.Drawing.Point(
            TskPnl.Left + 6,
            TskPnl.Top  + 7 + 20 * e.group.Index
        );

        // Events stay muted while the handler clears the shared controls and fills them for its
        // field, so populating the grid and type list does not rewrite the rule. The group id is
        // cast straight back to a dictionary key, which relies on the ids set in Load.
        _SuppressEvents = true;
        _ActivePart = _Parts[(CronRulePart)e.group.Id];
        _ActivePart.ResetControls();
        _ActivePart.Initialize();
        _SuppressEvents = false;
        // UpdatePanel runs unmuted so that setting the type index raises the type-list handler.
        // That handler shows the right sub-panel and selects the grid cells for the current rule.
        _ActivePart.UpdatePanel();

        TskPnl.ResumeLayout();
        ResumeLayout();

        // Focus moves into the type list only for user-initiated expansion. When SyncControls
        // opens a group while the user types, SuppressFocus keeps focus in the text box.
        if (!_ActivePart.SuppressFocus)
            cmbType.Select();
    }

    /// <summary>
    /// Expanding the group raises GroupExpanded, which does the actual control switch. A part with
    /// no matching group id is ignored.
    /// </summary>
    private void SelectComponent(CronRulePart part)
    {
        var grp = TskPnl.Groups.Find((int)part);
        if (grp is null)
            return;

        grp.Expanded = true;
        grp.EnsureVisible();
        // Makes the expanded group the task panel's focused item, so keyboard navigation starts
        // from it.
        TskPnl.FocusedItem = grp.AsType<XtremeTaskPanel.TaskPanelItem>();
    }

    /// <summary>
    /// Reparses the shared rule only for user-originated changes (typing or picking a preset).
    /// Programmatic writes from handlers already reflect the rule, so they only refresh captions
    /// and the preview.
    /// </summary>
    private void txtRule_TextChanged(object sender, EventArgs e)
    {
        string prevRule = null;

        if (txtRule.Focused || cmbPreset.Focused)
        {
            prevRule  = _Rule.RuleString;
            _Rule.SetRule(txtRule.Text);
            // Typing sets user mode. A preset change, which arrives while the preset list has
            // focus, clears it so the text is normalized on leaving the box.
            _UserMode = txtRule.Focused;
        }

        SyncControls(prevRule);
        ShowResult();
    }

    /// <summary>
    /// Reacts only to a user choice in the preset list. Programmatic selection from SyncControls
    /// happens while the list may not be focused and must not feed back into the text.
    /// </summary>
    private void cmbPreset_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (!cmbPreset.Focused || cmbPreset.SelectedItem is null)
            return;

        _UserMode     = false;
        // Writing the text triggers txtRule_TextChanged. The preset list still has focus, so that
        // handler reparses the rule and SyncControls then opens the matching group.
        txtRule.Text  = cmbPreset.GetSelData<string>();
        cmbPreset.Select();
    }

    /// <summary>
    /// In preset or normalizing mode, leaving the box replaces whatever is shown with the rule's
    /// own string. User-typed text is left as typed.
    /// </summary>
    private void txtRule_LostFocus(object sender, EventArgs e)
    {
        if (!_UserMode)
            txtRule.Text = _Rule.RuleString;
    }

    private void txtRule_GotFocus(object sender, EventArgs e)
    {
        // Attaches an input filter while the box has focus. It limits keystrokes to the characters
        // CronRule allows and upper-cases them.
        GdmGlobals.EditFilter.Attach(txtRule, Ixbetia.WinACL.EditFilterType.CronRuleCase, CronRule.AllowedCharacters, System.Windows.Forms.CharacterCasing.Upper);
    }

    /// <summary>
    /// Forwards grid selection changes to the active handler unless events are muted. The filler
    /// cell in the Days grid is first deselected, so it can never become part of a selection.
    /// </summary>
    private void DataGrid_SelectionChanged(object sender, EventArgs e)
    {
        if (_SuppressEvents || _ActivePart is null)
            return;

        foreach (System.Windows.Forms.DataGridViewRow r in DataGrid.Rows)
        {
            foreach (System.Windows.Forms.DataGridViewCell c in r.Cells)
            {
                // Matches the filler text the Days handler places in its last cell, built from the
                // same two bytes. Comparing the cell's string value leaves every numeric or name
                // cell untouched.
                if (c.Value?.ToString()?.Equals(System.Text.Encoding.UTF8.GetString([194, 183], 0, 2)) == true)
                    c.Selected = false;
            }
        }

        // The handler itself acts only when the grid has focus. Selection changes caused by
        // SetDataGridValues while another control is focused therefore do not write back into the
        // rule.
        _ActivePart.DataGridSelectionChanged();
    }

    /// <summary>
    /// Both SelectedItemChanged and TextChanged of the week spinner are routed here, so either kind
    /// of change reaches the handler.
    /// </summary>
    private void udWeek_SelectedItemChanged(object sender, EventArgs e)
    {
        if (!_SuppressEvents)
            _ActivePart?.WeekSelectionChanged();
    }

    /// <summary>
    /// Shared by both spinners and both their ValueChanged and TextChanged events. The handler
    /// reads both values together, so it does not matter which one changed.
    /// </summary>
    private void udStart_ValueChanged(object sender, EventArgs e)
    {
        if (!_SuppressEvents)
            _ActivePart?.IncrementSelectionChanged();
    }

    /// <summary>
    /// Fires both for user choices and for SetTypeList calls made by UpdatePanel. Those calls are
    /// deliberately left unmuted so that panels and grid follow the rule.
    /// </summary>
    private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (!_SuppressEvents)
            _ActivePart?.TypeListSelectionChanged();
    }

    /// <summary>
    /// When focus leaves the shared controls, the type list, spinners and week spinner are
    /// resynchronized from the rule. Any half-finished edit then shows what the rule actually
    /// contains.
    /// </summary>
    private void pnlCtl_Leave(object sender, EventArgs e)
    {
        _ActivePart?.UpdatePanel();
    }

    /// <summary>
    /// Finishes setup in an order the rest of the form depends on. The grid and task panel are
    /// styled first, then the seven handlers and their groups are created, then a group is opened,
    /// and only then is the text set and focused.
    /// </summary>
    private void frmCronRule_Load(object sender, EventArgs e)
    {
        SuspendLayout();

        // The theme is applied before the custom colours below, so the explicit window-colour
        // settings for the task panel take effect over it.
        Settings.SettingsManager.ApplyTheme(this, TskPnl);

        pbRule.Image               = Resources.GlobalResources.LoadGlbResImage(0x470, ImageSize.Large);
        lblInfo.Text               = ResModule.LoadResString(374);
        cmbPreset.Populate(ResModule.LoadResString(382), ";", ":");
        // Left padding leaves room for the image aligned to the left edge of the button.
        btnReport.Text             = "&Report...".PadLeft(14);
        btnReport.Image            = Resources.GlobalResources.LoadGlbResImage(512, ImageSize.Small);
        btnReport.TextAlign        = System.Drawing.ContentAlignment.MiddleCenter;
        btnReport.ImageAlign       = System.Drawing.ContentAlignment.MiddleLeft;
        // The control panel is resized to the grid area and the week panel moved onto the
        // increment panel's spot. The two occupy the same place, and the show helpers display only
        // one at a time.
        pnlCtl.Size                = new System.Drawing.Size(458, 90);
        // Both sub-panels share one location, which is why ShowIncrementPanel hides the week panel
        // and ShowWeekPanel hides the increment panel.
        pnlWeek.Location           = pnlIncrement.Location;
        DataGrid.SetOptimizedDoubleBuffer(true);
        DataGrid.AllowUserToResizeColumns    = false;
        DataGrid.AllowUserToResizeRows       = false;
        DataGrid.AllowUserToAddRows          = false;
        DataGrid.AllowUserToDeleteRows       = false;
        DataGrid.AllowDrop                   = false;
        DataGrid.AllowUserToOrderColumns     = false;
        DataGrid.ColumnHeadersVisible        = false;
        DataGrid.RowHeadersVisible           = false;
        DataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        DataGrid.RowHeadersWidthSizeMode     = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
        DataGrid.DefaultCellStyle.Alignment  = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
        DataGrid.SelectionMode               = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
        DataGrid.BackgroundColor             = System.Drawing.SystemColors.Window;
        DataGrid.BorderStyle                 = System.Windows.Forms.BorderStyle.None;
        DataGrid.ScrollBars                  = System.Windows.Forms.ScrollBars.None;
        DataGrid.ShowCellToolTips            = false;
        DataGrid.StandardTab                 = true;
        DataGrid.ReadOnly                    = true;
        // Report is offered only when something subscribes to the manager's report event.
        btnReport.Visible                    = _MngRef.HasOnCronRuleReport;

        ResumeLayout();

        // Cell styling is set after layout resumes. The pixel-sized font keeps the 18-pixel rows
        // that the handlers use fitting their text.
        DataGrid.DefaultCellStyle.Font              = new System.Drawing.Font("Tahoma", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
        DataGrid.DefaultCellStyle.Padding           = new System.Windows.Forms.Padding(0);
        DataGrid.DefaultCellStyle.Alignment         = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
        DataGrid.DefaultCellStyle.WrapMode          = System.Windows.Forms.DataGridViewTriState.True;
        DataGrid.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.PaleGreen;

        //  Initialize the task panel.
        TskPnl.VisualTheme           = (XtremeTaskPanel.XTPTaskPanelVisualTheme)15;
        // List behaviour is set so the handlers' groups act as a set where the shared control
        // panel follows whichever group is expanded.
        TskPnl.Behaviour             = XtremeTaskPanel.XTPTaskPanelBehaviour.xtpTaskPanelBehaviourList;
        TskPnl.SetMargins(0, 0, 0, 0, 0);
        TskPnl.SetGroupInnerMargins(16, 0, 0, 0);
        TskPnl.AllowDrag             = XtremeTaskPanel.XTPTaskPanelItemAllowDrag.xtpTaskItemAllowDragNone;
        TskPnl.Animation             = XtremeTaskPanel.XTPTaskPanelAnimation.xtpTaskPanelAnimationNo;
        TskPnl.HotTrackStyle         = XtremeTaskPanel.XTPTaskPanelHotTrackStyle.xtpTaskPanelHighlightNone;
        TskPnl.ItemLayout            = XtremeTaskPanel.XTPTaskPanelItemLayout.xtpTaskItemLayoutDefault;
        TskPnl.EnableAnimation       = false;
        TskPnl.HotItemMousePointer   = 1;
        TskPnl.DrawFocusRect         = false;
        TskPnl.ColorSet.BackgroundDark        = Convert.ToUInt32(System.Drawing.ColorTranslator.ToWin32(System.Drawing.SystemColors.Window));
        TskPnl.ColorSet.BackgroundLight       = Convert.ToUInt32(System.Drawing.ColorTranslator.ToWin32(System.Drawing.SystemColors.Window));
        TskPnl.ColorSet.NormalGroupCaptionDark  = Convert.ToUInt32(System.Drawing.ColorTranslator.ToWin32(System.Drawing.SystemColors.Window));
        TskPnl.ColorSet.NormalGroupCaptionLight = Convert.ToUInt32(System.Drawing.ColorTranslator.ToWin32(System.Drawing.SystemColors.Window));
        TskPnl.ColorSet.NormalGroupClient       = Convert.ToUInt32(System.Drawing.ColorTranslator.ToWin32(System.Drawing.SystemColors.Window));
        TskPnl.ColorSet.NormalGroupClientText   = Convert.ToUInt32(System.Drawing.ColorTranslator.ToWin32(System.Drawing.SystemColors.WindowText));

        //  Add the task panels.
        this._Parts.Add(CronRulePart.Second,  new SecondPartHandler(this,  TskPnl.Groups.Add((int)CronRulePart.Second,  "Seconds"),  this._Rule));
        // Each handler is created with a new group whose id is the part's integer value and is
        // stored under the same part key. SelectComponent and TskPnl_GroupExpanded both rely on
        // that pairing. Each constructor sets its group caption from the rule straight away.
        this._Parts.Add(CronRulePart.Minute,  new MinutePartHandler(this,  TskPnl.Groups.Add((int)CronRulePart.Minute,  "Minutes"),  this._Rule));
        this._Parts.Add(CronRulePart.Hour,    new HourPartHandler(this,    TskPnl.Groups.Add((int)CronRulePart.Hour,    "Hours"),    this._Rule));
        this._Parts.Add(CronRulePart.Day,     new DayPartHandler(this,     TskPnl.Groups.Add((int)CronRulePart.Day,     "Days"),     this._Rule));
        this._Parts.Add(CronRulePart.Month,   new MonthPartHandler(this,   TskPnl.Groups.Add((int)CronRulePart.Month,   "Months"),   this._Rule));
        this._Parts.Add(CronRulePart.Weekday, new WeekdayPartHandler(this, TskPnl.Groups.Add((int)CronRulePart.Weekday, "Weekdays"), this._Rule));
        this._Parts.Add(CronRulePart.Year,    new YearPartHandler(this,    TskPnl.Groups.Add((int)CronRulePart.Year,    "Years"),    this._Rule));

        //  Auto select the part-panel.
        AutoSelectPanel();

        // The text box is not focused yet, so this assignment does not reparse the rule. The rule
        // was already built from the same string in the constructor, and the change just refreshes
        // captions and shows the preview.
        txtRule.Text = this._RuleString;
        // Focusing the text box last means typing starts immediately. The GotFocus handler
        // attaches the character filter.
        txtRule.Select();
    }

    private void frmCronRule_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
    {
        // Returns activation to the owning window after the dialog closes, when there is an owner.
        Owner?.Activate();
    }

    /// <summary>
    /// Base for the seven field editors. It holds references to the form's shared controls and the
    /// shared rule, and offers helpers to fill the grid, spinners and type list. Subclasses map
    /// their field between those controls and the rule: Initialize populates, UpdatePanel reads the
    /// rule into the controls, the *Changed methods write control input into the rule, and
    /// UpdateText refreshes the group caption.
    /// </summary>
    private abstract class CronPartHandler
    {
        private readonly AxXtremeTaskPanel.AxTaskPanel _TaskPanel;
        private readonly System.Windows.Forms.Panel _ControlPanel;
        private readonly System.Windows.Forms.DataGridView _DataGrid;
        private readonly System.Windows.Forms.ComboBox _TypeList;
        private readonly System.Windows.Forms.Panel _IncrementPanel;
        private readonly System.Windows.Forms.Panel _WeekPanel;
        private readonly System.Windows.Forms.NumericUpDown _StartSpin;
        private readonly System.Windows.Forms.NumericUpDown _StepSpin;
        private readonly System.Windows.Forms.DomainUpDown _WeekSpin;
        private readonly System.Windows.Forms.TextBox _RuleText;
        private readonly CronRule _Rule;
        /// <summary>
        /// When set, the Select* helpers and ResetControls leave keyboard focus where it is.
        /// SyncControls sets it while the user is typing in the rule box.
        /// </summary>
        private bool _SuppressFocus;

        /// <summary>
        /// Captures every shared control once. All handlers therefore act on the same instances,
        /// and only the active handler should change them.
        /// </summary>
        protected CronPartHandler(frmCronRule form, CronRule rule)
        {
            this._TaskPanel      = form.TskPnl;
            this._ControlPanel   = form.pnlCtl;
            this._IncrementPanel = form.pnlIncrement;
            this._WeekPanel      = form.pnlWeek;
            this._DataGrid       = form.DataGrid;
            this._TypeList       = form.cmbType;
            this._StartSpin      = form.udStart;
            this._StepSpin       = form.udStep;
            this._WeekSpin       = form.udWeek;
            this._RuleText       = form.txtRule;
            this._Rule           = rule;
        }

        /// <summary>
        /// Suspends layout of the panels the handlers repopulate, so a batch of control changes
        /// lays out once.
        /// </summary>
        protected void SuspendLayout()
        {
            _ControlPanel.SuspendLayout();
            _IncrementPanel.SuspendLayout();
            _WeekPanel.SuspendLayout();
            _DataGrid.SuspendLayout();
        }

        /// <summary>
        /// Resumes the same four controls that SuspendLayout suspended, in a different order.
        /// </summary>
        protected void ResumeLayout()
        {
            _WeekPanel.ResumeLayout();
            _IncrementPanel.ResumeLayout();
            _ControlPanel.ResumeLayout();
            _DataGrid.ResumeLayout();
        }

        /// <summary>
        /// Read by the form as well as by the helpers, so callers can mute focus changes around a
        /// programmatic refresh.
        /// </summary>
        public bool SuppressFocus
        {
            set => this._SuppressFocus = value;
            get => this._SuppressFocus;
        }

        public abstract void Initialize();

        public abstract void UpdateText();

        public abstract void UpdatePanel();

        public abstract void SetDefaults();

        /// <summary>
        /// Default no-op hooks for the four input sources. Each subclass overrides only those its
        /// controls use, for example only the weekday handler reacts to the week spinner.
        /// </summary>
        public virtual void DataGridSelectionChanged()
        {
        }

        public virtual void WeekSelectionChanged()
        {
        }

        public virtual void IncrementSelectionChanged()
        {
        }

        public virtual void TypeListSelectionChanged()
        {
        }

        /// <summary>
        /// These focus checks let the change hooks tell a user edit from a programmatic update of
        /// the same control. Only focused input is written to the rule.
        /// </summary>
        protected bool IsWeekPanelFocused()
        {
            return _WeekSpin.Focused;
        }

        protected bool IsIncrementPanelFocused()
        {
            return _StartSpin.Focused || _StepSpin.Focused;
        }

        protected bool IsDataGridFocused()
        {
            return _DataGrid.Focused;
        }

        protected bool IsTypeListFocused()
        {
            return _TypeList.Focused;
        }

        /// <summary>
        /// Collects the numbers behind the selected cells, in row-then-column order. A numeric cell
        /// value is used when present, otherwise a numeric Tag, so name cells such as month or
        /// weekday names yield their Tag number. The filler cell has neither and is skipped.
        /// </summary>
        protected int[] GetSelectedDataGridValues()
        {
            var li = new List<int>(100);
            foreach (System.Windows.Forms.DataGridViewRow r in DataGrid.Rows)
            {
                foreach (System.Windows.Forms.DataGridViewCell c in r.Cells.Cast<System.Windows.Forms.DataGridViewCell>().Where(cell => cell.Selected))
                {
                    // Values are converted to UInt16, so grid numbers and tags must fit that
                    // range. Years up to 9999 do.
                    if (Information.IsNumeric(c.Value))
                        li.Add(Convert.ToUInt16(c.Value));
                    else if (Information.IsNumeric(c.Tag))
                        li.Add(Convert.ToUInt16(c.Tag));
                }
            }

            return li.ToArray();
        }

        /// <summary>
        /// Selects exactly the cells whose value or Tag is found in values and clears all others.
        /// The array is searched with BinarySearch, so values must be sorted ascending for
        /// membership to be found reliably.
        /// </summary>
        protected void SetDataGridValues(int[] values)
        {
            foreach (System.Windows.Forms.DataGridViewRow r in DataGrid.Rows)
            {
                foreach (System.Windows.Forms.DataGridViewCell c in r.Cells)
                {
                    if (Information.IsNumeric(c.Value))
                        c.Selected = Array.BinarySearch(values, Convert.ToUInt16(c.Value)) > -1;
                    else if (Information.IsNumeric(c.Tag))
                        c.Selected = Array.BinarySearch(values, Convert.ToUInt16(c.Tag)) > -1;
                    else
                        c.Selected = false;
                }
            }
        }

        /// <summary>
        /// Selects every cell, including any filler cell. DataGrid_SelectionChanged later deselects
        /// the filler when events are not muted.
        /// </summary>
        protected void SelectDataGridValues() => DataGrid.SelectAll();

        protected void SetTypeList(int index)
        {
            _TypeList.SelectedIndex = index;
        }

        protected void SetWeekSpin(int index)
        {
            _WeekSpin.SelectedIndex = index;
        }

        protected void SetIncrement(int start, int step)
        {
            _StartSpin.Value = start;
            _StepSpin.Value  = step;
        }

        /// <summary>
        /// Minimum is set first and Value is then set to it, so the value already sits inside the
        /// new range before Maximum changes. The final value must lie between min and max, or
        /// NumericUpDown throws. For example, the year handler passes 1, 999, 1 for the step.
        /// </summary>
        protected void InitializeIncrementStep(int min, int max, int value)
        {
            _StepSpin.Minimum = min;
            _StepSpin.Value   = min;
            _StepSpin.Maximum = max;
            _StepSpin.Value   = value;
        }

        /// <summary>
        /// Same ordering as the step helper, applied to the start spinner. For years this is
        /// 1..9999 with the current year as the value.
        /// </summary>
        protected void InitializeIncrementStart(int min, int max, int value)
        {
            _StartSpin.Minimum = min;
            _StartSpin.Value   = min;
            _StartSpin.Maximum = max;
            _StartSpin.Value   = value;
        }

        /// <summary>
        /// Each Select* helper moves focus only when SuppressFocus is off, so a refresh triggered
        /// by typing never pulls focus out of the rule box.
        /// </summary>
        protected void SelectDataGrid()
        {
            if (!_SuppressFocus)
                _DataGrid.Select();
        }

        protected void SelectWeekPanel()
        {
            if (_SuppressFocus)
                return;

            _WeekSpin.Select();
            _WeekSpin.SelectAll();
        }

        protected void SelectIncrementPanel()
        {
            if (_SuppressFocus)
                return;

            _StartSpin.Select();
            _StartSpin.SelectAll();
        }

        protected void SelectTypeList()
        {
            if (!_SuppressFocus)
                _TypeList.Select();
        }

        /// <summary>
        /// Showing one sub-panel hides the other, because both sit at the same location inside the
        /// control panel.
        /// </summary>
        protected void ShowIncrementPanel()
        {
            _IncrementPanel.Show();
            _WeekPanel.Hide();
        }

        protected void HideIncrementPanel()
        {
            _IncrementPanel.Hide();
        }

        protected void ShowWeekPanel()
        {
            _WeekPanel.Show();
            _IncrementPanel.Hide();
        }

        protected void HideWeekPanel()
        {
            _WeekPanel.Hide();
        }

        /// <summary>
        /// Writes the rule's string into the text box unless the user is typing there. Because the
        /// box is not focused, the TextChanged handler that follows refreshes captions and the
        /// preview without reparsing. The part argument is not used.
        /// </summary>
        protected void RuleChanged(CronRulePart part)
        {
            if (!RuleText.Focused)
                RuleText.Text = _Rule.RuleString;
        }

        /// <summary>
        /// Clears every shared control before a different handler takes over. Both spinners go back
        /// to 0..100 with value 0, with Minimum set before Value so no intermediate state falls
        /// outside the range.
        /// </summary>
        public void ResetControls()
        {
            _TypeList.Items.Clear();
            _StartSpin.Minimum = 0;
            _StartSpin.Value   = 0;
            _StartSpin.Maximum = 100;
            _StepSpin.Minimum  = 0;
            _StepSpin.Value    = 0;
            _StepSpin.Maximum  = 100;
            _WeekSpin.Items.Clear();
            _IncrementPanel.Hide();
            _WeekPanel.Hide();
            DataGrid.Rows.Clear();
            DataGrid.Columns.Clear();

            // Parks focus on the control panel unless focus is suppressed, so focus does not stay
            // on a control the new handler may hide.
            if (!_SuppressFocus)
                _ControlPanel.Select();
        }

        /// <summary>
        /// The part this handler edits, taken from the CronPart object each subclass exposes.
        /// </summary>
        public CronRulePart Part => RulePart.Part;

        protected System.Windows.Forms.DomainUpDown WeekSpin => _WeekSpin;

        protected System.Windows.Forms.NumericUpDown StepSpin => _StepSpin;

        protected System.Windows.Forms.NumericUpDown StartSpin => _StartSpin;

        protected System.Windows.Forms.ComboBox TypeList => _TypeList;

        protected System.Windows.Forms.DataGridView DataGrid => _DataGrid;

        protected System.Windows.Forms.TextBox RuleText => _RuleText;

        protected CronRule Rule => _Rule;

        /// <summary>
        /// Each subclass returns the matching section of the shared rule. All reads and writes
        /// through RulePart therefore act on that one field.
        /// </summary>
        public abstract CronRule.CronPart RulePart { get; }
    }

    /// <summary>
    /// Edits the seconds field. Type list entry 0 means every second ("*"), 1 means a start and
    /// step increment, and 2 means the values picked in the 0..59 grid.
    /// </summary>
    private sealed class SecondPartHandler : CronPartHandler
    {
        public SecondPartHandler(frmCronRule form, XtremeTaskPanel.TaskPanelGroup panel, CronRule rule) : base(form, rule)
        {
            _Panel = panel;
            // Sets the group caption from the rule as soon as the group exists, so all seven
            // groups show their field before any is expanded.
            UpdateText();
        }

        private readonly XtremeTaskPanel.TaskPanelGroup _Panel;

        /// <summary>
        /// Writes the selected cells as an explicit value list, then mirrors the rule into the text
        /// box and caption. The grid-focus check keeps programmatic selection from feeding back.
        /// </summary>
        public override void DataGridSelectionChanged()
        {
            if (!IsDataGridFocused())
                return;

            int[] ivals = GetSelectedDataGridValues();
            Rule.SetIntervals(ivals, CronRulePart.Second);
            RuleChanged(CronRulePart.Second);
            UpdateText();
        }

        /// <summary>
        /// Rebuilds the field as an increment from both spinners. The grid is then reselected from
        /// the values the rule reports for that increment, so the grid previews which seconds
        /// match.
        /// </summary>
        public override void IncrementSelectionChanged()
        {
            if (!IsIncrementPanelFocused())
                return;

            Rule.SetIncrement(decimal.ToInt32(StartSpin.Value), decimal.ToInt32(StepSpin.Value), CronRulePart.Second);
            SetDataGridValues(RulePart.Values);
            RuleChanged(CronRulePart.Second);
            UpdateText();
        }

        /// <summary>
        /// Applies the chosen type to the rule, then reselects the grid from the field's resulting
        /// values. For entry 2 the field is left as it is, so the grid reflects the current values
        /// for the user to adjust.
        /// </summary>
        public override void TypeListSelectionChanged()
        {
            switch (TypeList.SelectedIndex)
            {
                case 0:
                    HideIncrementPanel();
                    Rule.SetRulePart("*", CronRulePart.Second);
                    SelectTypeList();
                    break;
                case 1:
                    // The increment uses whatever the spinners hold at this moment. After
                    // SetDefaults or UpdatePanel that is either the default start 0, step 1 or the
                    // rule's own start and step.
                    ShowIncrementPanel();
                    Rule.SetIncrement(decimal.ToInt32(StartSpin.Value), decimal.ToInt32(StepSpin.Value), CronRulePart.Second);
                    SelectIncrementPanel();
                    break;
                case 2:
                    HideIncrementPanel();
                    break;
            }

            // Runs for every entry, including a -1 index from SetDefaults, so the grid always ends
            // matching the field.
            SetDataGridValues(RulePart.Values);
            RuleChanged(CronRulePart.Second);
            UpdateText();
        }

        /// <summary>
        /// Fills a 20 × 3 grid with the numbers 0 to 59, counted row by row. For example, cell
        /// (column 5, row 2) holds 45.
        /// </summary>
        public override void Initialize()
        {
            DataGrid.ColumnCount = 20;
            DataGrid.RowCount    = 3;

            int cnt = 0;
            for (int r = 0, loopTo = DataGrid.RowCount - 1; r <= loopTo; r++)
            {
                DataGrid.Rows[r].Height = 18;
                for (int c = 0, loopTo1 = DataGrid.ColumnCount - 1; c <= loopTo1; c++)
                {
                    DataGrid.Columns[c].Width = 18;
                    DataGrid[c, r].Value      = cnt;
                    cnt++;
                }
            }

            // The type list entries come from a resource string split on ';'. Their order must
            // match the 0, 1, 2 cases handled above.
            TypeList.Items.AddRange(ResModule.LoadResString(375).Split([';'], StringSplitOptions.RemoveEmptyEntries));
            InitializeIncrementStart(0, 59, 0);
            InitializeIncrementStep(1, 59, 1);
        }

        /// <summary>
        /// Clears the type selection to -1 and sets the spinners to start 0, step 1. Because the
        /// index is now -1, the SetTypeList in the next UpdatePanel always changes the index and so
        /// raises the type-list handler.
        /// </summary>
        public override void SetDefaults()
        {
            SetTypeList(-1);
            SetIncrement(0, 1);
        }

        /// <summary>
        /// Maps the field back onto the type list: "*" gives entry 0, an increment gives entry 1
        /// with its start and step loaded into the spinners first, and anything else gives entry 2.
        /// The spinners are set before the index so the handler raised by the index change reads
        /// the right values.
        /// </summary>
        public override void UpdatePanel()
        {
            SuspendLayout();

            if (RulePart.IsAll)
                SetTypeList(0);
            else if (RulePart.IsIncremental)
            {
                SetIncrement(RulePart.StartInterval, RulePart.StepInterval);
                SetTypeList(1);
            }
            else
                SetTypeList(2);

            ResumeLayout();
        }

        /// <summary>
        /// The caption shows the field's current text after the group name, for example "Seconds -
        /// 0/15".
        /// </summary>
        public override void UpdateText()
        {
            _Panel.Caption = $"Seconds - {RulePart.Rule}";
        }

        public override CronRule.CronPart RulePart => Rule.SecondPart;
    }

    /// <summary>
    /// Edits the minutes field the same way the seconds handler edits seconds, with the same 20 × 3
    /// grid of 0..59, the same type entries and the same 0..59 start and 1..59 step ranges.
    /// </summary>
    private sealed class MinutePartHandler : CronPartHandler
    {
        public MinutePartHandler(frmCronRule form, XtremeTaskPanel.TaskPanelGroup panel, CronRule rule) : base(form, rule)
        {
            _Panel = panel;
            UpdateText();
        }

        private readonly XtremeTaskPanel.TaskPanelGroup _Panel;

        public override void DataGridSelectionChanged()
        {
            if (!IsDataGridFocused())
                return;

            int[] ivals = GetSelectedDataGridValues();
            Rule.SetIntervals(ivals, CronRulePart.Minute);
            RuleChanged(CronRulePart.Minute);
            UpdateText();
        }

        public override void IncrementSelectionChanged()
        {
            if (!IsIncrementPanelFocused())
                return;

            Rule.SetIncrement(decimal.ToInt32(StartSpin.Value), decimal.ToInt32(StepSpin.Value), CronRulePart.Minute);
            SetDataGridValues(RulePart.Values);
            RuleChanged(CronRulePart.Minute);
            UpdateText();
        }

        public override void TypeListSelectionChanged()
        {
            switch (TypeList.SelectedIndex)
            {
                case 0:
                    HideIncrementPanel();
                    Rule.SetRulePart("*", CronRulePart.Minute);
                    SelectTypeList();
                    break;
                case 1:
                    ShowIncrementPanel();
                    Rule.SetIncrement(decimal.ToInt32(StartSpin.Value), decimal.ToInt32(StepSpin.Value), CronRulePart.Minute);
                    SelectIncrementPanel();
                    break;
                case 2:
                    HideIncrementPanel();
                    break;
            }

            SetDataGridValues(RulePart.Values);
            RuleChanged(CronRulePart.Minute);
            UpdateText();
        }

        public override void Initialize()
        {
            DataGrid.ColumnCount = 20;
            DataGrid.RowCount    = 3;

            int cnt = 0;
            for (int r = 0, loopTo = DataGrid.RowCount - 1; r <= loopTo; r++)
            {
                DataGrid.Rows[r].Height = 18;
                for (int c = 0, loopTo1 = DataGrid.ColumnCount - 1; c <= loopTo1; c++)
                {
                    DataGrid.Columns[c].Width = 18;
                    DataGrid[c, r].Value      = cnt;
                    cnt++;
                }
            }

            TypeList.Items.AddRange(ResModule.LoadResString(375).Split([';'], StringSplitOptions.RemoveEmptyEntries));
            InitializeIncrementStart(0, 59, 0);
            InitializeIncrementStep(1, 59, 1);
        }

        public override void SetDefaults()
        {
            SetTypeList(-1);
            SetIncrement(0, 1);
        }

        public override void UpdatePanel()
        {
            SuspendLayout();

            if (RulePart.IsAll)
                SetTypeList(0);
            else if (RulePart.IsIncremental)
            {
                SetIncrement(RulePart.StartInterval, RulePart.StepInterval);
                SetTypeList(1);
            }
            else
                SetTypeList(2);

            ResumeLayout();
        }

        public override void UpdateText()
        {
            _Panel.Caption = $"Minutes - {RulePart.Rule}";
        }

        public override CronRule.CronPart RulePart => Rule.MinutePart;
    }

    /// <summary>
    /// Edits the hours field in the same way as seconds and minutes, using a 12 × 2 grid of 0..23.
    /// </summary>
    private sealed class HourPartHandler : CronPartHandler
    {
        public HourPartHandler(frmCronRule form, XtremeTaskPanel.TaskPanelGroup panel, CronRule rule) : base(form, rule)
        {
            _Panel = panel;
            UpdateText();
        }

        private readonly XtremeTaskPanel.TaskPanelGroup _Panel;

        public override void DataGridSelectionChanged()
        {
            if (!IsDataGridFocused())
                return;

            int[] ivals = GetSelectedDataGridValues();
            Rule.SetIntervals(ivals, CronRulePart.Hour);
            RuleChanged(CronRulePart.Hour);
            UpdateText();
        }

        public override void IncrementSelectionChanged()
        {
            if (!IsIncrementPanelFocused())
                return;

            Rule.SetIncrement(decimal.ToInt32(StartSpin.Value), decimal.ToInt32(StepSpin.Value), CronRulePart.Hour);
            SetDataGridValues(RulePart.Values);
            RuleChanged(CronRulePart.Hour);
            UpdateText();
        }

        public override void TypeListSelectionChanged()
        {
            switch (TypeList.SelectedIndex)
            {
                case 0:
                    HideIncrementPanel();
                    Rule.SetRulePart("*", CronRulePart.Hour);
                    SelectTypeList();
                    break;
                case 1:
                    ShowIncrementPanel();
                    Rule.SetIncrement(decimal.ToInt32(StartSpin.Value), decimal.ToInt32(StepSpin.Value), CronRulePart.Hour);
                    SelectIncrementPanel();
                    break;
                case 2:
                    HideIncrementPanel();
                    break;
            }

            SetDataGridValues(RulePart.Values);
            RuleChanged(CronRulePart.Hour);
            UpdateText();
        }

        public override void Initialize()
        {
            // The 12 × 2 grid holds 0 to 23 row by row, so row 1 starts at 12.
            DataGrid.ColumnCount = 12;
            DataGrid.RowCount    = 2;

            int cnt = 0;
            for (int r = 0, loopTo = DataGrid.RowCount - 1; r <= loopTo; r++)
            {
                DataGrid.Rows[r].Height = 18;
                for (int c = 0, loopTo1 = DataGrid.ColumnCount - 1; c <= loopTo1; c++)
                {
                    DataGrid.Columns[c].Width = 18;
                    DataGrid[c, r].Value      = cnt;
                    cnt++;
                }
            }

            TypeList.Items.AddRange(ResModule.LoadResString(375).Split([';'], StringSplitOptions.RemoveEmptyEntries));
            // Start may be any hour 0..23. The step runs 1..23.
            InitializeIncrementStart(0, 23, 0);
            InitializeIncrementStep(1, 23, 1);
        }

        public override void SetDefaults()
        {
            SetTypeList(-1);
            SetIncrement(0, 1);
        }

        public override void UpdatePanel()
        {
            SuspendLayout();

            if (RulePart.IsAll)
                SetTypeList(0);
            else if (RulePart.IsIncremental)
            {
                SetIncrement(RulePart.StartInterval, RulePart.StepInterval);
                SetTypeList(1);
            }
            else
                SetTypeList(2);

            ResumeLayout();
        }

        public override void UpdateText()
        {
            _Panel.Caption = $"Hours - {RulePart.Rule}";
        }

        public override CronRule.CronPart RulePart => Rule.HourPart;
    }

    /// <summary>
    /// Edits the day-of-month field. Besides "*", an increment and picked days, it supports "?"
    /// (entry 1), "L" (entry 4), "LW" (entry 5) and a single day with a W suffix (entry 6). Entry 3
    /// is a plain list of picked days.
    /// </summary>
    private sealed class DayPartHandler : CronPartHandler
    {
        public DayPartHandler(frmCronRule form, XtremeTaskPanel.TaskPanelGroup panel, CronRule rule) : base(form, rule)
        {
            _Panel = panel;
            UpdateText();
        }

        private readonly XtremeTaskPanel.TaskPanelGroup _Panel;

        /// <summary>
        /// Grid clicks write the day field according to the current type entry. An empty selection
        /// falls back to a keyword instead of an empty list.
        /// </summary>
        public override void DataGridSelectionChanged()
        {
            if (!IsDataGridFocused())
                return;

            int[] days = GetSelectedDataGridValues();
            if (days.Length == 0)
            {
                // With nothing selected, entries 0..3 (as IsBetween judges the range) and entry 6
                // write "?", entry 4 writes "L" and entry 5 writes "LW". Other indices leave the
                // field unchanged.
                if (TypeList.SelectedIndex.IsBetween(0d, 3) || TypeList.SelectedIndex == 6)
                    Rule.SetRulePart("?", CronRulePart.Day);
                else if (TypeList.SelectedIndex == 4)
                    Rule.SetRulePart("L", CronRulePart.Day);
                else if (TypeList.SelectedIndex == 5)
                    Rule.SetRulePart("LW", CronRulePart.Day);
            }
            else if (TypeList.SelectedIndex == 6 && days.Length == 1)
                Rule.SetRulePart($"{days[0]}W", CronRulePart.Day);
            else
                Rule.SetIntervals(days, CronRulePart.Day);

            // The W form takes only a single day, for example selecting 15 under entry 6 gives
            // "15W". Any other selection under any entry becomes a plain value list.
            RuleChanged(CronRulePart.Day);
            UpdateText();
        }

        public override void IncrementSelectionChanged()
        {
            if (!IsIncrementPanelFocused())
                return;

            Rule.SetIncrement(decimal.ToInt32(StartSpin.Value), decimal.ToInt32(StepSpin.Value), CronRulePart.Day);
            SetDataGridValues(RulePart.Values);
            RuleChanged(CronRulePart.Day);
            UpdateText();
        }

        /// <summary>
        /// Entries 4 to 6 write their keyword forms directly. Entry 6 reuses the field's first
        /// current value, so values {10, 20} become "10W", and an empty field becomes "1W". The
        /// grid is then reselected from whatever values the rule reports for the new form.
        /// </summary>
        public override void TypeListSelectionChanged()
        {
            switch (TypeList.SelectedIndex)
            {
                case 0:
                    HideIncrementPanel();
                    Rule.SetRulePart("*", CronRulePart.Day);
                    SelectTypeList();
                    break;
                case 1:
                    HideIncrementPanel();
                    Rule.SetRulePart("?", CronRulePart.Day);
                    SelectTypeList();
                    break;
                case 2:
                    ShowIncrementPanel();
                    Rule.SetIncrement(decimal.ToInt32(StartSpin.Value), decimal.ToInt32(StepSpin.Value), CronRulePart.Day);
                    SelectIncrementPanel();
                    break;
                case 3:
                    HideIncrementPanel();
                    break;
                case 4:
                    Rule.SetRulePart("L", CronRulePart.Day);
                    HideIncrementPanel();
                    break;
                case 5:
                    Rule.SetRulePart("LW", CronRulePart.Day);
                    HideIncrementPanel();
                    break;
                case 6:
                    Rule.SetRulePart(RulePart.Values.Length != 0 ? $"{RulePart.Values[0]}W" : "1W", CronRulePart.Day);
                    HideIncrementPanel();
                    break;
            }

            SetDataGridValues(RulePart.Values);
            RuleChanged(CronRulePart.Day);
            UpdateText();
        }

        public override void Initialize()
        {
            // Fills a 16 × 2 grid with 1 to 32 row by row. The last cell, (15, 1), which would
            // hold 32, is overwritten below, leaving 1..31.
            DataGrid.ColumnCount = 16;
            DataGrid.RowCount    = 2;

            int cnt = 1;
            for (int r = 0, loopTo = DataGrid.RowCount - 1; r <= loopTo; r++)
            {
                DataGrid.Rows[r].Height = 18;
                for (int c = 0, loopTo1 = DataGrid.ColumnCount - 1; c <= loopTo1; c++)
                {
                    DataGrid.Columns[c].Width = 18;
                    DataGrid[c, r].Value      = cnt;
                    cnt++;
                }
            }

            // The 32nd cell gets non-numeric filler text with grey colours and a window-coloured
            // selection, so it looks inert. Being non-numeric, it is never picked up by the value
            // helpers.
            DataGrid[15, 1].Value          = System.Text.Encoding.UTF8.GetString([194, 183], 0, 2);
            DataGrid[15, 1].Style.ForeColor = System.Drawing.SystemColors.GrayText;
            DataGrid[15, 1].Style.SelectionForeColor = System.Drawing.SystemColors.GrayText;
            DataGrid[15, 1].Style.SelectionBackColor = System.Drawing.SystemColors.Window;
            TypeList.Items.AddRange(ResModule.LoadResString(376).Split([';'], StringSplitOptions.RemoveEmptyEntries));
            // Days start at 1, so the start spinner runs 1..31. The step runs 1..30.
            InitializeIncrementStart(1, 31, 1);
            InitializeIncrementStep(1, 30, 1);
        }

        public override void SetDefaults()
        {
            SetTypeList(-1);
            SetIncrement(1, 1);
        }

        /// <summary>
        /// Maps the day field to a type entry. The checks go in this order: "*", "?", increment,
        /// exact "L", exact "LW", any other text ending in W, then a range. "L" and "LW" must be
        /// tested before the EndsWith check, because "LW" also ends in W. A field matching none of
        /// these keeps the -1 index left by SetDefaults.
        /// </summary>
        public override void UpdatePanel()
        {
            SuspendLayout();

            if (RulePart.IsAll)
                SetTypeList(0);
            else if (RulePart.IsUnspecified)
                SetTypeList(1);
            else if (RulePart.IsIncremental)
            {
                SetIncrement(RulePart.StartInterval, RulePart.StepInterval);
                SetTypeList(2);
            }
            else if (RulePart.Rule.Equals("L", System.StringComparison.OrdinalIgnoreCase))
                SetTypeList(4);
            else if (RulePart.Rule.Equals("LW", System.StringComparison.OrdinalIgnoreCase))
                SetTypeList(5);
            else if (RulePart.Rule.EndsWith("W", System.StringComparison.OrdinalIgnoreCase))
                SetTypeList(6);
            else if (RulePart.IsRange)
                SetTypeList(3);

            ResumeLayout();
        }

        public override void UpdateText()
        {
            _Panel.Caption = $"Days - {RulePart.Rule}";
        }

        public override CronRule.CronPart RulePart => Rule.DayPart;
    }

    /// <summary>
    /// Edits the month field like the seconds handler, but the grid shows month names while the
    /// month numbers 1..12 are held in each cell's Tag.
    /// </summary>
    private sealed class MonthPartHandler : CronPartHandler
    {
        public MonthPartHandler(frmCronRule form, XtremeTaskPanel.TaskPanelGroup panel, CronRule rule) : base(form, rule)
        {
            _Panel = panel;
            UpdateText();
        }

        private readonly XtremeTaskPanel.TaskPanelGroup _Panel;

        public override void DataGridSelectionChanged()
        {
            if (!IsDataGridFocused())
                return;

            int[] ivals = GetSelectedDataGridValues();
            Rule.SetIntervals(ivals, CronRulePart.Month);
            RuleChanged(CronRulePart.Month);
            UpdateText();
        }

        public override void IncrementSelectionChanged()
        {
            if (!IsIncrementPanelFocused())
                return;

            Rule.SetIncrement(decimal.ToInt32(StartSpin.Value), decimal.ToInt32(StepSpin.Value), CronRulePart.Month);
            SetDataGridValues(RulePart.Values);
            RuleChanged(CronRulePart.Month);
            UpdateText();
        }

        public override void TypeListSelectionChanged()
        {
            switch (TypeList.SelectedIndex)
            {
                case 0:
                    HideIncrementPanel();
                    Rule.SetRulePart("*", CronRulePart.Month);
                    SelectTypeList();
                    break;
                case 1:
                    ShowIncrementPanel();
                    Rule.SetIncrement(decimal.ToInt32(StartSpin.Value), decimal.ToInt32(StepSpin.Value), CronRulePart.Month);
                    SelectIncrementPanel();
                    break;
                case 2:
                    HideIncrementPanel();
                    break;
            }

            SetDataGridValues(RulePart.Values);
            RuleChanged(CronRulePart.Month);
            UpdateText();
        }

        public override void Initialize()
        {
            // A 6 × 2 grid with wider 30-pixel columns, so the names fit. Row 0 holds months 1 to
            // 6 and row 1 holds months 7 to 12.
            DataGrid.ColumnCount = 6;
            DataGrid.RowCount    = 2;

            int cnt = 1;
            for (int r = 0, loopTo = DataGrid.RowCount - 1; r <= loopTo; r++)
            {
                DataGrid.Rows[r].Height = 18;
                for (int c = 0, loopTo1 = DataGrid.ColumnCount - 1; c <= loopTo1; c++)
                {
                    DataGrid.Columns[c].Width      = 30;
                    // Cells hold upper-cased names for display. GetSelectedDataGridValues and
                    // SetDataGridValues fall back to the numeric Tag because the name text is not
                    // numeric.
                    DataGrid[c, r].Value           = CronRule.GetMonthName(cnt).ToUpper();
                    DataGrid[c, r].Tag             = cnt;
                    cnt++;
                }
            }

            TypeList.Items.AddRange(ResModule.LoadResString(375).Split([';'], StringSplitOptions.RemoveEmptyEntries));
            // Start covers months 1..12. The step runs 1..11.
            InitializeIncrementStart(1, 12, 1);
            InitializeIncrementStep(1, 11, 1);
        }

        public override void SetDefaults()
        {
            SetTypeList(-1);
            SetIncrement(1, 1);
        }

        public override void UpdatePanel()
        {
            SuspendLayout();

            if (RulePart.IsAll)
                SetTypeList(0);
            else if (RulePart.IsIncremental)
            {
                SetIncrement(RulePart.StartInterval, RulePart.StepInterval);
                SetTypeList(1);
            }
            else
                SetTypeList(2);

            ResumeLayout();
        }

        public override void UpdateText()
        {
            _Panel.Caption = $"Months - {RulePart.Rule}";
        }

        public override CronRule.CronPart RulePart => Rule.MonthPart;
    }

    /// <summary>
    /// Edits the weekday field. Its type entries are: every day ("*"), unspecified ("?"), the nth
    /// weekday of the month ("d#n" with the week spinner), an increment, a picked list, last ("L"),
    /// and a day with an L suffix ("dL"). Weekdays are numbered 1..7 through the cell Tags.
    /// </summary>
    private sealed class WeekdayPartHandler : CronPartHandler
    {
        public WeekdayPartHandler(frmCronRule form, XtremeTaskPanel.TaskPanelGroup panel, CronRule rule) : base(form, rule)
        {
            _Panel = panel;
            UpdateText();
        }

        private readonly XtremeTaskPanel.TaskPanelGroup _Panel;

        /// <summary>
        /// Grid clicks are written according to the type entry. An empty selection becomes "?" for
        /// entries 0..4 (as IsBetween judges the range) or "L" for entry 5.
        /// </summary>
        public override void DataGridSelectionChanged()
        {
            if (!IsDataGridFocused())
                return;

            int[] days = GetSelectedDataGridValues();
            if (days.Length == 0)
            {
                if (TypeList.SelectedIndex.IsBetween(0d, 4))
                    Rule.SetRulePart("?", CronRulePart.Weekday);
                else if (TypeList.SelectedIndex == 5)
                    Rule.SetRulePart("L", CronRulePart.Weekday);
            }
            else if (TypeList.SelectedIndex == 2)
            {
                // The nth-weekday form needs exactly one day. For example, day 2 with week spinner
                // index 2 gives "2#3". Selecting several days writes "?".
                Rule.SetRulePart(days.Length == 1 ? $"{days[0]}#{WeekSpin.SelectedIndex + 1}" : "?", CronRulePart.Weekday);
            }
            else if (TypeList.SelectedIndex == 6 && days.Length == 1)
            {
                // A single picked day under entry 6 becomes, for example, "6L". Other multi-day
                // selections fall through to a plain list.
                Rule.SetRulePart($"{days[0]}L", CronRulePart.Weekday);
            }
            else
            {
                Rule.SetIntervals(days, CronRulePart.Weekday);
            }

            RuleChanged(CronRulePart.Weekday);
            UpdateText();
        }

        public override void IncrementSelectionChanged()
        {
            if (!IsIncrementPanelFocused())
                return;

            Rule.SetIncrement(decimal.ToInt32(StartSpin.Value), decimal.ToInt32(StepSpin.Value), CronRulePart.Weekday);
            SetDataGridValues(RulePart.Values);
            RuleChanged(CronRulePart.Weekday);
            UpdateText();
        }

        /// <summary>
        /// Changing the week number rebuilds the "d#n" form from the one selected day. The week
        /// number is the spinner index plus 1, and any other selection count writes "?".
        /// </summary>
        public override void WeekSelectionChanged()
        {
            if (!IsWeekPanelFocused())
                return;

            int[] ivals = GetSelectedDataGridValues();
            // Uses the same construction as the grid handler, so grid and spinner edits produce
            // identical strings for the same choices.
            Rule.SetRulePart(ivals.Length == 1 ? $"{ivals[0]}#{WeekSpin.SelectedIndex + 1}" : "?", CronRulePart.Weekday);
            RuleChanged(CronRulePart.Weekday);
            UpdateText();
        }

        /// <summary>
        /// Switches the weekday field's form and keeps the two day fields consistent. Choosing any
        /// weekday form other than unspecified (entry 1) forces the day-of-month field to "?". The
        /// grid is then reselected to match the new form.
        /// </summary>
        public override void TypeListSelectionChanged()
        {
            // This write changes the day field, whose own group is not refreshed here. Its caption
            // and panel catch up through SyncControls after the rule text changes.
            if (TypeList.SelectedIndex != 1)
                Rule.SetRulePart("?", CronRulePart.Day);

            switch (TypeList.SelectedIndex)
            {
                case 0:
                    HideIncrementPanel();
                    HideWeekPanel();
                    Rule.SetRulePart("*", CronRulePart.Weekday);
                    SelectTypeList();
                    break;
                case 1:
                    HideIncrementPanel();
                    HideWeekPanel();
                    Rule.SetRulePart("?", CronRulePart.Weekday);
                    SelectTypeList();
                    break;
                case 2:
                    ShowWeekPanel();
                    HideIncrementPanel();
                    // The nth-weekday form takes its day from the absolute first interval, with 0
                    // falling back to 1. For example, a first interval of 5 and week index 0 gives
                    // "5#1".
                    Rule.SetRulePart(Math.Abs(RulePart.FirstInterval) == 0 ? $"{1}#{WeekSpin.SelectedIndex + 1}" : $"{Math.Abs(RulePart.FirstInterval)}#{WeekSpin.SelectedIndex + 1}", CronRulePart.Weekday);
                    SelectTypeList();
                    break;
                case 3:
                    ShowIncrementPanel();
                    HideWeekPanel();
                    Rule.SetIncrement(decimal.ToInt32(StartSpin.Value), decimal.ToInt32(StepSpin.Value), CronRulePart.Weekday);
                    SelectIncrementPanel();
                    break;
                case 4:
                    HideIncrementPanel();
                    HideWeekPanel();
                    break;
                case 5:
                    Rule.SetRulePart("L", CronRulePart.Weekday);
                    HideIncrementPanel();
                    HideWeekPanel();
                    break;
                case 6:
                    // The L-suffix form reuses the first current value, so {3, 4} becomes "3L",
                    // and an empty field becomes "1L".
                    Rule.SetRulePart(RulePart.Values.Length != 0 ? $"{RulePart.Values[0]}L" : "1L", CronRulePart.Weekday);
                    HideIncrementPanel();
                    HideWeekPanel();
                    break;
            }

            // Selected cells must show the day the special forms refer to. A "#" form selects the
            // absolute first interval, a bare "L" selects day 7, an "L" suffix selects the first
            // interval, and anything else selects the field's value list.
            if (RulePart.IsSpecific)
            {
                if (RulePart.Rule.Contains("#"))
                {
                    SetDataGridValues(new int[] { Math.Abs(RulePart.FirstInterval) });
                }
                else if (RulePart.Rule.Equals("L", System.StringComparison.OrdinalIgnoreCase))
                {
                    SetDataGridValues([7]);
                }
                else if (RulePart.Rule.EndsWith("L", System.StringComparison.OrdinalIgnoreCase))
                {
                    SetDataGridValues([RulePart.FirstInterval]);
                }
                else
                {
                    SetDataGridValues(RulePart.Values);
                }
            }
            else
            {
                SetDataGridValues(RulePart.Values);
            }

            RuleChanged(CronRulePart.Weekday);
            UpdateText();
        }

        /// <summary>
        /// Builds a single row of seven weekday names, with the numbers 1..7 in the Tags, and fills
        /// the week spinner from a resource string.
        /// </summary>
        public override void Initialize()
        {
            DataGrid.ColumnCount = 7;
            DataGrid.RowCount    = 1;
            DataGrid.Rows[0].Height = 18;

            int cnt = 1;
            for (int c = 0, loopTo = DataGrid.ColumnCount - 1; c <= loopTo; c++)
            {
                DataGrid.Columns[c].Width = 30;
                DataGrid[c, 0].Value      = CronRule.GetWeekdayName(cnt).ToUpper();
                DataGrid[c, 0].Tag        = cnt;
                cnt++;
            }

            TypeList.Items.AddRange(ResModule.LoadResString(377).Split([';'], StringSplitOptions.RemoveEmptyEntries));
            // The week spinner's items come from a ';'-separated resource. Item index i stands for
            // occurrence i + 1 in the "d#n" strings built above.
            WeekSpin.Items.AddRange(ResModule.LoadResString(378).Split([';'], StringSplitOptions.RemoveEmptyEntries));
            InitializeIncrementStart(1, 7, 1);
            InitializeIncrementStep(1, 6, 1);
            // The week spinner starts on its first item, so a new "d#n" form defaults to n = 1.
            SetWeekSpin(0);
        }

        public override void SetDefaults()
        {
            SetTypeList(-1);
            SetIncrement(1, 1);
        }

        /// <summary>
        /// Maps the weekday field to a type entry. Exact "L" is tested before the L suffix, and a
        /// range that is not a specific form maps to the list entry. A specific form matching none
        /// of L, the L suffix or "#" also falls back to the list entry.
        /// </summary>
        public override void UpdatePanel()
        {
            SuspendLayout();

            if (RulePart.IsAll)
                SetTypeList(0);
            else if (RulePart.IsUnspecified)
                SetTypeList(1);
            else if (RulePart.IsIncremental)
            {
                SetIncrement(RulePart.StartInterval, RulePart.StepInterval);
                SetTypeList(3);
            }
            else if (RulePart.IsRange && !RulePart.IsSpecific)
                SetTypeList(4);
            else if (RulePart.IsSpecific)
            {
                if (RulePart.Rule.Equals("L", StringComparison.OrdinalIgnoreCase))
                {
                    SetTypeList(5);
                }
                else if (RulePart.Rule.EndsWith("L", StringComparison.OrdinalIgnoreCase))
                {
                    SetTypeList(6);
                }
                else if (RulePart.Rule.Contains("#"))
                {
                    // The week spinner is set from the last interval before the type index
                    // changes. For "2#3" the last interval is 3, so index 2 is selected and the
                    // handler raised by SetTypeList reads the right week.
                    WeekSpin.SelectedIndex = RulePart.LastInterval - 1;
                    SetTypeList(2);
                }
                else
                {
                    SetTypeList(4);
                }
            }

            ResumeLayout();
        }

        public override void UpdateText()
        {
            _Panel.Caption = $"Weekdays - {RulePart.Rule}";
        }

        public override CronRule.CronPart RulePart => Rule.WeekdayPart;
    }

    /// <summary>
    /// Edits the year field like the seconds handler, but its grid shows a window of years starting
    /// at the current year instead of a fixed range.
    /// </summary>
    private sealed class YearPartHandler : CronPartHandler
    {
        public YearPartHandler(frmCronRule form, XtremeTaskPanel.TaskPanelGroup panel, CronRule rule) : base(form, rule)
        {
            _Panel = panel;
            UpdateText();
        }

        private readonly XtremeTaskPanel.TaskPanelGroup _Panel;

        public override void DataGridSelectionChanged()
        {
            if (!IsDataGridFocused())
                return;

            int[] ivals = GetSelectedDataGridValues();
            Rule.SetIntervals(ivals, CronRulePart.Year);
            RuleChanged(CronRulePart.Year);
            UpdateText();
        }

        public override void IncrementSelectionChanged()
        {
            if (!IsIncrementPanelFocused())
                return;

            Rule.SetIncrement(decimal.ToInt32(StartSpin.Value), decimal.ToInt32(StepSpin.Value), CronRulePart.Year);
            SetDataGridValues(RulePart.Values);
            RuleChanged(CronRulePart.Year);
            UpdateText();
        }

        public override void TypeListSelectionChanged()
        {
            switch (TypeList.SelectedIndex)
            {
                case 0:
                    HideIncrementPanel();
                    Rule.SetRulePart("*", CronRulePart.Year);
                    SelectTypeList();
                    break;
                case 1:
                    ShowIncrementPanel();
                    Rule.SetIncrement(decimal.ToInt32(StartSpin.Value), decimal.ToInt32(StepSpin.Value), CronRulePart.Year);
                    SelectIncrementPanel();
                    break;
                case 2:
                    HideIncrementPanel();
                    break;
            }

            SetDataGridValues(RulePart.Values);
            RuleChanged(CronRulePart.Year);
            UpdateText();
        }

        public override void Initialize()
        {
            DataGrid.ColumnCount = 15;
            DataGrid.RowCount    = 3;

            // The grid is 15 × 3, so it shows 45 consecutive years beginning with the current one.
            // Years outside that window can still be reached through the increment spinners or by
            // typing.
            int cnt = DateTime.Now.Year;
            for (int r = 0; r < DataGrid.RowCount; r++)
            {
                DataGrid.Rows[r].Height = 18;
                for (int c = 0; c < DataGrid.ColumnCount; c++)
                {
                    DataGrid.Columns[c].Width = 30;
                    DataGrid[c, r].Value      = cnt;
                    cnt++;
                }
            }

            TypeList.Items.AddRange(ResModule.LoadResString(375).Split([';'], StringSplitOptions.RemoveEmptyEntries));
            // Start may be any year from 1 to 9999 and defaults to the current year. The step runs
            // 1..999.
            InitializeIncrementStart(1, 9999, DateTime.Now.Year);
            InitializeIncrementStep(1, 999, 1);
        }

        public override void SetDefaults()
        {
            SetTypeList(-1);
            // Defaults restart the increment at the current year with step 1, matching the grid's
            // first cell.
            SetIncrement(DateTime.Now.Year, 1);
        }

        public override void UpdatePanel()
        {
            SuspendLayout();

            if (RulePart.IsAll)
                SetTypeList(0);
            else if (RulePart.IsIncremental)
            {
                SetIncrement(RulePart.StartInterval, RulePart.StepInterval);
                SetTypeList(1);
            }
            else
                SetTypeList(2);

            ResumeLayout();
        }

        public override void UpdateText()
        {
            _Panel.Caption = $"Years - {RulePart.Rule}";
        }

        public override CronRule.CronPart RulePart => Rule.YearPart;
    }
}
