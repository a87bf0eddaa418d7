/*
 * Converts between NormeZa holders, Veldelia wire types and typed series, vectors, curves,
 * matrices, structured series and properties, all through static overloads. The overloads are
 * chosen at compile time by the declared argument type. A round trip such as
 * getNumericSeries(getNormeZa(series)) therefore ends in null at its first step. No method reads
 * or keeps state, so call order does not matter.
 */
namespace com.obteto.data
{
    using System;
    using com.lorvidex.calendar;
    using com.lorvidex.data;
    using String = java.lang.String;
    
    /// <summary>
    /// Static converters between NormeZa holders and typed series, vectors, curves, matrices and
    /// structured series. Every body here does nothing: methods with a result return null, or 1
    /// where the result is an int.
    /// </summary>
    public class NormeZaHelper
    {
        /// <summary>
        /// The array overload gives null rather than an array of matching length, so its count
        /// cannot be compared with datas.Length.
        /// </summary>
        public static NumericSeries[] getNumericSeries(NormeZa[] datas)
        {
            return null;
        }

        public static NumericSeries getNumericSeries(NormeZa data)
        {
            return null;
        }

        /// <summary>
        /// The many getNormeZa overloads differ only in parameter type. A call with a bare null
        /// literal matches several of them, so the compiler rejects it as ambiguous; a cast picks
        /// one.
        /// </summary>
        public static NormeZa[] getNormeZa(NumericSeries[] data)
        {
            return null;
        }

        public static NormeZa getNormeZa(NumericSeries data)
        {
            return null;
        }

        /// <summary>
        /// StructuredSeries has only this single-value overload here, with no array form next to
        /// it.
        /// </summary>
        public static NormeZa getNormeZa(StructuredSeries data)
        {
            return null;
        }

        /// <summary>
        /// This overload and getNormeZa(SparseStringSeries[]) name their parameter genericData,
        /// while the other array overloads use data or datas. Names do not affect overload choice.
        /// </summary>
        public static NormeZa[] getNormeZa(StringSeries[] genericData)
        {
            return null;
        }

        public static NormeZa getNormeZa(StringSeries data)
        {
            return null;
        }

        public static NormeZa[] getNormeZa(BooleanSeries[] data)
        {
            return null;
        }

        public static NormeZa getNormeZa(BooleanSeries data)
        {
            return null;
        }

        public static NormeZa[] getNormeZa(DateSeries[] data)
        {
            return null;
        }

        public static NormeZa getNormeZa(DateSeries data)
        {
            return null;
        }

        public static NormeZa getNormeZa(SparseNumericSeries data)
        {
            return null;
        }

        public static NormeZa getNormeZa(MatrixData data)
        {
            return null;
        }

        public static NormeZa[] getNormeZa(SparseStringSeries[] genericData)
        {
            return null;
        }

        /// <summary>
        /// Paired with the CurveData[] overload further down. Both return null.
        /// </summary>
        public static NormeZa getNormeZa(CurveData data)
        {
            return null;
        }

        public static NormeZa[] getNormeZa(SparseBooleanSeries[] data)
        {
            return null;
        }

        public static NormeZa getNormeZa(SparseBooleanSeries data)
        {
            return null;
        }

        public static NormeZa[] getNormeZa(SparseDateSeries[] data)
        {
            return null;
        }

        public static NormeZa getNormeZa(SparseDateSeries data)
        {
            return null;
        }

        public static NormeZa[] getNormeZa(NumericVector[] datas)
        {
            return null;
        }

        public static NormeZa getNormeZa(NumericVector data)
        {
            return null;
        }

        public static NormeZa[] getNormeZa(StringVector[] datas)
        {
            return null;
        }

        public static NormeZa getNormeZa(StringVector data)
        {
            return null;
        }

        public static NormeZa[] getNormeZa(BooleanVector[] datas)
        {
            return null;
        }

        public static NormeZa getNormeZa(BooleanVector data)
        {
            return null;
        }

        public static NormeZa[] getNormeZa(DateVector[] datas)
        {
            return null;
        }

        public static NormeZa getNormeZa(DateVector data)
        {
            return null;
        }

        public static NormeZa[] getNormeZa(CurveData[] datas)
        {
            return null;
        }

        public static NormeZa getNormeZa(SparseStringSeries data)
        {
            return null;
        }

        /// <summary>
        /// Returns null, the same as the array overload that follows.
        /// </summary>
        public static StringSeries getStringSeries(NormeZa data)
        {
            return null;
        }

        public static StringSeries[] getStringSeries(NormeZa[] datas)
        {
            return null;
        }

        public static BooleanSeries[] getBooleanSeries(NormeZa[] datas)
        {
            return null;
        }

        public static BooleanSeries getBooleanSeries(NormeZa data)
        {
            return null;
        }

        public static DateSeries getDateSeries(NormeZa data)
        {
            return null;
        }

        public static DateSeries[] getDateSeries(NormeZa[] datas)
        {
            return null;
        }

        public static SparseNumericSeries getSparseNumericSeries(NormeZa data)
        {
            return null;
        }

        public static SparseStringSeries getSparseStringSeries(NormeZa data)
        {
            return null;
        }

        public static SparseBooleanSeries getSparseBooleanSeries(NormeZa data)
        {
            return null;
        }

        public static SparseDateSeries getSparseDateSeries(NormeZa data)
        {
            return null;
        }

        /// <summary>
        /// Status series come back typed as NumericSeries, the same type getNumericSeries returns.
        /// Only the method name tells a status result from a value result.
        /// </summary>
        public static NumericSeries[] getStatusSeries(NormeZa[] datas)
        {
            return null;
        }

        public static NumericSeries getStatusSeries(NormeZa data)
        {
            return null;
        }

        /// <summary>
        /// Takes a NormeZa and gives back a StringSeries, the same result type as
        /// getStringSeries. Only the method name tells the two apart.
        /// </summary>
        public static StringSeries getSeriesInfo(NormeZa info)
        {
            return null;
        }

        /// <summary>
        /// The NormeZa and VeldeliaNumericVector overloads give the same result type. Both return
        /// null.
        /// </summary>
        public static NumericVector getNumericVector(NormeZa genericData)
        {
            return null;
        }

        /// <summary>
        /// The Veldelia-vector overloads sit next to the NormeZa ones. Which one binds depends on
        /// the declared type of the argument, not on its runtime type.
        /// </summary>
        public static NumericVector getNumericVector(VeldeliaNumericVector genericData)
        {
            return null;
        }

        public static StringVector getStringVector(NormeZa genericData)
        {
            return null;
        }

        public static StringVector getStringVector(VeldeliaStringVector genericData)
        {
            return null;
        }

        public static BooleanVector getBooleanVector(VeldeliaBooleanVector genericData)
        {
            return null;
        }

        public static BooleanVector getBooleanVector(NormeZa data)
        {
            return null;
        }

        public static DateVector getDateVector(VeldeliaDateVector genericData)
        {
            return null;
        }

        public static DateVector getDateVector(NormeZa data)
        {
            return null;
        }

        /// <summary>
        /// Converts from VeldeliaCurveData. The reverse, getVeldeliaCurveData, appears further
        /// down, and the pair round-trips to null.
        /// </summary>
        public static CurveData getCurveData(VeldeliaCurveData genericData)
        {
            return null;
        }

        public static MatrixData getMatrixData(VeldeliaMatrixData genericData)
        {
            return null;
        }

        /// <summary>
        /// The StructuredSeries result is null from both this overload and the NormeZa one below.
        /// </summary>
        public static StructuredSeries getStructuredSeries(VeldeliaStructuredSeries genericData)
        {
            return null;
        }

        public static StructuredSeries getStructuredSeries(NormeZa data)
        {
            return null;
        }

        /// <summary>
        /// Each getVeldelia converter in this group takes exactly one typed value and gives back
        /// null, whatever the input.
        /// </summary>
        public static VeldeliaNumericSeries getVeldeliaNumericSeries(NumericSeries data)
        {
            return null;
        }

        public static VeldeliaStringSeries getVeldeliaStringSeries(StringSeries data)
        {
            return null;
        }

        public static VeldeliaBooleanSeries getVeldeliaBooleanSeries(BooleanSeries data)
        {
            return null;
        }

        public static VeldeliaDateSeries getVeldeliaDateSeries(DateSeries data)
        {
            return null;
        }

        public static VeldeliaSparseNumericSeries getVeldeliaSparseNumericSeries(SparseNumericSeries data)
        {
            return null;
        }

        public static VeldeliaSparseStringSeries getVeldeliaSparseStringSeries(SparseStringSeries data)
        {
            return null;
        }

        public static VeldeliaSparseBooleanSeries getVeldeliaSparseBooleanSeries(SparseBooleanSeries data)
        {
            return null;
        }

        public static VeldeliaSparseDateSeries getVeldeliaSparseDateSeries(SparseDateSeries data)
        {
            return null;
        }

        public static VeldeliaNumericVector getVeldeliaNumericVector(NumericVector data)
        {
            return null;
        }

        public static VeldeliaStringVector getVeldeliaStringVector(StringVector data)
        {
            return null;
        }

        public static VeldeliaBooleanVector getVeldeliaBooleanVector(BooleanVector data)
        {
            return null;
        }

        public static VeldeliaDateVector getVeldeliaDateVector(DateVector data)
        {
            return null;
        }

        /// <summary>
        /// Maps an int type code to a DataType. getVeldeliaStructuredSeriesDataType goes the other
        /// way, so the two codes must stay in step.
        /// </summary>
        public static DataType getStructuredSeriesDataType(int type)
        {
            // Returns null for every code. getVeldeliaStructuredSeriesDataType returns 1 for every
            // DataType, so the round trip DataType, then 1, then null loses the value.
            return null;
        }

        /// <summary>
        /// Returns a NormeZa rather than void, so callers should use the returned reference
        /// rather than assume the argument was filled in place.
        /// </summary>
        public static NormeZa fillData(NormeZa genericData, RangeURI range)
        {
            return null;
        }        

        /// <summary>
        /// Both setNormeZa overloads return void, so any effect is on the genericData argument.
        /// There is no result to check.
        /// </summary>
        public static void setNormeZa(NormeZa genericData, DataVector dataVector)
        {
        }

        /// <summary>
        /// Neither field of genericData is changed here. The TimeSeries argument is ignored just as
        /// the DataVector one is.
        /// </summary>
        public static void setNormeZa(NormeZa genericData, TimeSeries dataSeries)
        {
        }

        /// <summary>
        /// Returns null rather than an array of the same length as properties, including for an
        /// empty array.
        /// </summary>
        public static NormeZaProperty[] getNormeZaProperties(DataProperty[] properties)
        {
            return null;
        }
        
        /// <summary>
        /// The range derived from the series is null, so code that passes it to fillData passes a
        /// null RangeURI.
        /// </summary>
        public static RangeURI getStructuredSeriesRange(StructuredSeries dataStructuredSeries)
        {
            return null;
        }

        /// <summary>
        /// Takes a NumericSeries of statuses and gives a NormeZa. The sparse form,
        /// getVeldeliaSparseDataStatus, does the same for a SparseNumericSeries, and both give
        /// null.
        /// </summary>
        public static NormeZa getNormeZaStatus(NumericSeries statusSeries)
        {
            return null;
        }

        public static NormeZa getVeldeliaSparseDataStatus(SparseNumericSeries statusSeries)
        {
            return null;
        }

        /// <summary>
        /// Gives null, not the input array, so a caller that reassigns statusSeries from the result
        /// loses its data.
        /// </summary>
        public static NormeZa[] convertStatusAsNumericSeries(NormeZa[] statusSeries)
        {
            return null;
        }

        /// <summary>
        /// The reverse of convertStatusAsNumericSeries, also null. Applying one after the other
        /// gives null, not the original array.
        /// </summary>
        public static NormeZa[] convertNumericAsStatusSeries(NormeZa[] statusSeries)
        {
            return null;
        }

        /// <summary>
        /// getNormeZaProperty and getDataProperty map in opposite directions. Both return null, so
        /// a round trip yields null.
        /// </summary>
        public static NormeZaProperty getNormeZaProperty(DataProperty property)
        {
            return null;
        }

        public static DataProperty getDataProperty(NormeZaProperty property)
        {
            return null;
        }

        public static DataProperty[] getDataProperties(NormeZaProperty[] properties)
        {
            return null;
        }

        /// <summary>
        /// Returns without throwing for any input, null included, so a caller's validation step
        /// never fails here.
        /// </summary>
        public static void validateNormeZa(NormeZa genericData)
        {
        }

        public static VeldeliaCurveData getVeldeliaCurveData(CurveData curveData)
        {
            return null;
        }

        public static VeldeliaMatrixData getVeldeliaMatrixData(MatrixData matrixData)
        {
            return null;
        }

        /// <summary>
        /// Takes the whole MatrixData rather than a vector, and returns null.
        /// </summary>
        public static VeldeliaNumericVector getVeldeliaMatrixNumericVector(MatrixData matrixData)
        {
            return null;
        }

        /// <summary>
        /// Only the result is meant to carry the merged data. The body changes none of its three
        /// arguments and returns null, so combinedData keeps whatever it held.
        /// </summary>
        public static NormeZa copyUser(NormeZa userData, NormeZa vendorData, NormeZa combinedData)
        {
            return null;
        }

        /// <summary>
        /// Takes no combined argument, unlike copyUser. The result is null, and userData and
        /// vendorData are left as they were.
        /// </summary>
        public static NormeZa copyVendor(NormeZa userData, NormeZa vendorData)
        {
            return null;
        }

        public static VeldeliaStructuredSeries getVeldeliaStructuredSeries(StructuredSeries series)
        {
            return null;
        }

        /// <summary>
        /// Method names in this group are kept as declared. Callers must spell them the same way.
        /// </summary>
        public static VeldeliaStructureDefinition getVeldeliaStruturedSeriesDefinition(StructuredSeriesDefinition dataDefinition)
        {
            return null;
        }

        /// <summary>
        /// An empty, null or full column array all give null.
        /// </summary>
        public static VeldeliaStructuredSeriesColumn[] getVeldeliaStructuredSeriesColumns(StructuredSeriesColumn[] dataColumns)
        {
            return null;
        }

        public static VeldeliaStructureColumnDefinition getVeldeliaStructuredSeriesColumnDef(StructuredSeriesColumnDefinition dataColumnDef)
        {
            return null;
        }

        public static VeldeliaStructureDateColumn getVeldeliaStructuredDateColumn(StructuredDateColumn dataColumn)
        {
            return null;
        }

        public static VeldeliaStructureStringColumn getVeldeliaStructuredStringColumn(StructuredStringColumn dataColumn)
        {
            return null;
        }

        public static VeldeliaStructureBooleanColumn getVeldeliaStructuredBooleanColumn(StructuredBooleanColumn dataColumn)
        {
            return null;
        }

        public static VeldeliaStructureNumericColumn getVeldeliaStructuredNumericColumn(StructuredNumericColumn dataColumn)
        {
            return null;
        }

        /// <summary>
        /// The lookup by name returns null for any name, so callers cannot tell a missing column
        /// from a present one.
        /// </summary>
        public static VeldeliaStructureColumnDefinition getVeldeliaStructuredSeriesColumnDefByName(VeldeliaStructureDefinition dataDefinition, String name)
        {
            return null;
        }

        /// <summary>
        /// Has the same parameters as getStructuredSeriesColumnDefinition but gives the Veldelia
        /// type. Both return null, whatever the type or index.
        /// </summary>
        public static VeldeliaStructureColumnDefinition getVeldeliaStructuredSeriesColumnDefinition(String name, int type, int index)
        {
            return null;
        }

        /// <summary>
        /// Returns null rather than a sorted copy or the input array. A caller that needs the
        /// original order must keep its own reference.
        /// </summary>
        public static VeldeliaStructuredSeriesColumn[] sortStructuredColumnsByIndex(VeldeliaStructuredSeriesColumn[] genericColumns)
        {   
            return null;
        }

        public static StructuredSeriesDefinition getStruturedSeriesDefinition(VeldeliaStructureDefinition genericDefinition)
        {
            return null;
        }

        public static StructuredSeriesColumn[] getStructuredSeriesColumns(VeldeliaStructureDefinition dataDefinition, VeldeliaStructuredSeriesColumn[] dataColumns)
        {
            return null;
        }

        public static StructuredSeriesColumnDefinition getStructuredSeriesColumnDef(VeldeliaStructureColumnDefinition dataColumnDef)
        {
            return null;
        }

        /// <summary>
        /// Needs the definition next to the column. Its result is null for any pair.
        /// </summary>
        public static StructuredSeriesColumn getStructuredSeriesColumn(VeldeliaStructureDefinition dataDefinition, VeldeliaStructuredSeriesColumn dataColumn)
        {
            return null;
        }

        /// <summary>
        /// dataCount is not read, so 0 or a negative count raises no error and the result is null.
        /// </summary>
        public static StructuredSeriesColumn getEmptyStructuredSeriesColumn(StructuredSeriesDefinition dataDefinition, String columnName, int dataCount)
        {
            return null;
        }

        public static StructuredSeriesColumnDefinition getStructuredSeriesColumnDefinition(String name, int type, int index)
        {
            return null;
        }

        public static StructuredSeriesColumnDefinition getStructuredSeriesColumnDefByName(StructuredSeriesDefinition dataDefinition, String name)
        {
            return null;
        }

        /// <summary>
        /// Returns 1 for every DataType, null included, so distinct types cannot be told apart by
        /// this code.
        /// </summary>
        public static int getVeldeliaStructuredSeriesDataType(DataType datatype)
        {
            return 1;
        }

        /// <summary>
        /// Returns 1 even for a null column. A loop bounded by this length runs exactly once.
        /// </summary>
        public static int getColumnDataLength(StructuredSeriesColumn dataColumn)
        {
            return 1;
        }
    }
}
