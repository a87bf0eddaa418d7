/*
 * Declares the members for a single curve made of Tenors, Daycount, Values and Sources vectors
 * plus Absolutes and Relatives label vectors, each with a Has flag. Points can be reached by date
 * through GetValue, SetValue, GetSource, SetSource and IndexOf, or by tenor label through the
 * Tenor methods, which take a TenorType. AsMatrix, GetTenors and GetDates provide other views of
 * the data. Model, currency, unit, OnDate and permission metadata come alongside XML/JSON
 * conversion and copying.
 */
namespace ObteTo.DataLibrary
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using ObteTo.Gdm.Base;

    //
    // _CurveData
    //
    [CLSCompliant(false)]
    [Guid("5825DA38-3F1E-40FA-BDD9-3A981BD15830")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _CurveData
    {
        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        CurveData Clone();

        void CopyFrom(CurveData curveData);

        void CopyTo(CurveData curveData);

        /// <summary>
        /// Called with no arguments, this uses the Dates view and the Default tenor sort order.
        /// </summary>
        MatrixData AsMatrix(CurveDataViewType view = CurveDataViewType.Dates, TenorSortOrder sortOrder = TenorSortOrder.Default);

        /// <summary>
        /// Unlike the tenor lookup methods, type has no default here, so the caller must name the
        /// label set to list.
        /// </summary>
        string[] GetTenors(TenorType type, TenorSortOrder sortOrder = TenorSortOrder.Default);

        DateTime[] GetDates();

        void InitializeAbsolutes();

        void InitializeRelatives();

        int IndexOf(DateTime index);

        /// <summary>
        /// Tenor lookups default to TenorType.Default (plain, then absolute, then relative labels) unless another type is passed.
        /// </summary>
        int IndexOfTenor(string tenor, TenorType type = TenorType.Default);

        void Append(string tenor, double value);

        /// <summary>
        /// Tenors and values arrive as two separate arrays, both by ref, so the caller must pass
        /// assignable variables for each.
        /// </summary>
        void AppendRange(ref string[] tenors, ref double[] values);

        double GetTenorValue(string tenor, TenorType type = TenorType.Default);

        /// <summary>
        /// The setters, whether by tenor or by date, return a bool, while the getters return the
        /// value or source directly.
        /// </summary>
        bool SetTenorValue(string tenor, double value, TenorType type = TenorType.Default);

        double GetValue(DateTime index);

        bool SetValue(DateTime index, double value);

        string GetSource(DateTime index);

        bool SetSource(DateTime index, string source);

        string GetTenorSource(string tenor, TenorType type = TenorType.Default);

        bool SetTenorSource(string tenor, string source, TenorType type = TenorType.Default);

        BaseType BaseType { get; }

        DataResultType ResultType { get; }

        AccessorType AccessorType { get; }

        Permission Permission { get; }

        string PermissionText { get; }

        bool ReadOnly { get; }

        string ModelUri { get; }

        string AliasUri { get; }

        string ModelName { get; }

        string ModelDescription { get; }

        string CurrencyProvider { get; }

        string Currency { get; }

        string Unit { get; }

        string TimeZone { get; }

        string ServerTimeZone { get; }

        string DisplayName { get; }

        DateTime OnDate { get; }

        DataProperties Properties { get; set; }

        StringVector Tenors { get; set; }

        NumericVector Daycount { get; set; }

        NumericVector Values { get; set; }

        StringVector Sources { get; set; }

        /// <summary>
        /// Absolutes and Relatives have getters only, so unlike Tenors they cannot be replaced by
        /// assignment through this interface.
        /// </summary>
        StringVector Absolutes { get; }

        StringVector Relatives { get; }

        int Size { get; }

        bool HasTenors { get; }

        bool HasDaycount { get; }

        bool HasValues { get; }

        bool HasSources { get; }

        bool HasAbsolutes { get; }

        bool HasRelatives { get; }

        bool HasProperties { get; }

        bool HasData { get; }

        object Tag { get; set; }

        bool HasPermission(Permission permission);

        bool IsComparable(CurveData curve);

        bool SequenceEquals(CurveData curve);

    }
}
