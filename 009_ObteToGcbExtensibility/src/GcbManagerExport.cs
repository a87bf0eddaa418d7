using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

using Ixbetia.WinACL;
using XtremeCommandBars;

using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.UI;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Settings;

using ObteTo.Gcb.API;
using ObteTo.Gdm.WebSockets;

namespace ObteTo.Gcb.Extensibility
{
	public partial class GcbManager
	{
		/// <summary>
		/// Is the custom import-export handler class for curve group operations.
		/// </summary>
		private class CurveGroupImportExportHandler: ImportExportHandler
		{
			/// <summary>Declares the group's managing object.</summary>
			private readonly GcbManager _Manager;

			public override TransformFormat Format
			{
				get { return(TransformFormat.GDMXGD50); }
			}

			public override Type Type
			{
				get { return(typeof(CurveGroup)); }
			}

			public override int ListIcon
			{
				get { return(711); }
			}

			public override int ItemIcon
			{
				get { return(702); }
			}

			/// <summary>
			/// Lists every curve group by name and Uri with the single item icon; an empty
			/// collection gives an empty list.
			/// </summary>
			public override IEnumerable<ItemInfo> GetItems()
			{
				return(_Manager.CurveGroups.Select(type => new ItemInfo(type.Name, type.Uri,
					ItemIcon)));
			}

			/// <summary>
			/// Creates an instance of a custom import-export manager.
			/// </summary>
			/// <param name="manager">A managing object for curve group objects.</param>
			public CurveGroupImportExportHandler(GcbManager manager)
			{
				_Manager = manager;
			}
		}

		/// <summary>
		/// Is the custom import-export format handler class for curve group operations.
		/// </summary>
		private class CurveGroupImportExportFormatHandler: GcbRTExportFormatHandler
		{
			public override TransformFormat Format
			{
				get { return(TransformFormat.GDMXGD50); }
			}

			public override ImportExportOption Options
			{
				get { return(ImportExportOption.None); }
			}

			public override string Name
			{
				get { return("Dashboard Groups"); }
			}

			public override string Description
			{
				get { return(ResModule.LoadResString(170)); }
			}

			public override Icon Icon
			{
				get { return(GlobalResources.LoadGlbResIcon(711)); }
			}

			public override int IconId
			{
				get { return(711); }
			}

			/// <summary>Creates an instance of a custom curve group import-export format handler.</summary>
			/// <param name="manager">A managing object for curve group objects.</param>
			public CurveGroupImportExportFormatHandler(GcbManager manager) : base(manager)
			{
			}
		}

		/// <summary>
		/// Is the custom import-export manager class for shape operations.
		/// </summary>
		private class ShapeImportExportHandler: ImportExportHandler
		{
			/// <summary>Declares the shape's managing object.</summary>
			private readonly GcbManager _Manager;

			public override TransformFormat Format
			{
				get { return(TransformFormat.GDMXGD46); }
			}

			public override Type Type
			{
				get { return(typeof(ShapeDefinition)); }
			}

			public override ImportExportOption Options
			{
				// Adds collection support to whatever the base handler already allows.
				get { return(base.Options | ImportExportOption.Collections); }
			}

			public override int ListIcon
			{
				get { return(112007); }
			}

			public override int ItemIcon
			{
				get { return(112008); }
			}

			public override string DisplayName
			{
				get { return("Shape Definitions"); }
			}

			public override string KeyName
			{
				// The key used to match shape definitions is their name, so two definitions with
				// the same name map to one entry.
				get { return("name"); }
			}

			public override string ListName
			{
				get { return(string.Empty); }
			}

			/// <summary>
			/// Returns the list items containing information about shape types being imported/exported.
			/// </summary>
			/// <returns>An IEnumerable of ItemInfo objects.</returns>
			public override IEnumerable<ItemInfo> GetItems()
			{
				return(_Manager.ShapeDefinitions.Select(def => new ItemInfo(def.Name, def.Uri, ItemIcon)));
			}

			/// <summary>
			/// Creates an instance of a custom import-export manager.
			/// </summary>
			/// <param name="manager">A managing object for shape type objects.</param>
			public ShapeImportExportHandler(GcbManager manager)
			{
				_Manager = manager;
			}
		}

		/// <summary>
		/// Is the custom import-export format handler class for shape operations.
		/// </summary>
		private class ShapeImportExportFormatHandler: GcbRTExportFormatHandler
		{
			public override TransformFormat Format
			{
				get { return(TransformFormat.GDMXGD46); }
			}

			public override ImportExportOption Options
			{
				get { return(ImportExportOption.None); }
			}

			public override string Name
			{
				get { return("Shape Definitions"); }
			}

			public override string Description
			{
				get { return(ResModule.LoadResString(160)); }
			}

			public override Icon Icon
			{
				get { return(ResModule.LoadResIcon("Shapes")); }
			}

			public override int IconId
			{
				get { return(112007); }
			}

			/// <summary>
			/// Creates an instance of a custom import-export format handler.
			/// </summary>
			/// <param name="manager">A managing object for shape type objects.</param>
			public ShapeImportExportFormatHandler(GcbManager manager) : base(manager)
			{
			}
		}

		/// <summary>
		/// Is the progress dialog used to elegantly run curves.
		/// </summary>
		private class RunCurveProgressDialog: ServerProgressDialog<CurveActions, string>
		{
			private readonly DateTime	_StartDate;
			private readonly DateTime	_EndDate;

			/// <summary>Starts the command and displays a progress dialog.</summary>
			/// <param name="actions">A set of actions used to edit the curve.</param>
			/// <param name="uris">A set of object Uris to run a curve action.</param>
			/// <param name="startDate">Specifies a build start date.</param>
			/// <param name="endDate">Specifies a build end date.</param>
			/// <returns>
			/// A RunCurveProgressDialog object containing the processed information.
			/// </returns>
			public static RunCurveProgressDialog RunCurves(CurveActions actions, string[] uris, DateTime startDate, DateTime endDate)
			{
				return(new RunCurveProgressDialog(actions, uris, startDate, endDate));
			}

			/// <summary>Performs the population operation.</summary>
			/// <param name="sender">An reference to the dialog.</param>
			/// <param name="e">A DoWorkEventArgs that contains the event args.</param>
			/// <param name="batch">Specifies a batch of items to edit.</param>
			protected override void OnDoWork(object sender, DoWorkEventArgs e, string[] batch)
			{
				// A single-day range calls the overload without an end date; otherwise both dates
				// go as "dd-MM-yyyy" strings, so the time of day is dropped. On failure the result
				// is the actions' exception instead of the batch.
				if(_StartDate.Date == _EndDate.Date ?
					Actions.BuildCurves(batch, _StartDate.ToString("dd-MM-yyyy"), string.Empty) :
						Actions.BuildCurves(batch.ToArray(), _StartDate.ToString("dd-MM-yyyy"),
							_EndDate.ToString("dd-MM-yyyy"), string.Empty))
					e.Result = batch;
				else
					e.Result = Actions.Exception;
			}

			protected override void OnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e, string[] batch)
			{
				// Only a successful batch yields a string array, so a failed batch or a missing
				// plugin host posts nothing.
				if(!(e.Result is string[]) || GdmPlugin.Current == null)
					return;

				IMsgDispatcher global = (IMsgDispatcher)GdmPlugin.Current.MdiOwner;

				// Asks the main window to execute the finished curves through the transform
				// pipeline in import mode.
				global.SendMessage(this, new IdeMsgEventArgs(IdeMsg.ExecuteTransform,
					IdeMsgOption.Message, new ExecutionEventArgs(batch, typeof(Gcb.API.Curve), ExecutionMethod.Imported)));
			}

			/// <summary>
			/// Creates an instance of a progress dialog to run files.
			/// </summary>
			/// <param name="actions">A managing object for MetaControl actions.</param>
			/// <param name="startDate">Specifies a build start date.</param>
			/// <param name="endDate">Specifies a build end date.</param>
			public RunCurveProgressDialog(CurveActions actions, string[] ids, DateTime startDate, DateTime endDate) : base(actions, ids)
			{
				TitleText = "Running...";
				MainText = "Running Curves...";

				_StartDate = startDate;
				_EndDate = endDate;
			}
		}

		/// <summary>
		/// Is the custom import-export manager class for curve operations.
		/// </summary>
		private class CurveImportExportHandler: ImportExportHandler
		{
			/// <summary>Declares the curve's managing object.</summary>
			private readonly GcbManager _Manager;

			public override TransformFormat Format
			{
				get { return(TransformFormat.GDMXGD26A); }
			}

			public override Type Type
			{
				get { return(typeof(CurveDefinition)); }
			}

			public override ImportExportOption Options
			{
				// Curve definitions also allow file-based transfer on top of collections.
				get { return(base.Options | ImportExportOption.Files | ImportExportOption.Collections); }
			}

			public override int ListIcon
			{
				get { return(112002); }
			}

			public override int ItemIcon
			{
				get { return(112003); }
			}

			public override string DisplayName
			{
				get { return("Curve Definitions"); }
			}

			public override string KeyName
			{
				// Curve definitions are keyed by id, unlike shapes, rules and scripts, which are
				// keyed by name.
				get { return("id"); }
			}

			public override string ListName
			{
				get { return(string.Empty); }
			}

			/// <summary>
			/// Returns the list items containing information about curve types being imported/exported.
			/// </summary>
			/// <returns>An IEnumerable of ItemInfo objects.</returns>
			public override IEnumerable<ItemInfo> GetItems()
			{
				return(_Manager.CurveDefinitions.Select(def => new ItemInfo(def.Name, def.Uri, ItemIcon)));
			}

			/// <summary>
			/// Creates an instance of a custom import-export manager.
			/// </summary>
			/// <param name="manager">A managing object for curve definitions.</param>
			public CurveImportExportHandler(GcbManager manager)
			{
				_Manager = manager;
			}
		}

		/// <summary>
		/// Is the custom import-export format handler class for curve operations.
		/// </summary>
		private class CurveImportExportFormatHandler: GcbRTExportFormatHandler
		{
			/// <summary>Gets or sets the managing object for the curve definitions.</summary>
			private readonly GcbManager _Manager;

			/// <summary>Gets or sets the export parameters.</summary>
			private readonly PropertyItems _ExportParameters;

			public override TransformFormat Format
			{
				get { return(TransformFormat.GDMXGD26A); }
			}

			public override ImportExportOption Options
			{
				get { return(ImportExportOption.None); }
			}

			public override string Name
			{
				get { return("Curve Definitions"); }
			}

			public override string Description
			{
				get { return(ResModule.LoadResString(154)); }
			}

			public override Icon Icon
			{
				get { return(ResModule.LoadResIcon("Curves")); }
			}

			public override int IconId
			{
				get { return(112002); }
			}

			public override PropertyItems ExportParameters
			{
				get { return(_ExportParameters); }
			}

			/// <summary>
			/// Stamps the dependents and dependencies flags onto each curve definition Uri so the
			/// export knows whether to pull related curves; other Uris pass through unchanged.
			/// Evaluation is deferred until the sequence is enumerated.
			/// </summary>
			public override IEnumerable<string> SetParams(ImportExportTask task, IEnumerable<string> uris)
			{
				bool	dependents = task.Parameters.GetValueAsBoolean("Dependents");
				bool	dependencies = task.Parameters.GetValueAsBoolean("Dependencies");

				foreach(string uri in uris)
				{
					if(UriBase.IsCurveDefinitionUri(uri))
						yield return UriBase.SetParameter(UriBase.SetParameter(uri, "Dependents", dependents.ToString()), "Dependencies",
							dependencies.ToString());

					else
						yield return uri;
				}
			}

			/// <summary>State management.</summary>
			protected override void Update()
			{
				// Reloads both flags from the saved settings each time the state refreshes,
				// defaulting to false, so the dialog reflects the latest preferences before the
				// base update runs.
				_ExportParameters.SetValueAsBoolean("Dependents", SettingsManager.GetValueAsBoolean("ExportCurveDependents", false));
				_ExportParameters.SetValueAsBoolean("Dependencies", SettingsManager.GetValueAsBoolean("ExportCurveDependencies", false));

				base.Update();
			}

			/// <summary>
			/// Creates an instance of a custom import-export format handler.
			/// </summary>
			/// <param name="manager">A managing object for curve definitions.</param>
			public CurveImportExportFormatHandler(GcbManager manager) : base(manager)
			{
				_Manager = manager;

				// The parameter names here must match the names SetParams and Update read.
				PropertyItems	ep = new PropertyItems();

				ep.Add(new PropertyItem("Dependents", BaseType.Boolean, SettingsManager.GetValueAsBoolean("ExportCurveDependents", false)));
				ep.Add(new PropertyItem("Dependencies", BaseType.Boolean, SettingsManager.GetValueAsBoolean("ExportCurveDependencies", false)));

				_ExportParameters = ep;
			}
		}

		/// <summary>
		/// Is the custom import-export manager class for rule package operations.
		/// </summary>
		private class RuleImportExportHandler: ImportExportHandler
		{
			/// <summary>Declares the package's managing object.</summary>
			private readonly GcbManager _Manager;

			public override TransformFormat Format
			{
				get { return(TransformFormat.GDMXGD27A); }
			}

			public override Type Type
			{
				get { return(typeof(RulePackage)); }
			}

			public override ImportExportOption Options
			{
				get { return(base.Options | ImportExportOption.Collections); }
			}

			public override int ListIcon
			{
				get { return(1264); }
			}

			public override int ItemIcon
			{
				get { return(1265); }
			}

			public override string DisplayName
			{
				get { return("Curve Rules"); }
			}

			public override string Uri
			{
				// Wildcard Uri covering every rule package.
				get { return("rule://*"); }
			}

			public override string KeyName
			{
				get { return("name"); }
			}

			public override string ItemName
			{
				get { return("ruleDefinition"); }
			}

			public override string ListName
			{
				get { return(string.Empty); }
			}

			/// <summary>
			/// Returns the list items containing information about rule packages being imported/exported.
			/// </summary>
			/// <returns>An IEnumerable of ItemInfo objects.</returns>
			public override IEnumerable<ItemInfo> GetItems()
			{
				return(_Manager.RulePackages.Select(pkg => new ItemInfo(pkg.Name, pkg.Uri, ItemIcon)));
			}

			/// <summary>
			/// Creates an instance of a custom import-export manager.
			/// </summary>
			/// <param name="manager">A managing object for rule packages.</param>
			public RuleImportExportHandler(GcbManager manager)
			{
				_Manager = manager;
			}
		}

		/// <summary>
		/// Is the custom import-export format handler class for rule operations.
		/// </summary>
		private class RuleImportExportFormatHandler: GcbRTExportFormatHandler
		{
			public override TransformFormat Format
			{
				get { return(TransformFormat.GDMXGD27A); }
			}

			public override ImportExportOption Options
			{
				get { return(ImportExportOption.None); }
			}

			public override string Name
			{
				get { return("Curve Rules"); }
			}

			public override string Description
			{
				get { return(ResModule.LoadResString(129)); }
			}

			public override Icon Icon
			{
				get { return(GlobalResources.LoadGlbResIcon(1264)); }
			}

			public override int IconId
			{
				get { return(1264); }
			}

			/// <summary>
			/// Creates an instance of a custom import-export format handler.
			/// </summary>
			/// <param name="manager">A managing object for rule packages.</param>
			public RuleImportExportFormatHandler(GcbManager manager) : base(manager)
			{
			}
		}

		/// <summary>
		/// Is the custom import-export manager class for script operations.
		/// </summary>
		private class ScriptImportExportHandler: ImportExportHandler
		{
			/// <summary>Declares the script's managing object.</summary>
			private readonly GcbManager _Manager;

			public override TransformFormat Format
			{
				get { return(TransformFormat.GDMXGD45); }
			}

			public override Type Type
			{
				get { return(typeof(Script)); }
			}

			public override ImportExportOption Options
			{
				get { return(base.Options | ImportExportOption.Collections); }
			}

			public override int ListIcon
			{
				get { return(1177); }
			}

			public override int ItemIcon
			{
				get { return(1178); }
			}

			public override string DisplayName
			{
				get { return("Curve Scripts"); }
			}

			public override string Uri
			{
				get { return("script://*"); }
			}

			public override string KeyName
			{
				get { return("name"); }
			}

			public override string ListName
			{
				get { return(string.Empty); }
			}

			/// <summary>
			/// Returns the list items containing information about script types being imported/exported.
			/// </summary>
			/// <returns>An IEnumerable of ItemInfo objects.</returns>
			public override IEnumerable<ItemInfo> GetItems()
			{
				return(_Manager.Scripts.Select(script => new ItemInfo(script.Name, script.Uri, ItemIcon)));
			}

			/// <summary>
			/// Creates an instance of a custom import-export manager.
			/// </summary>
			/// <param name="manager">A managing object for script objects.</param>
			public ScriptImportExportHandler(GcbManager manager)
			{
				_Manager = manager;
			}
		}

		/// <summary>
		/// Is the custom import-export format handler class for script operations.
		/// </summary>
		private class ScriptImportExportFormatHandler: GcbRTExportFormatHandler
		{
			public override TransformFormat Format
			{
				get { return(TransformFormat.GDMXGD45); }
			}

			public override ImportExportOption Options
			{
				get { return(ImportExportOption.None); }
			}

			public override string Name
			{
				get { return("Curve Scripts"); }
			}

			public override string Description
			{
				get { return(ResModule.LoadResString(159)); }
			}

			public override Icon Icon
			{
				get { return(GlobalResources.LoadGlbResIcon(1177)); }
			}

			public override int IconId
			{
				get { return(1177); }
			}

			/// <summary>
			/// Creates an instance of a custom import-export format handler.
			/// </summary>
			/// <param name="manager">A managing object for script objects.</param>
			public ScriptImportExportFormatHandler(GcbManager manager) : base(manager)
			{
			}
		}
	}
}
