using System;
using System.Linq;
using System.Xml;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using Ixbetia.WinACL;
using ActiproSoftware.SyntaxEditor;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Resources;
using static ObteTo.Gdm.GdmExtensions;
using ObteTo.Gcb.API;

namespace ObteTo.Gcb.Extensibility
{
	public partial class GcbManager
	{
		/// <summary>
		/// Is the custom report handler class for unit reports.
		/// </summary>
		private class UnitReportHandler: ReportHandler
		{
			public override Type Type
			{
				get { return(typeof(Unit)); }
			}

			public override bool CanHandle(Type type)
			{
				return(base.CanHandle(type) || typeof(IEnumerable<Unit>).IsAssignableFrom(type));
			}

			protected override string RootElementName
			{
				get { return("Units"); }
			}

			/// <summary>
			/// Transform the request into the specified output format.
			/// </summary>
			/// <param name="task">A managing object for report tasks.</param>
			/// <returns>True if transformation occurred; false otherwise.</returns>
			public override bool Transform(ReportTask task)
			{
				IEnumerable<Unit>	sources = task.GetDataAsEnumerable<Unit>();

				if(task.Format == ReportFormat.Html)
				{
					task.Result = ConvertToHtml(ConvertToXml(sources).OuterXml, ResModule.LoadResData("UNITS_HTML",
						Encoding.UTF8));

					return(task.HasResult);
				}

				if(task.Format == ReportFormat.Pdf)
				{
					task.Result = ConvertToPdf(ConvertToXml(sources).OuterXml, ResModule.LoadResData("UNITS_PDF", Encoding.UTF8));

					return(task.HasResult);
				}

				// Excel is tested as a flag, so any format sharing the Excel bit takes this
				// branch; the column list fixes which unit properties are exported and in what
				// order.
				if((task.Format & ReportFormat.Excel) > 0)
				{
					task.Result = ConvertToExcel(sources, new[] {
						"Code", "Name", "IsMetric", "Factor", "TimeFactor", "Dimension" });

					return(task.HasResult);
				}

				if(task.Format == ReportFormat.Xml)
				{
					task.Result = ConvertToXml(sources).OuterXml;

					return(task.HasResult);
				}

				// Any other format is not handled and reports false.
				return(false);
			}
		}

		/// <summary>
		/// Is the custom import-export manager class for unit operations.
		/// </summary>
		private class UnitImportExportHandler: ImportExportHandler
		{
			/// <summary>Declares the type's managing object.</summary>
			private readonly GcbManager _Manager;

			public override TransformFormat Format
			{
				get { return(TransformFormat.GDMXGD21); }
			}

			public override Type Type
			{
				get { return(typeof(Unit)); }
			}

			/// <summary>Gets an icon that represents the handled objects.</summary>
			public override int ListIcon
			{
				get { return(1115); }
			}

			/// <summary>Gets an icon that represents an individual handled object.</summary>
			public override int ItemIcon
			{
				get { return(1116); }
			}

			/// <summary>
			/// Returns the list items containing information about unit types being imported/exported.
			/// </summary>
			/// <returns>An IEnumerable of ItemInfo objects.</returns>
			public override IEnumerable<ItemInfo> GetItems()
			{
				return(_Manager.Units.Select(type => new ItemInfo(type.Name, type.Uri, ItemIcon)));
			}

			/// <summary>
			/// Creates an instance of a custom import-export manager.
			/// </summary>
			/// <param name="manager">A managing object for unit objects.</param>
			public UnitImportExportHandler(GcbManager manager)
			{
				_Manager = manager;
			}
		}

		private partial class CalendarTypeReportHandler : ReportHandler
		{
			public override Type Type
			{
				get { return(typeof(CalendarType)); }
			}

			public override bool CanHandle(Type type)
			{
				return (base.CanHandle(type) || typeof(IEnumerable<CalendarType>).IsAssignableFrom(type));
			}

			protected override string RootElementName { get { return ("CalendarTypes"); } }
		}
	}
}
