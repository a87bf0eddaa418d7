using System;
using System.Linq;
using System.Windows.Forms;

using ObteTo.Gdm;

using ObteTo.Gcb.API;

namespace ObteTo.Gcb.Extensibility
{
    // Shown by GcbManager.ShowAnalyzeCurve for one curve, ShowTestValidations for
    // a set of definitions: asks how many on-dates to check, runs the validation report (curve)
    // or the validation test (definitions) on the server and shows the result in the validation
    // report.

    /// <summary>
    /// Runs the validations of a curve or tests those of curve definitions.
    /// </summary>
    internal class frmExecValidations : frmGcbDialog
    {
        private readonly string _Uri;
        private readonly CurveDefinitions _Definitions;
        private readonly NumericUpDown numOnDates;

        public frmExecValidations(GcbManager manager, string uri) : this(manager, uri, null) { }

        public frmExecValidations(GcbManager manager, CurveDefinitions definitions) : this(manager, null, definitions) { }

        private frmExecValidations(GcbManager manager, string uri, CurveDefinitions definitions)
            : base(manager, uri != null ? "Analyze Curve" : "Test Validations")
        {
            _Uri = uri;
            _Definitions = definitions;
            Height = 160;

            var panel = new FlowLayoutPanel { Padding = new Padding(8) };
            panel.Controls.Add(new Label { Text = "Number of on-dates:", AutoSize = true, Margin = new Padding(3, 6, 3, 3) });
            numOnDates = new NumericUpDown { Minimum = 1, Maximum = 1000, Value = 1 };
            panel.Controls.Add(numOnDates);
            AddContent(panel);
            btnOK.Text = "Run";
            btnOK.Enabled = uri != null || (definitions != null && definitions.Any());
        }

        protected override bool Commit()
        {
            ValidationResult result;
            using (new WaitCursor())
            {
                result = _Uri != null
                    ? Manager.GcbAPI.RunValidationReport(new[] { _Uri }, (int)numOnDates.Value)
                    : Manager.GcbAPI.RunValidationTest(_Definitions, (int)numOnDates.Value);
            }
            if (result == null)
            {
                ErrorDialog.Show(default(GenericError), Manager.GcbAPI.Exception);
                return false;
            }
            Manager.ShowValidationReport(result, this);
            return true;
        }
    }
}
