// Stand-in for the Excel interop types (Microsoft.Office.Interop.Excel), which can't be had here:
// plain interfaces and enums in the interop's style (same names and enum values), with only the
// members the suite's code calls. No Excel runs, so nothing implements them; the Office add-in
// host (stubs/ObroVik) would hand the real application object over.
// C# can't declare the interop's indexed properties: Range.Offset and Range.Resize are declared
// as ranges whose default indexer ([row, column]) gives the offset or resized range, so callers
// written as range.Offset[r, c] and range.Resize[r, c] stand as they are (Offset[r] too); the same
// way Worksheet.Range / Application.Range give a range indexed [Cell1(, Cell2)], and Range.Address
// a RangeAddress indexed [RowAbsolute, ColumnAbsolute, ...] giving the address text.
using System.Collections;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlFindLookIn
    {
        xlFormulas = -4123,
        xlComments = -4144,
        xlValues = -4163
    }

    public enum XlLookAt
    {
        xlWhole = 1,
        xlPart = 2
    }

    public enum XlSearchOrder
    {
        xlByRows = 1,
        xlByColumns = 2
    }

    public enum XlSearchDirection
    {
        xlNext = 1,
        xlPrevious = 2
    }

    public enum XlDVType
    {
        xlValidateList = 3
    }

    public enum XlDVAlertStyle
    {
        xlValidAlertStop = 1,
        xlValidAlertWarning = 2,
        xlValidAlertInformation = 3
    }

    public enum XlFormatConditionOperator
    {
        xlBetween = 1
    }

    public enum XlCellType
    {
        xlCellTypeFormulas = -4123,
        xlCellTypeLastCell = 11
    }

    public enum XlRangeAutoFormat
    {
        xlRangeAutoFormatNone = -4142,
        xlRangeAutoFormatClassic1 = 1
    }

    public enum XlReferenceStyle
    {
        xlA1 = 1
    }

    public enum XlCalculation
    {
        xlCalculationAutomatic = -4105,
        xlCalculationManual = -4135
    }

    public enum XlMousePointer
    {
        xlDefault = -4143,
        xlNorthwestArrow = 1
    }

    public enum XlPattern
    {
        xlPatternAutomatic = -4105
    }

    /// <summary>
    /// The Excel application.
    /// </summary>
    public interface _Application
    {
        Application Application { get; }
        int Hwnd { get; }
        WorksheetFunction WorksheetFunction { get; }
        bool ScreenUpdating { get; set; }
        bool Visible { get; set; }
        object StatusBar { get; set; }
        object ActiveSheet { get; }
        object Selection { get; }
        Workbook ActiveWorkbook { get; }
        ErrorCheckingOptions ErrorCheckingOptions { get; }
        Microsoft.Office.Core.CommandBars CommandBars { get; }
        Workbooks Workbooks { get; }
        XlCalculation Calculation { get; set; }
        XlMousePointer Cursor { get; set; }
        /// <summary>
        /// Indexed as Range[Cell1] or Range[Cell1, Cell2].
        /// </summary>
        Range Range { get; }

        Range Intersect(Range Arg1, Range Arg2, object Arg3 = null, object Arg4 = null, object Arg5 = null, object Arg6 = null, object Arg7 = null, object Arg8 = null, object Arg9 = null, object Arg10 = null, object Arg11 = null, object Arg12 = null, object Arg13 = null, object Arg14 = null, object Arg15 = null, object Arg16 = null, object Arg17 = null, object Arg18 = null, object Arg19 = null, object Arg20 = null, object Arg21 = null, object Arg22 = null, object Arg23 = null, object Arg24 = null, object Arg25 = null, object Arg26 = null, object Arg27 = null, object Arg28 = null, object Arg29 = null, object Arg30 = null);
        void Calculate();
    }

    /// <summary>
    /// Excel's side of a real-time-data server: the server calls UpdateNotify when it has new
    /// values, and Excel then asks for them (RefreshData).
    /// </summary>
    public interface IRTDUpdateEvent
    {
        int HeartbeatInterval { get; set; }

        void UpdateNotify();
        void Disconnect();
    }

    public interface WorksheetFunction
    {
        object RTD(object progID, object server, object topic1, object topic2 = null, object topic3 = null, object topic4 = null, object topic5 = null, object topic6 = null, object topic7 = null, object topic8 = null, object topic9 = null, object topic10 = null, object topic11 = null, object topic12 = null, object topic13 = null, object topic14 = null, object topic15 = null, object topic16 = null, object topic17 = null, object topic18 = null, object topic19 = null, object topic20 = null, object topic21 = null, object topic22 = null, object topic23 = null, object topic24 = null, object topic25 = null, object topic26 = null, object topic27 = null, object topic28 = null);
    }

    public enum XlAutoFillType
    {
        xlFillDefault = 0,
        xlFillCopy = 1,
        xlFillSeries = 2,
        xlFillFormats = 3,
        xlFillValues = 4,
        xlFillDays = 5,
        xlFillWeekdays = 6,
        xlFillMonths = 7,
        xlFillYears = 8,
        xlLinearTrend = 9,
        xlGrowthTrend = 10,
        xlFlashFill = 11
    }

    public interface Workbooks : IEnumerable
    {
        int Count { get; }
        Workbook this[object Index] { get; }
    }

    public interface Sheets : IEnumerable
    {
        int Count { get; }
        object this[object Index] { get; }
    }

    public interface Application : _Application
    {
    }

    public interface ErrorCheckingOptions
    {
        bool NumberAsText { get; set; }
    }

    public interface _Workbook
    {
        Application Application { get; }
        string Name { get; }
        bool Saved { get; set; }
        object CustomDocumentProperties { get; }
        string FullName { get; }
        object ActiveSheet { get; }
        Sheets Sheets { get; }
        Sheets Worksheets { get; }
    }

    public interface Workbook : _Workbook
    {
    }

    public interface _Worksheet
    {
        Application Application { get; }
        string Name { get; set; }
        Names Names { get; }
        Range Rows { get; }
        Range Columns { get; }
        Range UsedRange { get; }
        Range Cells { get; }
        Hyperlinks Hyperlinks { get; }
        Comments Comments { get; }
        bool EnableCalculation { get; set; }
        /// <summary>
        /// Indexed as Range[Cell1] or Range[Cell1, Cell2].
        /// </summary>
        Range Range { get; }

        object DropDowns(object Index);
        object Evaluate(object Name);
    }

    public interface Hyperlinks : IEnumerable
    {
        /// <summary>
        /// The interop gives object (dynamic where its types are embedded); callers take it as a Hyperlink.
        /// </summary>
        Hyperlink Add(object Anchor, string Address, object SubAddress = null, object ScreenTip = null, object TextToDisplay = null);
    }

    public interface Hyperlink
    {
        string Address { get; set; }
        string TextToDisplay { get; set; }
    }

    public interface Comments : IEnumerable
    {
        int Count { get; }
        Comment this[int Index] { get; }
    }

    public interface Worksheet : _Worksheet
    {
    }

    /// <summary>
    /// A cell, row, column or block of cells.
    /// </summary>
    public interface Range : IEnumerable
    {
        Application Application { get; }
        Worksheet Worksheet { get; }
        int Row { get; }
        int Column { get; }
        int Count { get; }
        object Value2 { get; set; }
        object Left { get; }
        object Top { get; }
        object Width { get; }
        object ColumnWidth { get; set; }
        Font Font { get; }
        Comment Comment { get; }
        Validation Validation { get; }
        Range Cells { get; }
        Range CurrentRegion { get; }
        /// <summary>
        /// Indexed as Offset[rowOffset, columnOffset].
        /// </summary>
        Range Offset { get; }
        /// <summary>
        /// Indexed as Resize[rowSize, columnSize].
        /// </summary>
        Range Resize { get; }

        Range this[object RowIndex, object ColumnIndex] { get; }
        Range this[object RowIndex] { get; }

        string Text { get; }
        object NumberFormat { get; set; }
        object Formula { get; set; }
        object FormulaArray { get; set; }
        bool HasFormula { get; }
        object HasArray { get; }
        Range Rows { get; }
        Range Columns { get; }
        Range EntireRow { get; }
        Range EntireColumn { get; }
        Range CurrentArray { get; }
        Areas Areas { get; }
        Interior Interior { get; }
        object WrapText { get; set; }
        /// <summary>
        /// Indexed as Address[RowAbsolute, ColumnAbsolute, ReferenceStyle, External, RelativeTo].
        /// </summary>
        RangeAddress Address { get; }

        string get_Address(object RowAbsolute = null, object ColumnAbsolute = null, XlReferenceStyle ReferenceStyle = XlReferenceStyle.xlA1, object External = null, object RelativeTo = null);
        object AutoFormat(XlRangeAutoFormat Format = XlRangeAutoFormat.xlRangeAutoFormatClassic1, object Number = null, object Font = null, object Alignment = null, object Border = null, object Pattern = null, object Width = null);
        object Calculate();
        Range SpecialCells(XlCellType Type, object Value = null);
        Range FindNext(object After = null);

        Range Find(object What, object After = null, object LookIn = null, object LookAt = null, object SearchOrder = null,
            XlSearchDirection SearchDirection = XlSearchDirection.xlNext, object MatchCase = null, object MatchByte = null, object SearchFormat = null);
        object Clear();
        object AutoFill(Range Destination, XlAutoFillType Type = XlAutoFillType.xlFillDefault);
        object ClearContents();
        object ClearComments();
        object Select();
        Comment AddComment(object Text = null);
    }

    /// <summary>
    /// The address text of a range, as Range.Address[...] gives it.
    /// </summary>
    public interface RangeAddress
    {
        string this[object RowAbsolute, object ColumnAbsolute = null, XlReferenceStyle ReferenceStyle = XlReferenceStyle.xlA1, object External = null, object RelativeTo = null] { get; }
    }

    public interface Areas : IEnumerable
    {
        int Count { get; }
        Range this[int Index] { get; }
    }

    public interface Interior
    {
        object Color { get; set; }
    }

    public interface Font
    {
        object Bold { get; set; }
        object Name { get; set; }
        object Size { get; set; }
    }

    public interface Comment
    {
        Shape Shape { get; }
        /// <summary>
        /// The commented cell.
        /// </summary>
        object Parent { get; }

        string Text(object Text = null, object Start = null, object Overwrite = null);
    }

    public interface Shape
    {
        TextFrame TextFrame { get; }
    }

    public interface TextFrame
    {
        bool AutoSize { get; set; }

        Characters Characters(object Start = null, object Length = null);
    }

    public interface Characters
    {
        Font Font { get; }
    }

    /// <summary>
    /// The data validation of a range.
    /// </summary>
    public interface Validation
    {
        bool ShowError { get; set; }

        void Add(XlDVType Type, object AlertStyle = null, object Operator = null, object Formula1 = null, object Formula2 = null);
        void Delete();
    }

    /// <summary>
    /// A defined name.
    /// </summary>
    public interface Name
    {
        string Name { get; set; }
        Range RefersToRange { get; }

        void Delete();
    }

    public interface Names : IEnumerable
    {
        int Count { get; }

        Name Add(object Name = null, object RefersTo = null, object Visible = null, object MacroType = null, object ShortcutKey = null,
            object Category = null, object NameLocal = null, object RefersToLocal = null, object CategoryLocal = null,
            object RefersToR1C1 = null, object RefersToR1C1Local = null);
    }

    /// <summary>
    /// A drop-down list box on a worksheet.
    /// </summary>
    public interface DropDown
    {
        Range TopLeftCell { get; }
        int ListCount { get; set; }
        string Text { get; set; }
        double Width { get; set; }

        object AddItem(object Text, object Index = null);
        object get_List(object Index = null);
        object get_Selected(object Index = null);
        void set_Selected(object Index, object RHS);
    }

    public interface DropDowns : IEnumerable
    {
        int Count { get; }

        DropDown Add(double Left, double Top, double Width, double Height, object Editable = null);
        object Item(object Index);
    }
}
