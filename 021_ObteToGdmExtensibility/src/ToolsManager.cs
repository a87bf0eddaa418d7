/*
 * Opens the program's WinForms tools and keeps what the user picked in them so the caller can read
 * it afterwards. The tools are property and relationship dialogs, conversion and structure
 * dialogs, data viewers, script, formula and text editors, and search windows. Each public Show
 * overload fills in defaults and hands off to one worker per tool. A worker usually shows a wait
 * cursor, clears the selection state that tool uses, picks an owner window, and then shows the
 * form either modally, disposing it on close, or modelessly. Text, script, XML, diff, RTF,
 * quick-view and editor-choice work is passed to an EditorsManager, whose selections are read and
 * written through rather than copied. Reset clears all kept state, and ResetSearch clears only the
 * search part.
 */
using System;
using System.Collections.Generic;
using Ixbetia.WinACL;
using System.Windows.Forms;
using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.API;
using ObteTo.DataLibrary;
using ObteTo.Gdm.Security;

namespace ObteTo.Gdm.Extensibility
{
    /// <summary>
    /// Implements several tool interfaces on one object. Each interface Sel property is an explicit
    /// implementation that forwards to the matching public property. So a write made through an
    /// interface reaches the same field, or the same EditorsManager value, as a write from inside
    /// the assembly through the protected internal setter.
    /// </summary>
    public class ToolsManager : IdeAppManager, IToolsManager, ISearchTools, ICodeTools, IEditorTools, IDataChartTools, IConversionTools
    {
        #region Variables

        /// <summary>
        /// Model URI kept for the caller. ShowStructureColumns and Reset clear it; otherwise only
        /// SelModelUri changes it.
        /// </summary>
        ModelUri _SelModelUri;
        /// <summary>
        /// Conversion target kept after a conversion dialog. The private ShowConversions worker
        /// nulls it before each dialog, so a value read afterwards cannot be left over from an
        /// earlier conversion.
        /// </summary>
        ModelUri _SelConversionUri;
        /// <summary>
        /// Assigned only by the IdeAppExt constructor; the ServerUri and GdmActions constructors
        /// leave it null. That is why Reset and Dispose use null-conditional calls. Every member
        /// that goes through Editors needs an instance built with the IdeAppExt constructor.
        /// </summary>
        readonly EditorsManager _Editors;
        /// <summary>
        /// The formula type and the formula text below are cleared together by
        /// ResetFormulaSelection and by Reset. BaseType.None means no type is picked.
        /// </summary>
        BaseType _SelFormulaType;
        /// <summary>
        /// Range kept for formula work. It is cleared by ShowFormulaViewer, the formula-text
        /// ShowFormulaEditor, ShowStructureColumns and Reset, but not by the URI-and-function
        /// ShowFormulaEditor overloads.
        /// </summary>
        RangeUri _SelRange;
        string _SelFormula;
        /// <summary>
        /// This and the four fields below, with the page info, make up the search state that
        /// ResetSearch clears before every search dialog.
        /// </summary>
        SearchCriteria _SelCriteria;
        SearchResultPageInfo _SelPageInfo;
        TemplateInfos _SelTemplates;
        /// <summary>
        /// Shared by three setters. SelTemplates, SelGroups and SelModels each overwrite it with
        /// the URIs of the items they are given. It therefore holds the URIs of whichever was last
        /// set to a non-null value, unless SelUris was set directly afterwards.
        /// </summary>
        StringCollection _SelUris;
        ModelInfos _SelModels;
        GroupInfos _SelGroups;

        /// <summary>
        /// Mask of all four view flags. The search code tests (options &amp; ViewOptions) == 0 to
        /// find a request that chose no view at all.
        /// </summary>
        const SearchOption ViewOptions = SearchOption.ListView | SearchOption.TreeView | SearchOption.DetailsView | SearchOption.PreviewPane;
        /// <summary>
        /// ViewOptions without TreeView. It is merged into a criteria search or a criteria edit
        /// whose options name no view.
        /// </summary>
        const SearchOption DefaultViewOptions = SearchOption.ListView | SearchOption.DetailsView | SearchOption.PreviewPane;
        /// <summary>
        /// All four views plus MultiSelect. It is the default for the template, group and model
        /// searches and for the ShowSearch overloads that take only criteria or only a kind.
        /// </summary>
        const SearchOption DefaultSearchOptions = ViewOptions | SearchOption.MultiSelect;
        /// <summary>
        /// Search-by set used for models, series and curves. ShowSearchModels keeps a caller's
        /// searchBy only if it shares at least one bit with this mask.
        /// </summary>
        const SearchKind ModelSearchKinds = SearchKind.Models | SearchKind.ModelProperties;
        const SearchKind GroupSearchKinds = SearchKind.Groups;

        #endregion

        #region Public Methods

        #region Properties

        /// <summary>
        /// Shows the general properties dialog for any object; every typed ShowProperties overload
        /// casts to object and lands here. The owner falls back to Form.ActiveForm, which is null
        /// when the application has no active form. The dialog is disposed as soon as it closes,
        /// and its result is stored in DialogResult.
        /// </summary>
        public DialogResult ShowProperties(object obj, IWin32Window owner = null)
        {
            WaitCursor.Show();
            if (owner == null) owner = Form.ActiveForm;
            using (frmProperties dlg = new frmProperties(this, obj))
                return DialogResult = dlg.ShowDialog(owner);
        }

        #endregion

        #region RelationShips

        /// <summary>
        /// Passes RelationshipView.None on to the dispatching overload below.
        /// </summary>
        public DialogResult ShowRelationships(object source, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowRelationships(source, RelationshipView.None, owner, modeless));
        }

        /// <summary>
        /// Policy groups, workgroups, users and company records go to the Security relationship
        /// dialog. Every other object, including null, goes to the Data one because an is test on
        /// null is false. The result is returned directly and is not stored in DialogResult.
        /// </summary>
        public DialogResult ShowRelationships(object source, RelationshipView view, IWin32Window owner = null, bool modeless = false)
        {
            if (source is PolicyGroup || source is Workgroup || source is User || source is CompanyInfo)
                return (Security.ShowRelationships(source, owner, modeless));
            else
                return (Data.ShowRelationships(source, owner, modeless));
        }

        #endregion

        #region Conversion

        /// <summary>
        /// Fetches the properties for the URI through the API and opens the dialog with
        /// extendedProperties false. The ModelUri overload converts its argument to a string and
        /// also ends here. The NormeZa, CurveData and DataProperties overloads pass properties they
        /// already hold, with extendedProperties true.
        /// </summary>
        public DialogResult ShowConversions(string uri, IWin32Window owner = null)
        {
            WaitCursor.Show();
            return (ShowConversions(API.GetNormeZaProperties(uri), false, owner));
        }

        /// <summary>
        /// Turns the model URI into its string form, so it takes the API fetch path above.
        /// </summary>
        public DialogResult ShowConversions(ModelUri uri, IWin32Window owner = null)
        {
            return (ShowConversions(uri.GetUri(), owner));
        }

        public DialogResult ShowConversions(NormeZa normeZa, IWin32Window owner = null)
        {
            return (ShowConversions(normeZa.Properties, true, owner));
        }

        public DialogResult ShowConversions(CurveData curveData, IWin32Window owner = null)
        {
            return (ShowConversions(curveData.Properties, true, owner));
        }

        public DialogResult ShowConversions(DataProperties properties, IWin32Window owner = null)
        {
            return (ShowConversions(properties, true, owner));
        }

        /// <summary>
        /// Worker for every ShowConversions overload. The extendedProperties flag is passed on to
        /// frmConversion unchanged.
        /// </summary>
        DialogResult ShowConversions(DataProperties properties, bool extendedProperties, IWin32Window owner = null)
        {
            WaitCursor.Show();
            // Cleared before the dialog opens, so SelConversionUri read after this returns can
            // only come from this dialog.
            _SelConversionUri = null;
            if (owner == null) owner = Form.ActiveForm;
            using (frmConversion dlg = new frmConversion(this, properties, extendedProperties))
                return (DialogResult = dlg.ShowDialog(owner));
        }

        /// <summary>
        /// Read after a conversion dialog closes. The setter is limited to this assembly and
        /// derived types, while IConversionTools offers a setter to anyone holding the interface.
        /// </summary>
        public ModelUri SelConversionUri
        {
            get { return (_SelConversionUri); }
            protected internal set { _SelConversionUri = value; }
        }

        public ModelUri SelModelUri
        {
            get { return (_SelModelUri); }
            protected internal set { _SelModelUri = value; }
        }

        /// <summary>
        /// Explicit implementation, so a write through the interface lands in the same field as the
        /// public property.
        /// </summary>
        ModelUri IConversionTools.SelConversionUri { get { return SelConversionUri; } set { SelConversionUri = value; } }

        #endregion

        #region Structures

        /// <summary>
        /// Builds a template-bound model URI from the series. It reads the TemplateUri property,
        /// takes fragment 0 of that URI, looks up the template id and writes the id into the
        /// series' model URI as the TemplateId parameter. It then opens the column dialog for that
        /// URI and the series' requested range.
        /// </summary>
        public DialogResult ShowStructureColumns(StructuredSeries structuredSeries, IWin32Window owner = null)
        {
            string templateUri = BaseExtensions.GetValue(structuredSeries.Properties, "TemplateUri", true);
            int templateId = Types.Templates.GetId(UriBase.GetFragment(templateUri, 0), true);
            return (ShowStructureColumns(UriBase.SetParameterAsInteger(structuredSeries.ModelUri, "TemplateId", templateId), structuredSeries.RequestedRangeUri, owner));
        }

        public DialogResult ShowStructureColumns(string uri, string range, IWin32Window owner = null)
        {
            WaitCursor.Show();
            // The range and the model URI are both cleared before the dialog, so neither keeps a
            // value from an earlier call.
            _SelRange = null;
            _SelModelUri = null;
            if (owner == null) owner = Form.ActiveForm;
            using (frmStructureColumns dlg = new frmStructureColumns(this, uri, range))
                return (DialogResult = dlg.ShowDialog(owner));
        }

        /// <summary>
        /// The cast selects the IEnumerable&lt;string&gt; overload. A bare null would match the
        /// string and StructuredSeries overloads as well and would not compile.
        /// </summary>
        public DialogResult ShowStructureViewer(IWin32Window owner = null, bool modeless = false)
        {
            return (ShowStructureViewer((IEnumerable<string>)null, DataChartOption.None, owner, modeless));
        }

        public DialogResult ShowStructureViewer(string uri, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowStructureViewer(uri, DataChartOption.None, owner, modeless));
        }

        /// <summary>
        /// Wraps one URI in a one-item collection, so a single URI and a URI list share the same
        /// worker.
        /// </summary>
        public DialogResult ShowStructureViewer(string uri, DataChartOption options, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowStructureViewer(new StringCollection(new string[] { uri }), options, owner, modeless));
        }

        public DialogResult ShowStructureViewer(IEnumerable<string> uris, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowStructureViewer(uris, DataChartOption.None, owner, modeless));
        }

        /// <summary>
        /// Worker for URI-based structure viewers. Like every data viewer, it clears the formula
        /// selection and then lets ShowViewer choose modal or modeless display.
        /// </summary>
        public DialogResult ShowStructureViewer(IEnumerable<string> uris, DataChartOption options, IWin32Window owner = null, bool modeless = false)
        {
            WaitCursor.Show();
            ResetFormulaSelection();
            return (ShowViewer(new frmStructureView(this, uris, options), owner, modeless));
        }

        public DialogResult ShowStructureViewer(StructuredSeries structuredSeries, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowStructureViewer(structuredSeries, DataChartOption.None, owner, modeless));
        }

        /// <summary>
        /// Same as the URI worker, but hands the series object itself to the form.
        /// </summary>
        public DialogResult ShowStructureViewer(StructuredSeries structuredSeries, DataChartOption options, IWin32Window owner = null, bool modeless = false)
        {
            WaitCursor.Show();
            ResetFormulaSelection();
            return (ShowViewer(new frmStructureView(this, structuredSeries, options), owner, modeless));
        }

        /// <summary>
        /// The object cast sends the call to the general ShowProperties. Without it, overload
        /// resolution would pick this method again and recurse.
        /// </summary>
        public DialogResult ShowProperties(StructuredSeries structuredSeries, IWin32Window owner = null)
        {
            return (ShowProperties((object)structuredSeries, owner));
        }

        #endregion

        #region Matrices

        /// <summary>
        /// Cast for the same reason as in ShowStructureViewer: null would fit both the string and
        /// the collection overloads.
        /// </summary>
        public DialogResult ShowMatrixViewer(IWin32Window owner = null, bool modeless = false)
        {
            return (ShowMatrixViewer((IEnumerable<string>)null, DataChartOption.None, owner, modeless));
        }

        public DialogResult ShowMatrixViewer(string uri, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowMatrixViewer(uri, DataChartOption.None, owner, modeless));
        }

        public DialogResult ShowMatrixViewer(string uri, DataChartOption options, IWin32Window owner = null, bool modeless = false)
        {
            // One URI becomes a one-item collection for the matrix worker.
            return (ShowMatrixViewer(new StringCollection(new string[] { uri }), options, owner, modeless));
        }

        public DialogResult ShowMatrixViewer(IEnumerable<string> uris, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowMatrixViewer(uris, DataChartOption.None, owner, modeless));
        }

        /// <summary>
        /// Matrix viewer worker. Matrices are opened only from URIs; there is no data-object
        /// overload.
        /// </summary>
        public DialogResult ShowMatrixViewer(IEnumerable<string> uris, DataChartOption options, IWin32Window owner = null, bool modeless = false)
        {
            WaitCursor.Show();
            ResetFormulaSelection();
            return (ShowViewer(new frmMatrixView(this, uris, options), owner, modeless));
        }

        /// <summary>
        /// Cast to object to reach the general ShowProperties instead of recursing into this
        /// overload.
        /// </summary>
        public DialogResult ShowProperties(MatrixData matrixData, IWin32Window owner = null)
        {
            return (ShowProperties((object)matrixData, owner));
        }

        #endregion

        #region Aggregated Curves

        /// <summary>
        /// The cast picks the URI-collection overload among the string and collection candidates.
        /// </summary>
        public DialogResult ShowAggregatedCurveViewer(IWin32Window owner = null, bool modeless = false)
        {
            return (ShowAggregatedCurveViewer((IEnumerable<string>)null, DataChartOption.None, owner, modeless));
        }

        public DialogResult ShowAggregatedCurveViewer(string uri, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowAggregatedCurveViewer(uri, DataChartOption.None, owner, modeless));
        }

        public DialogResult ShowAggregatedCurveViewer(string uri, DataChartOption options, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowAggregatedCurveViewer(new StringCollection(new string[] { uri }), options, owner, modeless));
        }

        public DialogResult ShowAggregatedCurveViewer(IEnumerable<string> uris, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowAggregatedCurveViewer(uris, DataChartOption.None, owner, modeless));
        }

        /// <summary>
        /// Aggregated-curve worker. It clears the formula selection and hands the form to
        /// ShowViewer.
        /// </summary>
        public DialogResult ShowAggregatedCurveViewer(IEnumerable<string> uris, DataChartOption options, IWin32Window owner = null, bool modeless = false)
        {
            WaitCursor.Show();
            ResetFormulaSelection();
            return (ShowViewer(new frmAggregatedCurveView(this, uris, options), owner, modeless));
        }

        /// <summary>
        /// Cast to object so the general ShowProperties is chosen.
        /// </summary>
        public DialogResult ShowProperties(AggregatedCurveData aggregatedCurveData, IWin32Window owner = null)
        {
            return (ShowProperties((object)aggregatedCurveData, owner));
        }

        #endregion

        #region Curves

        /// <summary>
        /// The cast is needed because null fits both the URI-collection and the NormeZas workers.
        /// </summary>
        public DialogResult ShowCurveViewer(IWin32Window owner = null, bool modeless = false)
        {
            return (ShowCurveViewer((IEnumerable<string>)null, DataChartOption.None, owner, modeless));
        }

        /// <summary>
        /// Goes straight to the four-argument collection worker with DataChartOption.None, skipping
        /// the three-argument overload.
        /// </summary>
        public DialogResult ShowCurveViewer(string uri, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowCurveViewer(new StringCollection(new string[] { uri }), DataChartOption.None, owner, modeless));
        }

        public DialogResult ShowCurveViewer(IEnumerable<string> uris, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowCurveViewer(uris, DataChartOption.None, owner, modeless));
        }

        /// <summary>
        /// URI worker for curves. The NormeZas worker below builds the same form type from already
        /// loaded data.
        /// </summary>
        public DialogResult ShowCurveViewer(IEnumerable<string> uris, DataChartOption options, IWin32Window owner = null, bool modeless = false)
        {
            WaitCursor.Show();
            ResetFormulaSelection();
            return (ShowViewer(new frmCurveView(this, uris, options), owner, modeless));
        }

        public DialogResult ShowCurveViewer(CurveData curveData, IWin32Window owner = null, bool modeless = false)
        {
            // A single curve is wrapped in a one-item NormeZas, so it goes through the same path
            // as loaded series data and not the URI path.
            return (ShowCurveViewer(new NormeZas(new NormeZa[] { new NormeZa(curveData) }), owner, modeless));
        }

        /// <summary>
        /// Converts the curve list through DataExtensions.ToNormeZas, so a CurveDatas takes the
        /// same NormeZas worker as loaded data.
        /// </summary>
        public DialogResult ShowCurveViewer(CurveDatas curveDatas, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowCurveViewer(DataExtensions.ToNormeZas(curveDatas), DataChartOption.None, owner, modeless));
        }

        /// <summary>
        /// Puts the single item into a one-element NormeZas and continues with the default chart
        /// options.
        /// </summary>
        public DialogResult ShowCurveViewer(NormeZa normeZa, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowCurveViewer(new NormeZas(new NormeZa[] { normeZa }), owner, modeless));
        }

        public DialogResult ShowCurveViewer(NormeZas normeZas, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowCurveViewer(normeZas, DataChartOption.None, owner, modeless));
        }

        /// <summary>
        /// Curve worker for loaded data. It clears the formula selection before ShowViewer shows
        /// the form.
        /// </summary>
        public DialogResult ShowCurveViewer(NormeZas normeZas, DataChartOption options, IWin32Window owner = null, bool modeless = false)
        {
            WaitCursor.Show();
            ResetFormulaSelection();
            return (ShowViewer(new frmCurveView(this, normeZas, options), owner, modeless));
        }

        /// <summary>
        /// Cast to object to reach the general properties dialog.
        /// </summary>
        public DialogResult ShowProperties(CurveData curveData, IWin32Window owner = null)
        {
            return (ShowProperties((object)curveData, owner));
        }

        #endregion

        #region Vectors

        public DialogResult ShowVectorViewer(IWin32Window owner = null, bool modeless = false)
        {
            // The cast selects the URI-collection overload; null alone would also fit the NormeZas
            // one.
            return (ShowVectorViewer((IEnumerable<string>)null, DataChartOption.None, owner, modeless));
        }

        public DialogResult ShowVectorViewer(string uri, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowVectorViewer(new StringCollection(new string[] { uri }), DataChartOption.None, owner, modeless));
        }

        public DialogResult ShowVectorViewer(IEnumerable<string> uris, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowVectorViewer(uris, DataChartOption.None, owner, modeless));
        }

        /// <summary>
        /// Vector worker for URIs; the NormeZas worker below does the same for loaded data.
        /// </summary>
        public DialogResult ShowVectorViewer(IEnumerable<string> uris, DataChartOption options, IWin32Window owner = null, bool modeless = false)
        {
            WaitCursor.Show();
            ResetFormulaSelection();
            return (ShowViewer(new frmVectorView(this, uris, options), owner, modeless));
        }

        /// <summary>
        /// A single item goes into a one-element NormeZas.
        /// </summary>
        public DialogResult ShowVectorViewer(NormeZa normeZa, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowVectorViewer(new NormeZas(new NormeZa[] { normeZa }), owner, modeless));
        }

        public DialogResult ShowVectorViewer(NormeZas normeZas, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowVectorViewer(normeZas, DataChartOption.None, owner, modeless));
        }

        /// <summary>
        /// Vector worker for loaded data.
        /// </summary>
        public DialogResult ShowVectorViewer(NormeZas normeZas, DataChartOption options, IWin32Window owner = null, bool modeless = false)
        {
            WaitCursor.Show();
            ResetFormulaSelection();
            return (ShowViewer(new frmVectorView(this, normeZas, options), owner, modeless));
        }

        #endregion

        #region Series

        public DialogResult ShowSeriesViewer(IWin32Window owner = null, bool modeless = false)
        {
            // The cast chooses the collection overload over the NormeZas one.
            return (ShowSeriesViewer((IEnumerable<string>)null, DataChartOption.None, owner, modeless));
        }

        public DialogResult ShowSeriesViewer(string uri, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowSeriesViewer(new StringCollection(new string[] { uri }), DataChartOption.None, owner, modeless));
        }

        public DialogResult ShowSeriesViewer(IEnumerable<string> uris, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowSeriesViewer(uris, DataChartOption.None, owner, modeless));
        }

        /// <summary>
        /// Series worker for URIs.
        /// </summary>
        public DialogResult ShowSeriesViewer(IEnumerable<string> uris, DataChartOption options, IWin32Window owner = null, bool modeless = false)
        {
            WaitCursor.Show();
            ResetFormulaSelection();
            return (ShowViewer(new frmSeriesView(this, uris, options), owner, modeless));
        }

        public DialogResult ShowSeriesViewer(NormeZa normeZa, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowSeriesViewer(new NormeZas(new NormeZa[] { normeZa }), owner, modeless));
        }

        public DialogResult ShowSeriesViewer(NormeZas normeZas, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowSeriesViewer(normeZas, DataChartOption.None, owner, modeless));
        }

        /// <summary>
        /// Series worker for loaded data. It follows the same reset-then-show order as the other
        /// data viewers.
        /// </summary>
        public DialogResult ShowSeriesViewer(NormeZas normeZas, DataChartOption options, IWin32Window owner = null, bool modeless = false)
        {
            WaitCursor.Show();
            ResetFormulaSelection();
            return (ShowViewer(new frmSeriesView(this, normeZas, options), owner, modeless));
        }

        /// <summary>
        /// Cast to object so the general ShowProperties handles the item.
        /// </summary>
        public DialogResult ShowProperties(NormeZa normeZa, IWin32Window owner = null)
        {
            return (ShowProperties((object)normeZa, owner));
        }

        /// <summary>
        /// Properties collections are also shown by the general dialog through the object cast.
        /// </summary>
        public DialogResult ShowProperties(DataProperties properties, IWin32Window owner = null)
        {
            return (ShowProperties((object)properties, owner));
        }

        #endregion

        #region Scripts

        /// <summary>
        /// Starts from a new ScriptBase. The chain then supplies ScriptEditorContext.Default and
        /// EditorOption.None before reaching EditorsManager.
        /// </summary>
        public DialogResult ShowScriptEditor(IWin32Window owner = null, bool modeless = false)
        {
            return (ShowScriptEditor(new ScriptBase(), owner, modeless));
        }

        public DialogResult ShowScriptEditor(EditorOption options, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowScriptEditor(new ScriptBase(), options, owner, modeless));
        }

        /// <summary>
        /// An empty script in the given language; the context and options are filled in further
        /// down the chain.
        /// </summary>
        public DialogResult ShowScriptEditor(ScriptLanguage language, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowScriptEditor(new ScriptBase(language), owner, modeless));
        }

        public DialogResult ShowScriptEditor(ScriptLanguage language, EditorOption options, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowScriptEditor(new ScriptBase(language), options, owner, modeless));
        }

        public DialogResult ShowScriptEditor(ScriptBase script, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowScriptEditor(ScriptEditorContext.Default, script, owner, modeless));
        }

        public DialogResult ShowScriptEditor(ScriptBase script, EditorOption options, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowScriptEditor(ScriptEditorContext.Default, script, options, owner, modeless));
        }

        public DialogResult ShowScriptEditor(ScriptEditorContext context, ScriptBase script, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowScriptEditor(context, script, EditorOption.None, owner, modeless));
        }

        /// <summary>
        /// Every script overload ends here. EditorsManager shows the editor, and its result is
        /// stored in DialogResult as well as returned.
        /// </summary>
        public DialogResult ShowScriptEditor(ScriptEditorContext context, ScriptBase script, EditorOption options, IWin32Window owner = null, bool modeless = false)
        {
            return (DialogResult = Editors.ShowScriptEditor(context, script, options, owner, modeless));
        }

        ScriptBase IEditorTools.SelScript { get { return SelScript; } set { SelScript = value; } }

        /// <summary>
        /// Not stored in this class. Reads and writes go to EditorsManager, writes through its
        /// IEditorTools interface, so the value lives there and follows that object's state.
        /// </summary>
        public ScriptBase SelScript
        {
            get { return (Editors.SelScript); }
            protected internal set { ((IEditorTools)Editors).SelScript = value; }
        }

        #endregion

        #region Formulas

        /// <summary>
        /// Defaults are no formula, BaseType.None and SelectOption.None.
        /// </summary>
        public DialogResult ShowFormulaViewer(IWin32Window owner = null, bool modeless = false)
        {
            return (ShowFormulaViewer(null, BaseType.None, SelectOption.None, owner, modeless));
        }

        public DialogResult ShowFormulaViewer(string formula, BaseType type, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowFormulaViewer(formula, type, SelectOption.None, owner, modeless));
        }

        public DialogResult ShowFormulaViewer(SelectOption options, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowFormulaViewer(null, BaseType.None, options, owner, modeless));
        }

        /// <summary>
        /// Group policy can turn the formula viewer off. In that case the user gets a
        /// feature-denied error, DialogResult becomes Abort, and no selection state is touched.
        /// </summary>
        public DialogResult ShowFormulaViewer(string formula, BaseType type, SelectOption options, IWin32Window owner = null, bool modeless = false)
        {
            if (GroupPolicies.DisableFormulaViewer)
            {
                ErrorDialog.Show(GenericError.FeatureDenied, TaskDialogIcon.None, TaskDialogButton.OK, null, null);
                return (DialogResult = DialogResult.Abort);
            }
            WaitCursor.Show();
            // The formula text, type and range are all cleared before the viewer opens.
            ResetFormulaSelection();
            _SelRange = null;
            // A modeless viewer gets no owner window; a modal one falls back to the active form.
            if (owner == null) owner = modeless ? null : Form.ActiveForm;
            // Same pattern as ShowViewer, written out here. The modeless form is not disposed
            // here, and DialogResult is returned as it stood before the call.
            if (modeless)
            {
                frmFormulaView view = new frmFormulaView(this, formula, type, options);
                view.SetShowOptions(FormShowOption.Modeless);
                view.Show();
            }
            else
            {
                using (frmFormulaView dlg = new frmFormulaView(this, formula, type, options))
                    DialogResult = dlg.ShowDialog(owner);
            }
            return (DialogResult);
        }

        /// <summary>
        /// Defaults are no formula text and EditorOption.None.
        /// </summary>
        public DialogResult ShowFormulaEditor(IWin32Window owner = null)
        {
            return (ShowFormulaEditor(null, EditorOption.None, owner));
        }

        public DialogResult ShowFormulaEditor(EditorOption options, IWin32Window owner = null)
        {
            return (ShowFormulaEditor(null, options, owner));
        }

        public DialogResult ShowFormulaEditor(string formula, IWin32Window owner = null)
        {
            return (ShowFormulaEditor(formula, EditorOption.None, owner));
        }

        /// <summary>
        /// Formula-text editor. Unlike the URI-and-function overloads, it also clears the kept
        /// range.
        /// </summary>
        public DialogResult ShowFormulaEditor(string formula, EditorOption options, IWin32Window owner = null)
        {
            WaitCursor.Show();
            ResetFormulaSelection();
            _SelRange = null;
            if (owner == null) owner = Form.ActiveForm;
            using (frmFormula dlg = new frmFormula(this, formula, options))
                return (DialogResult = dlg.ShowDialog(owner));
        }

        /// <summary>
        /// The single URI is wrapped in a one-element array for the collection overload.
        /// </summary>
        public DialogResult ShowFormulaEditor(string uri, string functionName, IWin32Window owner = null)
        {
            return (ShowFormulaEditor(new string[] { uri }, functionName, EditorOption.None, owner));
        }

        public DialogResult ShowFormulaEditor(string uri, string functionName, EditorOption options, IWin32Window owner = null)
        {
            return (ShowFormulaEditor(new string[] { uri }, functionName, options, owner));
        }

        public DialogResult ShowFormulaEditor(IEnumerable<string> uris, string functionName, IWin32Window owner = null)
        {
            return (ShowFormulaEditor(uris, functionName, EditorOption.None, owner));
        }

        /// <summary>
        /// Opens the formula editor on one or more URIs and a function name. It clears the formula
        /// text and type but leaves SelRange as it was.
        /// </summary>
        public DialogResult ShowFormulaEditor(IEnumerable<string> uris, string functionName, EditorOption options, IWin32Window owner = null)
        {
            WaitCursor.Show();
            ResetFormulaSelection();
            if (owner == null) owner = Form.ActiveForm;
            using (frmFormula dlg = new frmFormula(this, uris, functionName, options))
                return (DialogResult = dlg.ShowDialog(owner));
        }

        string ICodeTools.SelFormula { get { return SelFormula; } set { SelFormula = value; } }

        /// <summary>
        /// Formula text kept for the caller, paired with SelFormulaType and cleared with it.
        /// </summary>
        public string SelFormula
        {
            get { return (_SelFormula); }
            protected internal set { _SelFormula = value; }
        }

        BaseType ICodeTools.SelFormulaType { get { return SelFormulaType; } set { SelFormulaType = value; } }

        public BaseType SelFormulaType
        {
            get { return (_SelFormulaType); }
            protected internal set { _SelFormulaType = value; }
        }

        string IEditorTools.SelText { get { return SelText; } set { SelText = value; } }

        /// <summary>
        /// Lives in EditorsManager, like SelScript. ShowMetadataEditor also clears it, even though
        /// that editor is not shown by EditorsManager.
        /// </summary>
        public string SelText
        {
            get { return (Editors.SelText); }
            protected internal set { ((IEditorTools)Editors).SelText = value; }
        }

        RangeUri ICodeTools.SelRange { get { return SelRange; } set { SelRange = value; } }

        /// <summary>
        /// Range kept for the caller; the formula dialogs and ShowStructureColumns null it before
        /// they open.
        /// </summary>
        public RangeUri SelRange
        {
            get { return (_SelRange); }
            protected internal set { _SelRange = value; }
        }

        #endregion

        #region Editors

        /// <summary>
        /// Defaults are no text and EditorOption.None.
        /// </summary>
        public DialogResult ShowMetadataEditor(IWin32Window owner = null, bool modeless = false)
        {
            return (ShowMetadataEditor(null, EditorOption.None, owner, modeless));
        }

        public DialogResult ShowMetadataEditor(EditorOption options, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowMetadataEditor(null, options, owner, modeless));
        }

        public DialogResult ShowMetadataEditor(string text, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowMetadataEditor(text, EditorOption.None, owner, modeless));
        }

        /// <summary>
        /// The metadata editor is shown from here, not by EditorsManager, yet it clears SelText,
        /// which lives in EditorsManager. So it too needs the IdeAppExt-built instance.
        /// </summary>
        public DialogResult ShowMetadataEditor(string text, EditorOption options, IWin32Window owner = null, bool modeless = false)
        {
            WaitCursor.Show();
            // DialogResult is set to None first, so the modeless branch returns None.
            DialogResult = DialogResult.None;
            SelText = null;
            if (owner == null) owner = modeless ? null : Form.ActiveForm;
            if (modeless)
            {
                frmMetaEditor editor = new frmMetaEditor(this, text, options);
                editor.SetShowOptions(FormShowOption.Modeless);
                editor.Show();
            }
            else
            {
                using (frmMetaEditor dlg = new frmMetaEditor(this, text, options))
                    DialogResult = dlg.ShowDialog(owner);
            }
            return (DialogResult);
        }

        public DialogResult ShowTextEditor(IWin32Window owner = null, bool modeless = false)
        {
            return (ShowTextEditor(null, EditorOption.None, owner, modeless));
        }

        public DialogResult ShowTextEditor(EditorOption options, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowTextEditor(null, options, owner, modeless));
        }

        public DialogResult ShowTextEditor(string text, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowTextEditor(text, EditorOption.None, owner, modeless));
        }

        /// <summary>
        /// Forwarded to EditorsManager. The outcome is stored in DialogResult and returned.
        /// </summary>
        public DialogResult ShowTextEditor(string text, EditorOption options, IWin32Window owner = null, bool modeless = false)
        {
            return (DialogResult = Editors.ShowTextEditor(text, options, owner, modeless));
        }

        /// <summary>
        /// The XML overloads default to SchemaResolverKind.Default, no text and EditorOption.None.
        /// The schema family and the XmlEditorContext family end in two separate EditorsManager
        /// calls.
        /// </summary>
        public DialogResult ShowXmlEditor(IWin32Window owner = null, bool modeless = false)
        {
            return (ShowXmlEditor(SchemaResolverKind.Default, null, EditorOption.None, owner, modeless));
        }

        public DialogResult ShowXmlEditor(EditorOption options, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowXmlEditor(SchemaResolverKind.Default, null, options, owner, modeless));
        }

        public DialogResult ShowXmlEditor(string text, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowXmlEditor(SchemaResolverKind.Default, text, EditorOption.None, owner, modeless));
        }

        public DialogResult ShowXmlEditor(string text, EditorOption options, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowXmlEditor(SchemaResolverKind.Default, text, options, owner, modeless));
        }

        public DialogResult ShowXmlEditor(SchemaResolverKind schema, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowXmlEditor(schema, null, EditorOption.None, owner, modeless));
        }

        public DialogResult ShowXmlEditor(SchemaResolverKind schema, EditorOption options, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowXmlEditor(schema, null, options, owner, modeless));
        }

        public DialogResult ShowXmlEditor(SchemaResolverKind schema, string text, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowXmlEditor(schema, text, EditorOption.None, owner, modeless));
        }

        /// <summary>
        /// Schema-based worker, handed to EditorsManager.
        /// </summary>
        public DialogResult ShowXmlEditor(SchemaResolverKind schema, string text, EditorOption options, IWin32Window owner = null, bool modeless = false)
        {
            return (DialogResult = Editors.ShowXmlEditor(schema, text, options, owner, modeless));
        }

        public DialogResult ShowXmlEditor(XmlEditorContext context, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowXmlEditor(context, null, EditorOption.None, owner, modeless));
        }

        public DialogResult ShowXmlEditor(XmlEditorContext context, EditorOption options, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowXmlEditor(context, null, options, owner, modeless));
        }

        public DialogResult ShowXmlEditor(XmlEditorContext context, string text, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowXmlEditor(context, text, EditorOption.None, owner, modeless));
        }

        /// <summary>
        /// Context-based worker; the context replaces the schema kind.
        /// </summary>
        public DialogResult ShowXmlEditor(XmlEditorContext context, string text, EditorOption options, IWin32Window owner = null, bool modeless = false)
        {
            return (DialogResult = Editors.ShowXmlEditor(context, text, options, owner, modeless));
        }

        /// <summary>
        /// Passes a null action, so only the criteria reach EditorsManager.
        /// </summary>
        public DialogResult ShowDiffEditor(DiffCriteria criteria, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowDiffEditor(criteria, null, owner, modeless));
        }

        public DialogResult ShowDiffEditor(string sourceText, string targetText, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowDiffEditor(sourceText, targetText, SyntaxLanguageLexier.None, owner, modeless));
        }

        /// <summary>
        /// Builds the criteria from the two texts and the lexer language. The two-text overload
        /// above passes SyntaxLanguageLexier.None.
        /// </summary>
        public DialogResult ShowDiffEditor(string sourceText, string targetText, SyntaxLanguageLexier language, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowDiffEditor(new DiffCriteria(sourceText, targetText, language), owner, modeless));
        }

        /// <summary>
        /// Worker for all diff overloads. The optional action receives DiffCriteria.DiffSet values,
        /// as its type shows, and is passed on unchanged.
        /// </summary>
        public DialogResult ShowDiffEditor(DiffCriteria criteria, Action<DiffCriteria.DiffSet> action, IWin32Window owner = null, bool modeless = false)
        {
            return (DialogResult = Editors.ShowDiffEditor(criteria, action, owner, modeless));
        }

        DiffCriteria IEditorTools.SelDiffCriteria { get { return SelDiffCriteria; } set { SelDiffCriteria = value; } }

        /// <summary>
        /// Diff criteria kept in EditorsManager and written through its IEditorTools interface.
        /// </summary>
        public DiffCriteria SelDiffCriteria
        {
            get { return (Editors.SelDiffCriteria); }
            protected internal set { ((IEditorTools)Editors).SelDiffCriteria = value; }
        }

        public DialogResult ShowRtfEditor(IWin32Window owner = null, bool modeless = false)
        {
            return (ShowRtfEditor(null, EditorOption.None, owner, modeless));
        }

        public DialogResult ShowRtfEditor(EditorOption options, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowRtfEditor(null, options, owner, modeless));
        }

        public DialogResult ShowRtfEditor(string text, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowRtfEditor(text, EditorOption.None, owner, modeless));
        }

        /// <summary>
        /// RTF worker, forwarded to EditorsManager.
        /// </summary>
        public DialogResult ShowRtfEditor(string text, EditorOption options, IWin32Window owner = null, bool modeless = false)
        {
            return (DialogResult = Editors.ShowRtfEditor(text, options, owner, modeless));
        }

        string IEditorTools.SelRtfText { get { return SelRtfText; } set { SelRtfText = value; } }

        /// <summary>
        /// RTF text kept in EditorsManager.
        /// </summary>
        public string SelRtfText
        {
            get { return (Editors.SelRtfText); }
            protected internal set { ((IEditorTools)Editors).SelRtfText = value; }
        }

        /// <summary>
        /// Quick view with no syntax language.
        /// </summary>
        public DialogResult ShowQuickView(string text, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowQuickView(text, SyntaxLanguageLexier.None, owner, modeless));
        }

        public DialogResult ShowQuickView(string text, SyntaxLanguageLexier language, IWin32Window owner = null, bool modeless = false)
        {
            return (DialogResult = Editors.ShowQuickView(text, language, owner, modeless));
        }

        /// <summary>
        /// A null kinds list and EditorKind.None as the default are passed on to EditorsManager as
        /// they are.
        /// </summary>
        public DialogResult ShowSelectEditor(IWin32Window owner = null)
        {
            return (ShowSelectEditor(null, EditorKind.None, owner));
        }

        public DialogResult ShowSelectEditor(EditorKind @default, IWin32Window owner = null)
        {
            return (ShowSelectEditor(null, @default, owner));
        }

        public DialogResult ShowSelectEditor(IEnumerable<EditorKind> kinds, IWin32Window owner = null)
        {
            return (ShowSelectEditor(kinds, EditorKind.None, owner));
        }

        public DialogResult ShowSelectEditor(IEnumerable<EditorKind> kinds, EditorKind @default, IWin32Window owner = null)
        {
            return (DialogResult = Editors.ShowSelectEditor(kinds, @default, owner));
        }

        EditorKind IEditorTools.SelEditor { get { return SelEditor; } set { SelEditor = value; } }

        /// <summary>
        /// Editor kind chosen in the select-editor dialog, kept in EditorsManager.
        /// </summary>
        public EditorKind SelEditor
        {
            get { return (Editors.SelEditor); }
            protected internal set { ((IEditorTools)Editors).SelEditor = value; }
        }

        /// <summary>
        /// Protected accessor for derived types. It is null unless the instance was built with the
        /// IdeAppExt constructor.
        /// </summary>
        protected EditorsManager Editors { get { return (_Editors); } }

        #endregion

        #region Search

        /// <summary>
        /// Edits criteria over models with the default views. EditCriteria is added here and again
        /// by the worker.
        /// </summary>
        public DialogResult ShowEditCriteria(SearchCriteria criteria, IWin32Window owner = null)
        {
            return (ShowEditCriteria(criteria, DefaultViewOptions | SearchOption.EditCriteria, owner));
        }

        /// <summary>
        /// The caller chooses what is searched by, and the view options are fixed to the defaults.
        /// </summary>
        public DialogResult ShowEditCriteria(SearchCriteria criteria, SearchKind searchBy, IWin32Window owner = null)
        {
            return (ShowEditCriteria(criteria, searchBy, DefaultViewOptions | SearchOption.EditCriteria, owner));
        }

        /// <summary>
        /// Forces ModelSearchKinds as the search-by set.
        /// </summary>
        public DialogResult ShowEditCriteria(SearchCriteria criteria, SearchOption options, IWin32Window owner = null)
        {
            return (ShowEditCriteria(criteria, ModelSearchKinds, options | SearchOption.EditCriteria, owner));
        }

        /// <summary>
        /// Criteria-edit worker. ResetSearch runs first, so SelCriteria, SelModels and the other
        /// search fields are empty while the dialog is open.
        /// </summary>
        public DialogResult ShowEditCriteria(SearchCriteria criteria, SearchKind searchBy, SearchOption options, IWin32Window owner = null)
        {
            WaitCursor.Show();
            DialogResult = DialogResult.None;
            ResetSearch();
            options |= SearchOption.EditCriteria;
            // Criteria editing is a single-selection, list-style dialog, so the tree view,
            // multi-select, no-default-view and auto-search flags are always stripped, whatever
            // the caller passed. If that leaves no view flag, DefaultViewOptions is merged into
            // the options. For example, TreeView | MultiSelect becomes
            // ListView | DetailsView | PreviewPane | EditCriteria.
            options &= ~(SearchOption.TreeView | SearchOption.MultiSelect | SearchOption.NoDefaultView | SearchOption.AutoSearch);
            // This merge keeps EditCriteria set just above whenever no view flag survives the
            // mask.
            if ((options & ViewOptions) == 0) options |= DefaultViewOptions;
            if (owner == null) owner = Form.ActiveForm;
            // The dialog cannot be minimised or maximised, opens centred on the screen, and is
            // always modal.
            using (frmSearch dlg = new frmSearch(this, criteria, searchBy, options) { MinimizeBox = false, MaximizeBox = false, StartPosition = FormStartPosition.CenterScreen })
                return (DialogResult = dlg.ShowDialog(owner));
        }

        SearchCriteria ISearchTools.SelCriteria { get { return SelCriteria; } set { SelCriteria = value; } }

        /// <summary>
        /// Criteria kept for the caller; ResetSearch nulls it before every search dialog.
        /// </summary>
        public SearchCriteria SelCriteria
        {
            get { return (_SelCriteria); }
            protected internal set { _SelCriteria = value; }
        }

        /// <summary>
        /// Templates searched by templates, with all views and multi-select.
        /// </summary>
        public DialogResult ShowSearchTemplates(IWin32Window owner = null, bool modeless = false)
        {
            return (ShowSearchTemplates(SearchKind.Templates, DefaultSearchOptions, owner, modeless));
        }

        public DialogResult ShowSearchTemplates(SearchOption options, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowSearchTemplates(SearchKind.Templates, options, owner, modeless));
        }

        /// <summary>
        /// This overload has no owner and modeless parameters, so it is modal over the active form.
        /// </summary>
        public DialogResult ShowSearchTemplates(SearchKind searchBy, SearchOption options)
        {
            return (ShowSearchTemplates(searchBy, options, null, false));
        }

        /// <summary>
        /// Templates are always searched. If searchBy lacks the Templates flag it is replaced by
        /// Templates alone; for example, Models becomes Templates, while Templates | Models is
        /// kept. The origin is fixed to Template.
        /// </summary>
        public DialogResult ShowSearchTemplates(SearchKind searchBy, SearchOption options, IWin32Window owner, bool modeless)
        {
            if (!searchBy.HasFlag(SearchKind.Templates)) searchBy = SearchKind.Templates;
            return (ShowSearch(SearchKind.Templates, searchBy, OriginKind.Template, options, owner, modeless));
        }

        TemplateInfos ISearchTools.SelTemplates { get { return SelTemplates; } set { SelTemplates = value; } }

        /// <summary>
        /// Setting a non-null value also rebuilds SelUris from the items' URIs. Setting null clears
        /// only this property and leaves SelUris as it was.
        /// </summary>
        public TemplateInfos SelTemplates
        {
            get { return (_SelTemplates); }
            protected internal set
            {
                _SelTemplates = value;
                if (_SelTemplates != null) _SelUris = new StringCollection(BaseExtensions.GetUris(_SelTemplates));
            }
        }

        public DialogResult ShowSearchGroups(IWin32Window owner = null, bool modeless = false)
        {
            return (ShowSearchGroups(GroupSearchKinds, DefaultSearchOptions, owner, modeless));
        }

        public DialogResult ShowSearchGroups(SearchOption options, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowSearchGroups(GroupSearchKinds, options, owner, modeless));
        }

        public DialogResult ShowSearchGroups(SearchKind searchBy, SearchOption options, IWin32Window owner = null, bool modeless = false)
        {
            // searchBy is kept only if it shares a bit with Groups; for example, Models becomes
            // Groups.
            if (Convert.ToInt32(searchBy & GroupSearchKinds) == 0) searchBy = SearchKind.Groups;
            return (ShowSearch(SearchKind.Groups, searchBy, OriginKind.Group, options, owner, modeless));
        }

        GroupInfos ISearchTools.SelGroups { get { return SelGroups; } set { SelGroups = value; } }

        /// <summary>
        /// Same pattern as SelTemplates: a non-null assignment overwrites SelUris with the groups'
        /// URIs.
        /// </summary>
        public GroupInfos SelGroups
        {
            get { return (_SelGroups); }
            protected internal set
            {
                _SelGroups = value;
                if (_SelGroups != null) _SelUris = new StringCollection(BaseExtensions.GetUris(_SelGroups));
            }
        }

        public DialogResult ShowSearchModels(IWin32Window owner = null, bool modeless = false)
        {
            return (ShowSearchModels(ModelSearchKinds, DefaultSearchOptions, owner, modeless));
        }

        public DialogResult ShowSearchModels(SearchOption options, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowSearchModels(ModelSearchKinds, options, owner, modeless));
        }

        /// <summary>
        /// Clears the model selection first. searchBy is kept when it contains Models or
        /// ModelProperties: Groups | ModelProperties stays, but Groups alone becomes Models.
        /// </summary>
        public DialogResult ShowSearchModels(SearchKind searchBy, SearchOption options, IWin32Window owner = null, bool modeless = false)
        {
            _SelModels = null;
            if (Convert.ToInt32(searchBy & ModelSearchKinds) == 0) searchBy = SearchKind.Models;
            return (ShowSearch(SearchKind.Models, searchBy, OriginKind.Model, options, owner, modeless));
        }

        ModelInfos ISearchTools.SelModels { get { return SelModels; } set { SelModels = value; } }

        /// <summary>
        /// A non-null assignment replaces SelUris with the models' URIs; null leaves SelUris
        /// untouched.
        /// </summary>
        public ModelInfos SelModels
        {
            get { return (_SelModels); }
            protected internal set
            {
                _SelModels = value;
                if (_SelModels != null) _SelUris = new StringCollection(BaseExtensions.GetUris(_SelModels));
            }
        }

        public DialogResult ShowSearch(SearchCriteria criteria, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowSearch(criteria, DefaultSearchOptions, owner, modeless));
        }

        /// <summary>
        /// Runs a search for the given criteria. EditCriteria is always removed, and unless
        /// NoDefaultView is set, a request with no view gets DefaultViewOptions. For example,
        /// MultiSelect becomes MultiSelect | ListView | DetailsView | PreviewPane, while
        /// NoDefaultView | MultiSelect stays as given.
        /// </summary>
        public DialogResult ShowSearch(SearchCriteria criteria, SearchOption options, IWin32Window owner = null, bool modeless = false)
        {
            WaitCursor.Show();
            DialogResult = DialogResult.None;
            ResetSearch();
            options &= ~SearchOption.EditCriteria;
            if (!options.HasFlag(SearchOption.NoDefaultView) && (options & ViewOptions) == 0) options |= DefaultViewOptions;
            // The form gets SearchKind.None and goes through ShowViewer for modal or modeless
            // display.
            return (ShowViewer(new frmSearch(this, criteria, SearchKind.None, options), owner, modeless));
        }

        public DialogResult ShowSearch(SearchKind kind, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowSearch(kind, DefaultSearchOptions, owner, modeless));
        }

        /// <summary>
        /// Maps the result kind to what is searched by: models, series and curves through
        /// ModelSearchKinds, groups through Groups, templates through Templates. The switch matches
        /// exact values, so any other value, including a combination of flags, keeps the Models
        /// default.
        /// </summary>
        public DialogResult ShowSearch(SearchKind kind, SearchOption options, IWin32Window owner = null, bool modeless = false)
        {
            SearchKind searchBy = SearchKind.Models;
            switch (kind)
            {
                case SearchKind.Models:
                case SearchKind.Series:
                case SearchKind.Curves:
                    searchBy = ModelSearchKinds;
                    break;
                case SearchKind.Groups:
                    searchBy = GroupSearchKinds;
                    break;
                case SearchKind.Templates:
                    searchBy = SearchKind.Templates;
                    break;
            }
            return (ShowSearch(kind, searchBy, OriginKind.None, options, owner, modeless));
        }

        public DialogResult ShowSearch(SearchKind kind, SearchKind searchBy, SearchOption options, IWin32Window owner = null, bool modeless = false)
        {
            return (ShowSearch(kind, searchBy, OriginKind.None, options, owner, modeless));
        }

        /// <summary>
        /// Main search worker. A request with no view flag gets only ListView here, unlike the
        /// criteria paths, which add DefaultViewOptions.
        /// </summary>
        public DialogResult ShowSearch(SearchKind kind, SearchKind searchBy, OriginKind origin, SearchOption options, IWin32Window owner = null, bool modeless = false)
        {
            WaitCursor.Show();
            DialogResult = DialogResult.None;
            ResetSearch();
            if ((options & ViewOptions) == 0) options |= SearchOption.ListView;
            // A modeless search window has no owner; a modal one uses the given owner or the
            // active form.
            if (owner == null) owner = modeless ? null : Form.ActiveForm;
            if (modeless)
            {
                frmSearch search = new frmSearch(this, kind, searchBy, origin, options);
                search.SetShowOptions(FormShowOption.Modeless);
                search.Show();
            }
            else
            {
                using (frmSearch dlg = new frmSearch(this, kind, searchBy, origin, options))
                {
                    dlg.SetShowOptions(FormShowOption.None);
                    // The value ShowDialog returns is not stored. After the dialog closes, the
                    // method returns DialogResult as it stands, and it was set to None before the
                    // dialog opened.
                    dlg.ShowDialog(owner);
                }
            }
            return (DialogResult);
        }

        StringCollection ISearchTools.SelUris { get { return SelUris; } set { SelUris = value; } }

        /// <summary>
        /// Holds the URIs from the last non-null SelTemplates, SelGroups or SelModels assignment,
        /// or from a direct set. ResetSearch nulls it.
        /// </summary>
        public StringCollection SelUris
        {
            get { return (_SelUris); }
            protected internal set { _SelUris = value; }
        }

        SearchResultPageInfo ISearchTools.SelPageInfo { get { return SelPageInfo; } set { SelPageInfo = value; } }

        /// <summary>
        /// Paging state for search results. ResetSearch replaces it with a new object instead of
        /// null.
        /// </summary>
        public SearchResultPageInfo SelPageInfo
        {
            get { return (_SelPageInfo); }
            protected internal set { _SelPageInfo = value; }
        }

        #endregion

        #region Common Variables

        /// <summary>
        /// Hides the base DialogResult to give it a protected internal setter. Most Show methods
        /// store their outcome here before returning it, so it holds the last stored outcome, not
        /// necessarily the last window shown.
        /// </summary>
        public new DialogResult DialogResult
        {
            get { return (base.DialogResult); }
            protected internal set { base.DialogResult = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Clears all search state. The page info becomes a fresh object, so SelPageInfo is not
        /// null right after a reset.
        /// </summary>
        public void ResetSearch()
        {
            _SelPageInfo = new SearchResultPageInfo();
            _SelCriteria = null;
            _SelModels = null;
            _SelUris = null;
            _SelGroups = null;
            _SelTemplates = null;
        }

        /// <summary>
        /// Clears every kept selection: formula, range, conversion and model URIs, the
        /// EditorsManager state when there is one, and the search state. The base state is reset
        /// last.
        /// </summary>
        public void Reset()
        {
            _SelFormulaType = BaseType.None;
            _SelFormula = null;
            _SelRange = null;
            _SelConversionUri = null;
            _SelModelUri = null;
            _Editors?.Reset();
            ResetSearch();
            base.Reset();
        }

        /// <summary>
        /// Disposes the EditorsManager, when this instance has one, before the base is disposed.
        /// </summary>
        public override void Dispose()
        {
            _Editors?.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// Read-only view of the base Connected value; hiding it with new removes any setter from
        /// this type's surface.
        /// </summary>
        public new bool Connected { get { return (base.Connected); } }

        /// <summary>
        /// Used by every data viewer and formula dialog, so a formula picked in an earlier dialog
        /// is not left over when a new one opens.
        /// </summary>
        void ResetFormulaSelection()
        {
            _SelFormulaType = BaseType.None;
            _SelFormula = null;
        }

        /// <summary>
        /// Shared display step. A modeless form gets no owner, is shown and left open without being
        /// disposed here, and the stored DialogResult is returned unchanged. A modal form is shown
        /// over the given owner or the active form, disposed on close, and its result is stored.
        /// </summary>
        DialogResult ShowViewer(Form dlg, IWin32Window owner, bool modeless)
        {
            if (owner == null) owner = modeless ? null : Form.ActiveForm;
            if (modeless)
            {
                dlg.SetShowOptions(FormShowOption.Modeless);
                dlg.Show();
            }
            else
            {
                // using (dlg) disposes the form the caller created, so that form must not be
                // reused after a modal call.
                using (dlg)
                {
                    dlg.SetShowOptions(FormShowOption.None);
                    DialogResult = dlg.ShowDialog(owner);
                }
            }
            return (DialogResult);
        }

        #endregion

        #region Events

        /// <summary>
        /// Handlers for OnStatus, created on the first subscription. A handler added twice is kept
        /// twice, and removing one takes out only its first match.
        /// </summary>
        List<OnStatusEventHandler> e_OnStatus;
        public event OnStatusEventHandler OnStatus { add { (e_OnStatus ?? (e_OnStatus = new List<OnStatusEventHandler>())).Add(value); } remove { e_OnStatus?.Remove(value); } }

        /// <summary>
        /// Calls each handler in subscription order with the given sender and arguments. It does
        /// nothing when nobody has subscribed, and null entries are skipped.
        /// </summary>
        protected internal void RaiseOnStatus(object sender, StatusEventArgs e)
        {
            e_OnStatus?.ForEach(h => h?.Invoke(sender, e));
        }
        #endregion

        #endregion

        #region Constructor

        /// <summary>
        /// Builds a manager from a server URI through the base class; no EditorsManager is created.
        /// </summary>
        public ToolsManager(ServerUri uri) : base(uri)
        {
        }

        /// <summary>
        /// Builds a manager from a GdmActions through the base class, again without an
        /// EditorsManager.
        /// </summary>
        public ToolsManager(GdmActions actions) : base(actions)
        {
        }

        /// <summary>
        /// The only constructor that creates the EditorsManager, and it gives it the same IdeAppExt
        /// as the base. It is limited to this assembly and derived types.
        /// </summary>
        protected internal ToolsManager(IdeAppExt ideApp) : base(ideApp)
        {
            _Editors = new EditorsManager(ideApp);
        }
        #endregion
    }
}
