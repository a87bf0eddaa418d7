// Stand-in for GemBox.Spreadsheet's ExcelFile: a workbook in memory, read from and written to CSV
// and xlsx (a zip of XML parts, through System.IO.Compression). The binary xls and the ods formats
// are not handled here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace GemBox.Spreadsheet
{
    /// <summary>
    /// Holds a workbook as worksheets in memory and moves it to and from CSV text and xlsx zip
    /// packages. In this stub the xls and ods loaders and savers only throw NotSupportedException,
    /// whereas GemBox.Spreadsheet reads and writes both formats. Xlsx files also keep only cell
    /// values and formulas here, while GemBox keeps cell formatting as well.
    /// </summary>
    public class ExcelFile
    {
        private static readonly XNamespace Main = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
        private static readonly XNamespace Rel = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
        private static readonly XNamespace PackageRel = "http://schemas.openxmlformats.org/package/2006/relationships";

        public ExcelWorksheetCollection Worksheets { get; } = new ExcelWorksheetCollection();

        public string DefaultFontName { get; set; } = "Arial";

        /// <summary>Font size in 1/20 of a point.</summary>
        public int DefaultFontSize { get; set; } = 200;

        #region CSV

        /// <summary>The separator (',', ';' or tab) found most often outside quotes in the first line; ',' when none is found. The stream is set back where it was.</summary>
        public static char AutoDetectCsvSeparator(Stream stream)
        {
            var start = stream.CanSeek ? stream.Position : 0;
            var reader = new StreamReader(stream, Encoding.UTF8, true, 1024, true);
            var line = reader.ReadLine() ?? string.Empty;
            if (stream.CanSeek)
                stream.Position = start;
            var counts = new Dictionary<char, int> { { ',', 0 }, { ';', 0 }, { '\t', 0 } };
            var quoted = false;
            foreach (var ch in line)
            {
                if (ch == '"')
                    quoted = !quoted;
                else if (!quoted && counts.ContainsKey(ch))
                    counts[ch]++;
            }
            var best = counts.OrderByDescending(kv => kv.Value).First();
            return best.Value > 0 ? best.Key : ',';
        }

        public void LoadCsv(string fileName, char separator)
        {
            using (var stream = File.OpenRead(fileName))
                LoadCsv(stream, separator);
        }

        /// <summary>Replaces the worksheets by one sheet holding the file's fields; numbers are read as numbers.</summary>
        public void LoadCsv(Stream stream, char separator)
        {
            Worksheets.Clear();
            var ws = Worksheets.Add("Sheet1");
            string text;
            using (var reader = new StreamReader(stream, Encoding.UTF8, true, 1024, true))
                text = reader.ReadToEnd();
            int row = 0, column = 0, i = 0;
            var field = new StringBuilder();
            var quoted = false;
            var any = false;
            void Put()
            {
                var s = field.ToString();
                if (s.Length > 0)
                    ws.GetCell(row, column).Value = double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out var d) ? d : (object)s;
                field.Clear();
            }
            for (; i < text.Length; i++)
            {
                var ch = text[i];
                any = true;
                if (quoted)
                {
                    if (ch == '"' && i + 1 < text.Length && text[i + 1] == '"') { field.Append('"'); i++; }
                    else if (ch == '"') quoted = false;
                    else field.Append(ch);
                }
                else if (ch == '"') quoted = true;
                else if (ch == separator) { Put(); column++; }
                else if (ch == '\r' || ch == '\n')
                {
                    if (ch == '\r' && i + 1 < text.Length && text[i + 1] == '\n') i++;
                    Put(); row++; column = 0; any = false;
                }
                else field.Append(ch);
            }
            if (any)
                Put();
        }

        /// <summary>Writes the first worksheet's used cells as delimited text, one line per row.</summary>
        public void SaveCsv(string fileName, CsvType csvType)
        {
            var separator = csvType == CsvType.SemicolonDelimited ? ";" : csvType == CsvType.TabDelimited ? "\t" : ",";
            var text = new StringBuilder();
            if (Worksheets.Count > 0 && Worksheets[0].Allocated.Values.Any(c => c.Value != null))
            {
                var ws = Worksheets[0];
                var lastColumn = ws.Allocated.Values.Where(c => c.Value != null).Max(c => c.Column);
                var lastRow = ws.Allocated.Values.Where(c => c.Value != null).Max(c => c.Row);
                for (var r = 0; r <= lastRow; r++)
                {
                    var fields = new string[lastColumn + 1];
                    for (var c = 0; c <= lastColumn; c++)
                    {
                        var s = ws.Allocated.TryGetValue(ExcelWorksheet.Key(r, c), out var cell) ? Format(cell.Value) ?? string.Empty : string.Empty;
                        fields[c] = s.IndexOfAny((separator + "\"\r\n").ToCharArray()) >= 0 ? "\"" + s.Replace("\"", "\"\"") + "\"" : s;
                    }
                    text.Append(string.Join(separator, fields)).Append("\r\n");
                }
            }
            File.WriteAllText(fileName, text.ToString(), Encoding.UTF8);
        }

        internal static string Format(object value) =>
            value is IFormattable f ? f.ToString(null, CultureInfo.CurrentCulture) : value?.ToString();

        #endregion

        #region xlsx

        public void SaveXlsx(string fileName)
        {
            using (var stream = File.Create(fileName))
                SaveXlsx(stream);
        }

        /// <summary>Writes every worksheet's values and formulas; numbers and dates as numbers (dates with a date format), the rest as text.</summary>
        public void SaveXlsx(Stream stream)
        {
            // The package gets only values, formulas, one default font and a single date style.
            // Column widths, merged cells and each cell's own formatting are not written in this
            // stub, unlike GemBox, which saves them.
            using (var zip = new ZipArchive(stream, ZipArchiveMode.Create, true))
            {
                void Part(string name, XElement root)
                {
                    using (var w = new StreamWriter(zip.CreateEntry(name).Open(), new UTF8Encoding(false)))
                        new XDocument(new XDeclaration("1.0", "UTF-8", "yes"), root).Save(w);
                }
                XNamespace ct = "http://schemas.openxmlformats.org/package/2006/content-types";
                var sheets = Worksheets.Cast<ExcelWorksheet>().ToList();
                Part("[Content_Types].xml", new XElement(ct + "Types",
                    new XElement(ct + "Default", new XAttribute("Extension", "rels"), new XAttribute("ContentType", "application/vnd.openxmlformats-package.relationships+xml")),
                    new XElement(ct + "Default", new XAttribute("Extension", "xml"), new XAttribute("ContentType", "application/xml")),
                    new XElement(ct + "Override", new XAttribute("PartName", "/xl/workbook.xml"), new XAttribute("ContentType", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml")),
                    new XElement(ct + "Override", new XAttribute("PartName", "/xl/styles.xml"), new XAttribute("ContentType", "application/vnd.openxmlformats-officedocument.spreadsheetml.styles+xml")),
                    sheets.Select((ws, i) => new XElement(ct + "Override", new XAttribute("PartName", "/xl/worksheets/sheet" + (i + 1) + ".xml"), new XAttribute("ContentType", "application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml")))));
                Part("_rels/.rels", new XElement(PackageRel + "Relationships",
                    new XElement(PackageRel + "Relationship", new XAttribute("Id", "rId1"), new XAttribute("Type", "http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument"), new XAttribute("Target", "xl/workbook.xml"))));
                Part("xl/workbook.xml", new XElement(Main + "workbook", new XAttribute(XNamespace.Xmlns + "r", Rel),
                    new XElement(Main + "sheets", sheets.Select((ws, i) => new XElement(Main + "sheet", new XAttribute("name", ws.Name), new XAttribute("sheetId", i + 1), new XAttribute(Rel + "id", "rId" + (i + 1)))))));
                Part("xl/_rels/workbook.xml.rels", new XElement(PackageRel + "Relationships",
                    sheets.Select((ws, i) => new XElement(PackageRel + "Relationship", new XAttribute("Id", "rId" + (i + 1)), new XAttribute("Type", "http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet"), new XAttribute("Target", "worksheets/sheet" + (i + 1) + ".xml"))),
                    new XElement(PackageRel + "Relationship", new XAttribute("Id", "rIdStyles"), new XAttribute("Type", "http://schemas.openxmlformats.org/officeDocument/2006/relationships/styles"), new XAttribute("Target", "styles.xml"))));
                Part("xl/styles.xml", new XElement(Main + "styleSheet",
                    new XElement(Main + "fonts", new XElement(Main + "font", new XElement(Main + "sz", new XAttribute("val", DefaultFontSize / 20)), new XElement(Main + "name", new XAttribute("val", DefaultFontName)))),
                    new XElement(Main + "fills", new XElement(Main + "fill", new XElement(Main + "patternFill", new XAttribute("patternType", "none")))),
                    new XElement(Main + "borders", new XElement(Main + "border")),
                    new XElement(Main + "cellStyleXfs", new XElement(Main + "xf")),
                    new XElement(Main + "cellXfs",
                        new XElement(Main + "xf", new XAttribute("numFmtId", 0)),
                        new XElement(Main + "xf", new XAttribute("numFmtId", 22), new XAttribute("applyNumberFormat", 1)))));
                for (var i = 0; i < sheets.Count; i++)
                {
                    var rows = sheets[i].Allocated.Values.Where(c => c.Value != null || !string.IsNullOrEmpty(c.Formula))
                        .GroupBy(c => c.Row).OrderBy(g => g.Key)
                        .Select(g => new XElement(Main + "row", new XAttribute("r", g.Key + 1), g.OrderBy(c => c.Column).Select(CellXml)));
                    Part("xl/worksheets/sheet" + (i + 1) + ".xml", new XElement(Main + "worksheet", new XElement(Main + "sheetData", rows)));
                }
            }
        }

        private static XElement CellXml(ExcelCell cell)
        {
            var x = new XElement(Main + "c", new XAttribute("r", CellAddress.Name(cell.Row, cell.Column)));
            if (!string.IsNullOrEmpty(cell.Formula))
                x.Add(new XElement(Main + "f", cell.Formula.TrimStart('=')));
            switch (cell.Value)
            {
                case null:
                    break;
                case bool b:
                    x.Add(new XAttribute("t", "b"), new XElement(Main + "v", b ? 1 : 0));
                    break;
                case DateTime d:
                    x.Add(new XAttribute("s", 1), new XElement(Main + "v", d.ToOADate().ToString("R", CultureInfo.InvariantCulture)));
                    break;
                case byte _: case sbyte _: case short _: case ushort _: case int _: case uint _: case long _: case ulong _: case float _: case double _: case decimal _:
                    x.Add(new XElement(Main + "v", Convert.ToDouble(cell.Value, CultureInfo.InvariantCulture).ToString("R", CultureInfo.InvariantCulture)));
                    break;
                default:
                    x.Add(new XAttribute("t", "inlineStr"), new XElement(Main + "is", new XElement(Main + "t", new XAttribute(XNamespace.Xml + "space", "preserve"), Format(cell.Value))));
                    break;
            }
            return x;
        }

        public void LoadXlsx(string fileName, XlsxOptions options)
        {
            using (var stream = File.OpenRead(fileName))
                LoadXlsx(stream, options);
        }

        /// <summary>Replaces the worksheets by the file's, with their values and formulas.</summary>
        public void LoadXlsx(Stream stream, XlsxOptions options)
        {
            // Only cell values and formulas are taken from the package. Styles serve only to tell
            // dates from numbers, and no formatting, column widths or merged cells are loaded,
            // unlike GemBox, which loads them.
            using (var zip = new ZipArchive(stream, ZipArchiveMode.Read, true))
            {
                XDocument Read(string name)
                {
                    var entry = zip.GetEntry(name);
                    if (entry == null)
                        return null;
                    using (var s = entry.Open())
                        return XDocument.Load(s);
                }
                var workbook = Read("xl/workbook.xml") ?? throw new InvalidDataException("The file is not an xlsx workbook.");
                var targets = (Read("xl/_rels/workbook.xml.rels")?.Root?.Elements(PackageRel + "Relationship") ?? Enumerable.Empty<XElement>())
                    .ToDictionary(r => (string)r.Attribute("Id"), r => (string)r.Attribute("Target"));
                var shared = Read("xl/sharedStrings.xml")?.Root?.Elements(Main + "si").Select(si => string.Concat(si.Descendants(Main + "t").Select(t => t.Value))).ToList() ?? new List<string>();
                var dateStyles = (Read("xl/styles.xml")?.Root?.Element(Main + "cellXfs")?.Elements(Main + "xf") ?? Enumerable.Empty<XElement>())
                    .Select(xf => (int?)xf.Attribute("numFmtId") ?? 0).Select(id => (id >= 14 && id <= 22) || (id >= 45 && id <= 47)).ToList();
                Worksheets.Clear();
                foreach (var sheet in workbook.Root.Element(Main + "sheets")?.Elements(Main + "sheet") ?? Enumerable.Empty<XElement>())
                {
                    var ws = Worksheets.Add((string)sheet.Attribute("name"));
                    if (!targets.TryGetValue((string)sheet.Attribute(Rel + "id") ?? string.Empty, out var target))
                        continue;
                    var doc = Read(target.StartsWith("/") ? target.Substring(1) : "xl/" + target);
                    foreach (var c in doc?.Descendants(Main + "c") ?? Enumerable.Empty<XElement>())
                    {
                        CellAddress.Parse((string)c.Attribute("r"), out var row, out var column);
                        var cell = ws.GetCell(row, column);
                        var f = c.Element(Main + "f");
                        if (f != null)
                            cell.Formula = "=" + f.Value;
                        var v = c.Element(Main + "v")?.Value;
                        var style = (int?)c.Attribute("s") ?? 0;
                        switch ((string)c.Attribute("t"))
                        {
                            case "s": cell.Value = shared[int.Parse(v, CultureInfo.InvariantCulture)]; break;
                            case "inlineStr": cell.Value = string.Concat(c.Descendants(Main + "t").Select(t => t.Value)); break;
                            case "b": cell.Value = v == "1"; break;
                            case "str": case "e": cell.Value = v; break;
                            default:
                                if (v != null)
                                {
                                    var d = double.Parse(v, CultureInfo.InvariantCulture);
                                    cell.Value = style < dateStyles.Count && dateStyles[style] ? DateTime.FromOADate(d) : (object)d;
                                }
                                break;
                        }
                    }
                }
            }
        }

        #endregion

        #region Formats this stand-in does not read or write

        /// <summary>
        /// In this stub, xls and ods are refused with NotSupportedException, while
        /// GemBox.Spreadsheet loads and saves both formats.
        /// </summary>
        public void LoadXls(string fileName) { throw NotHandled("xls"); }
        public void LoadXls(Stream stream) { throw NotHandled("xls"); }
        public void SaveXls(string fileName) { throw NotHandled("xls"); }
        public void LoadOds(string fileName, OdsOptions options) { throw NotHandled("ods"); }
        public void LoadOds(Stream stream, OdsOptions options) { throw NotHandled("ods"); }
        public void SaveOds(string fileName) { throw NotHandled("ods"); }

        private static NotSupportedException NotHandled(string format) =>
            new NotSupportedException("The " + format + " format is not handled by this spreadsheet stand-in; use xlsx or csv.");

        #endregion
    }
}
