/*
 * Shows a dialog for adding or editing a deployment package (a .jar file) and saving it through
 * the WorkflowManager. Browse opens the package as a zip, reads its deployment.properties entry
 * and fills the name, description and class path fields. OK then clones or creates a Deployment,
 * stores the whole file as Base64 in Content, and creates or updates it depending on its Id. OK
 * stays disabled until a browse reads the package without an exception, so even an existing
 * deployment must be browsed again before it can be saved.
 */
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Settings;

using Ixbetia.WinACL;

using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ObteTo.Gdm.Workflow.API;

using Xceed.Zip;

namespace ObteTo.Gdm.Workflow
{
    internal class frmAddDeployment : Form
    {
        #region Private Fields

        /// <summary>
        /// Owner of the deployment list, the shared file dialog and the create/update calls; also
        /// receives the saved deployment as SelDeployment.
        /// </summary>
        private readonly WorkflowManager _Manager;

        /// <summary>
        /// Deployment being edited; null puts the dialog in add mode. It is cloned before changes,
        /// so the caller's instance is not modified here.
        /// </summary>
        private readonly Deployment _Deployment;

        private IContainer components;

        private Button btnCancel;

        private Button btnOK;

        private Label label3;

        private Label label4;

        private Label label5;

        private Label label6;

        private TextBox txtName;

        private TextBox txtDescription;

        private TextBox txtFilename;

        private TextBox txtClassPath;

        private Button btnBrowse;

        private PictureBox pictureBox2;

        private Label label8;

        private GroupBox groupBox1;

        #endregion Private Fields

        #region Public Constructors

        public frmAddDeployment(WorkflowManager manager, Deployment deployment)
        {
            InitializeComponent();

            // Set before GetDeploymentInfo opens any ZipArchive.
            Licenser.LicenseKey = "<XCEED-ZIP-LICENSE-KEY>";

            _Manager = manager;
            _Deployment = deployment;
        }

        #endregion Public Constructors

        #region Protected Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Protected Methods

        #region Private Methods

        private void btnOK_Click(object sender, EventArgs e)
        {
            var name = txtName.Text.Trim();
            var description = txtDescription.Text.Trim();
            var classpath = txtClassPath.Text.Trim();
            var filename = txtFilename.Text.Trim();

            // Only the filename is required here; it is read from disk below.
            if (filename == string.Empty)
            {
                TaskDialog.Show(ResModule.LoadResString(100), TaskDialogIcon.Information, TaskDialogButton.OK);
                return;
            }

            Deployment deployment;

            if (_Deployment == null)
            {
                // In add mode a name that already exists becomes an overwrite if the user answers
                // Yes: the existing entry is cloned, keeping its non-zero Id, so the update branch
                // runs instead of a create.
                if (_Manager.Deployments.Find(name) != null)
                {
                    if (TaskDialog.Show(ResModule.LoadResString(103), TaskDialogIcon.Question, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No)
                        return;
                    deployment = _Manager.Deployments.Find(name).Clone();
                }
                else
                    deployment = new Deployment();
            }
            else
                deployment = _Deployment.Clone();

            deployment.ClassPath = classpath;
            deployment.Description = description;
            deployment.Filename = filename;
            deployment.Name = name;
            // Reads the whole file each time OK is pressed, so the stored content matches the file
            // on disk at save time.
            deployment.Content = Convert.ToBase64String(File.ReadAllBytes(deployment.Filename));

            // Id 0 marks a deployment not yet stored; any other Id is updated. A failed call
            // leaves the dialog open.
            if (deployment.Id == 0)
            {
                if (!_Manager.CreateDeployment(ref deployment))
                    return;
                _Manager.SelDeployment = deployment;
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                if (!_Manager.UpdateDeployment(ref deployment))
                    return;
                _Manager.SelDeployment = deployment;
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            _Manager.Dialogs.Filter = "Deployment Files (*.jar)|*.jar";
            if (_Manager.Dialogs.ShowOpenFile() != DialogResult.OK) return;

            // Fields found in the package are filled and left read-only; blank ones are unlocked
            // for typing. Fields are not cleared first, so values from an earlier browse stay when
            // the new package lacks them.
            var info = GetDeploymentInfo(_Manager.Dialogs.Filename);

            if (info.Exception == null)
            {
                txtFilename.Text = _Manager.Dialogs.Filename;
                if (!string.IsNullOrEmpty(info.Name) && info.Name.Length > 0)
                {
                    txtName.Text = info.Name;
                }
                else
                {
                    txtName.Enabled = true;
                    txtName.ReadOnly = false;
                }
                if (!string.IsNullOrEmpty(info.Description) && info.Description.Length > 0)
                {
                    txtDescription.Text = info.Description;
                }
                else
                {
                    txtDescription.Enabled = true;
                    txtDescription.ReadOnly = false;
                }
                if (!string.IsNullOrEmpty(info.ClassPath) && info.ClassPath.Length > 0)
                {
                    txtClassPath.Text = info.ClassPath;
                }
                else
                {
                    txtClassPath.Enabled = true;
                    txtClassPath.ReadOnly = false;
                }
                btnOK.Enabled = true;
            }
            else
            {
                txtName.Enabled = true;
                txtName.ReadOnly = false;
                txtDescription.Enabled = true;
                txtDescription.ReadOnly = false;
                txtClassPath.Enabled = true;
                txtClassPath.ReadOnly = false;
                btnOK.Enabled = false;
                TaskDialog.Show(ResModule.LoadResString(132), TaskDialogIcon.Error, TaskDialogButton.OK);
            }
        }

        /// <summary>
        /// Returns the parsed properties; a non-null Exception means reading failed. A missing file
        /// returns all fields null with no exception.
        /// </summary>
        private DeploymentInfo GetDeploymentInfo(string filename)
        {
            var info = new DeploymentInfo();

            try
            {
                var file = new Xceed.FileSystem.DiskFile(filename);

                if (file.Exists)
                {
                    var zip = new ZipArchive(file);
                    // Indexing [0] throws when no entry matches; the outer catch records that as
                    // the exception.
                    var configfile = zip.GetFiles(true, "deployment.properties")[0];

                    try
                    {
                        using (var s = new StreamReader(configfile.OpenRead()))
                        {
                            // Each alternative captures a key and the rest of its line, since .
                            // does not cross a newline. The \b stops "name=" matching inside
                            // "filename=" because no word boundary lies between "e" and "n". The
                            // pattern is case-sensitive, so only lowercase keys match.
                            var rx = new Regex(@"\b(?<name>name=.*)|\b(?<description>description=.*)|\b(?<filename>filename=.*)|\b(?<classpath>classpath=.*)");
                            // Later matches overwrite earlier ones, so when a key repeats the last
                            // value wins.
                            for (Match m = rx.Match(s.ReadToEnd()); m.Success; m = m.NextMatch())
                            {
                                if (m.Value.StartsWith("name=", StringComparison.OrdinalIgnoreCase))
                                {
                                    // 5 is the length of "name="; for "name= Demo" Substring gives
                                    // " Demo", and trimming gives "Demo". The offsets 12, 9 and 10
                                    // below match their key lengths the same way.
                                    info.Name = Strings.Trim(m.Value.Substring(5));
                                }
                                else if (m.Value.StartsWith("description=", StringComparison.OrdinalIgnoreCase))
                                {
                                    info.Description = Strings.Trim(m.Value.Substring(12));
                                }
                                else if (m.Value.StartsWith("filename=", StringComparison.OrdinalIgnoreCase))
                                {
                                    info.Filename = Strings.Trim(m.Value.Substring(9));
                                }
                                else if (m.Value.StartsWith("classpath=", StringComparison.OrdinalIgnoreCase))
                                {
                                    info.ClassPath = Strings.Trim(m.Value.Substring(10));
                                }
                            }
                            s.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        info.Exception = ex;
                    }
                }
            }
            catch (Exception ex)
            {
                info.Exception = ex;
            }

            return info;
        }

        /// <summary>
        /// Marks filename and name as required fields and, in edit mode, shows the stored values.
        /// OK remains disabled until a successful browse.
        /// </summary>
        private void AddDeployment_Load(object sender, EventArgs e)
        {
            SuspendLayout();

            SettingsManager.ApplyTheme(this);

            Resources.GlobalResources.AddFieldReqIcon(new Control[] { txtFilename, txtName }, false);

            pictureBox2.Image = ResModule.LoadResImage("Deployments", ImageSize.Icon32);

            ResumeLayout();

            if (_Deployment == null)
                return;

            txtFilename.Text = _Deployment.Filename;
            txtName.Text = _Deployment.Name;
            txtDescription.Text = _Deployment.Description;
            txtClassPath.Text = _Deployment.ClassPath;
        }

        /// <summary>
        /// Returns focus to the owning window after the dialog closes.
        /// </summary>
        private void frmAddDeployment_FormClosed(object sender, FormClosedEventArgs e)
        {
            Owner?.Activate();
        }

        /// <summary>
        /// Designer layout: the text boxes start read-only and OK starts disabled; btnBrowse_Click
        /// and btnOK_Click unlock them. Cancel closes the dialog through DialogResult.Cancel
        /// without any handler.
        /// </summary>
        private void InitializeComponent()
        {
            btnCancel = new Button();
            btnOK = new Button();
            label3 = new Label();
            label4 = new Label();
            label5 = new Label();
            label6 = new Label();
            txtName = new TextBox();
            txtDescription = new TextBox();
            txtFilename = new TextBox();
            txtClassPath = new TextBox();
            btnBrowse = new Button();
            pictureBox2 = new PictureBox();
            label8 = new Label();
            groupBox1 = new GroupBox();
            ((ISupportInitialize)pictureBox2).BeginInit();
            groupBox1.SuspendLayout();
            SuspendLayout();
            //
            // btnCancel
            //
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(405, 243);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(80, 24);
            btnCancel.TabIndex = 11;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            //
            // btnOK
            //
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.Enabled = false;
            btnOK.Location = new Point(319, 243);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(80, 24);
            btnOK.TabIndex = 10;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;
            //
            // label3
            //
            label3.AutoSize = true;
            label3.Location = new Point(17, 122);
            label3.Name = "label3";
            label3.Size = new Size(38, 13);
            label3.TabIndex = 4;
            label3.Text = "&Name:";
            //
            // label4
            //
            label4.AutoSize = true;
            label4.Location = new Point(17, 148);
            label4.Name = "label4";
            label4.Size = new Size(63, 13);
            label4.TabIndex = 6;
            label4.Text = "&Description:";
            //
            // label5
            //
            label5.AutoSize = true;
            label5.Location = new Point(17, 66);
            label5.Name = "label5";
            label5.Size = new Size(52, 13);
            label5.TabIndex = 1;
            label5.Text = "&Filename:";
            //
            // label6
            //
            label6.AutoSize = true;
            label6.Location = new Point(17, 202);
            label6.Name = "label6";
            label6.Size = new Size(59, 13);
            label6.TabIndex = 8;
            label6.Text = "&Class path:";
            //
            // txtName
            //
            txtName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtName.Location = new Point(95, 119);
            txtName.Name = "txtName";
            txtName.ReadOnly = true;
            txtName.Size = new Size(364, 20);
            txtName.TabIndex = 5;
            //
            // txtDescription
            //
            txtDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtDescription.Location = new Point(95, 145);
            txtDescription.Multiline = true;
            txtDescription.Name = "txtDescription";
            txtDescription.ReadOnly = true;
            txtDescription.Size = new Size(364, 48);
            txtDescription.TabIndex = 7;
            //
            // txtFilename
            //
            txtFilename.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtFilename.Location = new Point(95, 63);
            txtFilename.Name = "txtFilename";
            txtFilename.ReadOnly = true;
            txtFilename.Size = new Size(364, 20);
            txtFilename.TabIndex = 2;
            txtFilename.TabStop = false;
            //
            // txtClassPath
            //
            txtClassPath.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtClassPath.Location = new Point(95, 199);
            txtClassPath.Name = "txtClassPath";
            txtClassPath.ReadOnly = true;
            txtClassPath.Size = new Size(364, 20);
            txtClassPath.TabIndex = 9;
            //
            // btnBrowse
            //
            btnBrowse.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnBrowse.Location = new Point(379, 89);
            btnBrowse.Name = "btnBrowse";
            btnBrowse.Size = new Size(80, 24);
            btnBrowse.TabIndex = 3;
            btnBrowse.Text = "&Browse...";
            btnBrowse.UseVisualStyleBackColor = true;
            btnBrowse.Click += btnBrowse_Click;
            //
            // pictureBox2
            //
            pictureBox2.Location = new Point(12, 16);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new Size(32, 32);
            pictureBox2.TabIndex = 16;
            pictureBox2.TabStop = false;
            //
            // label8
            //
            label8.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            label8.Location = new Point(92, 16);
            label8.Name = "label8";
            label8.Size = new Size(367, 32);
            label8.TabIndex = 0;
            label8.Text = "Browse to select the deployment package that contains actions, activations and or triggers that you want to use for your workflows and jobs.";
            //
            // groupBox1
            //
            groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            groupBox1.Controls.Add(pictureBox2);
            groupBox1.Controls.Add(label8);
            groupBox1.Controls.Add(btnBrowse);
            groupBox1.Controls.Add(txtFilename);
            groupBox1.Controls.Add(txtClassPath);
            groupBox1.Controls.Add(txtDescription);
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(txtName);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(label6);
            groupBox1.Controls.Add(label5);
            groupBox1.Location = new Point(8, 8);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(477, 229);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Details";
            //
            // frmAddDeployment
            //
            AcceptButton = btnOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(494, 274);
            Controls.Add(groupBox1);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmAddDeployment";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Deployment";
            FormClosed += frmAddDeployment_FormClosed;
            Load += AddDeployment_Load;
            ((ISupportInitialize)pictureBox2).EndInit();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion Private Methods

        /// <summary>
        /// Result of reading deployment.properties; keys not found stay null.
        /// </summary>
        private struct DeploymentInfo
        {
            #region Public Fields

            public string Name;

            public string Description;

            public string Filename;

            public string ClassPath;

            public Exception Exception;

            #endregion Public Fields
        }
    }
}
