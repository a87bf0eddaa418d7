/*
 * Controls how data-check statuses are shown in Excel, and turns Excel cell ranges into vector
 * data and index lists. StatusesInfo holds bit flags for which statuses are shown and a colour for
 * each status. Initialize seeds it from OfficeSettings, and GetColor turns a check state into a
 * lightened OLE colour. SetStringVectorData fills a StringVector from a two-column cell array and
 * stores it on a NormeZa. GetVectorIndexList and GetVectorViewIndexes filter index positions by a
 * skip list or by missing values, and BuildVectorRangeUri appends the lower and upper bounds to a
 * range string. CallbackHandler checks the data dialog's name and destination size when OK is
 * pressed, and cancels the close with a warning if a check fails.
 */
namespace ObteTo.Gdm.ExcelAddIn
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Drawing;
  using System.Linq;
  using System.Runtime.InteropServices;
  using System.Windows.Forms;
  using Microsoft.Office.Interop.Excel;
  using Ixbetia.WinACL;
  using ObteTo.DataLibrary;
  using ObteTo.Gdm.API;
  using ObteTo.Gdm.Base;
  using ObteTo.Gdm.Core;
  using ObteTo.Gdm.Extensibility;
  using ObteTo.Gdm.Office;
  using ObteTo.Gdm.Settings;
  using ObteTo.Gdm.Resources;

  using LogLevel = ObteTo.Gdm.Base.LoggingLevel;
  using ObroVik.MSO;


  internal static partial class DataHandler
  {
    private static Dictionary<string, NormeZa> _NormeZas = new Dictionary<string, NormeZa>();

    /// <summary>
    /// Keeps two independent int bit sets that use the same SHOW_* bit values: _Flags backs the
    /// Show* properties, and _HideFlags backs TrueForAll, SetAllStatuses, IsStatusSet and
    /// SetStatus. Writing through one group of members does not change what the other group reads.
    /// </summary>
    [ComVisible(false)]
    public class StatusesInfo
    {
      public bool ShowStatuses
      {
        // Reads only bit 0x01 of _Flags; the setter sets or clears that bit and leaves the other
        // bits as they are.
        get => _Flags.HasFlag(SHOW_STATUSES);
        set
        {
          if (value)
            _Flags |= SHOW_STATUSES;
          else
            _Flags &= ~SHOW_STATUSES;
        }
      }

      /// <summary>
      /// True only when _HideFlags is zero. For example, it is true after SetAllStatuses(true) and
      /// false once SetStatus(Valid, true) has made it 0x02.
      /// </summary>
      public bool TrueForAll() => _HideFlags == HIDE_NONE;
      /// <summary>
      /// Passing false stores HIDE_ALL (0x3F), which is the OR of all six SHOW_* bits,
      /// SHOW_STATUSES included.
      /// </summary>
      public void SetAllStatuses(bool value) => _HideFlags = value ? HIDE_NONE : HIDE_ALL;

      public int GetColor(DataCheckState ds)
      {
        // Any state not listed here falls through to ValidColor.
        var color = ds switch
        {
          DataCheckState.Failed => FailedColor,
          DataCheckState.Ignored => IgnoredColor,
          DataCheckState.Plausible => PlausibleColor,
          DataCheckState.Unchecked => UncheckedColor,
          _ => ValidColor
        };
        // ControlPaint.Light brightens the colour, and ToOle turns it into the integer OLE colour
        // form (red in the low byte) that Office COM colour properties take.
        return ColorTranslator.ToOle(ControlPaint.Light(color));
      }

      public bool IsStatusSet(DataStatus status)
      {
        // Tests the one bit in _HideFlags that matches the status; a status not listed here counts
        // as set.
        return status switch
        {
          DataStatus.Unchecked => _HideFlags.HasFlag(SHOW_UNCHECKED),
          DataStatus.Plausible => _HideFlags.HasFlag(SHOW_PLAUSIBLE),
          DataStatus.Valid => _HideFlags.HasFlag(SHOW_VALID),
          DataStatus.Failed => _HideFlags.HasFlag(SHOW_FAILED),
          DataStatus.Ignored => _HideFlags.HasFlag(SHOW_IGNORED),
          _ => true
        };
      }

      public void SetStatus(DataStatus status, bool value)
      {
        // Sets or clears only the status's own bit; for example, 0x3F with (Failed, false) becomes
        // 0x3F & ~0x04 = 0x3B. An unlisted status leaves _HideFlags unchanged.
        _HideFlags = status switch
        {
          DataStatus.Unchecked => value ? _HideFlags | SHOW_UNCHECKED : _HideFlags & ~SHOW_UNCHECKED,
          DataStatus.Plausible => value ? _HideFlags | SHOW_PLAUSIBLE : _HideFlags & ~SHOW_PLAUSIBLE,
          DataStatus.Valid => value ? _HideFlags | SHOW_VALID : _HideFlags & ~SHOW_VALID,
          DataStatus.Failed => value ? _HideFlags | SHOW_FAILED : _HideFlags & ~SHOW_FAILED,
          DataStatus.Ignored => value ? _HideFlags | SHOW_IGNORED : _HideFlags & ~SHOW_IGNORED,
          _ => _HideFlags
        };
      }

      public bool ShowValid
      {
        // Uses the same 0x02 bit that SetStatus(Valid, …) uses, but in _Flags rather than
        // _HideFlags; the other Show* properties follow this pattern with their own bits.
        get => _Flags.HasFlag(SHOW_VALID);
        set
        {
          if (value)
            _Flags |= SHOW_VALID;
          else
            _Flags &= ~SHOW_VALID;
        }
      }

      public Color ValidColor
      {
        get => _ValidColor;
        set => _ValidColor = value;
      }

      public bool ShowFailed
      {
        get => _Flags.HasFlag(SHOW_FAILED);
        set
        {
          if (value)
            _Flags |= SHOW_FAILED;
          else
            _Flags &= ~SHOW_FAILED;
        }
      }

      public Color FailedColor
      {
        get => _FailedColor;
        set => _FailedColor = value;
      }

      public bool ShowIgnored
      {
        get => _Flags.HasFlag(SHOW_IGNORED);
        set
        {
          if (value)
            _Flags |= SHOW_IGNORED;
          else
            _Flags &= ~SHOW_IGNORED;
        }
      }

      public Color IgnoredColor
      {
        get => _IgnoredColor;
        set => _IgnoredColor = value;
      }

      public bool ShowUnchecked
      {
        get => _Flags.HasFlag(SHOW_UNCHECKED);
        set
        {
          if (value)
            _Flags |= SHOW_UNCHECKED;
          else
            _Flags &= ~SHOW_UNCHECKED;
        }
      }

      public Color UncheckedColor
      {
        get => _UncheckedColor;
        set => _UncheckedColor = value;
      }

      public bool ShowPlausible
      {
        get => _Flags.HasFlag(SHOW_PLAUSIBLE);
        set
        {
          if (value)
            _Flags |= SHOW_PLAUSIBLE;
          else
            _Flags &= ~SHOW_PLAUSIBLE;
        }
      }

      public Color PlausibleColor
      {
        get => _PlausibleColor;
        set => _PlausibleColor = value;
      }

      /// <summary>
      /// Runs once only unless reload is asked for, as when the status settings change: other
      /// calls return at the guard and so do not overwrite colours changed since. The literal
      /// colours set here are then replaced by the ones from OfficeSettings, so the settings
      /// decide what the user sees.
      /// </summary>
      public void Initialize(bool reload = false)
      {
        if (_Initialized && !reload)
          return;

        // NB. These should follow the same logic as ObteTo.Gdm.Statuses but have Excel-specific values.
        //
        _Flags = SHOW_VALID | SHOW_FAILED | SHOW_IGNORED | SHOW_PLAUSIBLE;
        // With no hide bits set, TrueForAll returns true straight after initialization.
        _HideFlags = HIDE_NONE;
        // These go through the property setters into the same backing fields that the
        // OfficeSettings values overwrite below.
        ValidColor = Color.FromArgb(0x00, 0xCC, 0x00);
        UncheckedColor = Color.FromArgb(0xDD, 0xDD, 0xDD);
        FailedColor = Color.FromArgb(0xFF, 0x00, 0x00);
        IgnoredColor = Color.FromArgb(0xFF, 0xCC, 0x66);
        PlausibleColor = Color.FromArgb(0xB9, 0x7A, 0x57);
        // Adds bit 0x01, so _Flags ends as 0x2F; SHOW_UNCHECKED (0x10) is not among them, so
        // ShowUnchecked reads false after Initialize.
        ShowStatuses = true;
        //
        _ValidColor = ColorTranslator.FromWin32(OfficeSettings.ValidColor);
        _FailedColor = ColorTranslator.FromWin32(OfficeSettings.FailedColor);
        _UncheckedColor = ColorTranslator.FromWin32(OfficeSettings.UncheckedColor);
        _PlausibleColor = ColorTranslator.FromWin32(OfficeSettings.PlausibleColor);
        _IgnoredColor = ColorTranslator.FromWin32(OfficeSettings.IgnoredColor);
        // Set last, so if reading a setting throws, the guard stays open and the next call tries
        // again.
        _Initialized = true;
      }

      /// <summary>
      /// Each status has a single bit, so the flags combine with | and are removed with &amp; ~bit.
      /// </summary>
      private const int SHOW_STATUSES = 0x01;
      private const int SHOW_VALID = 0x02;
      private const int SHOW_FAILED = 0x04;
      private const int SHOW_IGNORED = 0x08;
      private const int SHOW_UNCHECKED = 0x10;
      private const int SHOW_PLAUSIBLE = 0x20;

      private const int HIDE_NONE = 0x00;
      private const int HIDE_ALL = 0x3F;

      private int _Flags;
      private int _HideFlags;

      private Color _ValidColor;
      private Color _FailedColor;
      private Color _IgnoredColor;
      private Color _UncheckedColor;
      private Color _PlausibleColor;

      private bool _Initialized;
    } // StatusesInfo

    /// <summary>
    /// One shared instance; the reference is readonly, but its flags and colours change through its
    /// members.
    /// </summary>
    private static readonly StatusesInfo _Statuses = new StatusesInfo();
    private static TaskDialogButton _WrongValueResult = TaskDialogButton.No;
    private static Int32Collection _NumericSeriesIndexes = new Int32Collection();

    /// <summary>
    /// Builds a StringVector from a two-column Excel array, where column 0 holds the row index and
    /// column 1 holds the value. If the first index cell is null the values are taken in sheet
    /// order. Any failure is logged and normeZa keeps its previous StringVector.
    /// </summary>
    static void SetStringVectorData(ref NormeZa normeZa, string range, object[,] excelData)
    {
      // strVector.RangeUri keeps the raw string, while rangeUri is the parsed Vector-kind form
      // used for initialization and index lookup.
      StringVector strVector = new StringVector();
      RangeUri rangeUri = new RangeUri();
      rangeUri.SetKind(RangeKind.Vector);
      rangeUri.SetUri(range);
      strVector.RangeUri = range;
      try
      {
        // A null first index cell selects the sequential mode; any other value makes column 0 be
        // read as explicit positions.
        if (excelData[0, 0] == null)
        {
          // The array has one slot per sheet row, and null values become empty strings. For
          // example, rows with values "a", null and "c" give ["a", "", "c"].
          var strArr = new string[excelData.GetLength(0)];          
          for (int indx = 0; indx < excelData.GetLength(0); indx++)
          {
            if (excelData[indx, 1] != null)
              strArr[indx] = excelData[indx, 1].ToString();
            else
              strArr[indx] = string.Empty;
          }
          strVector.Initialize(rangeUri, strArr);  
        }
        else
        {
          rangeUri.SetUri(range);                   
          // The size comes from the index count of the range, not from the number of rows read.
          // Every slot is pre-filled with an empty string, so positions that no row names stay "".
          strVector.Data = new string[DataHandler.GetIndexes(rangeUri).Count];
          for (int indx = 0; indx < strVector.Data.Length; indx++)
            strVector.Data[indx] = string.Empty;              
          // Load data from current cell range.
          // 
          for (int rowIndex = 0; rowIndex < excelData.GetLength(0); rowIndex++)
          {
            // NB. The vector data keeps row and column indexes starting from 0.
            //
            if (normeZa.IsVector)
            {
              // The column-0 value is used as a zero-based vector position; for example, rows (2,
              // "x") and (0, "y") against four indexes give ["y", "", "x", ""]. When
              // normeZa.IsVector is false, no rows are copied and the vector stays all empty.
              var rowIndexS = (int)excelData[rowIndex, 0];

              // NB. The other data values are DBNull when the Excel cell is empty.
              //
              if (excelData[rowIndex, 1] != null)
                strVector.SetValue(rowIndexS, excelData[rowIndex, 1].ToString());
            }
          } // rowIndex
        }
        // This is the last step in the try block, so the ref argument is replaced only if every
        // earlier step succeeded; an exception leaves the previous StringVector in place.
        normeZa.StringVector = strVector;
      }
      catch (Exception err)
      {
        // Errors are logged and not rethrown, so callers get no sign of failure apart from the
        // unchanged NormeZa.
        Logger.Add(LogLevel.Error, err, "Error while setting data for string vector");
      }
    } // SetStringVectorData

    /// <summary>
    /// Returns the values of indexes in order, or in reverse, leaving out those whose position
    /// appears in skipList.
    /// </summary>
    private static List<int> GetVectorIndexList(ArrayList indexes, RangeUri rangeUri, ArrayList skipList, bool isVertical, bool reverse)
    {
      var intindexes = new List<int>();

      // NB. This is necessary since the "skip list" corresponds to vector
      // indexes, which we don't generally store. The view indexes do represent
      // vector subscripts, but we skip all this and try to deduce from the Excel
      // view what the vector correspondents would be.
      //
      var index = 0;

      // An empty input gives null rather than an empty list, so callers must check for null.
      if (indexes.Count == 0)
        return null;

      // Add all indexes.
      //
      // Optimization (memory allocation)
      //
      if (skipList == null)
        intindexes = new List<int>(indexes.Count);
      else
      {
        // Only the initial capacity of the list depends on these branches; the filtering below is
        // the same either way.
        if (isVertical)
          intindexes = new List<int>(indexes.Count - skipList.Count);
      }
      var end = indexes.Count == 0 ? Convert.ToInt32(rangeUri.End) : indexes.Count;

      try
      {
        // Goes forward from 0 to Count-1, or backward from Count-1 down to 0. For example, indexes
        // [10, 11, 12] with skipList [1] and reverse set give [12, 10].
        for (var i = reverse ? (end - 1) : index; i != end && i >= 0; i = reverse ? i - 1 : i + 1)
        {
          // A non-int element throws here; the catch then returns the values collected up to that
          // point.
          var val = (int)indexes[i];
          // ArrayList.Contains compares with Equals on boxed objects, so skip entries must be
          // boxed ints to match the position i.
          var skip = skipList != null && skipList.Contains(i);

          if (! isVertical)
          {
            if (! skip)
              intindexes.Add(val);
          }
          else
          {
            if (! skip)
              intindexes.Add(val);
          }
        }
      }
      catch (Exception err)
      {
        Logger.Add(LogLevel.Error, err, "Error while getting indexlist for vector data");
      }
      return intindexes;
    }
    
    // Gets the view index list for vector data.
    private static List<int> GetVectorViewIndexes(NormeZas datas, int[] indexes, SkipOption skip, bool reverse)
    {
      // The result holds positions 0 to Length-1, not the values in indexes; the array only sets
      // how many positions are tested.
      var viewindexes = new List<int>(indexes.Length);
      var index = 0;

      try
      {
        switch (skip)
        {
          case SkipOption.All:
            for (; index < indexes.Length; index++)
            {
              var isMissingValue = false;
              
              // The loop stops at the first series with a missing value at this position, so later
              // series are not read.
              foreach (var g in datas)
              {               
                switch (g.BaseType)
                {
                  case BaseType.NumericSeries:
                  case BaseType.NumericVector:
                    // Each vector must have at least indexes.Length entries. An out-of-range read
                    // throws into the catch, which returns the positions kept so far without
                    // reversing them.
                    isMissingValue = g.NumericVector.IsMissing(g.NumericVector[index]);
                    break;

                  case BaseType.String:
                    isMissingValue = g.StringVector.IsMissing(g.StringVector[index]);
                    break;

                  case BaseType.DateTime:
                    isMissingValue = g.DateVector.IsMissing(g.DateVector[index]);
                    break;

                  case BaseType.Boolean:
                    isMissingValue = g.BooleanVector.IsMissing(g.BooleanVector[index]);
                    break;
                }

                // Quit the "foreach" as soon as one of the data series has a missing value.
                if (isMissingValue)
                  break;
              }              

              // Add the index only if ALL series have valid data at the index.
              if (!isMissingValue)
                viewindexes.Add(index);
            }
            break;

          case SkipOption.First:
            // Only the first series decides which positions are kept; an empty datas throws here
            // and gives an empty list.
            var genData = datas[0];
            for (; index < indexes.Length; index++)
            {
              var isMissingValue = false;

              switch (genData.BaseType)
              {
                case BaseType.NumericSeries:
                case BaseType.NumericVector:
                  isMissingValue = genData.NumericVector.IsMissing(genData.NumericVector[index]);
                  break;

                case BaseType.String:
                  isMissingValue = genData.StringVector.IsMissing(genData.StringVector[index]);
                  break;

                case BaseType.DateTime:
                  isMissingValue = genData.DateVector.IsMissing(genData.DateVector[index]);
                  break;

                case BaseType.Boolean:
                  isMissingValue = genData.BooleanVector.IsMissing(genData.BooleanVector[index]);
                  break;

                default:
                  break;
              }

              if (!isMissingValue)
                viewindexes.Add(index);
            }
            break;
          case SkipOption.EmptyRow:
            // The flag array is reused for every position, so a series of a type not listed below
            // keeps its flag from the previous position (false at the start).
            bool[] isTrue = new bool[datas.Count];
            for (; index < indexes.Length; index++)
            {
              // SkipOption.EmptyRow may be used with a vector series, so the
              // following code follows the options for the other data types.
              // 
              for (int j = 0; j < datas.Count; j++)
              {
                switch (datas[j].BaseType)
                {
                  case BaseType.NumericSeries:
                  case BaseType.NumericVector:
                    isTrue[j] = datas[j].NumericVector.IsMissing(datas[j].NumericVector[index]);
                    break;

                  case BaseType.String:
                    isTrue[j] = datas[j].StringVector.IsMissing(datas[j].StringVector[index]);
                    break;

                  case BaseType.DateTime:
                    isTrue[j] = datas[j].DateVector.IsMissing(datas[j].DateVector[index]);
                    break;

                  case BaseType.Boolean:
                    isTrue[j] = datas[j].BooleanVector.IsMissing(datas[j].BooleanVector[index]);
                    break;
                }
              }
              // A position is kept if at least one series has a value there. For example, flags
              // [true, false] keep the position, and [true, true] drop it.
              if (isTrue.Contains(false))
                viewindexes.Add(index);
            }
            break;

          default:
            // With no skip option, every position from 0 to Length-1 is kept.
            for (; index < indexes.Length; index++)
              viewindexes.Add(index);
            break;
        } // switch

        // Reversing happens after filtering, so the filters always test positions in ascending
        // order.
        if (reverse)
          viewindexes.Reverse();
      }
      catch (Exception err)
      {
        Logger.Add(LogLevel.Error, err, "Error while getting viewindexes for vector data");
      }
      return viewindexes;
    }

    private static void BuildVectorRangeUri(ref string rangeUri, int[] indices)
    {
      // Needs a non-empty array; the smaller end value is written first. For example, prefix "abc"
      // with [5, 4, 2] becomes "abc2/5".
      var last = indices[indices.Length - 1];
      var first = indices[0];
      if (last > first)
        rangeUri = string.Format("{0}{1}/{2}", rangeUri, first, last);
      else // Handle Vectors in Descending order.
        rangeUri = string.Format("{0}{1}/{2}", rangeUri, last, first);
    }

    /// <summary>
    /// Class callback handler.
    /// </summary>
    private class CallbackHandler
    {
      /// <summary>
      /// A null name selects the checks for a new region; otherwise it holds the current name,
      /// which the user may keep unchanged.
      /// </summary>
      private readonly string _Name;
      /// <summary>
      /// Anchor cell from which the destination size checks count rows and columns.
      /// </summary>
      private readonly Range _Range;

      /// <summary>
      /// Validates the selected data options when the dialog is confirmed.
      /// </summary>
      /// <param name="sender">Object sender</param>
      /// <param name="e">Event arguments</param>
      public void Data_OnAction(object sender, DialogActionEventArgs e)
      {
        if (e.Action != DialogAction.Ok)
          return;

        var options = MyApp.Manager.SelDataOptions;
        // When editing, a changed name must still pass IsNewRegionName; keeping the trimmed old
        // name skips this check.
        if (_Name != null && ! _Name.Trim().Equals(options.Name) && ! MyApp.ExcelApp.IsNewRegionName(options.Name))
        {
          TaskDialog.Show(ResModule.LoadResString(125), TaskDialogIcon.Warning);
          e.Cancel = true;
          return;
        }

        if (_Name == null && ! MyApp.ExcelApp.IsNewRegionName(options.Name))
        {
          TaskDialog.Show(ResModule.LoadResString(125), TaskDialogIcon.Warning);
          e.Cancel = true;
          return;
        }

        if (_Name == null)
        {
          try
          {
            // An exception from the range lookup, such as for a name that resolves to no range, is
            // swallowed and taken to mean the name is free.
            if (_Range.Worksheet.Range[options.Name, Type.Missing] != null)
            {
              TaskDialog.Show(ResModule.LoadResString(139), TaskDialogIcon.Warning);
              e.Cancel = true;
              return;
            }
          }
          catch (Exception)
          {
          }
        }

        // The name is trimmed first, so leading or trailing blanks pass and only inner spaces or
        // carriage returns are rejected.
        if (options.Name.Trim().Contains(" ") || options.Name.Trim().Contains("\r"))
        {
          TaskDialog.Show(ResModule.LoadResString(130), TaskDialogIcon.Warning);
          e.Cancel = true;
          return;
        }

        // The selected URIs are cloned before loading; a false result keeps the dialog open with a
        // warning.
        e.Cancel = ! MyApp.Manager.LoadNormeZas(MyApp.Manager.SelUris.Clone(),
                                                  MyApp.Manager.SelDataOptions.Type,
                                                  MyApp.Manager.SelDataOptions.Range);
        if (e.Cancel)
        {
          TaskDialog.Show(ResModule.LoadResString(129), TaskDialogIcon.Warning);
          return;
        }

        // Some extra destination test.
        // 
        if (MyApp.Manager.SelNormeZas != null && MyApp.Manager.SelNormeZas.Count > 0)
        {
          // Only the first selected series is used for the size checks.
          var rngUri = new RangeUri(MyApp.Manager.SelNormeZas[0].RangeUri, RangeKind.Series);
          // This frequency ends the checks with the dialog accepted.
          if (rngUri.Frequency == "Q:1")
            return;
          var dates = ((DateTime[])DataHandler.GetIndexes(rngUri).ToArray(typeof(DateTime)));
          int maxCol;
          int maxRow;
          if (options.DisplayMode == DisplayType.Vertical)
          {
            // Destination check vertical.
            // 
            maxRow = _Range.Row + dates.Length + 1;
            e.Cancel = maxRow > _Range.Worksheet.Rows.Count;
            if (e.Cancel)
            {
              TaskDialog.Show(ResModule.LoadResString(149, maxRow, _Range.Worksheet.Rows.Count), TaskDialogIcon.Warning);
              return;
            }
          }
          else if (options.DisplayMode == DisplayType.Horizontal)
          {
            // Destination check horizontal.
            // 
            maxCol = _Range.Column + dates.Length + 1;
            e.Cancel = maxCol > _Range.Worksheet.Columns.Count;
            if (e.Cancel)
            {
              TaskDialog.Show(ResModule.LoadResString(149, maxCol, _Range.Worksheet.Columns.Count), TaskDialogIcon.Warning);
              return;
            }
          }
          else if (options.DisplayMode == DisplayType.IntradayHourly || options.DisplayMode == DisplayType.IntradayHalfHourly)
          {
            // Destination check intraday.
            // 
            RangeUri range = rngUri.Clone();
            // The cloned range uses the default frequency method before the series is fetched
            // again for intraday layout.
            range.FrequencyMethod = FrequencyMethod.Default;

            // This is for destination write formatting using intraday.
            NormeZa genData = MyApp.API.GetNormeZas(new[] { MyApp.Manager.SelNormeZas[0].ModelUri }, range.GetUri().Trim())[0];
            // The fetched series' RangeUri replaces the cloned range only when the lookup returns
            // a series.
            if (genData != null)
              range.SetUri(genData.RangeUri);

            dates = ((DateTime[])DataHandler.GetIndexes(rngUri).ToArray(typeof(DateTime)));
            if (options.DisplayMode == DisplayType.IntradayHalfHourly)
            {
              // Half-hourly data needs 48 columns and hourly data needs 24; the row check below is
              // ORed in, so an overflow in either direction cancels.
              maxCol = _Range.Column + 48 + 1;
              e.Cancel = maxCol > _Range.Worksheet.Columns.Count;
            }
            else
            {
              maxCol = _Range.Column + 24 + 1;
              e.Cancel = maxCol > _Range.Worksheet.Columns.Count;
            }
            maxRow = _Range.Row + dates.Length + 1;
            e.Cancel = e.Cancel || maxRow > _Range.Worksheet.Rows.Count;
            if (e.Cancel)
              TaskDialog.Show(ResModule.LoadResString(149, string.Empty, string.Empty), TaskDialogIcon.Warning);
          }
        }
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="CallbackHandler" /> class.
      /// </summary>
      /// <param name="range">Range</param>
      /// <param name="name">Range name</param>
      public CallbackHandler(Range range, string name = null)
      {
        _Name = name;
        _Range = range;
      }
    } // CallbackHandler
  }
}
