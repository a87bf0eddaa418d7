#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using TenorType = ObteTo.Gdm.Base.TenorType;
using StringComparison = System.StringComparison;
using TimeZone = ObteTo.Gdm.Base.TimeZone;
using FirstDayOfWeek = ObteTo.Gdm.Core.FirstDayOfWeek;
using FirstWeekOfYear = ObteTo.Gdm.Core.FirstWeekOfYear;
using DateInterval = ObteTo.Gdm.Core.DateInterval;

#endregion

namespace ObteTo.DataLibrary
{
  #region DataExtensions

  /// <summary>
  /// Represents the standard extension interface for DataLibrary.
  /// </summary>
  [ComVisible(false)]
  public static class DataExtensions
  {
    #region Enumerator Extensions

    /// <summary>
    /// Returns all identical <see cref="NormeZa"/> objects from the item list based on the most common <see cref="BaseType"/>.
    /// </summary>
    public static IEnumerable<NormeZa> GetIdentical(this IEnumerable<NormeZa> list)
    {
      // The reference type comes from the first item whose BaseType is above zero, not from a
      // count of types. The sparse test must run before the series test because a sparse type also
      // passes IsSeries (HasValidSeries has to exclude it explicitly). Without that order, sparse
      // series would be compared by range instead of by their indexes.
      var items = list.AsArray();
      // An empty list, or one where every BaseType is zero, gives zero, matches no branch and
      // returns an empty array.
      var bt = items.FirstOrDefault(p => p.BaseType > 0)?.BaseType ?? 0;
      if (bt.IsSparse()) return GetIdenticalSparseSeries(items);
      if (bt.IsSeries()) return GetIdenticalSeries(items);
      if (bt.IsVector()) return GetIdenticalVectors(items);
      if (bt.IsCurve()) return GetIdenticalCurves(items);
      if (bt.IsMatrix()) return GetIdenticalMatrices(items);
      if (bt.IsAggregatedCurve()) return GetAggregatedCurves(items);
      // Types outside these families, such as options and structures, never count as identical.
      return new NormeZa[0];
    }

    /// <summary>
    /// Returns all identical <see cref="NormeZa"/> objects from the item list based on the specified <see cref="BaseType"/>.
    /// </summary>
    public static IEnumerable<NormeZa> GetIdentical(this IEnumerable<NormeZa> list, BaseType baseType)
    {
      // The first item with the requested type fixes the reference range and expected size; each
      // later item must match both.
      if (!baseType.IsSeries() && !baseType.IsVector())
      {
        foreach (var item in list.Where(p => p.BaseType == baseType).GetIdentical())
          yield return item;
        yield break;
      }

      RangeUri rng = null;
      var sz = 0;
      foreach (var gd in list.Where(p => p.BaseType == baseType))
      {
        if (rng == null)
        {
          // Only series and vector types reach this point and build a reference range here; other
          // types are compared by the type-based GetIdentical above.
          if (baseType.IsSeries()) rng = new RangeUri(gd.RangeUri, RangeKind.Series);
          else if (baseType.IsVector()) rng = new RangeUri(gd.RangeUri, RangeKind.Vector);
          // The size always comes from the range indexes, even when the range has none;
          // GetIdenticalSeries handles that case differently.
          sz = rng.GetIndexesSize();
        }

        // Equals is used here, while the series and vector variants use IsIdentical.
        if (rng.Equals(gd.RangeUri) && sz == gd.Size)
          yield return gd;
      }

      yield break;
    }

    /// <summary>
    /// Returns all identical <see cref="NormeZa"/> Series objects from the item list.
    /// </summary>
    public static IEnumerable<NormeZa> GetIdenticalSeries(this IEnumerable<NormeZa> list)
    {
      // The reference range and size come from the first series in the list, so input order
      // decides which items are returned.
      RangeUri rng = null;
      var sz = 0;
      foreach (var gd in list.Where(p => p.BaseType.IsSeries()))
      {
        if (rng == null)
        {
          rng = new RangeUri(gd.RangeUri, RangeKind.Series);
          // A range without explicit indexes cannot give a size, so the first item's own Size
          // becomes the one every later item must have.
          sz = rng.HasIndexes ? rng.GetIndexesSize(): gd.Size;
        }
        if (rng.IsIdentical(gd.RangeUri) && sz == gd.Size)
          yield return gd;
      }

      yield break;
    }

    /// <summary>
    /// Returns all <see cref="NormeZa"/> Sparse Series objects from the item list,
    /// where the indexes are identical with the first item.
    /// </summary>
    public static IEnumerable<NormeZa> GetIdenticalSparseSeries(this IEnumerable<NormeZa> list)
    {
      // idx1 holds the reference indexes from the first sparse item that has any; idx2 holds the
      // indexes of the current item.
      DateTime[] idx1 = null;
      DateTime[] idx2 = null;

      // The first sparse item with indexes is always returned and becomes the reference. Sparse
      // items with null indexes are never returned.
      foreach (var gd in list.Where(p => p.BaseType.IsSparse()))
      {
        switch (gd.BaseType)
        {
          case BaseType.SparseNumericSeries:
            {
              idx2 = gd.SparseNumericSeries.Indexes;
              break;
            }
          case BaseType.SparseStringSeries:
            {
              idx2 = gd.SparseStringSeries.Indexes;
              break;
            }
          case BaseType.SparseDateSeries:
            {
              idx2 = gd.SparseDateSeries.Indexes;
              break;
            }
          case BaseType.SparseBooleanSeries:
            {
              idx2 = gd.SparseBooleanSeries.Indexes;
              break;
            }
        }

        if (idx1 == null && idx2 != null)
        {
          idx1 = idx2;
          yield return gd;
        }
        else if (idx1 != null && idx2 != null && idx1.SequenceEqual(idx2))
        {
          yield return gd;
        }
      }

      yield break;
    }

    /// <summary>
    /// Returns all <see cref="NormeZa"/> Sparse Series objects from the item list,
    /// where the indexes are identical with the specified indexes.
    /// </summary>
    public static IEnumerable<NormeZa> GetIdenticalSparseSeries(this IEnumerable<NormeZa> list, DateTime[] indexes)
    {
      // A null or empty indexes argument falls back to comparing against the first sparse item.
      if (indexes?.Length > 0)
      {
        DateTime[] idx = null;

        foreach (var gd in list.Where(p => p.BaseType.IsSparse()))
        {
          switch (gd.BaseType)
          {
            case BaseType.SparseNumericSeries:
              {
                idx = gd.SparseNumericSeries.Indexes;
                break;
              }
            case BaseType.SparseStringSeries:
              {
                idx = gd.SparseStringSeries.Indexes;
                break;
              }
            case BaseType.SparseDateSeries:
              {
                idx = gd.SparseDateSeries.Indexes;
                break;
              }
            case BaseType.SparseBooleanSeries:
              {
                idx = gd.SparseBooleanSeries.Indexes;
                break;
              }
          }

          // Only items whose indexes equal the given array in order and length are returned. Items
          // with null indexes are skipped.
          if (idx != null && indexes.SequenceEqual(idx))
          {
            yield return gd;
          }
        }
      }
      else
      {
        foreach (var gd in list.GetIdenticalSparseSeries())
        {
          yield return gd;
        }
      }

      yield break;
    }

    /// <summary>
    /// Returns all identical <see cref="NormeZa"/> Vector objects from the item list.
    /// </summary>
    public static IEnumerable<NormeZa> GetIdenticalVectors(this IEnumerable<NormeZa> list)
    {
      // The first vector sets the reference range and size, the same way as GetIdenticalSeries.
      RangeUri rng = null;
      var sz = 0;
      foreach (var gd in list.Where(p => p.BaseType.IsVector()))
      {
        if (rng == null)
        {
          rng = new RangeUri(gd.RangeUri, RangeKind.Vector);
          // Without range indexes, the first vector's Size is the size every later vector must
          // have.
          sz = rng.HasIndexes ? rng.GetIndexesSize() : gd.Size;
        }
        if (rng.IsIdentical(gd.RangeUri) && sz == gd.Size)
          yield return gd;
      }

      yield break;
    }

    /// <summary>
    /// Returns all <see cref="NormeZa"/> Curve objects from the item list,
    /// where the dates are identical with the first item.
    /// </summary>
    public static IEnumerable<NormeZa> GetIdenticalCurves(this IEnumerable<NormeZa> list)
    {
      // A default DateTime is treated as missing until the first curve supplies its OnDate; after
      // that, curves with another OnDate are dropped.
      var dt = new DateTime();
      // Only exact BaseType.Curve items are compared here; GetCurves uses IsCurve instead.
      foreach (var gd in list.Where(p => p.BaseType == BaseType.Curve))
      {
        if (dt.IsMissing())
        {
          dt = gd.CurveData.OnDate;
          yield return gd;
        }
        else if (dt.Equals(gd.CurveData.OnDate))
        {
          yield return gd;
        }
      }

      yield break;
    }

    /// <summary>
    /// Returns all <see cref="NormeZa"/> Matrix objects from the item list,
    /// where the dates are identical with the first item.
    /// </summary>
    public static IEnumerable<NormeZa> GetIdenticalMatrices(this IEnumerable<NormeZa> list)
    {
      // The first matrix fixes OnDate, row count and column count; later matrices must match all
      // three.
      var dt = new DateTime();
      var rows = 0;
      var cols = 0;
      foreach (var gd in list.Where(p => p.BaseType.IsMatrix()))
      {
        if (dt.IsMissing())
        {
          dt = gd.MatrixData.OnDate;
          rows = gd.MatrixData.RowCount;
          cols = gd.MatrixData.ColumnCount;
          yield return gd;
        }
        else if (dt.Equals(gd.MatrixData.OnDate) && rows == gd.MatrixData.RowCount && cols == gd.MatrixData.ColumnCount)
        {
          yield return gd;
        }
      }

      yield break;
    }

    /// <summary>
    /// Returns <c>true</c> if all <see cref="NormeZa"/> objects in the <see cref="IEnumerable{NormeZa}"/>
    /// list are identical based on the most common <see cref="BaseType"/>.
    /// </summary>
    public static bool IsIdentical(this IEnumerable<NormeZa> list)
    {
      // Every item must survive the filter for the result to be true. Example: 3 items with 2
      // matching gives 2 != 3, so false.
      try
      {
        var items = list.AsArray();
        // An empty list returns false, not true.
        if (items.Length > 0)
          return items.GetIdentical().Count() == items.Length;
      }
      catch
      {
        // ignored
      }

      // Any exception thrown while comparing also returns false.
      return false;
    }

    /// <summary>
    /// Returns <c>true</c> if all <see cref="NormeZa"/> objects in the <see cref="IEnumerable{NormeZa}"/>
    /// list with the matching <see cref="BaseType"/> are identical based on the specified <see cref="BaseType"/>.
    /// </summary>
    public static bool HasIdentical(this IEnumerable<NormeZa> list, BaseType baseType)
    {
      try
      {
        var items = list.AsArray();
        // The count is compared with the whole list, so one item of another BaseType makes the
        // result false.
        if (items.Length > 0)
          return items.GetIdentical(baseType).Count() == items.Length;
      }
      catch
      {
        // ignored
      }

      return false;
    }

    /// <summary>
    /// Returns <c>true</c> if all <see cref="NormeZa"/> objects in the <see cref="IEnumerable{NormeZa}"/>
    /// list are identical Series based on the first element time series.
    /// </summary>
    public static bool HasIdenticalSeries(this IEnumerable<NormeZa> list)
    {
      try
      {
        var items = list.AsArray();
        // Non-series items are filtered out, so any non-series item makes this false.
        if (items.Length > 0)
          return items.GetIdenticalSeries().Count() == items.Length;
      }
      catch
      {
        // ignored
      }

      return false;
    }

    /// <summary>
    /// Returns <c>true</c> if all <see cref="NormeZa"/> objects in the <see cref="IEnumerable{NormeZa}"/>
    /// list are identical Sparse Series based on the first element time series, including indexes.
    /// </summary>
    public static bool HasIdenticalSparseSeries(this IEnumerable<NormeZa> list)
    {
      try
      {
        var items = list.AsArray();
        // An item with null indexes is not returned, so it makes this false.
        if (items.Length > 0)
          return items.GetIdenticalSparseSeries().Count() == items.Length;
      }
      catch
      {
        // ignored
      }

      return false;
    }

    /// <summary>
    /// Returns <c>true</c> if all <see cref="NormeZa"/> objects in the <see cref="IEnumerable{NormeZa}"/>
    /// list are identical Vectors based on the first element time series.
    /// </summary>
    public static bool HasIdenticalVectors(this IEnumerable<NormeZa> list)
    {
      try
      {
        var items = list.AsArray();
        if (items.Length > 0)
          return items.GetIdenticalVectors().Count() == items.Length;
      }
      catch
      {
        // ignored
      }

      return false;
    }

    /// <summary>
    /// Returns <c>true</c> if one <see cref="NormeZa"/> object with not exceptions in the <see cref="IEnumerable{NormeZa}"/>
    /// list is a valid Curve.
    /// </summary>
    public static bool HasValidCurves(this IEnumerable<NormeZa> list)
    {
      // Items that carry an exception are ignored; one good curve is enough to return true.
      return list.Any(gd => !gd.HasException && gd.BaseType == BaseType.Curve);
    }

    /// <summary>
    /// Returns <c>true</c> if one <see cref="NormeZa"/> object with not exceptions in the <see cref="IEnumerable{NormeZa}"/>
    /// list is a valid Matrix.
    /// </summary>
    public static bool HasValidMatrices(this IEnumerable<NormeZa> list)
    {
      return list.Any(gd => !gd.HasException && gd.BaseType == BaseType.Matrix);
    }

    /// <summary>
    /// Returns <c>true</c> if one <see cref="NormeZa"/> object with not exceptions in the <see cref="IEnumerable{NormeZa}"/>
    /// list is a valid Aggregated Curve.
    /// </summary>
    public static bool HasValidAggregatedCurves(this IEnumerable<NormeZa> list)
    {
      return list.Any(gd => !gd.HasException && gd.BaseType == BaseType.AggregatedCurve);
    }

    /// <summary>
    /// Returns <c>true</c> if one <see cref="NormeZa"/> object with not exceptions in the <see cref="IEnumerable{NormeZa}"/>
    /// list is a valid Sparse Series.
    /// </summary>
    public static bool HasValidSparseSeries(this IEnumerable<NormeZa> list)
    {
      return list.Any(gd => !gd.HasException && gd.BaseType.IsSparse());
    }

    /// <summary>
    /// Returns <c>true</c> if one <see cref="NormeZa"/> object with not exceptions in the <see cref="IEnumerable{NormeZa}"/>
    /// list is a valid Series.
    /// </summary>
    public static bool HasValidSeries(this IEnumerable<NormeZa> list)
    {
      // IsSeries also accepts sparse types, so they are excluded here to keep them apart from
      // HasValidSparseSeries.
      return list.Any(gd => !gd.HasException && gd.BaseType.IsSeries() && !gd.BaseType.IsSparse());
    }

    /// <summary>
    /// Returns <c>true</c> if one <see cref="NormeZa"/> object with not exceptions in the <see cref="IEnumerable{NormeZa}"/>
    /// list is a valid Vector.
    /// </summary>
    public static bool HasValidVectors(this IEnumerable<NormeZa> list)
    {
      return list.Any(gd => !gd.HasException && gd.BaseType.IsVector());
    }

    /// <summary>
    /// Returns <c>true</c> if one <see cref="NormeZa"/> object with not exceptions in the <see cref="IEnumerable{NormeZa}"/>
    /// list has a valid Option BaseType type.
    /// </summary>
    public static bool HasValidOptions(this IEnumerable<NormeZa> list)
    {
      // The comparison is made on the integer values of the two enums.
      return list.Any(gd => !gd.HasException && (int)gd.BaseType == (int)BaseType.Option);
    }

    /// <summary>
    /// Returns <c>true</c> if one <see cref="NormeZa"/> object with not exceptions in the <see cref="IEnumerable{NormeZa}"/>
    /// list has a valid Structure BaseType type.
    /// </summary>
    public static bool HasValidStructures(this IEnumerable<NormeZa> list)
    {
      return list.Any(gd => !gd.HasException && gd.BaseType.IsStructure());
    }

    /// <summary>
    /// Returns the expression for all <see cref="NormeZa"/> objects without exceptions in the
    /// <see cref="IEnumerable{NormeZa}"/> list.
    /// </summary>
    public static BaseTypeAttribute GetValidDataAttributes(this IEnumerable<NormeZa> list)
    {
      // This ORs together the attribute flags of every item without an exception. An empty list,
      // or one where every item has an exception, returns None.
      return list
        .Where(gd => !gd.HasException)
        .Aggregate(BaseTypeAttribute.None, (attribute, gd) => attribute | gd.BaseType.GetAttributes());
    }

    /// <summary>
    /// Returns the expression for all <see cref="NormeZa"/> objects in the
    /// <see cref="IEnumerable{NormeZa}"/> list.
    /// </summary>
    public static BaseTypeAttribute GetDataAttributes(this IEnumerable<NormeZa> list)
    {
      return list.Aggregate(BaseTypeAttribute.None, (attribute, gd) => attribute | gd.BaseType.GetAttributes());
    }

    /// <summary>
    /// Returns all exceptions of  all <see cref="NormeZa"/> objects in the <see cref="IEnumerable{NormeZa}"/> list.
    /// </summary>
    public static IEnumerable<ExceptionEventArgs> GetExceptions(this IEnumerable<NormeZa> list)
    {
      // Only items typed as Exception that also carry one are turned into event args.
      return list
        .Where(gd => gd.BaseType == BaseType.None && gd.HasException)
        .Select(gd => new ExceptionEventArgs(gd.Exception))
        ;
    }

    /// <summary>
    /// Returns all <see cref="NormeZa"/> Series objects in the <see cref="IEnumerable{NormeZa}"/> list.
    /// </summary>
    public static IEnumerable<NormeZa> GetSeries(this IEnumerable<NormeZa> list)
    {
      // This includes sparse series, because IsSparse types also pass IsSeries.
      return list.Where(p => p.BaseType.IsSeries());
    }

    /// <summary>
    /// Returns all <see cref="NormeZa"/> Sparse Series objects in the <see cref="IEnumerable{NormeZa}"/> list.
    /// </summary>
    public static IEnumerable<NormeZa> GetSparseSeries(this IEnumerable<NormeZa> list)
    {
      return list.Where(p => p.BaseType.IsSparse());
    }

    /// <summary>
    /// Returns all <see cref="NormeZa"/> Vector objects in the <see cref="IEnumerable{NormeZa}"/> list.
    /// </summary>
    public static IEnumerable<NormeZa> GetVectors(this IEnumerable<NormeZa> list)
    {
      return list.Where(p => p.BaseType.IsVector());
    }

    /// <summary>
    /// Returns all <see cref="NormeZa"/> Curve objects in the <see cref="IEnumerable{NormeZa}"/> list.
    /// </summary>
    public static IEnumerable<NormeZa> GetCurves(this IEnumerable<NormeZa> list)
    {
      return list.Where(p => p.BaseType.IsCurve());
    }

    /// <summary>
    /// Returns all <see cref="NormeZa"/> Matrix objects in the <see cref="IEnumerable{NormeZa}"/> list.
    /// </summary>
    public static IEnumerable<NormeZa> GetMatrices(this IEnumerable<NormeZa> list)
    {
      return list.Where(p => p.BaseType.IsMatrix());
    }

    /// <summary>
    /// Returns all <see cref="NormeZa"/> Option objects in the <see cref="IEnumerable{NormeZa}"/> list.
    /// </summary>
    public static IEnumerable<NormeZa> GetOptions(this IEnumerable<NormeZa> list)
    {
      return list.Where(p => (int)p.BaseType == (int)BaseType.Option);
    }

    /// <summary>
    /// Returns all <see cref="NormeZa"/> Structure objects in the <see cref="IEnumerable{NormeZa}"/> list.
    /// </summary>
    public static IEnumerable<NormeZa> GetStructures(this IEnumerable<NormeZa> list)
    {
      return list.Where(p => p.BaseType.IsStructure());
    }

    /// <summary>
    /// Returns all <see cref="NormeZa"/> Aggregated Curve objects in the <see cref="IEnumerable{NormeZa}"/> list.
    /// </summary>
    public static IEnumerable<NormeZa> GetAggregatedCurves(this IEnumerable<NormeZa> list)
    {
      return list.Where(p => p.BaseType.IsAggregatedCurve());
    }

    /// <summary>
    /// Returns all <see cref="CurveData"/> objects in the <see cref="IEnumerable{NormeZa}"/> list.
    /// </summary>
    public static IEnumerable<CurveData> GetCurveDatas(this IEnumerable<NormeZa> list)
    {
      // Exact Curve items only, unlike GetCurves, which uses IsCurve.
      return list.Where(p => p.BaseType == BaseType.Curve).Select(p => p.CurveData);
    }

    /// <summary>
    /// Returns all <see cref="MatrixData"/> objects in the <see cref="IEnumerable{NormeZa}"/> list.
    /// </summary>
    public static IEnumerable<MatrixData> GetMatrixDatas(this IEnumerable<NormeZa> list)
    {
      return list.Where(p => p.BaseType == BaseType.Matrix).Select(p => p.MatrixData);
    }

    /// <summary>
    /// Returns all <see cref="AggregatedCurveData"/> objects in the <see cref="IEnumerable{NormeZa}"/> list.
    /// </summary>
    public static IEnumerable<AggregatedCurveData> GetAggregatedCurveDatas(this IEnumerable<NormeZa> list)
    {
      return list.Where(p => p.BaseType.IsAggregatedCurve()).Select(p => p.AggregatedCurveData);
    }

    /// <summary>
    /// Returns all <see cref="NormeZa"/> objects with the specified <paramref name="uris"/> in the
    /// <see cref="IEnumerable{NormeZa}"/> list.
    /// </summary>
    public static IEnumerable<NormeZa> GetNormeZas(this IEnumerable<NormeZa> list, IEnumerable<string> uris)
    {
      // The result follows the order of uris, not the list. Each uri yields the first item whose
      // ModelUri or AliasUri matches it ignoring case. A repeated uri returns the same item again,
      // and a uri with no match is dropped.
      return uris
        .Select(uri => list.FirstOrDefault(p =>
          string.Compare(p.ModelUri, uri, StringComparison.OrdinalIgnoreCase) == 0
          || string.Compare(p.AliasUri, uri, StringComparison.OrdinalIgnoreCase) == 0))
        .Where(gd => gd != null);
    }

    /// <summary>
    /// Return all <see cref="NormeZa"/> objects in the <see cref="IEnumerable{NormeZa}"/> list
    /// that are with the specifies <paramref name="baseType"/>.
    /// </summary>
    public static IEnumerable<NormeZa> GetNormeZas(this IEnumerable<NormeZa> list, BaseType baseType)
    {
      return list.Where(p => p.BaseType == baseType);
    }

    /// <summary>
    /// Return all <see cref="NormeZa"/> objects in the <see cref="IEnumerable{NormeZa}"/> list
    /// that are with the specifies <paramref name="attributes"/>.
    /// </summary>
    public static IEnumerable<NormeZa> GetNormeZas(this IEnumerable<NormeZa> list, BaseTypeAttribute attributes)
    {
      return list.Where(p => p.BaseType.HasAttributes(attributes));
    }

    /// <summary>
    /// Returns all full mode Uris of  all <see cref="NormeZa"/> objects in the
    /// <see cref="IEnumerable{NormeZa}"/> list with the specified <paramref name="baseType"/> .
    /// </summary>
    public static IEnumerable<string> GetUris(this IEnumerable<NormeZa> list, BaseType baseType)
    {
      // hs.Add inside the filter drops repeated ModelUris, ignoring case, and keeps the first
      // occurrence in list order.
      var hs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
      // The type test runs first, so only uris of matching items are added to the set.
      foreach (var gd in list.Where(gd => gd.BaseType == baseType && hs.Add(gd.ModelUri)))
        yield return gd.ModelUri;
    }

    /// <summary>
    /// Returns all full mode Uris of  all <see cref="NormeZa"/> objects in the
    /// <see cref="IEnumerable{NormeZa}"/> list with the specified <paramref name="attributes"/> expression.
    /// </summary>
    public static IEnumerable<string> GetUris(this IEnumerable<NormeZa> list, BaseTypeAttribute attributes)
    {
      var hs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
      // Every requested attribute bit must be present; extra bits on the item are allowed.
      foreach (var gd in list.Where(gd => (gd.BaseType.GetAttributes() & attributes) == attributes && hs.Add(gd.ModelUri)))
        yield return gd.ModelUri;
    }

    /// <summary>
    /// Converts the <see cref="CurveData"/> <see cref="IEnumerable{CurveData}"/> to a <see cref="NormeZas"/> object.
    /// All inner data will be copied.
    /// </summary>
    public static NormeZas ToNormeZas(this IEnumerable<CurveData> list)
    {
      return new NormeZas(list.Select(p => new NormeZa(p)));
    }

    /// <summary>
    /// Returns all <see cref="CurveData"/> objects with the specified Uris.
    /// All inner data will be referenced.
    /// </summary>
    public static IEnumerable<CurveData> GetCurveDatas(this IEnumerable<CurveData> list, IEnumerable<string> uris)
    {
      // Output order follows uris, and the first match wins for each uri.
      return uris
        .Select(uri => list.FirstOrDefault(p => string.Compare(p.ModelUri, uri, StringComparison.OrdinalIgnoreCase) == 0
                                                || string.Compare(p.AliasUri, uri, StringComparison.OrdinalIgnoreCase) == 0))
        .Where(data => data != null)
        ;
    }

    /// <summary>
    /// Converts the <see cref="MatrixData"/> <see cref="IEnumerable{MatrixData}"/> to a <see cref="NormeZas"/> object.
    /// All inner data will be copied.
    /// </summary>
    public static NormeZas ToNormeZas(this IEnumerable<MatrixData> list)
    {
      return new NormeZas(list.Select(p => new NormeZa(p)));
    }

    /// <summary>
    /// Returns all <see cref="MatrixData"/> objects with the specified Uris.
    /// All data will be referenced.
    /// </summary>
    public static IEnumerable<MatrixData> GetMatrixDatas(this IEnumerable<MatrixData> list, IEnumerable<string> uris)
    {
      return uris
        .Select(uri => list.FirstOrDefault(p => string.Compare(p.ModelUri, uri, StringComparison.OrdinalIgnoreCase) == 0
                                                || string.Compare(p.AliasUri, uri, StringComparison.OrdinalIgnoreCase) == 0))
        .Where(data => data != null)
        ;
    }

    /// <summary>
    /// Converts the <see cref="AggregatedCurveData"/> <see cref="IEnumerable{AggregatedCurveData}"/> to a <see cref="NormeZas"/> object.
    /// All inner data will be copied.
    /// </summary>
    public static NormeZas ToNormeZas(this IEnumerable<AggregatedCurveData> list)
    {
      return new NormeZas(list.Select(p => new NormeZa(p)));
    }

    /// <summary>
    /// Returns all <see cref="AggregatedCurveData"/> objects with the specified Uris.
    /// All data will be referenced.
    /// </summary>
    public static IEnumerable<AggregatedCurveData> GetAggregatedCurveDatas(this IEnumerable<AggregatedCurveData> list, IEnumerable<string> uris)
    {
      return uris
        .Select(uri => list.FirstOrDefault(p => string.Compare(p.ModelUri, uri, StringComparison.OrdinalIgnoreCase) == 0
                                                || string.Compare(p.AliasUri, uri, StringComparison.OrdinalIgnoreCase) == 0))
        .Where(data => data != null)
        ;
    }

    #endregion

    #region New Data Extensions

    /// <summary>
    /// Fills the <see cref="MatrixData"/> object with sample values.
    /// </summary>
    public static void FillSampleValues(this MatrixData matrix, int columns, int rows)
    {
      // A zero or negative dimension leaves the matrix untouched.
      if (columns < 1 || rows < 1)
        return;

      // Names are 1-based: 3 columns give C1, C2, C3.
      matrix.ColumnNames = new StringCollection();
      for (var i = 1; i <= columns; i++)
        matrix.ColumnNames.Add("C" + i);

      matrix.RowNames = new StringCollection();
      for (var i = 1; i <= rows; i++)
        matrix.RowNames.Add("R" + i);

      matrix.Values = new NumericVector();

      // Values form one flat vector of columns * rows items; 3 columns and 2 rows give indexes
      // 1..6.
      matrix.Values.FillSampleValues( new RangeUri(1, columns * rows));
    }

    /// <summary>
    /// Fills the <see cref="MatrixData"/> object with sample values.
    /// </summary>
    public static void FillSampleValues(this MatrixData matrix, int columns, int rows, double value)
    {
      if (columns < 1 || rows < 1)
        return;

      matrix.ColumnNames = new StringCollection();
      for (var i = 1; i <= columns; i++)
        matrix.ColumnNames.Add("C" + i);

      matrix.RowNames = new StringCollection();
      for (var i = 1; i <= rows; i++)
        matrix.RowNames.Add("R" + i);

      // The vector is sized from the range here, then every element gets the same value.
      matrix.Values = new NumericVector(new RangeUri(1, columns * rows));

      matrix.Values.Fill(value);
    }

    /// <summary>
    /// Returns the <see cref="Gdm.Base.TenorType"/> for the specified <see cref="CurveDataViewType"/>.
    /// </summary>
    public static TenorType GetTenorType(this CurveDataViewType view)
    {
      // Any view other than Absolutes or Relatives maps to Default, the plain tenors.
      switch (view)
      {
        case CurveDataViewType.Absolutes:
          return TenorType.Absolute;

        case CurveDataViewType.Relatives:
          return TenorType.Relative;
      }

      return TenorType.Default;
    }

    /// <summary>
    /// Creates sequential dates from the <see cref="CurveData.OnDate"/> with increment values
    /// found in the <see cref="CurveData.Daycount"/>.
    /// </summary>
    public static void MakeDateSequence(this IEnumerable<CurveData> curves)
    {
      curves.ForEach(cd => cd.MakeDateSequence());
    }

    /// <summary>
    /// Creates sequential dates from the <see cref="CurveData.OnDate"/> with increment values
    /// found in the <see cref="CurveData.Daycount"/>.
    /// </summary>
    public static void MakeDateSequence(this CurveData curve)
    {
      // A curve without an OnDate or a daycount is left unchanged.
      var dt = curve.OnDate;
      if (dt.IsMissing() || !curve.HasDaycount)
        return;

      // Set an unique date for each item
      var hs = new HashSet<DateTime>();
      var i = 0;
      // Milliseconds from an earlier run are stripped first. Without this, repeated calls would
      // keep shifting dates, and old offsets would block the slots the loop tries to take.
      ResetDateSequence(curve);
      for (; i < curve.Daycount.Size; i++)
      {
        // Daycount values are fractional day offsets from OnDate.
        var dt2 = dt.AddDays(curve.Daycount[i]);
        // A duplicate date is moved forward one millisecond at a time within its own second.
        // Example: offsets 1, 1 give OnDate+1d and OnDate+1d+0.001s.
        if (!hs.Add(dt2))
        {
          // Milliseconds above 999 rolls over
          var dt3 = dt2.ResetMillisecond().AddSeconds(1);
          // The search stops at the next whole second, so at most 999 extra slots are tried. If
          // all are taken, the offset stays duplicated.
          for (dt2 = dt2.AddMilliseconds(1); dt2 < dt3; dt2 = dt2.AddMilliseconds(1))
          {
            if (hs.Add(dt2))
            {
              // The offset is written back as an OLE Automation date difference, which keeps the
              // millisecond as a fraction of a day.
              curve.Daycount.Data[i] = dt2.ToOADate() - dt.ToOADate();
              break;
            }
          }
        }
      }
    }

    /// <summary>
    /// Resets the <see cref="CurveData"/> <see cref="CurveData.Daycount"/> sequential milliseconds.
    /// </summary>
    public static void ResetDateSequence(this IEnumerable<CurveData> curves)
    {
      curves.ForEach(cd => cd.ResetDateSequence());
    }

    /// <summary>
    /// Resets the <see cref="CurveData"/> <see cref="CurveData.Daycount"/> sequential milliseconds.
    /// </summary>
    public static void ResetDateSequence(this CurveData curve)
    {
      var dt = curve.OnDate;
      if (dt.IsMissing() || !curve.HasDaycount)
        return;

      // Offsets whose dates have no millisecond part are left exactly as they are.
      for (var i = 0; i < curve.Daycount.Size; i++)
      {
        var dt2 = dt.AddDays(curve.Daycount[i]);
        if (dt2.Millisecond > 0)
        {
          dt2 = dt2.ResetMillisecond();
          // The new offset is the whole-second date minus OnDate, both as OLE Automation dates.
          curve.Daycount.Data[i] = dt2.ToOADate() - dt.ToOADate();
        }
      }
    }

    /// <summary>
    /// Fills the <see cref="AggregatedCurveData"/> object with sample values.
    /// </summary>
    public static void FillSampleValues(this AggregatedCurveData curve, RangeUri range)
    {
      // Volume
      curve.Volume = new NumericVector();
      // Volume and Price take the size of the range, holding integers 12 to 74.
      curve.Volume.FillSampleValues(range);

      // Price
      curve.Price = new NumericVector();
      curve.Price.FillSampleValues(range);

      // Side: Neutral (0), Bid (1), offer (2)
      curve.Side = new NumericVector();
      // Next(0, 2) has an exclusive upper bound, so Side gets only 0 or 1.
      if (curve.Side.Initialize(range))
        for (var i = 0; i < curve.Side.Size; i++)
          curve.Side[i] = CoreGlobals.Rnd.Next(0, 2);

      // Type: Current (0), None-Market (1), and Market (2)
      curve.Type = new NumericVector();
      // Next(0, 3) gives Type values 0, 1 or 2.
      if (curve.Type.Initialize(range))
        for (var i = 0; i < curve.Type.Size; i++)
          curve.Type[i] = CoreGlobals.Rnd.Next(0, 3);
    }

    /// <summary>
    /// Fills the <see cref="StructuredSeries"/> object with sample values.
    /// </summary>
    public static void FillSampleValues(this StructuredSeries series, int size)
    {
      // Each column is filled on its own with the same size.
      series.Columns.ForEach(cl => cl.FillSampleValues(size));
    }

    /// <summary>
    /// Fills the <see cref="StructuredSeriesColumn"/> object with sample values.
    /// </summary>
    public static void FillSampleValues(this StructuredSeriesColumn column, int size)
    {
      // Index column as date
      if (column.BaseType == BaseType.DateTime && column.ColumnType == StructureColumnType.Index)
      {
        if (column.IndexColumn == null)
          column.IndexColumn = new StructureDateColumn();

        // An index column gets one date per day from size days ago through yesterday. Example:
        // size 3 gives today-3, today-2 and today-1.
        column.IndexColumn.Data = new RangeUri(FrequencyMethod.Daily
          , ScaleMethod.None, DateTime.Today.AddDays(-size), DateTime.Today.AddDays(-1)).GetSeriesIndexes();
        // Index columns return here and never reach the value-column switch.
        return;
      }

      // Value columns
      switch (column.BaseType)
      {
        case BaseType.Numeric:
          if (column.NumericColumn == null)
            column.NumericColumn = new StructureNumericColumn();
          // A numeric column marked as Status gets encoded status values instead of plain numbers.
          if (column.ColumnType == StructureColumnType.Status)
            column.NumericColumn.FillSampleStatuses(size);
          else
            column.NumericColumn.FillSampleValues(size);
          break;
        case BaseType.DateTime:
          if (column.DateColumn == null)
            column.DateColumn = new StructureDateColumn();
          column.DateColumn.FillSampleValues(size);
          break;
        case BaseType.String:
          if (column.StringColumn == null)
            column.StringColumn = new StructureStringColumn();
          column.StringColumn.FillSampleValues(size);
          break;
        case BaseType.Boolean:
          if (column.BooleanColumn == null)
            column.BooleanColumn = new StructureBooleanColumn();
          column.BooleanColumn.FillSampleValues(size);
          break;
      }
    }

    /// <summary>
    /// Fills the <see cref="StructureStringColumn"/> object with sample values.
    /// </summary>
    public static void FillSampleValues(this StructureStringColumn column, int size)
    {
      column.Resize(size);
      for (var i = 0; i < size; i++)
      {
        // Next(1, 7) gives 1 to 6; each is cast to ScaleMethod and stored by its name.
        column[i] = ((ScaleMethod)CoreGlobals.Rnd.Next(1, 7)).ToString();
      }
    }

    /// <summary>
    /// Fills the <see cref="StructureBooleanColumn"/> object with sample values.
    /// </summary>
    public static void FillSampleValues(this StructureBooleanColumn column, int size)
    {
      column.Resize(size);
      for (var i = 0; i < size; i++)
      {
        // Next(1, 50) gives 1 to 49, and even draws become true.
        column[i] = Convert.ToInt32(CoreGlobals.Rnd.Next(1, 50) % 2) == 0;
      }
    }

    /// <summary>
    /// Fills the <see cref="StructureDateColumn"/> object with sample values.
    /// </summary>
    public static void FillSampleValues(this StructureDateColumn column, int size)
    {
      // i is the day span plus one, so offsets cover both ends. Example: size 5 gives i = 6 and
      // offsets 0..5, from today-5 through today.
      var i = Convert.ToInt32(DateAndTime.DateDiff(DateInterval.DayOfYear, DateTime.Today.AddDays(-size), DateTime.Today, FirstDayOfWeek.Monday, FirstWeekOfYear.FirstDay)) + 1;
      // The start date is marked as UTC without shifting the clock value.
      var st = DateTime.SpecifyKind(DateTime.Today.AddDays(-size).Date, DateTimeKind.Utc);
      column.Resize(size);
      for (var j = 0; j < size; j++)
      {
        column[j] = st.AddDays(CoreGlobals.Rnd.Next(i));
      }
    }

    /// <summary>
    /// Fills the <see cref="StructureNumericColumn"/> object with sample values.
    /// </summary>
    public static void FillSampleValues(this StructureNumericColumn column, int size)
    {
      column.Resize(size);
      for (var i = 0; i < size; i++)
      {
        // Values are integers 12 to 74 because the upper bound is exclusive.
        column[i] = CoreGlobals.Rnd.Next(12, 75);
      }
    }

    /// <summary>
    /// Fills the <see cref="StructureNumericColumn"/> object with sample values.
    /// </summary>
    public static void FillSampleStatuses(this StructureNumericColumn column, int size)
    {
      column.Resize(size);
      for (var i = 0; i < size; i++)
      {
        column[i] = GetRandomStatus();
      }
    }

    /// <summary>
    /// Fills the <see cref="SparseStringSeries"/> object with sample values.
    /// </summary>
    public static void FillSampleValues(this SparseStringSeries series, RangeUri range)
    {
      // An empty range leaves the series untouched.
      var dt = range.GetSeriesIndexes();
      if (dt.Length < 1)
        return;

      var la = new List<DateTime>(dt.Length);
      var ld = new List<string>(dt.Length);
      for (var i = 0; i < dt.Length; i++)
      {
        // Next(1, n) % 2 keeps about half of the dates. With a single date, Next(1, 1) returns 1,
        // which is odd, so that date is always kept.
        if (CoreGlobals.Rnd.Next(1, dt.Length) % 2 != 0)
        {
          la.Add(dt[i]);
          ld.Add(((ScaleMethod)CoreGlobals.Rnd.Next(1, 6)).ToString());
        }
      }

      // This guarantees at least one point by falling back to the first range date, so la[0] below
      // cannot fail.
      if (ld.Count == 0)
      {
        la.Add(dt[0]);
        ld.Add(((ScaleMethod)CoreGlobals.Rnd.Next(1, 6)).ToString());
      }

      series.Indexes = la.ToArray();
      series.Data = ld.ToArray();
      // The caller's range object is changed to span only the dates that were kept.
      range.FromDate = la[0];
      range.ToDate = la[la.Count - 1];
      // The narrowed range is merged with that literal before it is turned into the series uri.
      series.RangeUri = range.Merge("range://Q:1/default", RangeMergeOption.All).GetUri();
    }

    /// <summary>
    /// Fills the <see cref="SparseBooleanSeries"/> object with sample values.
    /// </summary>
    public static void FillSampleValues(this SparseBooleanSeries series, RangeUri range)
    {
      var dt = range.GetSeriesIndexes();
      if (dt.Length < 1)
        return;

      var la = new List<DateTime>(dt.Length);
      var ld = new List<bool>(dt.Length);
      for (var i = 0; i < dt.Length; i++)
      {
        // Same selection rule as the string variant: about half of the dates, and never none.
        if (CoreGlobals.Rnd.Next(1, dt.Length) % 2 != 0)
        {
          la.Add(dt[i]);
          ld.Add(Convert.ToInt32(CoreGlobals.Rnd.Next(1, 50) % 2) == 0);
        }
      }

      if (ld.Count == 0)
      {
        la.Add(dt[0]);
        ld.Add(Convert.ToInt32(CoreGlobals.Rnd.Next(1, 50) % 2) == 0);
      }

      series.Indexes = la.ToArray();
      series.Data = ld.ToArray();
      // The passed range is changed to the first and last kept dates.
      range.FromDate = la[0];
      range.ToDate = la[la.Count - 1];
      series.RangeUri = range.Merge("range://Q:1/default", RangeMergeOption.All).GetUri();
    }

    /// <summary>
    /// Fills the <see cref="SparseDateSeries"/> object with sample values.
    /// </summary>
    public static void FillSampleValues(this SparseDateSeries series, RangeUri range)
    {
      var dt = range.GetSeriesIndexes();
      if (dt.Length < 1)
        return;

      // i spans range.FromDate through range.ToDate inclusive, so the value dates fall inside the
      // original range.
      var i = Convert.ToInt32(DateAndTime.DateDiff(DateInterval.DayOfYear, range.FromDate, range.ToDate, FirstDayOfWeek.Monday, FirstWeekOfYear.FirstDay)) + 1;
      var st = DateTime.SpecifyKind(range.FromDate.Date, DateTimeKind.Utc);
      var la = new List<DateTime>(dt.Length);
      var ld = new List<DateTime>(dt.Length);
      for (var j = 0; j < dt.Length; j++)
      {
        if (CoreGlobals.Rnd.Next(1, dt.Length) % 2 != 0)
        {
          la.Add(dt[j]);
          ld.Add(st.AddDays(CoreGlobals.Rnd.Next(i)));
        }
      }

      if (ld.Count == 0)
      {
        la.Add(dt[0]);
        ld.Add(st.AddDays(CoreGlobals.Rnd.Next(i)));
      }

      series.Indexes = la.ToArray();
      series.Data = ld.ToArray();
      // Changing the range only happens after the values are drawn, so the value spread uses the
      // original range.
      range.FromDate = la[0];
      range.ToDate = la[la.Count - 1];
      series.RangeUri = range.Merge("range://Q:1/default", RangeMergeOption.All).GetUri();
    }

    /// <summary>
    /// Fills the <see cref="SparseNumericSeries"/> object with sample values.
    /// </summary>
    public static void FillSampleValues(this SparseNumericSeries series, RangeUri range)
    {
      var dt = range.GetSeriesIndexes();
      if (dt.Length < 1)
        return;

      var la = new List<DateTime>(dt.Length);
      var ld = new List<double>(dt.Length);
      for (var i = 0; i < dt.Length; i++)
      {
        if (CoreGlobals.Rnd.Next(1, dt.Length) % 2 != 0)
        {
          la.Add(dt[i]);
          // Kept points hold integers 12 to 74.
          ld.Add(CoreGlobals.Rnd.Next(12, 75));
        }
      }

      if (ld.Count == 0)
      {
        la.Add(dt[0]);
        ld.Add(CoreGlobals.Rnd.Next(12, 75));
      }

      series.Indexes = la.ToArray();
      series.Data = ld.ToArray();
      range.FromDate = la[0];
      range.ToDate = la[la.Count - 1];
      series.RangeUri = range.Merge("range://Q:1/default", RangeMergeOption.All).GetUri();
    }

    /// <summary>
    /// Fills the <see cref="SparseNumericSeries"/> object with sample statuses.
    /// </summary>
    public static void FillSampleStatuses(this SparseNumericSeries series, RangeUri range)
    {
      var dt = range.GetSeriesIndexes();
      if (dt.Length < 1)
        return;

      var la = new List<DateTime>(dt.Length);
      var ld = new List<double>(dt.Length);
      for (var i = 0; i < dt.Length; i++)
      {
        if (CoreGlobals.Rnd.Next(1, dt.Length) % 2 != 0)
        {
          la.Add(dt[i]);
          // Kept points hold encoded statuses from GetRandomStatus.
          ld.Add(GetRandomStatus());
        }
      }

      if (ld.Count == 0)
      {
        la.Add(dt[0]);
        ld.Add(GetRandomStatus());
      }

      series.Indexes = la.ToArray();
      series.Data = ld.ToArray();
      // As in the other sparse fills, the caller's range ends up trimmed to the kept dates.
      range.FromDate = la[0];
      range.ToDate = la[la.Count - 1];
      series.RangeUri = range.Merge("range://Q:1/default", RangeMergeOption.All).GetUri();
    }

    /// <summary>
    /// Fills the <see cref="StringVector"/> object with sample values.
    /// </summary>
    public static void FillSampleValues(this StringVector vector, RangeUri range)
    {
      // If the range cannot initialize the vector, nothing is filled.
      if (!vector.Initialize(range))
        return;

      for (var i = 0; i < vector.Size; i++)
        vector[i] = ((ScaleMethod)CoreGlobals.Rnd.Next(1, 6)).ToString();
    }

    /// <summary>
    /// Fills the <see cref="BooleanVector"/> object with sample values.
    /// </summary>
    public static void FillSampleValues(this BooleanVector vector, RangeUri range)
    {
      if (!vector.Initialize(range))
        return;

      for (var i = 0; i < vector.Size; i++)
        vector[i] = Convert.ToInt32(CoreGlobals.Rnd.Next(1, 50) % 2) == 0;
    }

    /// <summary>
    /// Fills the <see cref="DateVector"/> object with sample values.
    /// </summary>
    public static void FillSampleValues(this DateVector vector, RangeUri range)
    {
      if (!vector.Initialize(range))
        return;

      // Dates go back from today by 0 to Size-1 days. Example: Size 4 gives today back to today-3.
      var i = vector.Size;
      // DateTime.Now.Date is the local date, marked as UTC without any conversion.
      var st = DateTime.SpecifyKind(DateTime.Now.Date, DateTimeKind.Utc);
      for (var j = 0; j < vector.Size; j++)
      {
        vector[j] = st.AddDays(-CoreGlobals.Rnd.Next(i));
      }
    }

    /// <summary>
    /// Fills the <see cref="NumericVector"/> object with sample values.
    /// </summary>
    public static void FillSampleValues(this NumericVector vector, RangeUri range)
    {
      if (!vector.Initialize(range))
        return;

      for (var i = 0; i < vector.Size; i++)
        vector[i] = CoreGlobals.Rnd.Next(12, 75);
    }

    /// <summary>
    /// Fills the <see cref="NumericVector"/> object with sample status values.
    /// </summary>
    public static void FillSampleStatuses(this NumericVector vector, RangeUri range)
    {
      if (!vector.Initialize(range))
        return;

      for (var i = 0; i < vector.Size; i++)
        vector[i] = GetRandomStatus();
    }

    /// <summary>
    /// Returns a <see cref="Int32Collection"/> representation of the time series range indexes.
    /// </summary>
    public static Int32Collection GetIndexes(this VectorBase vector)
    {
      return new Int32Collection(vector.GetIndexes());
    }

    /// <summary>
    /// Fills the <see cref="StringSeries"/> object with sample values.
    /// </summary>
    public static void FillSampleValues(this StringSeries series, RangeUri range)
    {
      if (!series.Initialize(range))
        return;

      for (var i = 0; i < series.Size; i++)
        series[i] = ((ScaleMethod)CoreGlobals.Rnd.Next(1, 6)).ToString();
    }

    /// <summary>
    /// Fills the <see cref="BooleanSeries"/> object with sample values.
    /// </summary>
    public static void FillSampleValues(this BooleanSeries series, RangeUri range)
    {
      if (!series.Initialize(range))
        return;

      for (var i = 0; i < series.Size; i++)
        series[i] = Convert.ToInt32(CoreGlobals.Rnd.Next(1, 50) % 2) == 0;
    }

    /// <summary>
    /// Fills the <see cref="DateSeries"/> object with sample values.
    /// </summary>
    public static void FillSampleValues(this DateSeries series, RangeUri range)
    {
      if (!series.Initialize(range))
        return;

      // Values fall between FromDate and ToDate inclusive. Example: 1st to 10th gives i = 10 and
      // offsets 0..9.
      var i = Convert.ToInt32(DateAndTime.DateDiff(DateInterval.DayOfYear, range.FromDate, range.ToDate, FirstDayOfWeek.Monday, FirstWeekOfYear.FirstDay)) + 1;
      var st = DateTime.SpecifyKind(range.FromDate.Date, DateTimeKind.Utc);
      for (var j = 0; j < series.Size; j++)
      {
        series[j] = st.AddDays(CoreGlobals.Rnd.Next(i));
      }
    }

    /// <summary>
    /// Fills the <see cref="NumericSeries"/> object with sample values.
    /// </summary>
    public static void FillSampleValues(this NumericSeries series, RangeUri range)
    {
      if (!series.Initialize(range))
        return;

      for (var i = 0; i < series.Size; i++)
        series[i] = CoreGlobals.Rnd.Next(12, 75);
    }

    /// <summary>
    /// Fills the <see cref="NumericSeries"/> object with sample status values.
    /// </summary>
    public static void FillSampleStatuses(this NumericSeries series, RangeUri range)
    {
      // Each point gets a status from GetRandomStatus.
      if (!series.Initialize(range))
        return;

      for (var i = 0; i < series.Size; i++)
        series[i] = GetRandomStatus();
    }

    /// <summary>
    /// This draws a status code and state flags by percentage band.
    /// </summary>
    private static double GetRandomStatus()
    {
      double status = 0;

      // percent runs from 1 to 99. Codes cover 1-9, 11-19, 21-29 and 41-49. Values 10, 20, 30
      // through 40, and 50 through 60 get no state flags and stay 0.
      var percent = CoreGlobals.Rnd.Next(1, 100);
      if (percent > 0 && percent < 10)
        status = (double)StatusCodes.NotProcessed;
      else if (percent > 10 && percent < 20)
        status = (double)StatusCodes.NotReceived;
      else if (percent > 20 && percent < 30)
        status = (double)StatusCodes.MultiSourceError;
      else if (percent > 40 && percent < 50)
        status = (double)StatusCodes.LockedValidation;

      // Set State Mask
      if (percent > 10 && percent < 30)
        status = DataStatuses.SetLockedState(status, true);
      // Only the LockedValidation band 41-49 gets a valid multi-source check state.
      if (percent > 40 && percent < 50)
        status = DataStatuses.SetMultiSourceCheckState(status, DataMultiSourceCheckState.Valid);
      // Draws of 1-9 carry both NotProcessed and the VendorCorrected delivery state.
      if (percent > 0 && percent < 10)
        status = DataStatuses.SetDeliveryState(status, DataDeliveryState.VendorCorrected);
      // Draws of 61-99 have code 0 and carry only the UserCorrected delivery state.
      if (percent > 60)
        status = DataStatuses.SetDeliveryState(status, DataDeliveryState.UserCorrected);

      return status;
    }
    #endregion

    #region GetItems

    /// <summary>
    /// Returns all <see cref="IDataProperties"/> items in the <see cref="IEnumerable{IDataProperties}"/> with the
    /// specified <paramref name="uris"/>.
    /// </summary>
    public static IEnumerable<T> GetItems<T>(this IEnumerable<T> items, IEnumerable<string> uris)
      where T : IDataProperties
    {
      // The order follows items, not uris, and each item is returned at most once even if both of
      // its uris match.
      var hs = new HashSet<string>(uris, StringComparer.OrdinalIgnoreCase);

      return items.Where(item => hs.Contains(item.ModelUri) || hs.Contains(item.AliasUri));
    }

    #endregion

    #region Series Extensions

    /// <summary>
    /// Returns a <see cref="DateCollection"/> representation of the time series range indexes.
    /// </summary>
    public static DateCollection GetIndexes(this SeriesBase series)
    {
      return new DateCollection(series.GetIndexes());
    }

    #endregion

    #region StatusCodes Extensions

    /// <summary>
    /// Gets the <see cref="DataCheckState"/> for the specified status.
    /// </summary>
    public static DataCheckState GetCheckState(this IStatusValues data, int index)
    {
      // The value at index is decoded as a status; no range check is made here.
      return DataStatuses.GetCheckState(data[index]);
    }

    /// <summary>
    /// Sets the <see cref="DataCheckState"/> for the specified status.
    /// </summary>
    public static void SetCheckState(this IStatusValues data, int index, DataCheckState state)
    {
      // Each setter reads the current status, changes one state and writes it back, so the other
      // states in the value are kept.
      data[index] = DataStatuses.SetCheckState(data[index], state);
    }

    /// <summary>
    /// Gets the <see cref="DataActionState"/> for the specified status.
    /// </summary>
    public static DataActionState GetActionState(this IStatusValues data, int index)
    {
      return DataStatuses.GetActionState(data[index]);
    }

    /// <summary>
    /// Sets the <see cref="DataActionState"/> for the specified status.
    /// </summary>
    public static void SetActionState(this IStatusValues data, int index, DataActionState state)
    {
      data[index] = DataStatuses.SetActionState(data[index], state);
    }

    /// <summary>
    /// Gets the <see cref="DataMultiSourceCheckState"/> for the specified status.
    /// </summary>
    public static DataMultiSourceCheckState GetMultiSourceCheckState(this IStatusValues data, int index)
    {
      return DataStatuses.GetMultiSourceCheckState(data[index]);
    }

    /// <summary>
    /// Sets the <see cref="DataMultiSourceCheckState"/> for the specified status.
    /// </summary>
    public static void SetMultiSourceCheckState(this IStatusValues data, int index, DataMultiSourceCheckState state)
    {
      data[index] = DataStatuses.SetMultiSourceCheckState(data[index], state);
    }

    /// <summary>
    /// Gets the <see cref="DataDeliveryState"/> for the specified status.
    /// </summary>
    public static DataDeliveryState GetDeliveryState(this IStatusValues data, int index)
    {
      return DataStatuses.GetDeliveryState(data[index]);
    }

    /// <summary>
    /// Sets the <see cref="DataDeliveryState"/> for the specified status.
    /// </summary>
    public static void SetDeliveryState(this IStatusValues data, int index, DataDeliveryState state)
    {
      data[index] = DataStatuses.SetDeliveryState(data[index], state);
    }

    /// <summary>
    /// Gets the locked state for the specified status.
    /// </summary>
    public static bool GetLockedState(this IStatusValues data, int index)
    {
      return DataStatuses.GetLockedState(data[index]);
    }

    /// <summary>
    /// Sets the locked state for the specified status.
    /// </summary>
    public static void SetLockedState(this IStatusValues data, int index, bool state)
    {
      data[index] = DataStatuses.SetLockedState(data[index], state);
    }

    #endregion

    #region Data Properties

    /// <summary>
    /// Returns true when profile/server TimeZone difference exists.
    /// </summary>
    public static bool IsProfileTimeZoneDiff(this IDataProperties properties)
    {
      // Comparison ignores case. Because GetTimeZone falls back to the server zone, a profile
      // without a TimeZone reports no difference.
      return string.Compare(properties.GetTimeZone(), properties.GetServerTimeZone(), StringComparison.OrdinalIgnoreCase) != 0;
    }

    /// <summary>
    /// Returns true when local/server TimeZone difference exists.
    /// </summary>
    public static bool IsLocalTimeZoneDiff(this IDataProperties properties)
    {
      // If no ServerTimeZone is set, it reads as empty, so any local zone name counts as
      // different.
      return string.Compare(TimeZone.LocalTimeZone, properties.GetServerTimeZone(), StringComparison.OrdinalIgnoreCase) != 0;
    }

    /// <summary>
    /// Gets the Client TimeZone property or ServerTimeZone when non-client.
    /// Query the Data Warehouse to get all existing time zones.
    /// </summary>
    public static string GetTimeZone(this IDataProperties properties)
    {
      return properties.Properties.GetTimeZone();
    }

    /// <summary>
    /// Gets the Client TimeZone property or ServerTimeZone when non-client.
    /// Query the Data Warehouse to get all existing time zones.
    /// </summary>
    public static string GetTimeZone(this DataProperties properties)
    {
      // A missing TimeZone property falls back to ServerTimeZone.
      return properties.GetValue("TimeZone", properties.GetServerTimeZone(), true); // Takes the server timezone if not available
    }

    /// <summary>
    /// Gets the ServerTimeZone property. em America New York
    /// </summary>
    public static string GetServerTimeZone(this IDataProperties properties)
    {
      return properties.Properties.GetServerTimeZone();
    }

    /// <summary>
    /// Gets the ServerTimeZone property. em America New York
    /// </summary>
    public static string GetServerTimeZone(this DataProperties properties)
    {
      // A missing ServerTimeZone gives an empty string.
      return properties.GetValue("ServerTimeZone", string.Empty, true);
    }

    /// <summary>
    /// Returns a data property formatted string. Props is the property item key name. 
    /// </summary>
    /// <param name="format">Format pattern like Source=[Source]; TimeZone=[TimeZone]; ServerTimeZone=[ServerTimeZone];</param>
    public static string ToString(this IDataProperties properties, string format)
    {
      // Bracketed key names in the format are replaced with the matching property values.
      return DataProperties.Format(properties.Properties, format);
    }


    /// <summary>
    /// Returns a data property formatted string. Name is the property item name.
    /// </summary>
    /// <param name="format">Format pattern like Source=[Source]; TimeZone=[TimeZone]; ServerTimeZone=[ServerTimeZone];</param>
    /// <param name="func">Custom process function to evaluate each datum item.</param>
    public static string ToString(this IDataProperties properties, string format, Func<DataProperty, Dictionary<string, string>, string> func)
    {
      // func computes the replacement for each property in place of the default formatting.
      return DataProperties.Format(properties.Properties, format, func);
    }
    #endregion
  }
  #endregion
}
