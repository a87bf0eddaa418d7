/*
 * Exports single values or sequences of strings, integers, doubles, dates or booleans to a
 * one-column Excel workbook, one value per row. All five handlers share one shape. Type names the
 * element type, and CanHandle also accepts any type assignable to an IEnumerable of that type.
 * Transform refuses formats outside the ExportFormats mask before ConvertToExcel reads the data
 * through GetDataAsEnumerable and fills column 0.
 */
namespace ObteTo.Gdm.Transforms
{
	using System;
	using System.Collections.Generic;
	using ObteTo.Gdm.Base;
	using ObteTo.Gdm.Dialogs;
    using ObteTo.Gdm.Core;

    #region Internal Classes
    internal class StringReportHandler : ReportHandler
    {
        /// <summary>
        /// Bit mask tested with &amp; in Transform; a format sharing no bit with it is refused.
        /// </summary>
        private const ReportFormat ExportFormats = (ReportFormat)60;

        public override Type Type { get { return typeof(string); } }

        /// <summary>
        /// A string array or list matches through IEnumerable&lt;string&gt;. A lone string is
        /// IEnumerable&lt;char&gt;, not IEnumerable&lt;string&gt;, so it can only pass the base
        /// check.
        /// </summary>
        public override bool CanHandle(Type type)
        {
            return (base.CanHandle(type) || (typeof(IEnumerable<string>).IsAssignableFrom(type)));
        }

        public override ReportFormat Formats { get { return ReportFormat.Excel; } }

        /// <summary>
        /// Returns false for formats outside the mask; otherwise stores the workbook in task.Result
        /// and returns task.HasResult.
        /// </summary>
        public override bool Transform(ReportTask task)
        {
            if ((task.Format & ExportFormats) == 0)
            {
                return false;
            }
            task.Result = ConvertToExcel(task.GetDataAsEnumerable<string>());
            return task.HasResult;
        }

        /// <summary>
        /// Values go to column 0 from row index 1, so row 0 is never written. An empty sequence
        /// gives a sheet with no values. Each string is written as text.
        /// </summary>
        protected ExcelFileInfo ConvertToExcel(IEnumerable<string> list, params string[] propertyNames)
        {
            ExcelFileInfo excelFileInfo = new ExcelFileInfo();
            ExcelWorksheetInfo worksheet = excelFileInfo.Add("Sheet1");
            int currRow = 0;
            foreach (string obj in list)
            {
                worksheet.SetValue(currRow + 1, 0, obj);
                currRow++;
            }
            worksheet.AutoFitColumns(1);
            return excelFileInfo;
        }
    }
    internal class IntegerReportHandler : ReportHandler
    {
        private const ReportFormat ExportFormats = (ReportFormat)60;

        public override Type Type { get { return typeof(int); } }

        public override bool CanHandle(Type type)
        {
            // Accepts int as well as int sequences such as an int[] or List<int>.
            return (base.CanHandle(type) || (typeof(IEnumerable<int>).IsAssignableFrom(type)));
        }

        public override ReportFormat Formats { get { return ReportFormat.Excel; } }

        public override bool Transform(ReportTask task)
        {
            if ((task.Format & ExportFormats) == 0)
            {
                return false;
            }
            task.Result = ConvertToExcel(task.GetDataAsEnumerable<int>());
            return task.HasResult;
        }

        /// <summary>
        /// Same layout as the string export, but each int is passed to SetValue as a number rather
        /// than as text.
        /// </summary>
        protected ExcelFileInfo ConvertToExcel(IEnumerable<int> list, params string[] propertyNames)
        {
            ExcelFileInfo excelFileInfo = new ExcelFileInfo();
            ExcelWorksheetInfo worksheet = excelFileInfo.Add("Sheet1");
            int currRow = 0;
            foreach (int obj in list)
            {
                worksheet.SetValue(currRow + 1, 0, obj);
                currRow++;
            }
            worksheet.AutoFitColumns(1);
            return excelFileInfo;
        }
    }
    internal class DoubleReportHandler : ReportHandler
    {
        private const ReportFormat ExportFormats = (ReportFormat)60;

        public override Type Type { get { return typeof(double); } }

        public override bool CanHandle(Type type)
        {
            return (base.CanHandle(type) || (typeof(IEnumerable<double>).IsAssignableFrom(type)));
        }

        public override ReportFormat Formats { get { return ReportFormat.Excel; } }

        public override bool Transform(ReportTask task)
        {
            if ((task.Format & ExportFormats) == 0)
            {
                return false;
            }
            task.Result = ConvertToExcel(task.GetDataAsEnumerable<double>());
            return task.HasResult;
        }

        /// <summary>
        /// Same layout as the string export, with each double passed to SetValue unformatted.
        /// </summary>
        protected ExcelFileInfo ConvertToExcel(IEnumerable<double> list, params string[] propertyNames)
        {
            ExcelFileInfo excelFileInfo = new ExcelFileInfo();
            ExcelWorksheetInfo worksheet = excelFileInfo.Add("Sheet1");
            int currRow = 0;
            foreach (double obj in list)
            {
                worksheet.SetValue(currRow + 1, 0, obj);
                currRow++;
            }
            worksheet.AutoFitColumns(1);
            return excelFileInfo;
        }
    }
    internal class DateTimeReportHandler : ReportHandler
    {
        private const ReportFormat ExportFormats = (ReportFormat)60;

        public override Type Type { get { return typeof(DateTime); } }

        public override bool CanHandle(Type type)
        {
            return (base.CanHandle(type) || (typeof(IEnumerable<DateTime>).IsAssignableFrom(type)));
        }

        public override ReportFormat Formats { get { return ReportFormat.Excel; } }

        public override bool Transform(ReportTask task)
        {
            if ((task.Format & ExportFormats) == 0)
            {
                return false;
            }
            task.Result = ConvertToExcel(task.GetDataAsEnumerable<DateTime>());
            return task.HasResult;
        }

        /// <summary>
        /// The dates are materialised into an array because they are read twice: once by IsIntraday
        /// to pick the format, then to fill the rows.
        /// </summary>
        protected ExcelFileInfo ConvertToExcel(IEnumerable<DateTime> list, params string[] propertyNames)
        {
            ExcelFileInfo excelFileInfo = new ExcelFileInfo();
            ExcelWorksheetInfo worksheet = excelFileInfo.Add("Sheet1");
            DateTime[] dates = list.AsArray();
            // The leading "*" is kept in the column's NumberFormat and stripped before ToString.
            // When IsIntraday is true, the column gets "*dd-MM-yyyy HH:mm:ss" and each value is
            // written as "dd-MM-yyyy HH:mm:ss" text; otherwise the time part is left off.
            string format = (dates.IsIntraday() ? "*dd-MM-yyyy HH:mm:ss" : "*dd-MM-yyyy");
            worksheet.GetColumn(0).NumberFormat = format;
            format = format.Substring(1);
            int currRow = 0;
            foreach (DateTime date in dates)
            {
                worksheet.SetValue(currRow + 1, 0, date.ToString(format));
                currRow++;
            }
            worksheet.AutoFitColumns(1);
            return excelFileInfo;
        }
    }
    internal class BooleanReportHandler : ReportHandler
    {
        private const ReportFormat ExportFormats = (ReportFormat)60;

        public override Type Type { get { return typeof(bool); } }

        public override bool CanHandle(Type type)
        {
            return (base.CanHandle(type) || (typeof(IEnumerable<bool>).IsAssignableFrom(type)));
        }

        public override ReportFormat Formats { get { return ReportFormat.Excel; } }

        public override bool Transform(ReportTask task)
        {
            if ((task.Format & ExportFormats) == 0)
            {
                return false;
            }
            task.Result = ConvertToExcel(task.GetDataAsEnumerable<bool>());
            return task.HasResult;
        }

        /// <summary>
        /// Same layout as the string export, with each bool passed to SetValue as is.
        /// </summary>
        protected ExcelFileInfo ConvertToExcel(IEnumerable<bool> list, params string[] propertyNames)
        {
            ExcelFileInfo excelFileInfo = new ExcelFileInfo();
            ExcelWorksheetInfo worksheet = excelFileInfo.Add("Sheet1");
            int currRow = 0;
            foreach (bool obj in list)
            {
                worksheet.SetValue(currRow + 1, 0, obj);
                currRow++;
            }
            worksheet.AutoFitColumns(1);
            return excelFileInfo;
        }
    }
    #endregion //internal Classes
}
