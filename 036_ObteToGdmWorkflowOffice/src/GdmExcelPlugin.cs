/*
 * Adds a Workflow group with one Run Workflow button to the Excel workbook ribbon and opens the
 * workflow manager's select-and-run-jobs view when that button is clicked. InitializeRibbon builds
 * the group and leaves the button disabled. OnStartup enables the group's controls and creates the
 * manager. OnShutdown disables them and disposes the manager, and UninitializeRibbon detaches the
 * click handler and removes the group. The manager field is the shared state: the WorkflowAPI,
 * BuildDate and BuildVersion properties all read through it, so they only work between OnStartup
 * and OnShutdown.
 */
using System.Drawing;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Office;
using ObteTo.Gdm.Workflow.API;
using ObroVik.MSO;

namespace ObteTo.Gdm.Workflow.Office
{
	[GdmExtension( "C33A997F-9D21-491D-B8A4-5A844D9E7465", ProductKind.Workflow )]
	[GroupPolicy( "ObteTo\\Plugins", "DisableWorkflowPlugin" )]
	public sealed class GdmExcelPlugin : ExcelPlugin
	{
		/// <summary>
		/// Subclass that republishes the base manager's WorkflowAPI with public access, so the
		/// plugin can hand it out through its own WorkflowAPI property.
		/// </summary>
		class WorkflowManagerImpl : WorkflowManager
		{
			public new WorkflowActions WorkflowAPI => base.WorkflowAPI;
			public WorkflowManagerImpl( IdeAppExt ideApp ) : base( ideApp )
			{
			}
		}

		#region Private Fields

		WorkflowManagerImpl _Manager;

		ObroVik.MSO.OBDELIXRibbonGroup _RibbonGroup;

		const string RIBBON_BTN_RUNWORKFLOW = "obdelixRibbonButton_bb4b648970cb4562a804e195584894c3";

		#endregion

		#region Private Methods

		/// <summary>
		/// The handler is attached to every control in the group, so it switches on the control id
		/// and ignores ids other than the run-workflow button.
		/// </summary>
		void RibbonButton_OnClick( object sender, IRibbonControl control, bool pressed )
		{
			var id = control.Id;
			switch ( id )
			{
				case RIBBON_BTN_RUNWORKFLOW:
					_Manager.ShowSelectAndRunJobs( true );
					break;
			}
		}

		protected override void InitializeRibbon()
		{
			// The image is registered under the command key first because the button below looks
			// up its index by that key, and IndexOfKey returns -1 for a missing key.
			LargeImageList.Images.Add( WorkflowCommandKeys.RunWorkflow, ResModule.LoadResImage( @"RunWorkflow", ImageSize.ImageSize32 ) );

			try
			{
				_RibbonGroup = new OBDELIXRibbonGroup( Components )
				{
					Id = @"obdelixRibbonGroup_75f214d06c2d47a6ab86ae70ffdd4e19",
					Caption = @"Workflow",
					ImageTransparentColor = Color.Transparent,
					Ribbons = OBDELIXRibbons.msoRibbonWorkbook
				};

				var ribbonControls = _RibbonGroup.Controls;

				OBDELIXRibbonButton buttonRunWorkflow = new OBDELIXRibbonButton( Components )
				{
					Tag = 8,
					Id = RIBBON_BTN_RUNWORKFLOW,
					ImageList = LargeImageList,
					Image = LargeImageList.Images.IndexOfKey( WorkflowCommandKeys.RunWorkflow ),
					Caption = @"Run Workflow",
					ScreenTip = @"Run Workflow",
					SuperTip = @"Select a workflow and execute",
					ImageTransparentColor = Color.Transparent,
					Ribbons = OBDELIXRibbons.msoRibbonWorkbook,
					Size = OBDELIXRibbonXControlSize.msobxcsNormal,
					Enabled = false
				};

				ribbonControls.Add( buttonRunWorkflow );

				HomeRibbonTab.Controls.Insert( ToolsRibbonGroup, _RibbonGroup );

				_RibbonGroup.Controls.AddHandler( RibbonButton_OnClick );
			}
			catch ( System.Exception ex )
			{
				Logger.Add( ex );
			}
		}

		/// <summary>
		/// Undoes InitializeRibbon in reverse order, and returns at once if that method failed
		/// before the group was created, since its exception was only logged.
		/// </summary>
		protected override void UninitializeRibbon()
		{
			if ( _RibbonGroup is null )
				return;

			_RibbonGroup.Controls.RemoveHandler( RibbonButton_OnClick );
			HomeRibbonTab.Controls.Remove( _RibbonGroup );
		}

		#endregion

		#region Internal Properties

		internal new IdeAppExt IdeApp => ( IdeAppExt )base.IdeApp;

		internal LicenseControl LicenseControl => IdeApp.LicenseControl;

		internal PolicyControl PolicyControl => IdeApp.PolicyControl;

		internal FeatureControl FeatureControl => IdeApp.FeatureControl;

		internal new bool Connected => IdeApp.Connected;

		internal WorkflowManager Manager => _Manager;

		internal WorkflowActions WorkflowAPI => _Manager.WorkflowAPI;

		#endregion

		#region Protected Properties

		protected override System.DateTime BuildDate => WorkflowAPI.BuildDate;

		protected override string BuildVersion => WorkflowAPI.BuildVersion;

		#endregion

		#region Protected Methods

		protected override void OnStartup()
		{
			Logger.Add( "Starting up " + Info.Name + "..." );

			_RibbonGroup.Controls.SetEnabledState( true );

			_Manager = new WorkflowManagerImpl( IdeApp );
		}

		protected override void OnShutdown( int reason )
		{
			try
			{
				Logger.Add( "Shutting down " + Info.Name + "..." );

				_RibbonGroup.Controls.SetEnabledState( false );

				_Manager.Dispose();
				_Manager = null;
			}
			catch( System.Exception ex )
			{
				Logger.Add( ex );
			}
		}

		#endregion
	}
}
