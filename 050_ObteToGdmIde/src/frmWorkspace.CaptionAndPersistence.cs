/*
 * Builds the caption for the workspace's models panel, saves the workspace to a server store, and
 * writes and restores the form's state, and sends model URIs to the matching data charts.
 * SetCaption reads the selected folder node and the current view mode, looks up the referenced
 * object in the workspace models, and passes caption text, the object's Uri and an image to
 * cbModels. Get/SetPersistenceData pair up through a StoreData: dock pane layouts go in as string
 * properties, and the workspace and six chart controls go in as nested StoreData under fixed keys.
 * AddToChart first validates the URIs when asked to, then splits them by kind and hands each group
 * to its chart, and can then activate the chart tabs that received something.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Editors;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using Ixbetia;
using Ixbetia.WinACL;
using AxXtremeDockingPane;
using ObteTo.Gdm.Base.API;
using Version = ObteTo.Gdm.API.Version;

namespace ObteTo.Gdm.Ide
{
	internal partial class frmWorkspace : IdeFormExt, IBrowserCtlExt, IWorkspaceCtlExt, IPersistenceStore, IPersistence, IDataChartCtlExt
	{
		/// <summary>
		/// Sets the models panel caption from the key of the selected folder node. The result
		/// depends on two inputs: ki.RefType picks the branch and _ViewMode picks the text and
		/// image inside it. A view mode with no branch in a case leaves the current caption as it
		/// is.
		/// </summary>
		private void SetCaption( KeyInfo ki )
		{
			var node = ((IdeFolders)Folders).SelNode;
			var img = ((IdeFolders)Folders).SelImage;
			// A missing selection gives an empty name, so captions built from name still form
			// without a null check.
			var name = node?.Text ?? String.Empty;

			switch( ki.RefType )
			{
				// Reference types not listed below return at once and leave the caption unchanged.
				default:
					return ;

				case KeyRefType.Models:
                    // In Detail mode the selected node's own text and image are reused. In
                    // Consolidated mode a fixed caption with an image looked up by key is used.
                    if ( _ViewMode == IdeViewMode.Detail )
                        cbModels.SetCaption( name, img );

                    else if ( _ViewMode == IdeViewMode.Consolidated )
						cbModels.SetCaption( "Consolidated Versions", ((IdeFolders)Folders).GetImage( "1207" ) );


					break ;


				case KeyRefType.Model:
                {
                    // Each lookup falls back to a new empty object when the id is not found, so
                    // .Uri can always be read without a null check.
                    var m = ( Workspace.Models.Find( ki.Id ) ?? new Model() );

                    // Only the modes tested here change the caption. For a model, Links mode is
                    // handled as well; for curves, matrices and options it is not.
                    if ( _ViewMode == IdeViewMode.Detail )
                        cbModels.SetCaption( "Data for Model", m.Uri, ((IdeFolders)Folders).GetImage( "1237" ) );

                    else if ( _ViewMode == IdeViewMode.Consolidated )
						cbModels.SetCaption( "Consolidated Versions", ((IdeFolders)Folders).GetImage( "1207" ) );

                    else if ( _ViewMode == IdeViewMode.Links )
                        cbModels.SetCaption( "Links for Model", m.Uri, ((IdeFolders)Folders).GetImage( "1316" ) );

                    else if ( _ViewMode == IdeViewMode.Events )
						cbModels.SetCaption( "Events for Model", m.Uri, ((IdeFolders)Folders).GetImage( "1209" ) );

                    else if ( _ViewMode == IdeViewMode.Identities )
						cbModels.SetCaption( "Identities for Model", m.Uri, ((IdeFolders)Folders).GetImage( "1211" ) );

                    else if ( _ViewMode == IdeViewMode.Tasks )
						cbModels.SetCaption( "History for Model", m.Uri, ((IdeFolders)Folders).GetImage( "835" ) );

					break ;
				}
				

				case KeyRefType.Curves:
				case KeyRefType.CurveModels:
                {
                    // Both the curve node and its models node carry the curve's id, so one
                    // FindCurve lookup serves both.
                    var cu = ( Workspace.Models.FindCurve( ki.Id ) ?? new Curve() );

                    if ( _ViewMode == IdeViewMode.Detail )
						cbModels.SetCaption( "OnDates for Curve", cu.Uri, ((IdeFolders)Folders).GetImage( "1259" ) );

                    else if ( _ViewMode == IdeViewMode.Events )
						cbModels.SetCaption( "Events for Curve", cu.Uri, ((IdeFolders)Folders).GetImage( "1209" ) );

                    else if ( _ViewMode == IdeViewMode.Identities )
						cbModels.SetCaption( "Identities for Curve", cu.Uri, ((IdeFolders)Folders).GetImage( "1211" ) );

                    else if ( _ViewMode == IdeViewMode.Tasks )
						cbModels.SetCaption( "History for Curve", cu.Uri, ((IdeFolders)Folders).GetImage( "835" ) );

					break ;
				}
				

				case KeyRefType.CurveDate:
                {
                    var cd = ( Workspace.Models.FindCurveDate( ki.Id ) ?? new CurveDate() );
                    // Dated nodes ignore the view mode and always show their versions caption.
                    cbModels.SetCaption( "Versions for OnDate", cd.Uri, ((IdeFolders)Folders).GetImage( "1244" ) );
					break ;
				}	


				case KeyRefType.Tenor:
                {
                    var t = ( Workspace.Models.FindTenor( ki.Id ) ?? new Tenor() );
                    // The node text goes into the caption. For a selected tenor node whose text is
                    // "1Y" the caption reads "Versions for 1Y".
                    cbModels.SetCaption( "Versions for " + name, t.Uri, ((IdeFolders)Folders).GetImage( "1247" ) );
					break ;
				}


				case KeyRefType.Tenors:
                {
                    // A Tenors folder carries no curve id of its own. The curve id is parsed from
                    // the parent node's name with KeyInfo.GetId, so this case relies on the node
                    // having a parent.
                    var cu = ( Workspace.Models.FindCurve( KeyInfo.GetId( node.Parent.Name ) ) ?? new Curve() );
					cbModels.SetCaption( "Tenors for Curve", cu.Uri, ((IdeFolders)Folders).GetImage( "1241" ) );
					break ;
				}


				case KeyRefType.Matrix:
				case KeyRefType.MatrixModels:
                {
                    var m = ( Workspace.Models.FindMatrix( ki.Id ) ?? new Matrix() );

                    if ( _ViewMode == IdeViewMode.Detail )
						cbModels.SetCaption( "OnDates for Matrix", m.Uri, ((IdeFolders)Folders).GetImage( "1259" ) );

                    else if ( _ViewMode == IdeViewMode.Events )
						cbModels.SetCaption( "Events for Matrix", m.Uri, ((IdeFolders)Folders).GetImage( "1209" ) );

                    else if ( _ViewMode == IdeViewMode.Identities )
						cbModels.SetCaption( "Identities for Matrix", m.Uri, ((IdeFolders)Folders).GetImage( "1211" ) );

                    else if ( _ViewMode == IdeViewMode.Tasks )
						cbModels.SetCaption( "History for Matrix", m.Uri, ((IdeFolders)Folders).GetImage( "835" ) );

					break ;
				}
				

				case KeyRefType.MatrixDate:
                {
                    var md =( Workspace.Models.FindMatrixDate( ki.Id ) ?? new MatrixDate() );
					cbModels.SetCaption( "Versions for OnDate", md.Uri, ((IdeFolders)Folders).GetImage( "1256" ) );
					break ;
				}


				case KeyRefType.Horizons:
                {
                    // Horizons works like Tenors: the matrix id comes from the parent node's name.
                    var m = ( Workspace.Models.FindMatrix( KeyInfo.GetId( node.Parent.Name ) ) ?? new Matrix() );
					cbModels.SetCaption( "Tenors for Matrix", m.Uri, ((IdeFolders)Folders).GetImage( "1297" ) );
					break ;
				}

				
				case KeyRefType.Horizon:
                {
                    var h = ( Workspace.Models.FindMatrixTenor( ki.Id ) ?? new MatrixTenor() );
					cbModels.SetCaption( "Versions for " + name, h.Uri, ((IdeFolders)Folders).GetImage( "1300" ) );
					break ;
				}					

				
				case KeyRefType.ModelProperties:
                {
                    var m = ( Workspace.Models.Find( KeyInfo.GetId( node.Parent.Name ) ) ?? new Model() );
					cbModels.SetCaption( "Properties for Model", m.Uri, ((IdeFolders)Folders).GetImage( "1217" ) );
					break ;
				}


				case KeyRefType.ModelProperty:
                {
                    // A property row sits two levels under its model, so the model id is read from
                    // the grandparent node's name.
                    var m = ( Workspace.Models.Find( KeyInfo.GetId( node.Parent.Parent.Name ) ) ?? new Model() );
					cbModels.SetCaption( "Property Rows for Model", m.Uri, ((IdeFolders)Folders).GetImage( "1218" ) );
					break ;
				}

				
				// Revision task nodes leave the caption unchanged, which has the same effect as
				// the default case.
				case KeyRefType.RevisionTasksAll:
                case KeyRefType.RevisionTasksNode:
                    break ;


                case KeyRefType.Profile:
                {
                    var p = ( Workspace.Models.FindProfile( ki.Id ) ?? new Profile() );

                    if ( _ViewMode == IdeViewMode.Detail )
                        cbModels.SetCaption( "Versions for Profile", p.Uri, ((IdeFolders)Folders).GetImage( "1207" ) );

                    else if ( _ViewMode == IdeViewMode.Events )
                        cbModels.SetCaption( "Events for Profile", p.Uri, ((IdeFolders)Folders).GetImage( "1209" ) );

                    else if ( _ViewMode == IdeViewMode.Identities )
                        cbModels.SetCaption( "Identities for Profile", p.Uri, ((IdeFolders)Folders).GetImage( "1211" ) );

                    else if ( _ViewMode == IdeViewMode.Tasks )
                        cbModels.SetCaption( "History for Profile", p.Uri, ((IdeFolders)Folders).GetImage( "835" ) );
                }
                break ;


				case KeyRefType.Version:
                {
                    var v = ( Workspace.Models.FindVersion( ki.Id ) ?? new Version() );

                    // Versions have captions only for Events and Tasks. Other modes keep the
                    // previous caption.
                    if ( _ViewMode == IdeViewMode.Events )
						cbModels.SetCaption( "Events for Version", v.Uri, ((IdeFolders)Folders).GetImage( "1209" ) );

                    else if ( _ViewMode == IdeViewMode.Tasks )
						cbModels.SetCaption( "History for Version", v.Uri, ((IdeFolders)Folders).GetImage( "835" ) );
					break ;
				}


				case KeyRefType.OptionDate:
                {
                	var od = ( Workspace.Models.FindOptionDate( ki.Id ) ?? new OptionDate() );
					cbModels.SetCaption( "Versions for OnDate", od.Uri, ((IdeFolders)Folders).GetImage( "1285" ) );
					break ;
				}
				

				case KeyRefType.OptionProperties:
                {
                    var o = ( Workspace.Models.FindOption( KeyInfo.GetId( node.Parent.Name ) ) ?? new Option() );

					// The properties folder's own text becomes the prefix; a node named
					// "Properties" gives "Properties for Option".
					cbModels.SetCaption( name + " for Option", o.Uri, ((IdeFolders)Folders).GetImage( "1288" ) );

					break ;
				}


				case KeyRefType.OptionTenor:
                {
                	var t = ( Workspace.Models.FindOptionTenor( ki.Id ) ?? new OptionTenor() );
					cbModels.SetCaption( "Versions for " + name, t.Uri, ((IdeFolders)Folders).GetImage( "1291" ) );
					break ;
				}


				case KeyRefType.Option:
				case KeyRefType.OptionModels:
                {
                    var o = ( Workspace.Models.FindOption( ki.Id ) ?? new Option() );

                    if ( _ViewMode == IdeViewMode.Detail )
						cbModels.SetCaption( "OnDates for Option", o.Uri, ((IdeFolders)Folders).GetImage( "1259" ) );

                    else if ( _ViewMode == IdeViewMode.Events )
						cbModels.SetCaption( "Events for Option", o.Uri, ((IdeFolders)Folders).GetImage( "1209" ) );

                    else if ( _ViewMode == IdeViewMode.Identities )
						cbModels.SetCaption( "Identities for Option", o.Uri, ((IdeFolders)Folders).GetImage( "1211" ) );

                    else if ( _ViewMode == IdeViewMode.Tasks )
						cbModels.SetCaption( "History for Option", o.Uri, ((IdeFolders)Folders).GetImage( "835" ) );

					break ;
				}


				case KeyRefType.StructureModels:
				case KeyRefType.Structure:
                {
                    var d = ( Workspace.Models.FindStructure( ki.Id ) ?? new Structure() );

                    if ( _ViewMode == IdeViewMode.Detail )
						cbModels.SetCaption( "OnDates for Structure", d.Uri, ((IdeFolders)Folders).GetImage( "1259" ) );

                    else if ( _ViewMode == IdeViewMode.Tasks )
						cbModels.SetCaption( "History for Structure", d.Uri, ((IdeFolders)Folders).GetImage( "835" ) );

					break ;
				}


				case KeyRefType.StructureDate:
                {
                    var d = ( Workspace.Models.FindStructureDate( ki.Id ) ?? new StructureDate() );
					cbModels.SetCaption( "Versions for OnDate", d.Uri, ((IdeFolders)Folders).GetImage( "1310" ) );
					break ;
				}


				// These folders fall through with no caption change.
				case KeyRefType.HistoricalData:
				case KeyRefType.Revisions:
				case KeyRefType.Consolidates:
                    break ;
			}
		}

		/// <summary>
		/// Saves the workspace under _TabInfo.Name in the "Workspaces" store directory. If no entry
		/// exists under that name yet, the user is prompted for a name instead, through the save
		/// dialog.
		/// </summary>
		private void SaveWorkspace()
		{
			//Check to see if this workspace has a store key
			if( !Store.FileExists( _TabInfo.Name ) )
			{
				//No store key - prompt for new name
				Dialogs.Title	   = "Save Workspace";
				Dialogs.Description = "Type in a name to save the workspace";

				//Show save dialog
				var result = Dialogs.ShowSaveToStore( this, _TabInfo.Name, 0, this );

				//Check result
				if( result == DialogResult.OK )
				{
					//Update info
					_TabInfo.Name	   = Dialogs.SelStoreData.Name;
					// On OK, the dialog's chosen name and description replace the tab info and the
					// form caption, so the next save finds the entry by this name.
					_TabInfo.Description = Dialogs.SelStoreData.Description;
					Text				 = _TabInfo.Name;
				}

				//Reset dialog
				base.Dialogs.Reset();

				// The prompt path ends here and never reaches the SaveToStore call below. The
				// shared Dialogs object has been reset either way, so the title and description do
				// not leak into later dialogs.
				return ;
			}

			//Save workspace
			using(var wc = new WaitCursor())
			{
				//Save to store
				Dialogs.SaveToStore( this, _TabInfo.Name, _TabInfo.Description, true );
			}
		}

        #region IPersistence Members

        /// <summary>
        /// Explicit interface members delegate to private versions so the form can call them
        /// directly.
        /// </summary>
        void IPersistence.SetPersistenceData( object data )
        {
            SetPersistenceData( data );
        }

        /// <summary>
        /// Restores state written by GetPersistenceData. The nested keys read below must match the
        /// keys used when saving, or those parts receive null. Input that is not a StoreData is
        /// ignored.
        /// </summary>
        private void SetPersistenceData( object data )
        {
            StoreData sd = data as StoreData;

            if ( sd == null )
                return ;

            // An exception while restoring layouts is swallowed, so the workspace and chart data
            // below are still loaded.
            try
            {
                // Layout is suspended while the dock panes rebuild, which avoids repeated
                // relayouts during LoadStateFromString.
                SuspendLayout();

                if ( sd.Properties.Contains( "TabLayout1" ) )
					DkPane1.LoadStateFromString( ObteTo.Gdm.Base.BaseExtensions.GetValue( sd.Properties, "TabLayout1", true ) );

                if ( sd.Properties.Contains( "TabLayout2" ) )
                {
                    // The current pane 2 layout is captured first so it can be restored if the
                    // saved layout lacks any required chart pane.
                    String backupLayout2 = DkPane2.SaveStateToString();

                    DkPane2.LoadStateFromString( sd.Properties.GetValue( "TabLayout2", true ) );

                    //Verify that the tabpanes are shown, if not revert to backup
                    if ( ( DkPane2.FindPane( PaneId.AggregatedCurveDataChart ) == null ) ||
                         ( DkPane2.FindPane( PaneId.MatrixDataChart ) == null ) ||
                         ( DkPane2.FindPane( PaneId.StructureDataChart ) == null )
                        )
                        DkPane2.LoadStateFromString( backupLayout2 );
                }
                
                // Pending window messages are pumped before layout resumes, letting the dock panes
                // finish applying the loaded state.
                Application.DoEvents();
                ResumeLayout();
            }
            catch
            {
            }

            //Load Workspace data
            ( ( IPersistence )Workspace ).SetPersistenceData( sd.GetSerialized( "IdeWorkspace", typeof( StoreData ) ) as StoreData );

            //Load DataFormat data
            ( ( IPersistence )SeriesDataChart1 ).SetPersistenceData( sd.GetSerialized( "SeriesDataChart", typeof( StoreData ) ) as StoreData );
            ( ( IPersistence )VectorDataChart1 ).SetPersistenceData( sd.GetSerialized( "VectorDataChart", typeof( StoreData ) ) as StoreData );
            ( ( IPersistence )CurveDataChart1 ).SetPersistenceData( sd.GetSerialized( "CurveDataChart", typeof( StoreData ) ) as StoreData );
            ( ( IPersistence )AggregatedCurveDataChart1 ).SetPersistenceData( sd.GetSerialized( "AggregatedCurveDataChart", typeof( StoreData ) ) as StoreData );
            ( ( IPersistence )MatrixDataChart1 ).SetPersistenceData( sd.GetSerialized( "MatrixDataChart", typeof( StoreData ) ) as StoreData );
            ( ( IPersistence )StructureDataChart1 ).SetPersistenceData( sd.GetSerialized( "StructureDataChart", typeof( StoreData ) ) as StoreData );
        }

        object IPersistence.GetPersistenceData()
        {
            return ( GetPersistenceData() );
        }

        /// <summary>
        /// Builds a StoreData holding the form bounds, the tab options and both dock pane layouts
        /// as flat properties, and the workspace and chart states as nested StoreData.
        /// </summary>
        private object GetPersistenceData()
        {
            StoreData sd = new StoreData();

            //Set form data
			sd.Properties.Add( new PropertyItem( "Left",   BaseType.Numeric, Left ) );
			sd.Properties.Add( new PropertyItem( "Top",	   BaseType.Numeric, Top ) );
			sd.Properties.Add( new PropertyItem( "Height", BaseType.Numeric, Height ) );
			sd.Properties.Add( new PropertyItem( "Width",  BaseType.Numeric, Width ) );
            // The options value is stored as its Int32 value under the numeric base type.
            sd.Properties.Add( new PropertyItem( "TabOptions", BaseType.Numeric, Convert.ToInt32( _TabInfo.Options ) ) );

            // Both layouts are stored as strings. SetPersistenceData loads them back into the same
            // panes, checking for each key first.
            sd.Properties.Add( new PropertyItem( "TabLayout1", BaseType.String, DkPane1.SaveStateToString() ) );
            sd.Properties.Add( new PropertyItem( "TabLayout2", BaseType.String, DkPane2.SaveStateToString() ) );

            //Get Workspace data
            StoreData workspaceData = ( ( IPersistence )Workspace ).GetPersistenceData() as StoreData;

            // A part that returns null or a non-StoreData is left out, so its key is absent on
            // load.
            if ( workspaceData != null )
                sd.SetSerialized( "IdeWorkspace", workspaceData, typeof( StoreData ) );

            //Get DataFormat data
            StoreData seriesDataChartData = ( ( IPersistence )SeriesDataChart1 ).GetPersistenceData() as StoreData;
            
            // Each chart is saved under its own key, the same key that SetPersistenceData reads
            // back.
            if ( seriesDataChartData != null )
                sd.SetSerialized( "SeriesDataChart", seriesDataChartData, typeof( StoreData ) );

            StoreData vectorDataChartData = ( ( IPersistence )VectorDataChart1 ).GetPersistenceData() as StoreData;

            if ( vectorDataChartData != null )
                sd.SetSerialized( "VectorDataChart", vectorDataChartData, typeof( StoreData ) );

            StoreData curveDataChartData = ( ( IPersistence )CurveDataChart1 ).GetPersistenceData() as StoreData;

            if ( curveDataChartData != null )
                sd.SetSerialized( "CurveDataChart", curveDataChartData, typeof( StoreData ) );

            StoreData aggregatedCurveDataChartData = ( ( IPersistence )AggregatedCurveDataChart1 ).GetPersistenceData() as StoreData;

            if ( aggregatedCurveDataChartData != null )
                sd.SetSerialized( "AggregatedCurveDataChart", aggregatedCurveDataChartData, typeof( StoreData ) );

            StoreData matrixDataChartData = ( ( IPersistence )MatrixDataChart1 ).GetPersistenceData() as StoreData;

            if (matrixDataChartData != null)
                sd.SetSerialized("MatrixDataChart", matrixDataChartData, typeof(StoreData));

            StoreData structureDataChartData = ( ( IPersistence )StructureDataChart1 ).GetPersistenceData() as StoreData;

            if (structureDataChartData != null)
                sd.SetSerialized("StructureDataChart", structureDataChartData, typeof(StoreData));

            return ( sd );
        }

		bool IPersistence.Persistable
		{
			get
			{
				return( Persistable );
			}
		}

		/// <summary>
		/// The form always reports itself as persistable.
		/// </summary>
		private bool Persistable
		{
			get
			{
				return true ;
			}
		}
		#endregion

		#region IPersistenceStore Members

		bool IPersistenceStore.HasStore
		{
			get
			{
				return( HasStore );
			}
		}

		/// <summary>
		/// Whether a store exists is decided entirely by the base form's server store.
		/// </summary>
		private bool HasStore
		{
			get
			{
				return base.HasServerStore;
			}
		}

		StoreBase IPersistenceStore.Store
		{
			get
			{
				return( Store );
			}
		}

		private StoreBase Store
		{
			get
			{
				// Resolved on every read. SaveWorkspace's existence check and its save both go
				// through this "Workspaces" directory.
				return ServerStore.GetDirectory("Workspaces");
			}
		}
		#endregion

        #region AddToChart Methods

        /// <summary>
        /// A single URI is charted only if it parses as a model URI. Otherwise the call returns
        /// false with no validation and no wait cursor.
        /// </summary>
        public bool AddToChart( String uri )
        {
            return ( ModelUri.IsModelUri( uri ) && AddToChart( new String[] { uri } ) );
        }

        public bool AddToChart( IEnumerable<String> uris )
        {
            // Convenience overload that validates the URIs and activates the chart tabs
            // afterwards.
            return AddToChart( uris, true, true );
        }

        /// <summary>
        /// Returns true when at least one URI group was added to some chart. The result is built as
        /// a set of BaseTypeAttribute flags, one per chart kind that accepted URIs.
        /// </summary>
        public bool AddToChart( IEnumerable<String> uris, bool validate, bool activate )
        {
            // The wait cursor is shown before validation, because validation goes through
            // API.ValidateUris.
            WaitCursor.Show();

            BaseTypeAttribute baseTypes = BaseTypeAttribute.None;
 
            //Validate the Uris
            if ( validate )
            {
                // Dated-version validation is requested only when the version info is at least the
                // threshold compared here. Older versions validate with no extra criteria. Only
                // the URIs that pass are kept.
                uris = ModelUri.GetValidUris( API.ValidateUris( uris, this.VersionInfo.IsGreaterThanEqualTo( "4.4.4" ) ? ValidationCriteriaOption.DatedVersions : ValidationCriteriaOption.None ) );
            }

            // The URIs are materialised once, so each of the filters below reads the same array
            // instead of enumerating the source again.
            String[] seriesUris = uris.ToArray();

            //Series
            if ( this.AddToChart( ModelUri.GetSeriesUris( seriesUris ), BaseTypeAttribute.Series ) )
                baseTypes |= BaseTypeAttribute.Series;

            //Scalars
            if ( this.AddToChart( ModelUri.GetModelUris( seriesUris, new BaseType[] { BaseType.String } ), BaseTypeAttribute.Series ) )
                baseTypes |= BaseTypeAttribute.Series;

            //Vectors
            if ( this.AddToChart( ModelUri.GetVectorUris( seriesUris ), BaseTypeAttribute.Vector ) )
                baseTypes |= BaseTypeAttribute.Vector;

            //AggregatedCurves
            if ( this.AddToChart( ModelUri.GetAggregatedCurveUris( seriesUris ), BaseTypeAttribute.AggregatedCurve ) )
                baseTypes |= BaseTypeAttribute.AggregatedCurve;

            //Try to add to curves next
            if ( this.AddToChart( ModelUri.GetModelUris( seriesUris, BaseType.Curve ), BaseTypeAttribute.Curve ) )
                baseTypes |= BaseTypeAttribute.Curve;

            //Try to add to matrices
            if ( this.AddToChart( ModelUri.GetMatrixUris( seriesUris ), BaseTypeAttribute.Matrix ) )
                baseTypes |= BaseTypeAttribute.Matrix;

            //Try to add to structures
            if ( this.AddToChart( ModelUri.GetStructureUris( seriesUris ), BaseTypeAttribute.Structure ) )
                baseTypes |= BaseTypeAttribute.Structure;

            // Activation receives the combined flags. If only the curve group was added, baseTypes
            // is Curve alone; if nothing was added it is None.
            if ( activate )
                ActivateChartTab( baseTypes );

            // For example, if only matrix URIs were accepted, baseTypes equals Matrix and the
            // method returns true.
            return ( baseTypes != BaseTypeAttribute.None );
        }

        /// <summary>
        /// Sends one group of URIs to the chart for the given base type. An empty group returns
        /// false without touching any chart.
        /// </summary>
        public bool AddToChart( IEnumerable<String> uris, BaseType baseType )
        {
            // The group is turned into an array so the length check and the AddModels call both
            // use the same items.
            String[] openUris = uris.AsArray();

            if ( openUris.Length == 0 )
                return ( false );

            // Each chart is called with false as the second argument. The return value is that
            // chart's AddModels result.
            switch ( baseType )
            {
                case BaseType.NumericSeries:
                    return ( SeriesDataChart1.AddModels( openUris, false ) );

                case BaseType.NumericVector:
                    return ( VectorDataChart1.AddModels( openUris, false ) );

                case BaseType.Curve:
                    return ( CurveDataChart1.AddModels( openUris, false ) );

                case BaseType.AggregatedCurve:
                    return ( AggregatedCurveDataChart1.AddModels( openUris, false ) );

                case BaseType.Matrix:
                    return ( MatrixDataChart1.AddModels( openUris, false ) );

                case BaseType.Structure:
                    return ( StructureDataChart1.AddModels( openUris, false ) );
            }

            // Any base type without a chart here, such as BaseType.String, returns false.
            return ( false );
        }
        #endregion
    }
}
