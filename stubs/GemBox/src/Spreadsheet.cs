// Stand-in for GemBox.Spreadsheet (an outside spreadsheet library, not served here). Only the
// members the parts call (015's ExcelAccess/ExcelWorksheetInfo wrappers). Cells, rows, columns and
// styles are held in memory; files: CSV and xlsx (values and formulas, dates as date cells) are
// read and written here, the binary xls and the ods formats are not (they throw NotSupportedException).
// Enumerating a range yields its allocated cells only, row by row.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;

namespace GemBox.Spreadsheet
{
    public static class SpreadsheetInfo
    {
        public static string LicenseKey { get; private set; }

        public static void SetLicense(string licenseKey) { LicenseKey = licenseKey; }
    }

    public enum XlsxOptions { None }

    public enum OdsOptions { None }

    public enum CsvType { CommaDelimited, SemicolonDelimited, TabDelimited }

    public enum UnderlineStyle { None, Single, Double, SingleAccounting, DoubleAccounting }

    public class ExcelFont
    {
        public const int BoldWeight = 700;
        public const int NormalWeight = 400;

        public virtual Color Color { get; set; } = Color.Black;
        public virtual int Weight { get; set; } = NormalWeight;
        public virtual bool Italic { get; set; }
        public virtual bool Strikeout { get; set; }
        public virtual UnderlineStyle UnderlineStyle { get; set; }
    }

    public class ExcelFillPattern
    {
        public virtual Color PatternBackgroundColor { get; set; } = Color.Empty;
    }

    /// <summary>The style of a cell, row or column. A range's style reads its first cell and writes all its cells.</summary>
    public class CellStyle
    {
        private readonly IList<CellStyle> targets;
        private string numberFormat = string.Empty;
        private bool wrapText;

        public CellStyle() { Font = new ExcelFont(); FillPattern = new ExcelFillPattern(); }

        internal CellStyle(IList<CellStyle> targets)
        {
            this.targets = targets;
            Font = new RangeFont(targets);
            FillPattern = new RangeFill(targets);
        }

        public string NumberFormat
        {
            get => targets == null ? numberFormat : targets.FirstOrDefault()?.NumberFormat ?? string.Empty;
            set { if (targets == null) numberFormat = value; else foreach (var t in targets) t.NumberFormat = value; }
        }

        public bool WrapText
        {
            get => targets == null ? wrapText : targets.FirstOrDefault()?.WrapText ?? false;
            set { if (targets == null) wrapText = value; else foreach (var t in targets) t.WrapText = value; }
        }

        public ExcelFont Font { get; }
        public ExcelFillPattern FillPattern { get; }

        private sealed class RangeFont : ExcelFont
        {
            private readonly IList<CellStyle> targets;
            public RangeFont(IList<CellStyle> targets) { this.targets = targets; }
            private ExcelFont First => targets.FirstOrDefault()?.Font ?? new ExcelFont();
            public override Color Color { get => First.Color; set { foreach (var t in targets) t.Font.Color = value; } }
            public override int Weight { get => First.Weight; set { foreach (var t in targets) t.Font.Weight = value; } }
            public override bool Italic { get => First.Italic; set { foreach (var t in targets) t.Font.Italic = value; } }
            public override bool Strikeout { get => First.Strikeout; set { foreach (var t in targets) t.Font.Strikeout = value; } }
            public override UnderlineStyle UnderlineStyle { get => First.UnderlineStyle; set { foreach (var t in targets) t.Font.UnderlineStyle = value; } }
        }

        private sealed class RangeFill : ExcelFillPattern
        {
            private readonly IList<CellStyle> targets;
            public RangeFill(IList<CellStyle> targets) { this.targets = targets; }
            public override Color PatternBackgroundColor
            {
                get => targets.FirstOrDefault()?.FillPattern.PatternBackgroundColor ?? Color.Empty;
                set { foreach (var t in targets) t.FillPattern.PatternBackgroundColor = value; }
            }
        }
    }
}
