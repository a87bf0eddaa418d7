/*
 * Hosts six chart controls (series, vector, curve, aggregated curve, matrix and structure) in one
 * docking form, each inside its own pane known by an integer id, and sends model URIs to the right
 * chart by kind. The constructor creates the charts, Load builds the command bar (ribbon or
 * classic popup bar) and the six panes, and the AttachPaneEvent handler binds each pane to its
 * chart's window handle. Shown then either adds the tab's URIs or restores saved state.
 * Command-bar and IDE commands go through one pair of handlers that forward chart commands to the
 * chart in the active pane. Persistence stores window geometry, tab options, the docking layout
 * string and each chart's own data as nested entries in one StoreData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;

using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.UI;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Types;

using AxXtremeDockingPane;
using AxXtremeCommandBars;
using XtremeCommandBars;
using XtremeDockingPane;

namespace ObteTo.Gdm.Ide
{
  /// <summary>
  /// IDE document form for one data-chart tab. All tab-specific input (name, description, URIs,
  /// layout, ranges, saved data) comes from the DataChartTabInfo given to the constructor. The form
  /// answers the persistence interfaces itself by forwarding to private members.
  /// </summary>
  class frmDataChart : IdeFormExt, IDataChartCtlExt, IPersistenceStore, IPersistence
  {
    #region Constants

    /// <summary>
    /// Keys under which each chart's own StoreData is nested in the form's StoreData.
    /// GetPersistenceData writes under these keys and SetPersistenceData reads under them, so
    /// renaming one stops previously saved data for that chart from loading. The series chart uses
    /// the key "SeriesDataChart" despite the constant's name.
    /// </summary>
    private const string Const_PriceDataChartKey = "SeriesDataChart";
    private const string Const_VectorDataChartKey = "VectorDataChart";
    private const string Const_CurveDataChartKey = "CurveDataChart";
    private const string Const_AggregatedCurveDataChartKey = "AggregatedCurveDataChart";
    private const string Const_MatrixDataChartKey = "MatrixDataChart";
    private const string Const_StructureDataChartKey = "StructureDataChart";

    /// <summary>
    /// Docking pane ids. They are used when panes are created, when panes are bound to chart
    /// handles, when commands are sent to the active pane and inside the saved layout string.
    /// SetPersistenceData rejects a saved layout that lacks the aggregated curve, matrix or
    /// structure id.
    /// </summary>
    private const int SeriesDataChartPane = 453;
    private const int VectorDataChartPane = 454;
    private const int CurveDataChartPane = 455;
    private const int AggregatedCurveDataChartPane = 456;
    private const int MatrixDataChartPane = 457;
    private const int StructureDataChartPane = 458;

    #endregion

    #region Constructors & Destructors

    /// <summary>
    /// InitializeComponent must run first because it creates CmdBar1 and DkPane1.
    /// InitializeControls then creates and wires the six charts. _TabInfo is set last, but it is
    /// only read later by the Load and Shown handlers and by persistence, so this order is enough.
    /// </summary>
    public frmDataChart( DataChartTabInfo tabInfo ) : base()
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();

      // Initialize Controls
      InitializeControls();

      // TabInfo
      _TabInfo = tabInfo;
    }

    #endregion

    #region Private

    /// <summary>
    /// Saves the tab to the server store's "DataCharts" directory. If no file with the tab's name
    /// exists there yet, a save dialog asks for a name. On OK the chosen name and description
    /// replace the tab's own, and the window title follows. If a file with the name already exists,
    /// the tab is saved directly under its current name and description, with no dialog.
    /// </summary>
    private void SaveDataChart()
    {
      if ( !this.Store.FileExists( _TabInfo.Name ) )
      {
        // Title and Description are set on the shared Dialogs object just before the dialog opens.
        // Reset below clears them again.
        Dialogs.Title = "Save DataChart";
        Dialogs.Description = "Type in a name to save the DataChart";

        // This form is passed both as the owner and as the last argument of the dialog call.
        if ( Dialogs.ShowSaveToStore( this, _TabInfo.Name, 0, this ) == DialogResult.OK )
        {
          _TabInfo.Name = Dialogs.SelStoreData.Name;
          _TabInfo.Description = Dialogs.SelStoreData.Description;
          this.Text = _TabInfo.Name;
        }

        // Runs whether the dialog returned OK or not, so Title and Description set above do not
        // carry over to the next use of Dialogs.
        Dialogs.Reset();
      }
      else
      {
        // The wait cursor only lasts for the using scope, which is the single SaveToStore call.
        using ( new WaitCursor() )
          Dialogs.SaveToStore( this, _TabInfo.Name, _TabInfo.Description, true );
      }
    }

    /// <summary>
    /// Explicit interface member that forwards to the private SetPersistenceData, so callers
    /// holding IPersistence and the form's own RestoreDataChart follow the same path.
    /// </summary>
    void IPersistence.SetPersistenceData( object data )
    {
      SetPersistenceData( data );
    }

    /// <summary>
    /// Applies data produced by GetPersistenceData. Anything that is not a StoreData, including
    /// null, is ignored. The docking layout is restored first, inside a try whose empty catch
    /// swallows any error from it. Each chart then gets its nested StoreData under its key. These
    /// chart calls run after the try, so a failed layout restore does not stop chart data from
    /// loading. The Left, Top, Height, Width and TabOptions values written by GetPersistenceData
    /// are not read here.
    /// </summary>
    private void SetPersistenceData( object data )
    {
      StoreData storeData = ( data as StoreData );
      if ( storeData == null )
        return;

      try
      {
        // Layout is suspended around the pane reload so the form does not lay out again for each
        // intermediate pane change.
        this.SuspendLayout();

        // With no "TabLayout" entry, the layout built in Load is kept unchanged.
        if ( storeData.Properties.Contains( "TabLayout" ) )
        {
          // The current layout is captured first so it can be put back if the saved one proves
          // unusable.
          string paneState = DkPane1.SaveStateToString();
          // GetValue is called with true as its second argument.
          DkPane1.LoadStateFromString( storeData.Properties.GetValue( "TabLayout", true ) );
          // After loading, if any of the aggregated curve, matrix or structure panes cannot be
          // found, the saved layout is dropped and the layout captured above is reloaded. The
          // series, vector and curve panes are not checked.
          if ( ( DkPane1.FindPane( AggregatedCurveDataChartPane ) == null ) || ( DkPane1.FindPane( MatrixDataChartPane ) == null ) || ( DkPane1.FindPane( StructureDataChartPane ) == null ) )
          {
            DkPane1.LoadStateFromString( paneState );
          }
        }

        // Lets pending window messages from the pane reload be processed before layout resumes.
        Application.DoEvents();
        this.ResumeLayout();
      }
      catch { }

      ( (IPersistence)SeriesDataChart1 ).SetPersistenceData( storeData.GetSerialized( Const_PriceDataChartKey, typeof( StoreData ) ) as StoreData );
      ( (IPersistence)VectorDataChart1 ).SetPersistenceData( storeData.GetSerialized( Const_VectorDataChartKey, typeof( StoreData ) ) as StoreData );
      ( (IPersistence)CurveDataChart1 ).SetPersistenceData( storeData.GetSerialized( Const_CurveDataChartKey, typeof( StoreData ) ) as StoreData );
      ( (IPersistence)AggregatedCurveDataChart1 ).SetPersistenceData( storeData.GetSerialized( Const_AggregatedCurveDataChartKey, typeof( StoreData ) ) as StoreData );
      ( (IPersistence)MatrixDataChart1 ).SetPersistenceData( storeData.GetSerialized( Const_MatrixDataChartKey, typeof( StoreData ) ) as StoreData );
      ( (IPersistence)StructureDataChart1 ).SetPersistenceData( storeData.GetSerialized( Const_StructureDataChartKey, typeof( StoreData ) ) as StoreData );
    }

    /// <summary>
    /// Explicit interface member that forwards to the private GetPersistenceData.
    /// </summary>
    object IPersistence.GetPersistenceData()
    {
      return GetPersistenceData();
    }

    /// <summary>
    /// Builds a fresh StoreData on each call. It holds numeric properties for window position, size
    /// and tab options, a string property with the docking layout, and each chart's persisted
    /// StoreData under its constant key. A chart whose data is not a StoreData, or is null, is left
    /// out, and SetPersistenceData then passes null to that chart.
    /// </summary>
    private object GetPersistenceData()
    {
      StoreData storeData = new StoreData();

      storeData.Properties.Add( new PropertyItem( "Left", BaseType.Numeric, this.Left ) );
      storeData.Properties.Add( new PropertyItem( "Top", BaseType.Numeric, this.Top ) );
      storeData.Properties.Add( new PropertyItem( "Height", BaseType.Numeric, this.Height ) );
      storeData.Properties.Add( new PropertyItem( "Width", BaseType.Numeric, this.Width ) );
      // The tab options are stored as a number through Convert.ToInt32.
      storeData.Properties.Add( new PropertyItem( "TabOptions", BaseType.Numeric, Convert.ToInt32( _TabInfo.Options ) ) );
      // This layout string is the one SetPersistenceData loads back and checks for the aggregated
      // curve, matrix and structure pane ids.
      storeData.Properties.Add( new PropertyItem( "TabLayout", BaseType.String, DkPane1.SaveStateToString() ) );

      // One variable is reused for all six charts. Each result is checked for null separately
      // before it is nested.
      StoreData serializedData = ( (IPersistence)SeriesDataChart1 ).GetPersistenceData() as StoreData;
      if ( serializedData != null )
        storeData.SetSerialized( Const_PriceDataChartKey, serializedData, typeof( StoreData ) );
      serializedData = ( (IPersistence)VectorDataChart1 ).GetPersistenceData() as StoreData;
      if ( serializedData != null )
        storeData.SetSerialized( Const_VectorDataChartKey, serializedData, typeof( StoreData ) );
      serializedData = ( (IPersistence)CurveDataChart1 ).GetPersistenceData() as StoreData;
      if ( serializedData != null )
        storeData.SetSerialized( Const_CurveDataChartKey, serializedData, typeof( StoreData ) );
      serializedData = ( (IPersistence)AggregatedCurveDataChart1 ).GetPersistenceData() as StoreData;
      if ( serializedData != null )
        storeData.SetSerialized( Const_AggregatedCurveDataChartKey, serializedData, typeof( StoreData ) );
      serializedData = ( (IPersistence)MatrixDataChart1 ).GetPersistenceData() as StoreData;
      if ( serializedData != null )
        storeData.SetSerialized( Const_MatrixDataChartKey, serializedData, typeof( StoreData ) );
      serializedData = ( (IPersistence)StructureDataChart1 ).GetPersistenceData() as StoreData;
      if ( serializedData != null )
        storeData.SetSerialized( Const_StructureDataChartKey, serializedData, typeof( StoreData ) );

      return storeData;
    }

    /// <summary>
    /// Explicit interface member for IPersistence; it returns the private Persistable value.
    /// </summary>
    bool IPersistence.Persistable
    {
      get { return Persistable; }
    }

    /// <summary>
    /// The form always reports itself as persistable, whatever its content.
    /// </summary>
    private bool Persistable
    {
      get
      {
        return true;
      }
    }

    /// <summary>
    /// Explicit interface member for IPersistenceStore; it returns the private HasStore value.
    /// </summary>
    bool IPersistenceStore.HasStore
    {
      get { return HasStore; }
    }

    /// <summary>
    /// Reflects whether the base form has a server store. The Save buttons in Load check
    /// MyApp.IdeApp.HasServerStore instead.
    /// </summary>
    private bool HasStore
    {
      get
      {
        return base.HasServerStore;
      }
    }

    /// <summary>
    /// Explicit interface member for IPersistenceStore; it returns the private Store value.
    /// </summary>
    StoreBase IPersistenceStore.Store
    {
      get { return Store; }
    }

    /// <summary>
    /// Read fresh from the base server store on each access. SaveDataChart uses it to check whether
    /// a file with the tab's name already exists.
    /// </summary>
    private StoreBase Store
    {
      get
      {
        return base.ServerStore.GetDirectory( "DataCharts" );
      }
    }

    /// <summary>
    /// Single-URI entry point. A string that UriBase.IsModelUri rejects returns false without
    /// validation or UI changes. Otherwise the URI goes through the full path, with validation and
    /// activation both on.
    /// </summary>
    public bool AddToChart( string uri )
    {
      if ( !UriBase.IsModelUri( uri ) )
        return false;

      return AddToChart( new string[] { uri } );
    }

    /// <summary>
    /// Convenience overload that always validates and activates.
    /// </summary>
    public bool AddToChart( IEnumerable<string> uris )
    {
      return AddToChart( uris, true, true );
    }

    /// <summary>
    /// Core routing. The input is optionally validated through the API, then split by kind, and
    /// each non-empty group is added to its chart. Each successful add sets that kind's flag in
    /// type. Activation then selects one pane by flag priority. The result is true if at least one
    /// chart accepted URIs. Example: one series URI and one matrix URI both accepted give type
    /// Series|Matrix, the series pane is selected, and the method returns true. If every group is
    /// empty or rejected, type stays None, no pane is selected and it returns false.
    /// </summary>
    public bool AddToChart( IEnumerable<string> uris, bool validate, bool activate )
    {
      BaseTypeAttribute type = BaseTypeAttribute.None;

      WaitCursor.Show();

      // When validate is false, as for skipped URIs coming back from a chart, the URIs are used
      // exactly as given.
      if ( validate )
        uris = ModelUri.GetValidUris( base.API.ValidateUris( uris, this.VersionInfo.IsGreaterThanEqualTo( "4.4.4" ) ? ValidationCriteriaOption.None : ValidationCriteriaOption.None ) );

      // Copies the URIs once into an array so every filter below works on the same list, even when
      // the input is a lazily evaluated sequence.
      string[] uriList = uris.ToArray();

      if ( AddToChart( ModelUri.GetSeriesUris( uriList ), BaseTypeAttribute.Series ) )
        type |= BaseTypeAttribute.Series;

      // Curve numeric series go to the series chart and count as Series, not as Curve.
      if ( AddToChart( ModelUri.GetModelUris( uriList, BaseType.CurveNumericSeries ), BaseTypeAttribute.Series ) )
        type |= BaseTypeAttribute.Series;

      if ( AddToChart( ModelUri.GetVectorUris( uriList ), BaseTypeAttribute.Vector ) )
        type |= BaseTypeAttribute.Vector;

      if ( AddToChart( ModelUri.GetAggregatedCurveUris( uriList ), BaseTypeAttribute.AggregatedCurve ) )
        type |= BaseTypeAttribute.AggregatedCurve;

      if ( AddToChart( ModelUri.GetModelUris( uriList, BaseType.Curve ), BaseTypeAttribute.Curve ) )
        type |= BaseTypeAttribute.Curve;

      if ( AddToChart( ModelUri.GetMatrixUris( uriList ), BaseTypeAttribute.Matrix ) )
        type |= BaseTypeAttribute.Matrix;

      if ( AddToChart( ModelUri.GetStructureUris( uriList ), BaseTypeAttribute.Structure ) )
        type |= BaseTypeAttribute.Structure;

      // With activate false, charts are filled but the selected pane does not change.
      if ( activate )
        ActivateChartTab( type );

      return type != BaseTypeAttribute.None;
    }

    /// <summary>
    /// Routes all URIs to one chart chosen by a single BaseType, with no validation and no pane
    /// activation. NumericSeries and CurveNumericSeries share the series chart, and Structure and
    /// Cube share the structure chart. Any other type, or an empty list, returns false. Otherwise
    /// the result is the chart's own AddModels result, which is always called with false as its
    /// second argument.
    /// </summary>
    public bool AddToChart( IEnumerable<string> uris, BaseType baseType )
    {
      string[] uriList = uris.AsArray();
      if ( uriList.Length == 0 )
        return false;

      switch ( baseType )
      {
        case BaseType.NumericSeries:
        case BaseType.CurveNumericSeries:

          return SeriesDataChart1.AddModels( uriList, false );

        case BaseType.NumericVector:

          return VectorDataChart1.AddModels( uriList, false );

        case BaseType.AggregatedCurve:

          return AggregatedCurveDataChart1.AddModels( uriList, false );

        case BaseType.Curve:

          return CurveDataChart1.AddModels( uriList, false );

        case BaseType.Matrix:

          return MatrixDataChart1.AddModels( uriList, false );

        case BaseType.Structure:
        case BaseType.Cube:

          return StructureDataChart1.AddModels( uriList, false );

        default:

          return false;
      }
    }

    /// <summary>
    /// Routes all URIs to one chart chosen from attribute flags. The flags are tested in the order
    /// Series, Vector, AggregatedCurve, Curve, Matrix, Structure, and only the first match is used.
    /// Example: Series|Vector sends every URI to the series chart. An empty list, or flags matching
    /// none of these, returns false.
    /// </summary>
    public bool AddToChart( IEnumerable<string> uris, BaseTypeAttribute attributes )
    {
      string[] uriList = uris.AsArray();
      if ( uriList.Length == 0 )
        return false;

      if ( attributes.HasFlag( BaseTypeAttribute.Series ) )
        return SeriesDataChart1.AddModels( uriList, false );
      else if ( attributes.HasFlag( BaseTypeAttribute.Vector ) )
        return VectorDataChart1.AddModels( uriList, false );
      else if ( attributes.HasFlag( BaseTypeAttribute.AggregatedCurve ) )
        return AggregatedCurveDataChart1.AddModels( uriList, false );
      else if ( attributes.HasFlag( BaseTypeAttribute.Curve ) )
        return CurveDataChart1.AddModels( uriList, false );
      else if ( attributes.HasFlag( BaseTypeAttribute.Matrix ) )
        return MatrixDataChart1.AddModels( uriList, false );
      else if ( attributes.HasFlag( BaseTypeAttribute.Structure ) )
        return StructureDataChart1.AddModels( uriList, false );

      return false;
    }

    /// <summary>
    /// Selects the pane of the first flag present, in the order Series, Vector, Curve,
    /// AggregatedCurve, Matrix, Structure, and recalculates that chart's layout. Curve is checked
    /// before AggregatedCurve here, the reverse of the attribute overload of AddToChart. With None,
    /// nothing is selected.
    /// </summary>
    private void ActivateChartTab( BaseTypeAttribute type )
    {
      if ( type.HasFlag( BaseTypeAttribute.Series ) )
      {
        DkPane1.SelectPane( SeriesDataChartPane );
        SeriesDataChart1.RecalcLayout();
      }
      else if ( type.HasFlag( BaseTypeAttribute.Vector ) )
      {
        DkPane1.SelectPane( VectorDataChartPane );
        VectorDataChart1.RecalcLayout();
      }
      else if ( type.HasFlag( BaseTypeAttribute.Curve ) )
      {
        DkPane1.SelectPane( CurveDataChartPane );
        CurveDataChart1.RecalcLayout();
      }
      else if ( type.HasFlag( BaseTypeAttribute.AggregatedCurve ) )
      {
        DkPane1.SelectPane( AggregatedCurveDataChartPane );
        AggregatedCurveDataChart1.RecalcLayout();
      }
      else if ( type.HasFlag( BaseTypeAttribute.Matrix ) )
      {
        DkPane1.SelectPane( MatrixDataChartPane );
        MatrixDataChart1.RecalcLayout();
      }
      else if ( type.HasFlag( BaseTypeAttribute.Structure ) )
      {
        DkPane1.SelectPane( StructureDataChartPane );
        StructureDataChart1.RecalcLayout();
      }
    }

    /// <summary>
    /// Restores a saved tab when the tab info holds data. Every chart recalculates its layout and
    /// pending messages are processed first, so the charts are sized before their persisted state
    /// is applied. Afterwards ReleaseData is called on the tab info.
    /// </summary>
    private void RestoreDataChart()
    {
      if ( !_TabInfo.HasData )
        return;

      SeriesDataChart1.RecalcLayout();
      VectorDataChart1.RecalcLayout();
      CurveDataChart1.RecalcLayout();
      AggregatedCurveDataChart1.RecalcLayout();
      MatrixDataChart1.RecalcLayout();
      StructureDataChart1.RecalcLayout();
      Application.DoEvents();
      SetPersistenceData( _TabInfo.Data );
      _TabInfo.ReleaseData();
    }

    /// <summary>
    /// Shared handler for every chart's OnSkippedUris. URIs skipped as Unreferenced are offered
    /// again through the routing overload without validation, so a chart of another kind can take
    /// them. A pane is activated only when the event was not already handled. The skipped URIs are
    /// then reported in the error list under the form title and the sending chart's display name.
    /// </summary>
    private void DataChart_SkippedUris( object sender, SkippedUrisEventArgs e )
    {
      AddToChart( new StringCollection( e.GetUris( SkippedReason.Unreferenced ) ), false, !e.Handled );

      ErrorList.ShowSkippedUris( this.Text, ( (IDataChart)sender ).DisplayName, e );
    }

    /// <summary>
    /// Shared handler for every chart's OnException. It reports the exceptions in the error list
    /// under the form title and the sending chart's display name.
    /// </summary>
    private void DataChart_OnException( object sender, ExceptionEventArgs e )
    {
      ErrorList.ShowExceptions( this.Text, ( (IDataChart)sender ).DisplayName, e );
    }

    #endregion

    #region Form Events

    /// <summary>
    /// Handles IDE and command-bar commands. Save is handled here directly. Every other listed
    /// command is passed to the chart in the active pane and marked handled only after it was
    /// forwarded. Commands not listed, and listed ones with no active pane or an unknown pane id,
    /// return with Handled unchanged.
    /// </summary>
    private void frmDataChart_IdeCmdExecute( object sender, IdeCmdExecuteEventArgs e )
    {
      switch ( e.CmdId )
      {
        // File/Save
        case ActionIds.Save:
          SaveDataChart();
          e.Handled = true;
          break;

        // Copy - Paste - Cut - Undo - Redo
        case ActionIds.Undo:
        case ActionIds.Redo:
        case ActionIds.Cut:
        case ActionIds.Copy:
        case ActionIds.Paste:
        case ActionIds.Refresh:
        // File/Print...
        case ActionIds.FilePrint:
        case ActionIds.FilePrintPreview:
        case ActionIds.CopyAsPicture:
        case ActionIds.Toggle3DView:
        case ActionIds.Chart:
        case ActionIds.Grids:
        case ActionIds.ShowChartActions:
        case ActionIds.ShowDataStatus:
        case ActionIds.ShowChartSettings:
        case ActionIds.Live:
        case ActionIds.ShowLegends:
        case ActionIds.ShowLabels:
        case ActionIds.ToggleRotate:
        case ActionIds.ZoomIn:
        case ActionIds.ZoomOut:
        case ActionIds.Zoom100:
        case ActionIds.DockLeft:
        case ActionIds.DockTop:
        case ActionIds.DockRight:
        case ActionIds.DockBottom:
        case ActionIds.PrintPreview:
        case ActionIds.Print:
        case ActionIds.SelectChartType:
        case ActionIds.RangePicker:
        case ActionIds.CopyAsTable:
        case ActionIds.ExportToExcel:
        case ActionIds.ExportToCorrectionReport:
        // Chart types
        case ActionIds.FastLineCtChart:
        case ActionIds.LineCtChart:
        case ActionIds.VerticalBarCtChart:
        case ActionIds.HorizontalBarCtChart:
        case ActionIds.AreaCtChart:
        case ActionIds.ScatterCtChart:
        case ActionIds.PyramidCtChart:
        case ActionIds.DonutCtChart:
        case ActionIds.PieCtChart:
        case ActionIds.RadarCtChart:
        case ActionIds.BarCtChart:
        case ActionIds.BezierCtChart:
        case ActionIds.HistogramCtChart:
        case ActionIds.VolumeCtChart:
        case ActionIds.ArrowCtChart:
        case ActionIds.PolarCtChart:
        case ActionIds.SmithCtChart:
        case ActionIds.SurfaceCtChart:
        case ActionIds.TriSurfaceCtChart:
        case ActionIds.IsoSurfaceCtChart:
        case ActionIds.PointsCtChart:
        case ActionIds.VectorCtChart:
        case ActionIds.ContourCtChart:
        case ActionIds.TowerCtChart:
        case ActionIds.BubbleCtChart:
        case ActionIds.CandleCtChart:
        case ActionIds.GanttCtChart:
        case ActionIds.HighLowCtChart:
          // With no active pane, the method returns before Handled is set, so the command stays
          // unhandled.
          if ( DkPane1.ActivePane == null )
            return;

          // The active pane's id decides which chart receives the command, so pane ids must match
          // the constants used in CreatePane.
          switch ( DkPane1.ActivePane.Id )
          {
            case SeriesDataChartPane:
              SeriesDataChart1.ExecCommand( e );
              break;
            case VectorDataChartPane:
              VectorDataChart1.ExecCommand( e );
              break;
            case CurveDataChartPane:
              CurveDataChart1.ExecCommand( e );
              break;
            case AggregatedCurveDataChartPane:
              AggregatedCurveDataChart1.ExecCommand( e );
              break;
            case MatrixDataChartPane:
              MatrixDataChart1.ExecCommand( e );
              break;
            case StructureDataChartPane:
              StructureDataChart1.ExecCommand( e );
              break;
            default:
              return;
          }

          e.Handled = true;
          break;
      }
    }

    /// <summary>
    /// Sets enabled state for commands. Undo, Redo, Cut, Copy and Paste are always enabled and
    /// handled here without asking any chart. Refresh, the file, view and chart-type commands are
    /// passed to the active pane's chart. Save is not listed, so its state is not set here.
    /// </summary>
    private void frmDataChart_IdeCmdUpdate( object sender, IdeCmdUpdateEventArgs e )
    {
      switch ( e.CmdId )
      {
        // Copy - Paste - Cut - Undo - Redo
        case ActionIds.Undo:
        case ActionIds.Redo:
        case ActionIds.Cut:
        case ActionIds.Copy:
        case ActionIds.Paste:
          e.Enabled = true;
          e.Handled = true;
          break;

        case ActionIds.Refresh:

        // File Menu
        case ActionIds.FilePrint:
        case ActionIds.FilePrintPreview:
        case ActionIds.CopyAsPicture:
        case ActionIds.Toggle3DView:
        case ActionIds.Chart:
        case ActionIds.Grids:
        case ActionIds.ShowChartActions:
        case ActionIds.ShowDataStatus:
        case ActionIds.ShowChartSettings:
        case ActionIds.Live:
        case ActionIds.ShowLegends:
        case ActionIds.ShowLabels:
        case ActionIds.ToggleRotate:
        case ActionIds.ZoomIn:
        case ActionIds.ZoomOut:
        case ActionIds.Zoom100:
        case ActionIds.DockLeft:
        case ActionIds.DockTop:
        case ActionIds.DockRight:
        case ActionIds.DockBottom:
        case ActionIds.PrintPreview:
        case ActionIds.Print:
        case ActionIds.SelectChartType:
        case ActionIds.RangePicker:
        case ActionIds.CopyAsTable:
        case ActionIds.ExportToExcel:
        case ActionIds.ExportToCorrectionReport:
        // Chart types
        case ActionIds.FastLineCtChart:
        case ActionIds.LineCtChart:
        case ActionIds.VerticalBarCtChart:
        case ActionIds.HorizontalBarCtChart:
        case ActionIds.AreaCtChart:
        case ActionIds.ScatterCtChart:
        case ActionIds.PyramidCtChart:
        case ActionIds.DonutCtChart:
        case ActionIds.PieCtChart:
        case ActionIds.RadarCtChart:
        case ActionIds.BarCtChart:
        case ActionIds.BezierCtChart:
        case ActionIds.HistogramCtChart:
        case ActionIds.VolumeCtChart:
        case ActionIds.ArrowCtChart:
        case ActionIds.PolarCtChart:
        case ActionIds.SmithCtChart:
        case ActionIds.SurfaceCtChart:
        case ActionIds.TriSurfaceCtChart:
        case ActionIds.IsoSurfaceCtChart:
        case ActionIds.PointsCtChart:
        case ActionIds.VectorCtChart:
        case ActionIds.ContourCtChart:
        case ActionIds.TowerCtChart:
        case ActionIds.BubbleCtChart:
        case ActionIds.CandleCtChart:
        case ActionIds.GanttCtChart:
        case ActionIds.HighLowCtChart:

          // An active pane id that is not one of the six chart panes falls to default, and the
          // command is left unhandled.
          switch ( DkPane1.GetActivePaneId() )
          {
            case SeriesDataChartPane:
              SeriesDataChart1.UpdateCommand( e );
              break;
            case VectorDataChartPane:
              VectorDataChart1.UpdateCommand( e );
              break;
            case CurveDataChartPane:
              CurveDataChart1.UpdateCommand( e );
              break;
            case AggregatedCurveDataChartPane:
              AggregatedCurveDataChart1.UpdateCommand( e );
              break;
            case MatrixDataChartPane:
              MatrixDataChart1.UpdateCommand( e );
              break;
            case StructureDataChartPane:
              StructureDataChart1.UpdateCommand( e );
              break;
            default:
              return;
          }

          e.Handled = true;
          break;
      }
    }

    #endregion

    #region Control Events

    /// <summary>
    /// Turns a command-bar click into an IDE execute event for the clicked control, so toolbar and
    /// ribbon clicks run through the same dispatch as IDE commands. The Handled result is not used
    /// here.
    /// </summary>
    private void CmdBar1_Execute( object sender, AxXtremeCommandBars._DCommandBarsEvents_ExecuteEvent e )
    {
      frmDataChart_IdeCmdExecute( this, new IdeCmdExecuteEventArgs( e.control ) );
    }

    /// <summary>
    /// Same bridge for the command bar's update pass, so toolbar and ribbon button states come from
    /// the same logic as IDE commands.
    /// </summary>
    private void CmdBar1_UpdateEvent( object sender, AxXtremeCommandBars._DCommandBarsEvents_UpdateEvent e )
    {
      frmDataChart_IdeCmdUpdate( this, new IdeCmdUpdateEventArgs( e.control ) );
    }
    #endregion

    #region Properties

    /// <summary>
    /// Hides the base ErrorList with a typed view. The cast throws if the base value is not an
    /// IdeErrorListImpl.
    /// </summary>
    public new IdeErrorListImpl ErrorList
    {
      get { return (IdeErrorListImpl)base.ErrorList; }
    }

    /// <summary>
    /// Set only in the constructor. Load, Shown, saving and persistence all read from it.
    /// </summary>
    private readonly DataChartTabInfo _TabInfo;
    /// <summary>
    /// _TabInfo
    /// </summary>
    public new DataChartTabInfo TabInfo { get { return _TabInfo; } }

    #endregion

    #region Initialization
    /// <summary>
    /// Reacts to a changed settings key. A theme change re-themes the command bars and docking pane
    /// and updates all six charts. General chart-viewer and formatting keys update all six charts.
    /// Kind-specific keys update only the matching chart. Any other key updates nothing, though
    /// layout is still suspended and resumed.
    /// </summary>
    private void frmDataChart_IdeSettingsChanged( object sender, SettingEventArgs e )
    {
      this.SuspendLayout();

      switch ( e.Key )
      {
        case "Settings.VisualThemes":

          SettingsManager.ApplyTheme( CmdBar1 );
          SettingsManager.ApplyTheme( DkPane1 );

          SeriesDataChart1.UpdateSettings();
          VectorDataChart1.UpdateSettings();
          CurveDataChart1.UpdateSettings();
          AggregatedCurveDataChart1.UpdateSettings();
          MatrixDataChart1.UpdateSettings();
          StructureDataChart1.UpdateSettings();
          break;

        case "Settings.ChartViewer":
        case "Settings.ChartViewer.RangeScale":
        case "Settings.ChartViewer.DataChart":
        case "Settings.ChartViewer.DataGrid":
        case "Settings.Formatting":
        case "Settings.ChartViewer.Statuses":

          SeriesDataChart1.UpdateSettings();
          VectorDataChart1.UpdateSettings();
          CurveDataChart1.UpdateSettings();
          AggregatedCurveDataChart1.UpdateSettings();
          MatrixDataChart1.UpdateSettings();
          StructureDataChart1.UpdateSettings();
          break;

        case "Settings.ChartViewer.Series":

          SeriesDataChart1.UpdateSettings();
          break;

        case "Settings.ChartViewer.Curves":

          CurveDataChart1.UpdateSettings();
          break;

        case "Settings.ChartViewer.Matrices":

          MatrixDataChart1.UpdateSettings();
          break;

        case "Settings.ChartViewer.Structures":

          StructureDataChart1.UpdateSettings();
          break;

        case "Settings.ChartViewer.Vectors":

          VectorDataChart1.UpdateSettings();
          break;

        case "Settings.ChartViewer.AggCurves":

          AggregatedCurveDataChart1.UpdateSettings();
          break;

      }

      this.ResumeLayout();
    }

    /// <summary>
    /// Runs once the form is first shown. All charts recalculate their layout and pending messages
    /// are processed, so the panes have their sizes before data arrives. URIs in the tab info take
    /// priority: they are added with validation and activation, and saved data is restored only
    /// when there are none.
    /// </summary>
    private void frmExplorer_Shown( object sender, EventArgs e )
    {
      SeriesDataChart1.RecalcLayout();
      VectorDataChart1.RecalcLayout();
      CurveDataChart1.RecalcLayout();
      AggregatedCurveDataChart1.RecalcLayout();
      MatrixDataChart1.RecalcLayout();
      StructureDataChart1.RecalcLayout();
      Application.DoEvents();

      if ( _TabInfo.HasUris )
        AddToChart( _TabInfo.Uris );
      else
        RestoreDataChart();
    }

    #region - Controls -
    
   
    /// <summary>
    /// Builds the form's UI before it is first shown. In order, it themes the form, sets the title
    /// and icon and restores the window state. It then registers every action id with its texts,
    /// builds either a ribbon or a classic popup bar, adds shortcuts and the status bar, creates
    /// and arranges the six panes for the tab's layout, and sets the series and vector ranges. The
    /// panes must exist before Shown adds data or restores a saved layout.
    /// </summary>
    private void frmDataChart_Load( object sender, EventArgs e )
    {
      this.SuspendLayout();

      SettingsManager.ApplyTheme( this );

      // Title
      this.Text = _TabInfo.Name;
      // The icon is loaded from global resources by its resource id.
      this.Icon = GlobalResources.LoadGlbResIcon( (int)IdResIcon.DeveloperTools );

      // WindowState and Size
      SettingsManager.RestoreState( null, this );
      // Runs after RestoreState, so whatever it sets on the form is applied last.
      _TabInfo.SetDesktop( this );

      CmdBar1.Icons = ResourceManager.MenuIcons;
      CmdBar1.EnableActions();
      // Each action is registered with its id, a caption, a second text and a description loaded
      // from the menu resources for the same id. The bars below refer to actions only by id.
      CmdBar1.AddAction( ActionIds.RangePicker, "Range", "Range picker", ResModule.LoadResMenuString( ActionIds.RangePicker ) );
      CmdBar1.AddAction( ActionIds.CopyAsPicture, "Copy as &Picture", string.Empty, ResModule.LoadResMenuString( ActionIds.CopyAsPicture ) );
      CmdBar1.AddAction( ActionIds.CopyAsTable, "Copy &Table", "Copy Table", ResModule.LoadResMenuString( ActionIds.CopyAsTable ) );
      CmdBar1.AddAction( ActionIds.ExportToExcel, "&Export to Excel", string.Empty, ResModule.LoadResMenuString( ActionIds.ExportToExcel ) );
      CmdBar1.AddAction( ActionIds.ExportToCorrectionReport, "&Correction Report", string.Empty, ResModule.LoadResMenuString( ActionIds.ExportToCorrectionReport ) );
      CmdBar1.AddAction( ActionIds.Refresh, "&Refresh", string.Empty, ResModule.LoadResMenuString( ActionIds.Refresh ) );
      CmdBar1.AddAction( ActionIds.Chart, "Chart", "Show/hide chart", ResModule.LoadResMenuString( ActionIds.Chart ) );
      CmdBar1.AddAction( ActionIds.Grids, "Grid", "Show/hide grid", ResModule.LoadResMenuString( ActionIds.Grids ) );
      CmdBar1.AddAction( ActionIds.ShowChartSettings, "Chart Settings", "Displays chart settings", ResModule.LoadResMenuString( ActionIds.ShowChartSettings ) );
      CmdBar1.AddAction( ActionIds.ShowChartActions, "Actions", "Show/hide actions", ResModule.LoadResMenuString( ActionIds.ShowChartActions ) );
      CmdBar1.AddAction( ActionIds.ShowDataStatus, "Statuses", "Show/hide statuses", ResModule.LoadResMenuString( ActionIds.ShowDataStatus ) );
      CmdBar1.AddAction( ActionIds.Live, "Live Data Updates", "Enable/disable Live data updates", ResModule.LoadResMenuString( ActionIds.Live ) );
      CmdBar1.AddAction( ActionIds.ShowLegends, "Legends", "Show/hide legends", ResModule.LoadResMenuString( ActionIds.ShowLegends ) );
      CmdBar1.AddAction( ActionIds.ShowLabels, "Labels", "Show/hide labels", ResModule.LoadResMenuString( ActionIds.ShowLabels ) );
      CmdBar1.AddAction( ActionIds.Toggle3DView, "&3D View", "Enable/disable 3D View", ResModule.LoadResMenuString( ActionIds.Toggle3DView ) );
      CmdBar1.AddAction( ActionIds.ToggleRotate, "Free &Rotate", "Enable/disable free rotate", ResModule.LoadResMenuString( ActionIds.ToggleRotate ) );
      CmdBar1.AddAction( ActionIds.ZoomIn, "Zoom In", string.Empty, ResModule.LoadResMenuString( ActionIds.ZoomIn ) );
      CmdBar1.AddAction( ActionIds.ZoomOut, "Zoom Out", string.Empty, ResModule.LoadResMenuString( ActionIds.ZoomOut ) );
      CmdBar1.AddAction( ActionIds.Zoom100, "Zoom 100%", string.Empty, ResModule.LoadResMenuString( ActionIds.Zoom100 ) );
      CmdBar1.AddAction( ActionIds.DockLeft, "Dock &Left", string.Empty, ResModule.LoadResMenuString( ActionIds.DockLeft ) );
      CmdBar1.AddAction( ActionIds.DockRight, "Dock &Right", string.Empty, ResModule.LoadResMenuString( ActionIds.DockRight ) );
      CmdBar1.AddAction( ActionIds.DockTop, "Dock &Top", string.Empty, ResModule.LoadResMenuString( ActionIds.DockTop ) );
      CmdBar1.AddAction( ActionIds.DockBottom, "Dock &Bottom", string.Empty, ResModule.LoadResMenuString( ActionIds.DockBottom ) );
      CmdBar1.AddAction( ActionIds.PrintPreview, "Print Preview", string.Empty, ResModule.LoadResMenuString( ActionIds.PrintPreview ) );
      CmdBar1.AddAction( ActionIds.Print, "Print", string.Empty, ResModule.LoadResMenuString( ActionIds.Print ) );
      // Save is always registered as an action. Both bar layouts below show a Save button only
      // when the application has a server store.
      CmdBar1.AddAction( ActionIds.Save, "Save DataChart", string.Empty, ResModule.LoadResMenuString( ActionIds.Save ) );
      // The chart-type actions pass null for both trailing texts and carry only a caption.
      CmdBar1.AddAction( ActionIds.FastLineCtChart, "Fast Line", null, null );
      CmdBar1.AddAction( ActionIds.LineCtChart, "Line", null, null );
      CmdBar1.AddAction( ActionIds.VerticalBarCtChart, "Vertical Bar", null, null );
      CmdBar1.AddAction( ActionIds.HorizontalBarCtChart, "Horizontal Bar", null, null );
      CmdBar1.AddAction( ActionIds.AreaCtChart, "Area", null, null );
      CmdBar1.AddAction( ActionIds.ScatterCtChart, "Scatter", null, null );
      CmdBar1.AddAction( ActionIds.PyramidCtChart, "Pyramid", null, null );
      CmdBar1.AddAction( ActionIds.DonutCtChart, "Donut", null, null );
      CmdBar1.AddAction( ActionIds.PieCtChart, "Pie", null, null );
      CmdBar1.AddAction( ActionIds.RadarCtChart, "Radar", null, null );
      CmdBar1.AddAction( ActionIds.BarCtChart, "Bar", null, null );
      CmdBar1.AddAction( ActionIds.BezierCtChart, "Bezier", null, null );
      CmdBar1.AddAction( ActionIds.HistogramCtChart, "Histogram", null, null );
      CmdBar1.AddAction( ActionIds.VolumeCtChart, "Volume", null, null );
      CmdBar1.AddAction( ActionIds.ArrowCtChart, "Arrow", null, null );
      CmdBar1.AddAction( ActionIds.PolarCtChart, "Polar", null, null );
      CmdBar1.AddAction( ActionIds.SmithCtChart, "Smith", null, null );
      CmdBar1.AddAction( ActionIds.SurfaceCtChart, "Surface", null, null );
      CmdBar1.AddAction( ActionIds.TriSurfaceCtChart, "Tri-Surface", null, null );
      CmdBar1.AddAction( ActionIds.IsoSurfaceCtChart, "Iso-Surface", null, null );
      CmdBar1.AddAction( ActionIds.PointsCtChart, "Points", null, null );
      CmdBar1.AddAction( ActionIds.VectorCtChart, "Vector", null, null );
      CmdBar1.AddAction( ActionIds.ContourCtChart, "Contour", null, null );
      CmdBar1.AddAction( ActionIds.TowerCtChart, "Tower", null, null );
      CmdBar1.AddAction( ActionIds.BubbleCtChart, "Bubble", null, null );
      CmdBar1.AddAction( ActionIds.CandleCtChart, "Candle", null, null );
      CmdBar1.AddAction( ActionIds.GanttCtChart, "Gantt", null, null );
      CmdBar1.AddAction( ActionIds.HighLowCtChart, "High-Low", null, null );

      #region Commands Bars
      // A global setting picks the ribbon or the classic popup bar. Both offer the same action
      // ids, so the execute and update handlers work the same for either.
      if ( GlobalSettings.RibbonUI )
      {
        RibbonBar ribbon = CmdBar1.AddRibbonBar( "Ribbon", RibbonBarOption.Minimized | RibbonBarOption.DrawTextUnderIcons | RibbonBarOption.DrawTextRightofIcons );
        // The theme is applied again once the ribbon exists.
        SettingsManager.ApplyTheme( CmdBar1 );

        #region QuickAccess Toolbar
        // The quick access toolbar holds Undo, Redo, Cut, Copy, Paste and, with a server store,
        // Save.
        ribbon.QuickAccessControls.AddSpacer( 1 );
        ribbon.QuickAccessControls.AddEx( XTPControlType.xtpControlButton, ActionIds.Undo );
        ribbon.QuickAccessControls.AddEx( XTPControlType.xtpControlButton, ActionIds.Redo );
        ribbon.QuickAccessControls.AddEx( XTPControlType.xtpControlButton, ActionIds.Cut );
        ribbon.QuickAccessControls.AddEx( XTPControlType.xtpControlButton, ActionIds.Copy );
        ribbon.QuickAccessControls.AddEx( XTPControlType.xtpControlButton, ActionIds.Paste );
        if ( MyApp.IdeApp.HasServerStore )
        {
          ribbon.QuickAccessControls.AddEx( XTPControlType.xtpControlButton, ActionIds.Save, CommandBarControlOption.Vista );
        }
        #endregion

        #region Chart Ribbon Commands
        // One Home tab holds four groups: Data, View, Chart Tools and Printing.
        RibbonTab homeTab = ribbon.AddTab( StrId.Home, "&Home" );

        #region Data Group
        RibbonGroup data = homeTab.AddGroup( "Data", ActionIds.RangePicker, RibbonGroupOption.IconsWithText );

        data.AddEx( XTPControlType.xtpControlButton, ActionIds.RangePicker );
        data.AddEx( XTPControlType.xtpControlButton, ActionIds.CopyAsTable, CommandBarControlOption.Vista );
        data.AddEx( XTPControlType.xtpControlButton, ActionIds.ExportToExcel );
        data.AddEx( XTPControlType.xtpControlButton, ActionIds.ExportToCorrectionReport );
        data.AddEx( XTPControlType.xtpControlButton, ActionIds.Refresh, CommandBarControlOption.Vista );
        #endregion

        #region View Group
        RibbonGroup chartView = homeTab.AddGroup( "View", ActionIds.Chart, RibbonGroupOption.IconsWithText );

        // The Chart and Grids entries are split-button popups. The returned controls are passed to
        // DataCharts helpers.
        DataCharts.AddChartTypes( chartView.AddEx( XTPControlType.xtpControlSplitButtonPopup, ActionIds.Chart, CommandBarControlOption.Vista ) );
        DataCharts.AddGridPlacements( chartView.AddEx( XTPControlType.xtpControlSplitButtonPopup, ActionIds.Grids ) );

        chartView.AddSpacer( 3 );
        chartView.AddEx( XTPControlType.xtpControlButton, ActionIds.ShowChartSettings );
        #endregion

        #region Chart Tools Group
        RibbonGroup chartTools = homeTab.AddGroup( "Chart Tools", ActionIds.ShowChartActions, RibbonGroupOption.IconsOnly );

        chartTools.AddEx( XTPControlType.xtpControlButton, ActionIds.ShowChartActions );
        chartTools.AddEx( XTPControlType.xtpControlButton, ActionIds.ShowDataStatus );
        chartTools.AddEx( XTPControlType.xtpControlButton, ActionIds.Live );
        chartTools.AddEx( XTPControlType.xtpControlButton, ActionIds.ShowLegends, CommandBarControlOption.Vista );
        chartTools.AddEx( XTPControlType.xtpControlButton, ActionIds.ShowLabels );
        chartTools.AddEx( XTPControlType.xtpControlButton, ActionIds.CopyAsPicture, CommandBarControlOption.Vista );
        chartTools.AddEx( XTPControlType.xtpControlButton, ActionIds.Toggle3DView, CommandBarControlOption.Vista );
        chartTools.AddEx( XTPControlType.xtpControlButton, ActionIds.ToggleRotate );
        chartTools.AddEx( XTPControlType.xtpControlButton, ActionIds.ZoomIn, CommandBarControlOption.Vista );
        chartTools.AddEx( XTPControlType.xtpControlButton, ActionIds.ZoomOut );
        chartTools.AddEx( XTPControlType.xtpControlButton, ActionIds.Zoom100 );

        // Cols fillup on right-side.
        chartTools.AddSpacer( 18 );

        #endregion

        #region Print Group
        RibbonGroup prtGroup = homeTab.AddGroup( "Printing", ActionIds.PrintPreview, RibbonGroupOption.IconsWithText );

        prtGroup.AddEx( XTPControlType.xtpControlButton, ActionIds.PrintPreview, CommandBarControlOption.Vista );
        prtGroup.AddEx( XTPControlType.xtpControlButton, ActionIds.Print );
        #endregion

        #endregion
      }
      else
      {
        // Classic layout: one visible popup bar with the same commands as the ribbon groups, in
        // the same order.
        CommandBar chartBar = CmdBar1.Add( "Chart", CommandBarOption.Popup | CommandBarOption.Visible | CommandBarOption.MenuAnimation );

        chartBar.AddEx( XTPControlType.xtpControlButton, ActionIds.RangePicker );
        chartBar.AddEx( XTPControlType.xtpControlButton, ActionIds.CopyAsTable, CommandBarControlOption.Vista );
        chartBar.AddEx( XTPControlType.xtpControlButton, ActionIds.ExportToExcel );
        chartBar.AddEx( XTPControlType.xtpControlButton, ActionIds.ExportToCorrectionReport );
        chartBar.AddEx( XTPControlType.xtpControlButton, ActionIds.Refresh, CommandBarControlOption.Vista );

        DataCharts.AddChartTypes( chartBar.AddEx( XTPControlType.xtpControlSplitButtonPopup, ActionIds.Chart, CommandBarControlOption.Vista ) );
        DataCharts.AddGridPlacements( chartBar.AddEx( XTPControlType.xtpControlSplitButtonPopup, ActionIds.Grids ) );
        chartBar.AddEx( XTPControlType.xtpControlButton, ActionIds.ShowChartSettings, CommandBarControlOption.Vista );

        chartBar.AddEx( XTPControlType.xtpControlButton, ActionIds.ShowChartActions, CommandBarControlOption.Vista );
        chartBar.AddEx( XTPControlType.xtpControlButton, ActionIds.ShowDataStatus );
        chartBar.AddEx( XTPControlType.xtpControlButton, ActionIds.Live );
        chartBar.AddEx( XTPControlType.xtpControlButton, ActionIds.ShowLegends, CommandBarControlOption.Vista );
        chartBar.AddEx( XTPControlType.xtpControlButton, ActionIds.ShowLabels );
        chartBar.AddEx( XTPControlType.xtpControlButton, ActionIds.CopyAsPicture, CommandBarControlOption.Vista );
        chartBar.AddEx( XTPControlType.xtpControlButton, ActionIds.Toggle3DView, CommandBarControlOption.Vista );
        chartBar.AddEx( XTPControlType.xtpControlButton, ActionIds.ToggleRotate );
        chartBar.AddEx( XTPControlType.xtpControlButton, ActionIds.ZoomIn, CommandBarControlOption.Vista );
        chartBar.AddEx( XTPControlType.xtpControlButton, ActionIds.ZoomOut );
        chartBar.AddEx( XTPControlType.xtpControlButton, ActionIds.Zoom100 );

        chartBar.AddEx( XTPControlType.xtpControlButton, ActionIds.PrintPreview, CommandBarControlOption.Vista );
        chartBar.AddEx( XTPControlType.xtpControlButton, ActionIds.Print );
        if ( MyApp.IdeApp.HasServerStore )
        {
          chartBar.AddEx( XTPControlType.xtpControlButton, ActionIds.Save, CommandBarControlOption.Vista );
        }

        // Undo to Paste are added hidden here, while the ribbon shows them in its quick access
        // toolbar. Either way the shortcuts below use the same ids.
        chartBar.AddEx( XTPControlType.xtpControlButton, ActionIds.Undo, CommandBarControlOption.Hidden );
        chartBar.AddEx( XTPControlType.xtpControlButton, ActionIds.Redo, CommandBarControlOption.Hidden );
        chartBar.AddEx( XTPControlType.xtpControlButton, ActionIds.Cut, CommandBarControlOption.Hidden );
        chartBar.AddEx( XTPControlType.xtpControlButton, ActionIds.Copy, CommandBarControlOption.Hidden );
        chartBar.AddEx( XTPControlType.xtpControlButton, ActionIds.Paste, CommandBarControlOption.Hidden );
      }
      // Ctrl+Z/Y/X/C/V and F5 map to action ids that the execute handler forwards to the active
      // chart.
      CmdBar1.AddShortcut( Keys.Control, Keys.Z, ActionIds.Undo );
      CmdBar1.AddShortcut( Keys.Control, Keys.Y, ActionIds.Redo );
      CmdBar1.AddShortcut( Keys.Control, Keys.X, ActionIds.Cut );
      CmdBar1.AddShortcut( Keys.Control, Keys.C, ActionIds.Copy );
      CmdBar1.AddShortcut( Keys.Control, Keys.V, ActionIds.Paste );
      CmdBar1.AddShortcut( Keys.F5, ActionIds.Refresh );

      // Status pane 0 stretches over the remaining width. Panes 1 and 2 are given 150 and 90 and
      // are not clipped.
      CmdBar1.StatusBar.AddPane( 0x00, StatusPaneOption.Visible | StatusPaneOption.Stretch );
      CmdBar1.StatusBar.AddPane( 0x01, 150, StatusPaneOption.Visible | StatusPaneOption.NoClip );
      CmdBar1.StatusBar.AddPane( 0x02, 90, StatusPaneOption.Visible | StatusPaneOption.NoClip );
      CmdBar1.StatusBar.Visible = true;

      #endregion
      #region Pane Setup

      // Links the docking pane to the command bars through the bars' dispatch object, before any
      // pane is created.
      this.DkPane1.SetCommandBars( this.CmdBar1.GetDispatch() );


      // Default options for the panes created below: they cannot be closed or floated and show no
      // caption.
      DkPane1.Options.DefaultPaneOptions = PaneOptions.PaneNoCloseable |
                                                PaneOptions.PaneNoFloatable |
                                                PaneOptions.PaneNoCaption;

      // HideClient is turned on, so the docking panes take the place of a client area.
      DkPane1.Options.HideClient = true;

      // The series pane docks at the top. Each following pane docks below a pane fetched from the
      // Panes collection by index. Every pane gets a minimum size of 300 by 123.
      DkPane1.CreatePane( SeriesDataChartPane, "Series", 100, 140, DockingDirection.DockTopOf ).SetMinSize( 300, 123 );
      DkPane1.CreatePane( VectorDataChartPane, "Vectors", 100, 140, DockingDirection.DockBottomOf, DkPane1.get_Panes( 1 ) ).SetMinSize( 300, 123 );
      DkPane1.CreatePane( CurveDataChartPane, "Curves", 150, 140, DockingDirection.DockBottomOf, DkPane1.get_Panes( 2 ) ).SetMinSize( 300, 123 );
      DkPane1.CreatePane( AggregatedCurveDataChartPane, "Aggregated Curves", 150, 140, DockingDirection.DockBottomOf, DkPane1.get_Panes( 3 ) ).SetMinSize( 300, 123 );
      DkPane1.CreatePane( MatrixDataChartPane, "Matrices", 150, 140, DockingDirection.DockBottomOf, DkPane1.get_Panes( 4 ) ).SetMinSize( 300, 123 );
      DkPane1.CreatePane( StructureDataChartPane, "Structures", 150, 140, DockingDirection.DockBottomOf, DkPane1.get_Panes( 4 ) ).SetMinSize( 300, 123 );

      // With six panes this always turns on drawing a tab when a group holds a single pane.
      DkPane1.PaintManager.DrawSingleTab = DkPane1.PanesCount > 1;
      // Rearranges the stacked panes by the tab's layout. A layout value not listed here keeps the
      // stack built above.
      switch ( _TabInfo.Layout )
      {
        case PaneTabLayout.HorizontalTabs:

          DkPane1.DockPane( CurveDataChartPane, DockingDirection.DockBottomOf, SeriesDataChartPane );
          // HorizontalTabs: the curve pane is docked below series both before and after the other
          // five panes are arranged.
          DkPane1.ArrangePanes( new int[] { SeriesDataChartPane, VectorDataChartPane, AggregatedCurveDataChartPane, MatrixDataChartPane, StructureDataChartPane }, PaneTabLayout.AutoHideVertical );
          DkPane1.DockPane( CurveDataChartPane, DockingDirection.DockBottomOf, SeriesDataChartPane );

          break;

        case PaneTabLayout.Skyscraper:

          DkPane1.DockPane( VectorDataChartPane, DockingDirection.DockRightOf, SeriesDataChartPane );
          DkPane1.DockPane( CurveDataChartPane, DockingDirection.DockBottomOf );
          // Skyscraper: vector sits right of series, curve is docked at the bottom, and the curve,
          // aggregated curve, matrix and structure panes are arranged as Paper.
          DkPane1.ArrangePanes( new int[] { CurveDataChartPane, AggregatedCurveDataChartPane, MatrixDataChartPane, StructureDataChartPane }, PaneTabLayout.Paper );

          break;

        case PaneTabLayout.VerticalTabs:

          DkPane1.ArrangePanes( new int[] { SeriesDataChartPane, VectorDataChartPane, CurveDataChartPane, AggregatedCurveDataChartPane, MatrixDataChartPane, StructureDataChartPane }, PaneTabLayout.VerticalTabs );

          break;

        case PaneTabLayout.AutoHideVertical:

          DkPane1.ArrangePanes( new int[] { SeriesDataChartPane, VectorDataChartPane, CurveDataChartPane, AggregatedCurveDataChartPane, MatrixDataChartPane, StructureDataChartPane }, PaneTabLayout.AutoHideVertical );

          break;

        case PaneTabLayout.AutoHideHorizontal:

          DkPane1.DockPane( CurveDataChartPane, DockingDirection.DockRightOf, SeriesDataChartPane );
          // AutoHideHorizontal: curve is docked right of series, then the series/vector pair and
          // the four curve-side panes are each arranged as AutoHideVertical.
          DkPane1.ArrangePanes( new int[] { SeriesDataChartPane, VectorDataChartPane }, PaneTabLayout.AutoHideVertical );
          DkPane1.ArrangePanes( new int[] { CurveDataChartPane, AggregatedCurveDataChartPane, MatrixDataChartPane, StructureDataChartPane }, PaneTabLayout.AutoHideVertical );

          break;

        case PaneTabLayout.Column:

          DkPane1.DockPane( CurveDataChartPane, DockingDirection.DockRightOf, SeriesDataChartPane );
          DkPane1.DockPane( VectorDataChartPane, DockingDirection.DockBottomOf, SeriesDataChartPane );
          DkPane1.ArrangePanes( new int[] { CurveDataChartPane, AggregatedCurveDataChartPane, MatrixDataChartPane, StructureDataChartPane }, PaneTabLayout.VerticalTabs );

          break;

        case PaneTabLayout.Paper:

          DkPane1.ArrangePanes( new int[] { SeriesDataChartPane, VectorDataChartPane, CurveDataChartPane, AggregatedCurveDataChartPane, MatrixDataChartPane, StructureDataChartPane }, PaneTabLayout.Paper );

          break;
      }

      // Selects all six panes in order from structure to series, so the series pane is the last
      // one selected.
      DkPane1.SelectPanes( new int[] { StructureDataChartPane, MatrixDataChartPane, AggregatedCurveDataChartPane, CurveDataChartPane, VectorDataChartPane, SeriesDataChartPane } );
      #endregion

      // Only the series and vector charts get a range, built from the tab's range URIs. The other
      // four charts get none here.
      SeriesDataChart1.SetRange( new RangeUri( _TabInfo.SeriesRangeUri, RangeKind.Series ) );
      VectorDataChart1.SetRange( new RangeUri( _TabInfo.VectorRangeUri, RangeKind.Vector ) );

      this.ResumeLayout();
    }

    /// <summary>
    /// Binds each pane to its chart when the docking control attaches it. The pane gets the chart's
    /// window handle as an int, chosen by pane id. A pane with an unknown id keeps its own handle.
    /// Reading Handle creates the chart's window if it does not exist yet, and the charts were
    /// created in the constructor before any pane.
    /// </summary>
    private void dkPane1_AttachPaneEvent( object sender, AxXtremeDockingPane._DDockingPaneEvents_AttachPaneEvent e )
    {
      Pane pane = e.item;
      switch ( e.item.Id )
      {
        case SeriesDataChartPane: pane.Handle = SeriesDataChart1.Handle.ToInt32(); break;
        case VectorDataChartPane: pane.Handle = VectorDataChart1.Handle.ToInt32(); break;
        case CurveDataChartPane: pane.Handle = CurveDataChart1.Handle.ToInt32(); break;
        case AggregatedCurveDataChartPane: pane.Handle = AggregatedCurveDataChart1.Handle.ToInt32(); break;
        case MatrixDataChartPane: pane.Handle = MatrixDataChart1.Handle.ToInt32(); break;
        case StructureDataChartPane: pane.Handle = StructureDataChart1.Handle.ToInt32(); break;
        default: pane.Handle = e.item.Handle; break;
      }
    }

    #endregion
    /// <summary>
    /// Hides the window first. e.Cancel is left untouched, so the close goes on.
    /// </summary>
    private void frmDataChart_FormClosing( object sender, FormClosingEventArgs e )
    {
      this.Hide();
    }

    #endregion

    #region Windows Forms Designer generated
    
    // Create Controls
    private void InitializeControls()
    {
      // Creates the six chart controls, adds them to the form's controls and subscribes each to
      // the shared exception and skipped-URI handlers, so every chart reports through the same
      // error list. Each is then initialized with the IDE application. The locations and sizes
      // given here are the starting geometry before the panes host the charts through their
      // handles.
      this.SuspendLayout();

      // Series
      SeriesDataChart1 = new SeriesDataChart { Name = "SeriesDataChart1", Location = new System.Drawing.Point( 72, 5 ), Size = new System.Drawing.Size( 375, 188 ), TabIndex = 2 };
      this.Controls.Add( SeriesDataChart1 );
      SeriesDataChart1.OnException += DataChart_OnException;
      SeriesDataChart1.OnSkippedUris += DataChart_SkippedUris;
      SeriesDataChart1.Initialize( base.IdeApp );

      // Vector 
      VectorDataChart1 = new VectorDataChart { Name = "VectorDataChart1", Location = new System.Drawing.Point( 453, 5 ), Size = new System.Drawing.Size( 375, 188 ), TabIndex = 3 };
      this.Controls.Add( VectorDataChart1 );
      VectorDataChart1.OnException += DataChart_OnException;
      VectorDataChart1.OnSkippedUris += DataChart_SkippedUris;
      VectorDataChart1.Initialize( base.IdeApp );

      // Curve
      CurveDataChart1 = new CurveDataChart { Name = "CurveDataChart1", Location = new System.Drawing.Point( 72, 198 ), Size = new System.Drawing.Size( 375, 188 ), TabIndex = 4 };
      this.Controls.Add( CurveDataChart1 );
      CurveDataChart1.OnException += DataChart_OnException;
      CurveDataChart1.OnSkippedUris += DataChart_SkippedUris;
      CurveDataChart1.Initialize( base.IdeApp );

      // Matrix
      MatrixDataChart1 = new MatrixDataChart { Name = "MatrixDataChart1", Location = new System.Drawing.Point( 72, 393 ), Size = new System.Drawing.Size( 375, 237 ), TabIndex = 8 };
      this.Controls.Add( MatrixDataChart1 );
      MatrixDataChart1.OnException += DataChart_OnException;
      MatrixDataChart1.OnSkippedUris += DataChart_SkippedUris;
      MatrixDataChart1.Initialize( base.IdeApp );

      // Structure
      StructureDataChart1 = new StructureDataChart { Name = "StructureDataChart1", Location = new System.Drawing.Point( 453, 393 ), Size = new System.Drawing.Size( 375, 237 ), TabIndex = 9 };
      this.Controls.Add( StructureDataChart1 );
      StructureDataChart1.OnException += DataChart_OnException;
      StructureDataChart1.OnSkippedUris += DataChart_SkippedUris;
      StructureDataChart1.Initialize( base.IdeApp );

      // Aggregated curve
      AggregatedCurveDataChart1 = new AggregatedCurveDataChart { Name = "AggregatedCurveDataChart1", Location = new System.Drawing.Point( 453, 198 ), Size = new System.Drawing.Size( 375, 189 ), TabIndex = 7 };
      this.Controls.Add( AggregatedCurveDataChart1 );
      AggregatedCurveDataChart1.OnException += DataChart_OnException;
      AggregatedCurveDataChart1.OnSkippedUris += DataChart_SkippedUris;
      AggregatedCurveDataChart1.Initialize( base.IdeApp );

      this.ResumeLayout();
    }
    
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Chart controls created in InitializeControls. Pane ids, persistence keys and command
    /// dispatch each refer to them one by one.
    /// </summary>
    private SeriesDataChart SeriesDataChart1;
    private VectorDataChart VectorDataChart1;
    private CurveDataChart CurveDataChart1;
    private MatrixDataChart MatrixDataChart1;
    private StructureDataChart StructureDataChart1;
    private AggregatedCurveDataChart AggregatedCurveDataChart1;

    /// <summary>
    /// ActiveX docking pane and command bars created in InitializeComponent. They are linked
    /// together in Load.
    /// </summary>
    internal AxXtremeDockingPane.AxDockingPane DkPane1;
    internal AxXtremeCommandBars.AxCommandBars CmdBar1;

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( frmDataChart ) );
      this.CmdBar1 = new AxXtremeCommandBars.AxCommandBars();
      this.DkPane1 = new AxXtremeDockingPane.AxDockingPane();
      ( (System.ComponentModel.ISupportInitialize)( this.CmdBar1 ) ).BeginInit();
      ( (System.ComponentModel.ISupportInitialize)( this.DkPane1 ) ).BeginInit();
      this.SuspendLayout();
      // 
      // CmdBar1
      // 
      this.CmdBar1.Enabled = true;
      this.CmdBar1.Location = new System.Drawing.Point( 12, 5 );
      this.CmdBar1.Name = "CmdBar1";
      this.CmdBar1.OcxState = ( (System.Windows.Forms.AxHost.State)( resources.GetObject( "CmdBar1.OcxState" ) ) );
      this.CmdBar1.Size = new System.Drawing.Size( 24, 24 );
      this.CmdBar1.TabIndex = 0;
      this.CmdBar1.Execute += new AxXtremeCommandBars._DCommandBarsEvents_ExecuteEventHandler( this.CmdBar1_Execute );
      this.CmdBar1.UpdateEvent += new AxXtremeCommandBars._DCommandBarsEvents_UpdateEventHandler( this.CmdBar1_UpdateEvent );
      // 
      // DkPane1
      // 
      this.DkPane1.Enabled = true;
      this.DkPane1.Location = new System.Drawing.Point( 42, 5 );
      this.DkPane1.Name = "DkPane1";
      this.DkPane1.OcxState = ( (System.Windows.Forms.AxHost.State)( resources.GetObject( "DkPane1.OcxState" ) ) );
      this.DkPane1.Size = new System.Drawing.Size( 24, 24 );
      this.DkPane1.TabIndex = 1;
      this.DkPane1.AttachPaneEvent += new AxXtremeDockingPane._DDockingPaneEvents_AttachPaneEventHandler( this.dkPane1_AttachPaneEvent );
      //
      // frmDataChart
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size( 984, 762 );
      this.Controls.Add( CmdBar1 );
      this.Controls.Add( DkPane1 );
      this.DoubleBuffered = true;
      this.Name = "frmDataChart";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "DataChart";
      this.IdeCmdUpdate += new IdeCmdUpdateEventHandler( frmDataChart_IdeCmdUpdate );
      this.IdeCmdExecute += new IdeCmdExecuteEventHandler( frmDataChart_IdeCmdExecute );
      this.IdeSettingsChanged += new Settings.OnSettingPageEventHandler( frmDataChart_IdeSettingsChanged );
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.frmDataChart_FormClosing );
      this.Load += new System.EventHandler( this.frmDataChart_Load );
      this.Shown += new System.EventHandler( this.frmExplorer_Shown );
      ( (System.ComponentModel.ISupportInitialize)( this.CmdBar1 ) ).EndInit();
      ( (System.ComponentModel.ISupportInitialize)( this.DkPane1 ) ).EndInit();
      this.ResumeLayout( false );

    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      // base.Dispose runs in finally, so the form is disposed even if disposing the components
      // throws.
      try
      {
        if ( disposing )
        {
          if ( components != null )
          {
            components.Dispose();
          }
        }
      }
      finally
      {
        base.Dispose( disposing );
      }
    }
    #endregion
  }
}
