using System;
using System.Windows.Forms;
using ObteTo.Gdm.API;

namespace ObteTo.Gdm.Data
{
    /// <summary>
    /// The property-versioning screen DataManager.ShowPropertyVersioning opens for a versioning
    /// property: it shows the edited value and asks from when it takes effect and why it changed;
    /// on OK both are set on the value (EffectiveDate, ModifiedReason), which the save sends.
    /// </summary>
    internal class frmPropertyVersioning : Form
    {
        readonly ModelPropertyValue _Value;
        readonly DateTimePicker dtEffective = new DateTimePicker { Dock = DockStyle.Top, Format = DateTimePickerFormat.Short };
        readonly TextBox txtReason = new TextBox { Dock = DockStyle.Top };
        readonly Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK };

        public frmPropertyVersioning(TemplateProperty property, ModelPropertyValue value)
        {
            _Value = value;
            Text = "Property Versioning";
            Width = 420;
            Height = 220;
            StartPosition = FormStartPosition.CenterParent;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            btnOK.Click += (s, e) => Apply();
            buttons.Controls.AddRange(new Control[] { cancel, btnOK });
            // Docked to the top in reverse order: the last added stands first.
            Controls.Add(txtReason);
            Controls.Add(new Label { Dock = DockStyle.Top, Text = "Reason for the change:" });
            Controls.Add(dtEffective);
            Controls.Add(new Label { Dock = DockStyle.Top, Text = "Effective from:" });
            Controls.Add(new Label { Dock = DockStyle.Top, AutoSize = false, Height = 36, Text = $"{property.Name} ({property.VersionName}): {value.Value}" });
            Controls.Add(buttons);
            AcceptButton = btnOK;
            CancelButton = cancel;

            dtEffective.Value = value.EffectiveDate > dtEffective.MinDate ? value.EffectiveDate : DateTime.Today;
            txtReason.Text = value.ModifiedReason ?? string.Empty;
        }

        void Apply()
        {
            _Value.EffectiveDate = dtEffective.Value.Date;
            _Value.ModifiedReason = txtReason.Text.Trim();
        }
    }
}
