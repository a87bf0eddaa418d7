/*
 * Shows a dialog that lists the browsable properties of the template named by the uri's TemplateId
 * parameter as check boxes. Pressing OK writes the checked names into the uri's Columns parameter
 * and passes that uri and the unchanged range to the tools manager.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Extensibility
{
    /// <summary>
    /// Picks the columns of a structure: lists the browsable properties of the structure's template
    /// (the TemplateId parameter of its uri), and on OK hands the uri with the checked columns and
    /// the range back to the tools (SelModelUri, SelRange).
    /// </summary>
    internal class frmStructureColumns : Form
    {
        readonly ToolsManager _Tools;
        readonly string _Uri;
        readonly string _Range;
        readonly CheckedListBox lstColumns = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };

        public frmStructureColumns(ToolsManager tools, string uri, string range)
        {
            _Tools = tools;
            _Uri = uri;
            _Range = range;
            Text = "Structure Columns";
            StartPosition = FormStartPosition.CenterParent;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            // Only OK writes to the tools manager; Cancel closes without touching it.
            ok.Click += (s, e) => Apply();
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            Controls.Add(lstColumns);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;

            var template = tools.Types.Templates.Find(UriBase.GetParameterAsInteger(uri, "TemplateId"));
            // The names are split on commas and empty entries are dropped, so "A,,B" gives A and
            // B. A missing parameter gives an empty array.
            var chosen = (UriBase.GetParameter(uri, "Columns") ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            // If no template matches, the list stays empty. An empty chosen list checks every
            // column; otherwise names match ignoring case.
            if (template != null)
                foreach (var p in template.GetBrowsableProperties())
                    lstColumns.Items.Add(p.Name, chosen.Length == 0 || chosen.Contains(p.Name, StringComparer.OrdinalIgnoreCase));
        }

        void Apply()
        {
            var uri = new ModelUri();
            // The checked names are joined in list order. With none checked, the joined string is
            // empty.
            uri.SetUri(UriBase.SetParameter(_Uri, "Columns", string.Join(",", lstColumns.CheckedItems.Cast<string>())));
            _Tools.SelModelUri = uri;
            _Tools.SelRange = new RangeUri(_Range);
        }
    }
}
