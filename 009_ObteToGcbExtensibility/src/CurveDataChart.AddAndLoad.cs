using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Windows.Forms;
using ObteTo.Gcb.API;
using Curve = ObteTo.Gcb.API.Curve;
using Curves = ObteTo.Gcb.API.Curves;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.OpenID;
using ObteTo.Gdm.Security;
using Newtonsoft.Json;
using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Themes;
using Steema.TeeChart.Tools;

namespace ObteTo.Gcb.Extensibility
{
  /// <summary>
  /// Represent the DataChart Extension component.
  /// </summary>
  public partial class CurveDataChart : UserControl, IDataChartExt {

    #region Private Fields

    private string[]                              _Tenors = new string[0];
    private List<int>                             _ViewTenors = new List<int>();

    private DataGridView.HitTestInfo              _GridHitInfo = DataGridView.HitTestInfo.Nowhere;

    private readonly StringCollection             _OriginalUris = new StringCollection();
    private StringCollection                      _CachedUris = new StringCollection();
    private readonly System.Collections.Generic.HashSet<DateTime> _OnDates = new System.Collections.Generic.HashSet<DateTime>();
    private readonly Curves                       _Curves = new Curves();
    private Curves                                _ViewCurves = new Curves();

    private DateTime[]                            _Indexes = new DateTime[0];
    private double[]                              _Values = new double[0];
    private List<int>                             _ViewIndexes = new List<int>();

    private DataChartOption                       _Options = DataChartOption.Legends;
    private DataChartBehavior                     _Behavior = DataChartBehavior.PinInMemory;
    private DataGridPlacement                     _GridPlacement = DataGridPlacement.Bottom;
    private ChartType                             _SurfaceType = ChartType.SurfaceCustom;
    private ChartPalette                          _ChartPalette = ChartPalette.Delta;
    private readonly DataGridViewCellStyle        _IndexCellStyle = new DataGridViewCellStyle();
    private readonly DataGridViewCellStyle        _ValueCellStyle = new DataGridViewCellStyle();
    private readonly DataGridViewCellStyle        _LockedCellStyle = new DataGridViewCellStyle();
    private readonly DataGridViewCellStyle        _EditedCellStyle = new DataGridViewCellStyle();
    private readonly List<ReadOnlySubscription>   _Subscriptions = new List<ReadOnlySubscription>();

    #endregion


    #region CTOR

    public CurveDataChart() {
      InitializeComponent();
      InitializeControls();
      this._ColumnList = this.DataGrid.Columns;
      this._SeriesList = this.DataChart.Series;
      this._Statuses = new DataChartsExt.StatusesInfoExt(this);
    }

    #endregion

        #region Add / Remove Methods

        /// <summary>
        /// Calculates the latest versioned URIs and add them to the current selected OnDate and its  
        /// previous calculated OnDate.
        /// </summary>
        /// <param name="uri"> The URIs to be added. </param>
        /// <returns> True if any curves were added, otherwise false  </returns>
        public bool AddCurve(string uri) {
      return this.AddCurves(new string[] {uri});
    }


    /// <summary>
    /// Calculates the latest versioned URIs and add them to the current selected OnDate and its  
    /// previous calculated OnDate.
    /// </summary>
    /// <param name="uris"> The URIs to be added. </param>
    /// <returns> True if any curves were added, otherwise false  </returns>
    public bool AddCurves( IEnumerable<string> uris) {
      return this.AddCurves(new StringCollection(uris));
    }


    /// <summary>
    /// A single shape URI is routed to the shape view; a shape mixed with other URIs goes through
    /// the curve path.
    /// </summary>
    private bool AddCurves( StringCollection uris) {
      //check for shape
      if (uris.Count == 1 && UriBase.IsShapeUri( uris[0]))
        return this.AddShape( uris[0]);

      //find out the duplicate and what not
      List<KeyValuePair<SkippedReason, string>> skippedUris = new List<KeyValuePair<SkippedReason, string>>();
      System.Collections.Generic.HashSet<DateTime> ondates = new System.Collections.Generic.HashSet<DateTime>();
      bool curvesAdded = false;

      using ( new WaitCursor()) {
        //......clear bar view
        this.ClearAll();
        //assume the view Kind is curve
        this._ViewKind = ViewKind.Curves;

        //sort the uris
        uris = new StringCollection( ( CurveUri.GetValidUris( uris)));
        ( uris).RemoveDuplicates();

        //check for latest version and remove that uris from the request
        if ( uris.Count > 0)
          for (int i = 0; i < uris.Count; i++) {
            if (UriBase.IsCurveUri( uris[i])) {
              CurveUri cuv = new CurveUri( uris[i]);

              //if just ondate is there assume its final
              if (cuv.HasOnDate && !cuv.HasVersion) {
                // An OnDate without a version is treated as the FINAL version, so the cache lookup
                // below matches the URI the cache stores for that date.
                cuv.Version = "FINAL";
                uris[i] = cuv.GetUri();
              }

              // Parameters are cleared before the cache checks so the comparison uses the bare
              // curve URI.
              cuv.ClearParameters();

              //here really we are checking two scenarios some version explicilty defined, 
              //another no version is explicitily specified and its a latest version  request
              if ( ( cuv.HasVersion && ( _CachedUris.Contains( cuv.GetUri(), true)))
                || ( !cuv.HasVersion && cuv.HasOnDate 
                && _CachedUris.ContainsStartingWith( cuv.GetCurveInfoUri() + "/", true))) {

                //add the on date to this new hash
                //initial the on date hasn't got any data associated with it.
                if ( cuv.HasOnDate)
                  ondates.Add( cuv.OnDate);

                //remove this uri from the uris list
                uris.RemoveAt( i);

                //search all the uris from start otherwise due to remove will skip the required index
                i--;
              }
            }
          }//end of remove using latest versions
        

        //check for view policy
        //removing uri that this user dont have view acces 
        if ( uris.Count > 0)
          for (int i = 0; i < uris.Count; i++) {
            // Curves the user may not read are reported as skipped with a reason rather than
            // silently dropped.
            if ( UriBase.IsCurveUri( uris[i]) 
              && !PolicyControl.CanRead( CurveUri.GetCurveUri( uris[i]))) {
              skippedUris.Add( SkippedUrisEventArgs.NewKeyValue( SkippedReason.IncorrectUriPolicy, uris[i]));
              uris.RemoveAt( i);
              i--;
            }
          }

        //2-ok forget about the multiple selected uris for a while
        if ( uris.Count > 1)
          uris =new StringCollection( new string[] {uris[0]});

        //2.1 if have anything then load the onDate(s) for these uris
        //2.2- loading the required OnDate values
        if ( this.LoadOnDates( uris))
          curvesAdded = this.LoadCurves();

        //Select the OnDates range
        //2.3.1- select and move the v splitter to the respected onDate
        if ( SelectRange( ondates))
          curvesAdded = true;

        // Raised even when nothing was skipped, so listeners always learn whether curves were
        // added.
        RaiseOnSkippedUris( this, new SkippedUrisEventArgs( skippedUris, true, curvesAdded));
      }//end of wait cursor

      //return that curves are added or not
      return curvesAdded;
    }//end of AddCurves


    /// <summary>
    /// Calculates the latest versioned URIs and add them to the current selected OnDate and its  
    /// previous calculated OnDate.
    /// </summary>
    /// <param name="curve"> The <see cref="Curve"/> to be added. </param>
    /// <returns> True if the <see cref="Curve"/> was added, otherwise false  </returns>
    public bool AddCurve( Curve curve) {
      if ( curve == null)
        return false;
      return this.AddCurves(new Curve[] {curve});
    }


    /// <summary>
    /// Calculates the latest versioned URIs and add them to the current selected OnDate and its  
    /// previous calculated OnDate.
    /// </summary>
    /// <param name="curves"> The <see cref="IEnumerable{T}"/> to be added. </param>
    /// <returns> True if any curves were added, otherwise false  </returns>
    public bool AddCurves( IEnumerable<Curve> curves) {
      //==================Argument Checks===========================
      Curve[] curveArray = curves.AsArray();
      if ( curveArray.Length == 0)
        return false;

      using ( new WaitCursor()) {
        //load the onDates 

        //these hold the curves that need to be added
        StringCollection uris = new StringCollection();
        Curves newCurves = new Curves();

        //add those curves that don't have no curve data and reported as forward curve fetch failure
        //in case of out-right contracts these curve points may be the eligible for series curves request later
        foreach ( Curve curve in curveArray.Where( cv => cv.HasForwardCurve || cv.HasCurveSeries)) {
          newCurves.Add( curve);
          uris.Add( curve.Uri);
        }

        if ( uris.Count <= 0)
          return false;

        if ( !this.LoadOnDates( uris))
          return false;

        //==================add curves due to call back scenario===============
        //taken them out that don't have there curve points loaded
        //to speed up the loading processing
        this._Curves.AddRange( newCurves.Where( cv => !this._Curves.Contains( cv.Uri)));

        //==================select the required OnDate via. event===============
        //1-load the data
        bool curvesAdded = 
          ( LoadCurves()) 
          || ( SelectRange( new System.Collections.Generic.HashSet<DateTime>(
            ( uris.Select( sv => new CurveUri( sv)).Where( cu => cu.HasOnDate).Select( cu => cu.OnDate)))));

        return curvesAdded;
      }//end of wait cursor
    }

        #endregion

        #region Load On dates

        /// <summary>
        /// Returns true when the caller should go on to load curves, which means the OnDate
        /// selection was set or extended explicitly, or the behaviour is SelectedObject.
        /// </summary>
        private bool LoadOnDates(StringCollection uris)
        {
            // Original URIs are recorded with parameters cleared and deduplicated, whatever the
            // behaviour.
            _OriginalUris.AddRange(UriBase.ClearParameters(uris));
            _OriginalUris.RemoveDuplicates();

            if ( this.Behavior != DataChartBehavior.SelectedObject) {
            //--------------EXPLICIT Behaviours-----------
            System.Collections.Generic.HashSet<DateTime> ondates = new System.Collections.Generic.HashSet<DateTime>();

            //for sets the latest as a default
            if ( uris != null && uris.Count > 0) 
            {

              HashSet<string> curveInfoUris = new HashSet<string>(System.StringComparer.OrdinalIgnoreCase);
              for ( int i = 0; i < uris.Count; i++) 
              {
                CurveUri cuv = new CurveUri( uris[i]);

                //this is version less curve, hence remove it and transform it to version full curve
                //we need to ignore case here tobe the latest of an OnDate of the requested curve
                //exist already in the cache
                if (!cuv.HasVersion)
                {
                  curveInfoUris.Add(cuv.GetCurveInfoUri());
                  uris.RemoveAt( i);
                  i--;
                }
                //in case of no cross ondates exists...........
                else if ( !this._CachedUris.ContainsStartingWith( cuv.GetCurveInfoUri() + "/", true)) 
                {
                  //this is a fresh hit, never been loaded 
                  //simply push this latest version query
                  curveInfoUris.Add(cuv.GetCurveInfoUri());
                } 
              
                //add the ondates to the initial list of ondates
                if ( cuv.HasOnDate)
                {
                    ondates.Add(cuv.OnDate);
                }
              }//end of for each loop

              //transform the this query to version specific query..........
              if (Behavior == DataChartBehavior.Pin && curveInfoUris.Count > 0) 
              {
                uris.AddRange(GcbAPI.GetCurveVersionUris( curveInfoUris));
              }
            }//end of certain null ness check
            
            //now we need to update here the On dates due to pinning behaviours
            if ( uris.Count == 0)
            {
              return false;
            }

            //in case of pin this line will return the selected onDates on the On date user control
            DateTime[] selectedOnDates = this.DatePkr.SelectedValues;

            //in case if we are on a single view don't select the previous OnDate
            bool explicitSelect = selectedOnDates.Length == 0;

            //5-its a new ondate uris loaded
            bool ondateAdded = false;
            
            //6-loop on the Uris - we have different versions in these URIs
            //load cache
            foreach ( string uri in uris) 
            {
              CurveUri cuv = new CurveUri( uri);

              //some uris without the OnDate parameters
              if (cuv.HasOnDate)
              {
                cuv.ClearParameters();
              
                if ( this._OnDates.Add( cuv.OnDate))
                  ondateAdded = true;

                //pick only latest version, the on dates cached uris don't have any version associated with themm
                if (!cuv.HasVersion)
                {
                  cuv.Version = "FINAL";
                }

                //load the onDate part of the curves
                if ( !this._CachedUris.Contains( cuv.Uri, true)) 
                {
                  // BinarySearch assumes SelectedValues is sorted ascending; a newly cached URI
                  // for an already selected date also marks the selection explicit.
                  if ( selectedOnDates.Length != 0 &&  Array.BinarySearch( selectedOnDates, cuv.OnDate) > -1)
                  {
                    explicitSelect = true;
                  }

                  this._CachedUris.Add( ( cuv).GetUri());
                }//end of need to reload check 
              }//end of OnDate Availability
            }//end of for loop 
            
            //8.1 now set this range of OnDate values
            //1-least priority setting the selected onDates range
            this._ByCode = true;
            
            if ( ondateAdded) 
            {
              // An empty selection resets the picker range, while an existing selection is kept
              // and the new dates are overlaid on it.
              if ( this.DatePkr.SelectedValues.Length == 0)
              {
                this.DatePkr.SetRange( this._OnDates);
              }
              else 
              {
                this.DatePkr.OverlayRange( this._OnDates);
              }
            }

            // Requested OnDates are merged with the current selection, so adding a curve widens
            // the selection rather than replacing it.
            if ( ondates.Count > 0)
            {
              //1-collecting all the selected and the new dates
              foreach ( DateTime ondate in selectedOnDates) 
              {
                ondates.Add( ondate);
              }

              //1-lines are added it was explicit select
              explicitSelect = true;
              this.DatePkr.SelectedValues =( ondates.ToArray());
            }
            
            this._ByCode = false;
            return explicitSelect;
          }

          //-------------IMPLICIT Behaviour-------------------
          this._CachedUris = this._OriginalUris.Clone();
          return true;
        }//end of LoadOnDates

        #endregion

        #region Load Curves

        /// <summary>
        /// Builds the view from cached curves and fetches only the missing URIs; this always
        /// returns true, even when nothing could be fetched.
        /// </summary>
        private bool LoadCurves()
        {
            using (new WaitCursor()) {
                //1-grep maximum avaiable curve points for rendering
                //we need to find whats the maximum we can load? from the cache and if some missing
                //then we pickup them from the service
                StringCollection missingUris = new StringCollection();
                Curves curves = new Curves();

                if (this.Behavior != DataChartBehavior.SelectedObject) {
                    //Lets find the points for View same or multiple view -- ALL Behaviours
                    foreach (DateTime dt in DatePkr.SelectedValues)
                        foreach (string uri in _CachedUris.Like( string.Format("curve://*/*/*/{0:dd-MM-yyyy}/*", dt), true)) {
                            Curve curve = _Curves.Find( uri);

                            if (curve != null)
                                curves.Add( curve);
                            else
                                missingUris.Add( uri);
                        }
                }
                else {
                    //Lets find the points for IMPLICIT Behaviour
                    foreach (string uri in this._CachedUris) {
                        Curve curve = _Curves.Find(uri);

                        if (curve != null)
                            curves.Add(curve);
                        else
                            missingUris.Add(uri);
                    }
                }

                //moving towards the missing list if any
                if (missingUris.Count > 0) {
                    Curves cvs = new Curves();
                    StringCollection uris = new StringCollection();//to remove processed uris on exception

                    // A single missing URI uses the single-curve call so that a failure can be
                    // reported through the API's exception state.
                    if (missingUris.Count == 1) {
                        Curve cv = GcbAPI.GetCurve(missingUris[0]);

                        if (cv != null)
                            cvs.Add(cv);
                        else if (GcbAPI.HasException)
                            RaiseOnException( this, new ExceptionEventArgs(GcbAPI.Exception));
                    }
                    else
                    {
                        cvs.AddRange(GcbAPI.GetCurves(missingUris));
                    }

                    foreach (Curve cv in cvs)
                    {
                        //bug fixing: to read the live-update messages
                        if ((cv.HasForwardCurve || cv.HasCurveSeries))
                        {
                            curves.Add(cv);
                            _Curves.Add(cv);
                        }
                        else
                        {
                            //add to the removal list
                            uris.Add(cv.Uri);
                            RaiseOnException( this, new ExceptionEventArgs(ResModule.LoadResString(111, cv.Uri)));
                        }
                    }

                    //remove these uris due to missing any curve points
                    if (uris.Count > 0)
                        RemoveUris(uris, true);
                }

                //put new curves to render
                this._ViewCurves = curves;
                DrawDataChart();
                ToggleLiveUpdates();
            }

            return true;
        }

        #endregion

        #region Remove Curves

        private void Remove( string uri) 
        {
            Remove(new string[] {uri});
        }


        /// <summary>
        /// Removes the curves from both the view and the store, then redraws; when the selected
        /// OnDates did not change it reloads so the view still matches the picker.
        /// </summary>
        private void Remove(IEnumerable<string> uris)
        {
            string[] uriArray = uris.AsArray();
            foreach (string uri in uriArray) 
            {
                _ViewCurves.Remove(uri);
                _Curves.Remove(uri);
            }

            if (RemoveUris( uriArray, false)) 
            {
                DrawDataChart();
            }
            else 
            {
                this.LoadCurves();
            }
        }


        /// <summary>
        /// Removes the uris.
        /// </summary>
        /// <param name="uris"> The uris. </param>
        /// <returns>
        /// flag True if the selected OnDates values are change after the removal of uris. This is
        /// the result of removal of OnDate whose range is currently under View.
        /// </returns>
        private bool RemoveUris( IEnumerable<string> uris, bool silent) {

            //check if any of the selected OnDate is changed then we need to recalculate this
            //non expensive logic
            bool ondatesChanged = false;

            //no need to update of over write for ondates
            if ( this.Behavior != DataChartBehavior.SelectedObject) 
            {
              //-----------NOT IN IMPLICIT Behaviour-----------
              //remove the ondates for these uris
              List<DateTime> selectedValues = new List<DateTime>(this.DatePkr.SelectedValues);

              foreach ( string uri in uris) 
              {
                CurveUri cuv = new CurveUri( uri);
                _CachedUris.Remove( uri);
                _OriginalUris.Remove( uri);

                //i-removing ondate if it exist some where on the decahe and not the original,
                //this situation armise if the yoour removing dummy cached single curves version
                if ( !this._CachedUris.ContainsLike( u => u, string.Format("curve://*/*/*/{0:dd-MM-yyyy}/*", cuv.OnDate), true))
                {
                  _OnDates.Remove( cuv.OnDate);
                  selectedValues.Remove( cuv.OnDate);
                  ondatesChanged = true;
                }
              }//end of foreach loop

              //clear the contents of the on Date control
              if ( ondatesChanged) 
              {
                // The flag is reset here so that in silent mode, or when the selection becomes
                // empty, the caller treats it as unchanged and reloads.
                ondatesChanged = false;

                ////1-cover up a tricky issue - as we have to sort the calculter dates
                if ( !silent) 
                {
                  this._ByCode = true;
                  this.DatePkr.SetRange( this._OnDates);

                  if ( selectedValues.Count > 0) 
                  {
                    ondatesChanged = true;
                    this.DatePkr.SelectedValues = selectedValues.ToArray();
                  }

                  this._ByCode = false;
                }
              }
            }//non implicit behaviour
            else 
            {
              //----------IN IMPLICIT Behaviour-----------
              foreach ( string uri in uris) 
              {
                this._CachedUris.Remove( uri);
                this._OriginalUris.Remove( uri);
              }

              ondatesChanged = true;
            }//end of implicit and explicit behaviours

            // In SelectedObject behaviour, an empty series list clears the whole view; otherwise
            // only the tooltips are reset.
            if ( this.Behavior == DataChartBehavior.SelectedObject && this._SeriesList.Count == 0) 
            {
              ClearAll();//clear all
            }
            else 
            {
              this.ResetToolTips((DataChartToolTipType.Grid | DataChartToolTipType.Chart));
            }

            return ondatesChanged;
        }


        #endregion

        #region Shape Methods

        /// <summary>
        /// Draws OnDate values for a Shape.
        /// </summary>
        public bool AddShape( string uri)
        {
            // The OnDate is parsed from the second fragment of the shape URI.
            return AddShape( new ShapeInfo { Uri = uri, OnDate = CoreGlobals.ParseDateTime( UriBase.GetFragment( uri, 1)) });
        }


        /// <summary>
        /// Draws OnDate values for a Shape.
        /// </summary>
        public bool AddShape( ShapeInfo shape) {
            // The view is cleared before the argument check, so an invalid shape still leaves the
            // chart empty.
            ClearAll();

            if ( shape == null || ! UriBase.IsShapeUri( shape.Uri))
                return false;

            // This wait cursor is shown without a using block, so nothing here restores it on
            // return.
            WaitCursor.Show();
            this._ShapeInfo = shape;
            this._ViewKind = ViewKind.Shapes;
            DateTime ondate = shape.OnDate;

            //collect the ondates for the shape and display them at the ondate picker
            if ( Behavior == DataChartBehavior.SelectedObject)
                return DrawShapeDataChart( DatePkr.SelectedValue.IsMissing() ? ondate : DatePkr.SelectedValue);

            //actual behaviour starts here
            this._OnDates.AddRange( GcbAPI.GetShapeOnDates( shape.Uri));
            //select the latest ondate if there is no ondate in the shape url
            this._ByCode = true;
            this.DatePkr.SetRange( this._OnDates);
            // The requested OnDate is used if the service lists it; otherwise the latest date is
            // chosen, or the default value when there are none.
            this.DatePkr.SelectedValue = ( ( !ondate.IsMissing()) && DatePkr.Values.Contains( ondate)) 
              ? ondate : (this.DatePkr.Values.Length == 0 ? default( DateTime) : this.DatePkr.Values.Max());
            this._ByCode = false;

            //render the data chart
            return DrawShapeDataChart( DatePkr.SelectedValue.IsMissing() ? ondate : DatePkr.SelectedValue);
        }

        #endregion

        #region ContractData Methods

        public bool AddContractData(ProductInfo info, string ondate)
        {
            return AddContractData(info, CoreGlobals.ParseDateTime(ondate).Date);
        }

        public bool AddContractData(ProductInfo info, DateTime ondate) {
            //for a new contract data load
            ClearAll();
            using (new WaitCursor()) {
                this._Product = info;
                this._ViewKind = ViewKind.Products;

                //====Behaviour should get processed here======
                if (this.Behavior != DataChartBehavior.SelectedObject) {
                    //====Behaviours with other than default ones==========
                    this._ByCode = true;
                    Gcb.API.ProfileInfos availebleProfiles = GcbAPI.GetProfiles(info.ToString());

                    //load the profiles in list view control
                    this.blProfiles.Clear();

                    HashSet<string> dics = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

                    //load off the unique names
                    foreach (var ap in availebleProfiles.Where(pf => dics.Add(pf.Name))) {
                        this.blProfiles.Add(ap.Name, ap.Name).Tag = ap;
                    }

                    //determine type if its not there.
                    if (string.IsNullOrEmpty(info.Type) && !string.IsNullOrEmpty(info.DefaultProfile)) {
                        info.Type = availebleProfiles.FirstOrDefault( pf => string.Compare(pf.Name, info.DefaultProfile, StringComparison.OrdinalIgnoreCase) == 0)
                          ?.Type;
                    }

                    //selevt one
                    if (!string.IsNullOrEmpty( info.DefaultProfile))
                        this.blProfiles.SetSelectedByKey(info.DefaultProfile, true);
                    else if (availebleProfiles.Any())
                        this.blProfiles[0].Selected = true;//first one

                    this.ShowProfiles();
                    this._ByCode = false;
                }

                //determine type if its not there first time and must be profile wise.
                else if (string.IsNullOrEmpty(info.Type) && !string.IsNullOrEmpty(info.DefaultProfile)) {
                    info.Type = GcbAPI.GetProfiles(info.ToString()).
                      FirstOrDefault( pf => string.Compare(pf.Name, info.DefaultProfile, StringComparison.OrdinalIgnoreCase) == 0)?.Type;
                }

                // Loading uses the product's default profile, not the profile selected in the
                // list.
                return this.LoadContractData( this._Product.DefaultProfile, ondate);
            }//end of wait cursor
        }


        private bool LoadContractData( string profile, DateTime ondate) {
            using ( new WaitCursor()) {
                //====Behaviour should get processed here======
                if ( string.Compare( this._Product.Type, "ContractData", StringComparison.OrdinalIgnoreCase) == 0) {
                    //====Behaviours with other than default ones==========
                    if ( this.Behavior != DataChartBehavior.SelectedObject) {
                        this._ByCode = true;
                        // OnDates accumulate across products because _OnDates is not cleared here.
                        this._OnDates.AddRange( GcbAPI.GetContractOnDates( this._Product.ToString(), profile));
                        this.DatePkr.SetRange( this._OnDates);
                        this.DatePkr.SelectedValue = this.DatePkr.Values.Contains( ondate) 
                          ? ondate
                          : (this.DatePkr.Values.Length== 0 ? default( DateTime) : this.DatePkr.Values.Max());

                        // The picker is made visible only if it is hidden, and layout is
                        // recalculated only then, so repeated loads skip a relayout.
                        if ( !this.DatePkr.Visible) {
                          this.DatePkr.Visible = true;
                          this.RecalcLayout();
                        }

                        if ( !this.DatePkr.SelectedValue.IsMissing())
                            ondate = this.DatePkr.SelectedValue;
                      
                        this._ByCode = false;
                    }

                    //============Render the chart==========
                    //to reset the series
                    this._ContractData = new ContractData {
                      SourceIdentity = this._Product.Source, ProductCode = this._Product.Code, Profile = profile
                    };
                    return this.DrawContractDataChart(ondate);
                }

                if ( string.Compare(this._Product.Type, "ContractDataSeries", StringComparison.OrdinalIgnoreCase) == 0) {
                  this.ShowShapeColumns();
                  this.InitializeSeriesPointTool();
                  this.ClearGrid();
                  this.ClearChart();
                  this._ContractDataSeries = this.GcbAPI.GetContractDataSeries( this._Product.ToString(), profile);

                  if ( this._ContractDataSeries == null) {
                    return false;
                  }

                  if ( !this._ContractDataSeries.HasValues) {
                    return false;
                  }

                  //load the values
                  this._IndexFormat = DateTimeFormat;
                  this._Values = this._ContractDataSeries.Values;
                  // A blank time zone falls back to UTC; indexes use the zone only when exactly
                  // one zone ended up selected, otherwise UTC.
                  string tz = string.IsNullOrWhiteSpace( this._ContractDataSeries.TimeZone) 
                    ? "UTC" : this._ContractDataSeries.TimeZone;
                  //set to utc
                  this.blTimeZones.DeselectAll();
                  this.blTimeZones.SetSelectedByKey( tz, true);
                  this._Indexes = this._ContractDataSeries.GetIndexes( blTimeZones.SelectedCount == 1 ? blTimeZones.SelectedKeys[ 0] : "UTC");
                  //set the range
                  this.SetRange( new RangeUri( this._ContractDataSeries.GetRangeUri()));
                  this._SeriesList.Clear();
                  DataCharts.AddNewChart( this._SeriesList, this.ChartType, this._Options).Title = this._Product.Code;
                
                  this.RedrawShapeView();
                  
                  return true;
                }

                return false;
            }//end of wait cursor
        }//end of LoadContractData
        #endregion

    }//end of Class
}//end of Namespace
