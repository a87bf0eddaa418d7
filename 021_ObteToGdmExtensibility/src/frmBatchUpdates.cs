/*
 * Lets the user pick models and type property values, then sends one bulk update for the checked
 * models. The constructor fills the template list, then either lists the given models with the
 * template list disabled, or hooks the template choice to ListTemplateModels, which reloads the
 * models and calls ListProperties. ListProperties fills the grid and tags each row with its
 * TemplateProperty, which Apply reads for the base type. Apply gathers the checked URIs and the
 * non-blank values, calls UpdateModels, and sets DialogResult only when it succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Ixbetia.WinACL;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Data
{
    /// <summary>
    /// The batch-update screen DataManager.ShowBatchUpdates opens: the models (the ones given, or
    /// the models of the template picked when none are given), checked, and their template's
    /// browsable properties with an empty value each. On OK the values entered are sent for all
    /// checked models in one bulk update; a refusal is shown on the screen, which stays open.
    /// </summary>
    internal class frmBatchUpdates : Form
    {
        readonly DataManager _Data;
        readonly GdmActions _API;
        readonly ComboBox cboTemplate = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        readonly CheckedListBox lstModels = new CheckedListBox { Dock = DockStyle.Left, Width = 240, CheckOnClick = true };
        readonly DataGridView dgValues = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        readonly Label lblStatus = new Label { Dock = DockStyle.Bottom, AutoSize = false, Height = 36 };
        readonly Button btnOK = new Button { Text = "OK" };

        public frmBatchUpdates(DataManager data, GdmActions api, ModelInfos models)
        {
            _Data = data;
            _API = api;
            Text = "Batch Updates";
            Width = 720;
            Height = 480;
            StartPosition = FormStartPosition.CenterParent;
            dgValues.Columns.Add("Property", "Property");
            dgValues.Columns.Add("Value", "Value");
            dgValues.Columns[0].ReadOnly = true;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            // The OK button has no DialogResult of its own, so only Apply decides whether the form
            // closes, and a failed update leaves it open.
            btnOK.Click += (s, e) => Apply();
            buttons.Controls.AddRange(new Control[] { cancel, btnOK });
            // Docking runs in reverse of adding order, so the grid, added first, is docked last
            // and fills whatever space the other controls leave.
            Controls.Add(dgValues);
            Controls.Add(lstModels);
            Controls.Add(cboTemplate);
            Controls.Add(lblStatus);
            Controls.Add(buttons);
            CancelButton = cancel;

            // A null models argument counts as empty and takes the template path.
            var given = (models ?? new ModelInfos()).ToList();
            cboTemplate.Items.AddRange(data.Templates.Select(p => new ItemData(p.Name, p)).ToArray());
            if (given.Count > 0)
            {
                // The models given decide the properties; the template list only shows theirs.
                cboTemplate.Enabled = false;
                foreach (var model in given)
                    lstModels.Items.Add(new ItemData(model.Name, model), true);
                // Models from two templates give the union of both templates' properties, with a
                // shared name kept once by ListProperties.
                ListProperties(given.Select(p => p.TemplateId).Distinct());
            }
            else
            {
                // The handler is attached before SelectedIndex is set, so that assignment loads
                // the first template; with no templates the list and grid stay empty.
                cboTemplate.SelectedIndexChanged += (s, e) => ListTemplateModels();
                if (cboTemplate.Items.Count > 0)
                    cboTemplate.SelectedIndex = 0;
            }
        }

        /// <summary>The models of the template picked, all checked, and its properties.</summary>
        void ListTemplateModels()
        {
            lstModels.Items.Clear();
            // Any selection that is not a Template returns before ListProperties, so the grid
            // keeps its rows.
            if (!((cboTemplate.SelectedItem as ItemData)?.Data is Template template))
                return;
            try
            {
                foreach (var model in _API.GetModels(template.Code) ?? new Models())
                    lstModels.Items.Add(new ItemData(model.Name, model), true);
                // The label shows the API's Exception message, or is cleared when that is null.
                lblStatus.Text = _API.Exception?.Message;
            }
            catch (Exception ex)
            {
                lblStatus.Text = ex.Message;
            }
            // Properties are listed even when loading the models failed.
            ListProperties(new[] { template.Id });
        }

        /// <summary>One row a browsable property of the templates given (a name once).</summary>
        void ListProperties(IEnumerable<int> templateIds)
        {
            dgValues.Rows.Clear();
            // Comparison ignores case, so "Price" in one template and "price" in another give one
            // row, tagged with the first one found.
            var names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var id in templateIds)
                foreach (var property in _Data.Templates.FindChild(id)?.GetBrowsableProperties() ?? Enumerable.Empty<TemplateProperty>())
                    if (names.Add(property.Name))
                        dgValues.Rows[dgValues.Rows.Add(property.Name, null)].Tag = property;
        }

        void Apply()
        {
            // Commits a value still being edited in a cell; without this it would be missed.
            dgValues.EndEdit();
            var uris = lstModels.CheckedItems.Cast<ItemData>().Select(p => ((ModelInfo)p.Data).Uri).ToArray();
            var values = new NodeItems();
            foreach (DataGridViewRow row in dgValues.Rows)
            {
                // Values are trimmed, and a blank or whitespace-only cell is not sent at all.
                var text = Convert.ToString(row.Cells[1].Value)?.Trim();
                if (!string.IsNullOrEmpty(text))
                    values.Add(new NodeItem(Convert.ToString(row.Cells[0].Value), ((TemplateProperty)row.Tag).BaseType, text));
            }
            // Nothing is sent unless at least one model is checked and one value entered.
            if (uris.Length == 0 || values.Count == 0)
            {
                lblStatus.Text = "Check the models and enter the values to set.";
                return;
            }
            try
            {
                if (!_API.UpdateModels(uris, values))
                {
                    lblStatus.Text = _API.Exception?.Message;
                    return;
                }
            }
            catch (Exception ex)
            {
                // Raised instead of returned when the server's settings say so.
                lblStatus.Text = ex.Message;
                return;
            }
            // Setting DialogResult ends a modal form; a form shown modelessly is closed
            // explicitly.
            DialogResult = DialogResult.OK;
            if (!Modal)
                Close();
        }
    }
}
