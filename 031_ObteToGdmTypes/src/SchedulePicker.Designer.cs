using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObteTo.Gdm.Types
{
    public partial class SchedulePicker : UserControl
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private void InitializeComponent()
        {
            gbDetails = new GroupBox();
            cmbMisfirePolicy = new ComboBox();
            label13 = new Label();
            btnReport = new Button();
            txtResult = new TextBox();
            Label10 = new Label();
            chkRunOnlyOnHolidays = new CheckBox();
            label2 = new Label();
            cmbCalendar = new ComboBox();
            lblScheduleInfo = new Label();
            cmbType = new ComboBox();
            label7 = new Label();
            pbSchedule = new PictureBox();
            pnlCronRule = new Panel();
            Label1 = new Label();
            btnRule = new Button();
            txtRule = new TextBox();
            pnlInterval = new Panel();
            dtpEnd = new DateTimePicker();
            btnEnd = new Button();
            btnStart = new Button();
            dtpStart = new DateTimePicker();
            udInterval = new NumericUpDown();
            label3 = new Label();
            label9 = new Label();
            label6 = new Label();
            gbOptions = new GroupBox();
            chkAutoRecoverable = new CheckBox();
            Label12 = new Label();
            Label11 = new Label();
            dtpEstimate = new DateTimePicker();
            label8 = new Label();
            cmbPriority = new ComboBox();
            label4 = new Label();
            chkConcurrent = new CheckBox();
            udRetryInterval = new NumericUpDown();
            udRetry = new NumericUpDown();
            lblOptionsInfo = new Label();
            pbOptions = new PictureBox();
            label5 = new Label();
            gbDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pbSchedule)).BeginInit();
            pnlCronRule.SuspendLayout();
            pnlInterval.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(udInterval)).BeginInit();
            gbOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(udRetryInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(udRetry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pbOptions)).BeginInit();
            this.SuspendLayout();
            // gbDetails
            gbDetails.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            gbDetails.Controls.Add(cmbMisfirePolicy);
            gbDetails.Controls.Add(label13);
            gbDetails.Controls.Add(btnReport);
            gbDetails.Controls.Add(txtResult);
            gbDetails.Controls.Add(Label10);
            gbDetails.Controls.Add(chkRunOnlyOnHolidays);
            gbDetails.Controls.Add(label2);
            gbDetails.Controls.Add(cmbCalendar);
            gbDetails.Controls.Add(lblScheduleInfo);
            gbDetails.Controls.Add(cmbType);
            gbDetails.Controls.Add(label7);
            gbDetails.Controls.Add(pbSchedule);
            gbDetails.Controls.Add(pnlCronRule);
            gbDetails.Controls.Add(pnlInterval);
            gbDetails.Location = new Point(0, 0);
            gbDetails.Name = "gbDetails";
            gbDetails.Size = new Size(471, 246);
            gbDetails.TabIndex = 0;
            gbDetails.TabStop = false;
            gbDetails.Text = "Details";
            // cmbMisfirePolicy
            cmbMisfirePolicy.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cmbMisfirePolicy.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbMisfirePolicy.FormattingEnabled = true;
            cmbMisfirePolicy.Location = new Point(102, 213);
            cmbMisfirePolicy.Name = "cmbMisfirePolicy";
            cmbMisfirePolicy.Size = new Size(352, 21);
            cmbMisfirePolicy.TabIndex = 19;
            cmbMisfirePolicy.SelectedIndexChanged += new EventHandler(cmbPriority_SelectedIndexChanged);
            // label13
            label13.AutoSize = true;
            label13.Location = new Point(12, 216);
            label13.Name = "label13";
            label13.Size = new Size(70, 13);
            label13.TabIndex = 18;
            label13.Text = "&Misfire policy:";
            // btnReport
            btnReport.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnReport.Enabled = false;
            btnReport.Location = new Point(374, 54);
            btnReport.Name = "btnReport";
            btnReport.Size = new Size(80, 24);
            btnReport.TabIndex = 8;
            btnReport.Text = "Report...";
            btnReport.UseVisualStyleBackColor = true;
            btnReport.Click += new EventHandler(btnReport_Click);
            // txtResult
            txtResult.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtResult.BackColor = SystemColors.Window;
            txtResult.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtResult.Location = new Point(102, 159);
            txtResult.Multiline = true;
            txtResult.Name = "txtResult";
            txtResult.ReadOnly = true;
            txtResult.ScrollBars = ScrollBars.Vertical;
            txtResult.Size = new Size(352, 48);
            txtResult.TabIndex = 17;
            txtResult.TabStop = false;
            // Label10
            Label10.AutoSize = true;
            Label10.Location = new Point(12, 162);
            Label10.Name = "Label10";
            Label10.Size = new Size(40, 13);
            Label10.TabIndex = 16;
            Label10.Text = "Result:";
            // chkRunOnlyOnHolidays
            chkRunOnlyOnHolidays.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            chkRunOnlyOnHolidays.AutoSize = true;
            chkRunOnlyOnHolidays.Enabled = false;
            chkRunOnlyOnHolidays.Location = new Point(330, 134);
            chkRunOnlyOnHolidays.Name = "chkRunOnlyOnHolidays";
            chkRunOnlyOnHolidays.Size = new Size(124, 17);
            chkRunOnlyOnHolidays.TabIndex = 7;
            chkRunOnlyOnHolidays.Text = "Run only on holidays";
            chkRunOnlyOnHolidays.UseVisualStyleBackColor = true;
            chkRunOnlyOnHolidays.CheckedChanged += new EventHandler(chkRunOnlyOnHolidays_CheckedChanged);
            // label2
            label2.AutoSize = true;
            label2.Location = new Point(12, 135);
            label2.Name = "label2";
            label2.Size = new Size(52, 13);
            label2.TabIndex = 5;
            label2.Text = "&Calendar:";
            // cmbCalendar
            cmbCalendar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cmbCalendar.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbCalendar.FormattingEnabled = true;
            cmbCalendar.Location = new Point(102, 132);
            cmbCalendar.Name = "cmbCalendar";
            cmbCalendar.Size = new Size(210, 21);
            cmbCalendar.TabIndex = 6;
            cmbCalendar.SelectedIndexChanged += new EventHandler(cmbCalendar_SelectedIndexChanged);
            // lblScheduleInfo
            lblScheduleInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblScheduleInfo.Location = new Point(102, 16);
            lblScheduleInfo.Name = "lblScheduleInfo";
            lblScheduleInfo.Size = new Size(352, 32);
            lblScheduleInfo.TabIndex = 0;
            lblScheduleInfo.Text = "Schedule when you want to run this job. Optionally, you can specify a Holiday calendar to exclude non-business days.";
            // cmbType
            cmbType.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cmbType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbType.FormattingEnabled = true;
            cmbType.Location = new Point(102, 55);
            cmbType.Name = "cmbType";
            cmbType.Size = new Size(270, 21);
            cmbType.TabIndex = 2;
            cmbType.SelectedIndexChanged += new EventHandler(cmbType_SelectedIndexChanged);
            // label7
            label7.AutoSize = true;
            label7.Location = new Point(12, 58);
            label7.Name = "label7";
            label7.Size = new Size(55, 13);
            label7.TabIndex = 1;
            label7.Text = "&Schedule:";
            // pbSchedule
            pbSchedule.Location = new Point(8, 19);
            pbSchedule.Name = "pbSchedule";
            pbSchedule.Size = new Size(32, 32);
            pbSchedule.TabIndex = 15;
            pbSchedule.TabStop = false;
            // pnlCronRule
            pnlCronRule.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            pnlCronRule.Controls.Add(Label1);
            pnlCronRule.Controls.Add(btnRule);
            pnlCronRule.Controls.Add(txtRule);
            pnlCronRule.Location = new Point(102, 82);
            pnlCronRule.Name = "pnlCronRule";
            pnlCronRule.Size = new Size(352, 50);
            pnlCronRule.TabIndex = 3;
            // Label1
            Label1.AutoSize = true;
            Label1.Location = new Point(-3, 3);
            Label1.Name = "Label1";
            Label1.Size = new Size(163, 13);
            Label1.TabIndex = 0;
            Label1.Text = "Type or select a cron expression:";
            // btnRule
            btnRule.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnRule.BackgroundImageLayout = ImageLayout.Center;
            btnRule.Location = new Point(330, 18);
            btnRule.Name = "btnRule";
            btnRule.Size = new Size(22, 22);
            btnRule.TabIndex = 2;
            btnRule.UseVisualStyleBackColor = true;
            btnRule.Click += new EventHandler(btnRule_Click);
            // txtRule
            txtRule.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtRule.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtRule.Location = new Point(0, 19);
            txtRule.Name = "txtRule";
            txtRule.Size = new Size(328, 21);
            txtRule.TabIndex = 1;
            txtRule.TextChanged += new EventHandler(txtRule_TextChanged);
            txtRule.GotFocus += new EventHandler(txtRule_GotFocus);
            txtRule.LostFocus += new EventHandler(txtRule_LostFocus);
            // pnlInterval
            pnlInterval.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            pnlInterval.Controls.Add(dtpEnd);
            pnlInterval.Controls.Add(btnEnd);
            pnlInterval.Controls.Add(btnStart);
            pnlInterval.Controls.Add(dtpStart);
            pnlInterval.Controls.Add(udInterval);
            pnlInterval.Controls.Add(label3);
            pnlInterval.Controls.Add(label9);
            pnlInterval.Controls.Add(label6);
            pnlInterval.Location = new Point(102, 82);
            pnlInterval.Name = "pnlInterval";
            pnlInterval.Size = new Size(352, 50);
            pnlInterval.TabIndex = 4;
            pnlInterval.Visible = false;
            // dtpEnd
            dtpEnd.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            dtpEnd.Checked = false;
            dtpEnd.CustomFormat = "dd-MMM-yyyy HH:mm";
            dtpEnd.Format = DateTimePickerFormat.Custom;
            dtpEnd.Location = new Point(186, 26);
            dtpEnd.Name = "dtpEnd";
            dtpEnd.ShowCheckBox = true;
            dtpEnd.ShowUpDown = true;
            dtpEnd.Size = new Size(142, 20);
            dtpEnd.TabIndex = 6;
            dtpEnd.ValueChanged += new EventHandler(dtpStart_ValueChanged);
            dtpEnd.MouseWheel += new MouseEventHandler(dtpStart_MouseWheel);
            // btnEnd
            btnEnd.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnEnd.BackgroundImageLayout = ImageLayout.Center;
            btnEnd.Location = new Point(330, 25);
            btnEnd.Name = "btnEnd";
            btnEnd.Size = new Size(22, 22);
            btnEnd.TabIndex = 7;
            btnEnd.UseVisualStyleBackColor = true;
            btnEnd.Click += new EventHandler(btnStart_Click);
            // btnStart
            btnStart.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnStart.BackgroundImageLayout = ImageLayout.Center;
            btnStart.Location = new Point(330, 2);
            btnStart.Name = "btnStart";
            btnStart.Size = new Size(22, 22);
            btnStart.TabIndex = 4;
            btnStart.UseVisualStyleBackColor = true;
            btnStart.Click += new EventHandler(btnStart_Click);
            // dtpStart
            dtpStart.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            dtpStart.CustomFormat = "dd-MMM-yyyy HH:mm";
            dtpStart.Format = DateTimePickerFormat.Custom;
            dtpStart.Location = new Point(186, 3);
            dtpStart.Name = "dtpStart";
            dtpStart.ShowCheckBox = true;
            dtpStart.ShowUpDown = true;
            dtpStart.Size = new Size(142, 20);
            dtpStart.TabIndex = 3;
            dtpStart.ValueChanged += new EventHandler(dtpStart_ValueChanged);
            dtpStart.MouseWheel += new MouseEventHandler(dtpStart_MouseWheel);
            // udInterval
            udInterval.Location = new Point(34, 3);
            udInterval.Maximum = new decimal(new int[] { 1440, 0, 0, 0 });
            udInterval.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            udInterval.Name = "udInterval";
            udInterval.Size = new Size(47, 20);
            udInterval.TabIndex = 1;
            udInterval.TextAlign = HorizontalAlignment.Center;
            udInterval.Value = new decimal(new int[] { 10, 0, 0, 0 });
            udInterval.TextChanged += new EventHandler(dtpStart_ValueChanged);
            udInterval.ValueChanged += new EventHandler(dtpStart_ValueChanged);
            // label3
            label3.AutoSize = true;
            label3.Location = new Point(-3, 6);
            label3.Name = "label3";
            label3.Size = new Size(136, 13);
            label3.TabIndex = 0;
            label3.Text = "Every                    minute(s)";
            // label9
            label9.AutoSize = true;
            label9.Location = new Point(148, 6);
            label9.Name = "label9";
            label9.Size = new Size(32, 13);
            label9.TabIndex = 2;
            label9.Text = "S&tart:";
            // label6
            label6.AutoSize = true;
            label6.Location = new Point(148, 29);
            label6.Name = "label6";
            label6.Size = new Size(29, 13);
            label6.TabIndex = 5;
            label6.Text = "E&nd:";
            // gbOptions
            gbOptions.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            gbOptions.Controls.Add(chkAutoRecoverable);
            gbOptions.Controls.Add(Label12);
            gbOptions.Controls.Add(Label11);
            gbOptions.Controls.Add(dtpEstimate);
            gbOptions.Controls.Add(label8);
            gbOptions.Controls.Add(cmbPriority);
            gbOptions.Controls.Add(label4);
            gbOptions.Controls.Add(chkConcurrent);
            gbOptions.Controls.Add(udRetryInterval);
            gbOptions.Controls.Add(udRetry);
            gbOptions.Controls.Add(lblOptionsInfo);
            gbOptions.Controls.Add(pbOptions);
            gbOptions.Controls.Add(label5);
            gbOptions.Location = new Point(0, 252);
            gbOptions.Name = "gbOptions";
            gbOptions.Size = new Size(471, 152);
            gbOptions.TabIndex = 0;
            gbOptions.TabStop = false;
            gbOptions.Text = "Options";
            // chkAutoRecoverable
            chkAutoRecoverable.AutoSize = true;
            chkAutoRecoverable.Location = new Point(284, 68);
            chkAutoRecoverable.Name = "chkAutoRecoverable";
            chkAutoRecoverable.Size = new Size(107, 17);
            chkAutoRecoverable.TabIndex = 7;
            chkAutoRecoverable.Text = "Auto recoverable";
            chkAutoRecoverable.UseVisualStyleBackColor = true;
            chkAutoRecoverable.CheckedChanged += new EventHandler(chkConcurrent_CheckedChanged);
            // Label12
            Label12.AutoSize = true;
            Label12.Location = new Point(341, 44);
            Label12.Name = "Label12";
            Label12.Size = new Size(37, 13);
            Label12.TabIndex = 5;
            Label12.Text = "time(s)";
            // Label11
            Label11.AutoSize = true;
            Label11.Location = new Point(215, 44);
            Label11.Name = "Label11";
            Label11.Size = new Size(64, 13);
            Label11.TabIndex = 3;
            Label11.Text = "minute(s) for";
            // dtpEstimate
            dtpEstimate.Checked = false;
            dtpEstimate.CustomFormat = "H 'Hr,' m 'Min,' s 'Sec'";
            dtpEstimate.Format = DateTimePickerFormat.Custom;
            dtpEstimate.Location = new Point(102, 121);
            dtpEstimate.Name = "dtpEstimate";
            dtpEstimate.ShowCheckBox = true;
            dtpEstimate.ShowUpDown = true;
            dtpEstimate.Size = new Size(167, 20);
            dtpEstimate.TabIndex = 11;
            dtpEstimate.Value = new DateTime(2012, 6, 14, 12, 0, 0, 0);
            dtpEstimate.ValueChanged += new EventHandler(cmbPriority_SelectedIndexChanged);
            dtpEstimate.MouseWheel += new MouseEventHandler(dtpStart_MouseWheel);
            // label8
            label8.AutoSize = true;
            label8.Location = new Point(12, 124);
            label8.Name = "label8";
            label8.Size = new Size(78, 13);
            label8.TabIndex = 10;
            label8.Text = "Esti&mated time:";
            // cmbPriority
            cmbPriority.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbPriority.FormattingEnabled = true;
            cmbPriority.Location = new Point(102, 94);
            cmbPriority.Name = "cmbPriority";
            cmbPriority.Size = new Size(238, 21);
            cmbPriority.TabIndex = 9;
            cmbPriority.SelectedIndexChanged += new EventHandler(cmbPriority_SelectedIndexChanged);
            // label4
            label4.AutoSize = true;
            label4.Location = new Point(12, 97);
            label4.Name = "label4";
            label4.Size = new Size(41, 13);
            label4.TabIndex = 8;
            label4.Text = "&Priority:";
            // chkConcurrent
            chkConcurrent.AutoSize = true;
            chkConcurrent.Location = new Point(102, 68);
            chkConcurrent.Name = "chkConcurrent";
            chkConcurrent.Size = new Size(159, 17);
            chkConcurrent.TabIndex = 6;
            chkConcurrent.Text = "Allow concurrent executions";
            chkConcurrent.UseVisualStyleBackColor = true;
            chkConcurrent.CheckedChanged += new EventHandler(chkConcurrent_CheckedChanged);
            // udRetryInterval
            udRetryInterval.Location = new Point(164, 42);
            udRetryInterval.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            udRetryInterval.Name = "udRetryInterval";
            udRetryInterval.Size = new Size(47, 20);
            udRetryInterval.TabIndex = 2;
            udRetryInterval.TextAlign = HorizontalAlignment.Center;
            udRetryInterval.Value = new decimal(new int[] { 1, 0, 0, 0 });
            udRetryInterval.ValueChanged += new EventHandler(udRetryInterval_ValueChanged);
            // udRetry
            udRetry.Location = new Point(288, 42);
            udRetry.Maximum = new decimal(new int[] { 24, 0, 0, 0 });
            udRetry.Name = "udRetry";
            udRetry.Size = new Size(47, 20);
            udRetry.TabIndex = 4;
            udRetry.TextAlign = HorizontalAlignment.Center;
            udRetry.ValueChanged += new EventHandler(udRetryInterval_ValueChanged);
            // lblOptionsInfo
            lblOptionsInfo.AutoSize = true;
            lblOptionsInfo.Location = new Point(99, 19);
            lblOptionsInfo.Name = "lblOptionsInfo";
            lblOptionsInfo.Size = new Size(287, 13);
            lblOptionsInfo.TabIndex = 0;
            lblOptionsInfo.Text = "Optionally, you can customize additional settings for the job.";
            // pbOptions
            pbOptions.Location = new Point(8, 19);
            pbOptions.Name = "pbOptions";
            pbOptions.Size = new Size(32, 32);
            pbOptions.TabIndex = 15;
            pbOptions.TabStop = false;
            // label5
            label5.AutoSize = true;
            label5.Location = new Point(99, 44);
            label5.Name = "label5";
            label5.Size = new Size(61, 13);
            label5.TabIndex = 1;
            label5.Text = "Retry every";
            // SchedulePicker
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(gbOptions);
            this.Controls.Add(gbDetails);
            this.Name = "SchedulePicker";
            this.Size = new Size(471, 406);
            this.Tag = "471, 376";
            gbDetails.ResumeLayout(false);
            gbDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pbSchedule)).EndInit();
            pnlCronRule.ResumeLayout(false);
            pnlCronRule.PerformLayout();
            pnlInterval.ResumeLayout(false);
            pnlInterval.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(udInterval)).EndInit();
            gbOptions.ResumeLayout(false);
            gbOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(udRetryInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(udRetry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pbOptions)).EndInit();
            this.ResumeLayout(false);
        }

        private GroupBox gbDetails;
        private GroupBox gbOptions;
        private Panel pnlCronRule;
        private Panel pnlInterval;
        private PictureBox pbSchedule;
        private PictureBox pbOptions;
        private Label lblScheduleInfo;
        private Label lblOptionsInfo;
        private Label Label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label Label10;
        private TextBox txtResult;
        private CheckBox chkRunOnlyOnHolidays;
        private ComboBox cmbCalendar;
        private ComboBox cmbType;
        private NumericUpDown udInterval;
        private TextBox txtRule;
        private DateTimePicker dtpEstimate;
        private ComboBox cmbPriority;
        private CheckBox chkConcurrent;
        private NumericUpDown udRetryInterval;
        private NumericUpDown udRetry;
        private Button btnStart;
        private DateTimePicker dtpStart;
        private DateTimePicker dtpEnd;
        private Button btnEnd;
        private Button btnRule;
        private Button btnReport;
        private Label Label12;
        private Label Label11;
        private ComboBox cmbMisfirePolicy;
        private Label label13;
        private CheckBox chkAutoRecoverable;
    }
}
