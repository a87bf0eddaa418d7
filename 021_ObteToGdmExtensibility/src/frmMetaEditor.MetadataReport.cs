/*
 * Supplies the report handler that the metadata editor uses to turn a ViewPropertyTable into
 * output. It produces XML for committing or saving, and a spreadsheet object for the other
 * formats. Both converters use the same layout: a header of column names, then one line per table
 * row.
 */
using System;
using System.Xml;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Transforms;

namespace ObteTo.Gdm.Extensibility
{
	internal partial class frmMetaEditor
	{
		#region "MetadataReportHandler"

		private class MetadataReportHandler : ReportHandler
		{
			public override Type Type
			{
				get
				{
					return typeof(ViewPropertyTable);
				}
			}

			public override ReportFormat Formats
			{
				get
				{
					return ReportFormat.Csv | ReportFormat.Excel | ReportFormat.Html | ReportFormat.Ods | ReportFormat.Xml;
				}
			}

			/// <summary>
			/// Returns false when the task carries no table or asks for a format outside the Csv,
			/// Excel, Html and Ods set. All four non-XML formats share the spreadsheet result; for
			/// example, Csv masks to a nonzero value and goes to ConvertToExcel.
			/// </summary>
			public override bool Transform(ReportTask task)
			{
				var table = task.GetData<ViewPropertyTable>();
				if (table == null)
					return false;
				if (task.Format == ReportFormat.Xml)
				{
					task.Result = ConvertToXml(table).OuterXml;
					return task.HasResult;
				}
				if ((((int) task.Format) & ((int) (Formats & ~ReportFormat.Xml))) <= 0)
					return false;
				task.Result = ConvertToExcel(table);
				return task.HasResult;
			}

			/// <summary>
			/// Builds a file element whose first line child holds one entry per column name, and
			/// each later line holds that row's cells in column order, the shape
			/// ImportMetadata(XmlDocument) reads back.
			/// </summary>
			protected XmlNode ConvertToXml(ViewPropertyTable table)
			{
				var xml = new XmlDocument();
				var node = xml.CreateNode(XmlNodeType.Element, "file", string.Empty);
				XmlNode rowNode = node.AddNode("line");
				int i = 0;
				foreach (ModelPropertyValue pro in table.Columns)
				{
					rowNode.AddNode("entry", pro.Name);
					i += 1;
				}

				for (int j = 0; j < table.RowCount; j++)
				{
					rowNode = node.AddNode("line");
					for (i = 0; i < table.ColumnCount; i++)
						rowNode.AddNode("entry", table[i, j]);
				}

				return node;
			}

			/// <summary>
			/// Writes column names to row 0 of a single sheet and shifts the data down by one, so
			/// table row j lands on sheet row j + 1.
			/// </summary>
			protected ExcelFileInfo ConvertToExcel(ViewPropertyTable table)
			{
				var excel = new ExcelFileInfo();
				var wks = excel.Add("Sheet1");
				int i = 0;
				foreach (ModelPropertyValue pro in table.Columns)
				{
					wks.SetValue(0, i, pro.Name);
					i += 1;
				}

				for (int j = 0; j < table.RowCount; j++)
				{
					i = 0;
					for (; i < table.ColumnCount; i++)
						wks.SetValue(j + 1, i, table[i, j]);
				}

				return excel;
			}
		}
		#endregion
	}
}
