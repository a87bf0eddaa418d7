/*
 * Collects a new company's code, name, address and an optional workgroup name, and checks them
 * against the manager's Companies list. It then asks SecurityManager to create the company, with a
 * workgroup carrying the company's code when a workgroup name is given. The Load handler runs
 * before OK can be pressed: it attaches the code filter and fills the workgroup box. Success is
 * reported both on the form and on the manager, whose SelCompany then holds the company as
 * CreateCompany returned it through ref.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ixbetia.WinACL;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;

namespace ObteTo.Gdm.Security
{
    /// <summary>
    /// Creates a company on a multi-tenant server: its code, name and address, and optionally the
    /// workgroup created with it for the company's administrators. On OK the new company is
    /// published through SelCompany.
    /// </summary>
    internal class frmCompanyWiz : Form
    {
        private readonly SecurityManager _MngRef;

        internal Label lblCode, lblName, lblAddress, lblPostcode, lblCity, lblCounty, lblCountry, lblWorkgroup;
        internal TextBox txtCode, txtName, txtAddress1, txtAddress2, txtAddress3, txtPostcode, txtCity, txtCounty, txtCountry, txtWorkgroup;
        internal Button btnOK, btnCancel;

        public frmCompanyWiz(SecurityManager manager)
        {
            _MngRef = manager;
            InitializeComponent();
        }

        private void frmCompanyWiz_Load(object sender, EventArgs e)
        {
            SettingsManager.ApplyTheme(this);
            Icon = GlobalResources.LoadGlbResIcon(1641);
            txtCode.AttachFilter(EditFilterType.Custom, "[A-Z][a-z][0-9]_-.", GlobalSettings.CodeCharacterCasing);
            // The box starts with the policy control's admin group name; clearing it creates the
            // company with no workgroup.
            txtWorkgroup.Text = _MngRef.PolicyControl.AdminGroup;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string code = Strings.Trim(txtCode.Text);
            string name = Strings.Trim(txtName.Text);
            // Both fields are checked after trimming, so a code or name of only spaces counts as
            // empty.
            if (string.IsNullOrEmpty(code) || string.IsNullOrEmpty(name))
            {
                TaskDialog.Show(ResModule.LoadResString(100), TaskDialogIcon.Information, TaskDialogButton.OK);
                return;
            }
            // A duplicate code stops the save and puts focus back in the code box for retyping.
            if (_MngRef.Companies.Find(code, FindByMethod.Code) != null)
            {
                TaskDialog.Show(ResModule.LoadResString(198, code), TaskDialogIcon.Information);
                txtCode.SelectAll();
                txtCode.Select();
                return;
            }
            // A duplicate name is allowed when the user answers Yes (as the company dialog asks).
            if (_MngRef.Companies.Find(name, FindByMethod.Name) != null &&
                TaskDialog.Show(ResModule.LoadResString(194, name), TaskDialogIcon.Application, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No)
            {
                txtName.SelectAll();
                txtName.Select();
                return;
            }

            var info = new CompanyInfo
            {
                Code = code,
                Name = name,
                Address1 = Strings.Trim(txtAddress1.Text),
                Address2 = Strings.Trim(txtAddress2.Text),
                Address3 = Strings.Trim(txtAddress3.Text),
                Postcode = Strings.Trim(txtPostcode.Text),
                City = Strings.Trim(txtCity.Text),
                County = Strings.Trim(txtCounty.Text),
                Country = Strings.Trim(txtCountry.Text),
            };
            string workgroup = Strings.Trim(txtWorkgroup.Text);
            bool created = string.IsNullOrEmpty(workgroup)
                ? _MngRef.CreateCompany(ref info)
                : _MngRef.CreateCompany(ref info, new Workgroup(workgroup, name) { CompanyCode = code });
            // When the create fails, the dialog stays open with its entries kept.
            if (!created) return;
            _MngRef.SelCompany = info;
            // The manager's own DialogResult is set as well as the form's, so the OK can also be
            // read from SecurityManager.
            _MngRef.DialogResult = DialogResult.OK;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Builds the layout in code. Each caption sits 3 pixels below its box's top to line up
        /// with the text, the tab order follows reading order, and Cancel closes through its
        /// DialogResult with no handler.
        /// </summary>
        private void InitializeComponent()
        {
            TextBox Box(int top, int tab) => new TextBox { Location = new Point(110, top), Size = new Size(280, 20), MaxLength = 255, TabIndex = tab };
            Label Caption(string text, int top) => new Label { Text = text, Location = new Point(12, top + 3), AutoSize = true };

            lblCode = Caption("&Code:", 12); txtCode = Box(12, 0);
            txtCode.MaxLength = 32;
            lblName = Caption("&Name:", 38); txtName = Box(38, 1);
            lblAddress = Caption("&Address:", 64); txtAddress1 = Box(64, 2); txtAddress2 = Box(90, 3); txtAddress3 = Box(116, 4);
            lblPostcode = Caption("&Postcode:", 142); txtPostcode = Box(142, 5);
            lblCity = Caption("C&ity:", 168); txtCity = Box(168, 6);
            lblCounty = Caption("C&ounty:", 194); txtCounty = Box(194, 7);
            lblCountry = Caption("Co&untry:", 220); txtCountry = Box(220, 8);
            lblWorkgroup = Caption("&Workgroup:", 254); txtWorkgroup = Box(254, 9);
            btnOK = new Button { Text = "OK", Location = new Point(234, 290), Size = new Size(75, 23), TabIndex = 10 };
            btnCancel = new Button { Text = "Cancel", Location = new Point(315, 290), Size = new Size(75, 23), DialogResult = DialogResult.Cancel, TabIndex = 11 };
            btnOK.Click += btnOK_Click;

            SuspendLayout();
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(402, 325);
            Controls.AddRange(new Control[] { lblCode, txtCode, lblName, txtName, lblAddress, txtAddress1, txtAddress2, txtAddress3, lblPostcode, txtPostcode,
                lblCity, txtCity, lblCounty, txtCounty, lblCountry, txtCountry, lblWorkgroup, txtWorkgroup, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmCompanyWiz";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "New Company";
            Load += frmCompanyWiz_Load;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
