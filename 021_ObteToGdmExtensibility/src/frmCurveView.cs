using ObteTo.DataLibrary;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;

namespace ObteTo.Gdm.Extensibility
{
    partial class frmCurveView : System.Windows.Forms.Form
    {
        private readonly ToolsManager _MngRef;
        private readonly DataChartOption _Options;
        private readonly StringCollection _Uris;
        private readonly NormeZas _NormeZas;

        /// <summary>
        ///   [en] 
        ///   Initializes a new instance of the frmCurveView class.
        ///   [de] 
        ///   Initalisiert eine neue Instanz der frmCurveView-Klasse.
        /// </summary>
        /// <param name="manager">
        ///   [en] 
        ///   A ToolsManager object.
        ///   [de] 
        ///   Ein ToolsManager-Objekt.
        /// </param>
        /// <param name="normeZas">
        ///   [en] 
        ///   A NormeZas object.
        ///   [de] 
        ///   Ein NormeZas-Objekt.
        /// </param>
        /// <param name="options">
        ///   [en] 
        ///   A DataChartOption object.
        ///   [de] 
        ///   Ein DataChartOption-Objekt.
        /// </param>
        public frmCurveView(ToolsManager manager, NormeZas normeZas, DataChartOption options)
            : this(manager, (System.Collections.Generic.IEnumerable<string>) null, options)
        {
            // Set after the chained constructor, which leaves _Uris null, so a form built this way
            // only loads NormeZas models.
            _NormeZas = normeZas;
        }

        /// <summary>
        ///   [en] 
        ///   Initializes a new instance of the frmCurveView class.
        ///   [de] 
        ///   Initalisiert eine neue Instanz der frmCurveView-Klasse.
        /// </summary>
        /// <param name="manager">
        ///   [en] 
        ///   A ToolsManager object.
        ///   [de] 
        ///   Ein ToolsManager-Objekt.
        /// </param>
        /// <param name="uris">
        ///   [en] 
        ///   string or file name as an Uri.
        ///   [de] 
        ///   Zeichenkette oder Dateiname als ein URI.
        /// </param>
        /// <param name="options">
        ///   [en] 
        ///   A DataChartOption object.
        ///   [de] 
        ///   Ein DataChartOption-Objekt.
        /// </param>
        public frmCurveView(ToolsManager manager, System.Collections.Generic.IEnumerable<string> uris, DataChartOption options)
        {
            // Must run first so CurveDataChart1 and CmdBar1 exist before Load applies _Options and
            // initializes the chart with _MngRef.
            InitializeComponent();

            _MngRef = manager;
            // Copies the URIs into a StringCollection, so later changes to the caller's sequence
            // don't reach the form. A null sequence stays null, and Shown then adds no URI models.
            _Uris = uris != null ? new StringCollection(uris) : null;
            // TitleRightAxis is always OR-ed in, so callers can't turn it off. This matches the
            // designer default.
            _Options = options | DataChartOption.TitleRightAxis;
        }
    }
}
