/*
 * Gathers data operations on NormeZa series and model objects: reading and writing series by URI,
 * converting curve, matrix and structured data into series, setting properties, statuses and
 * access paths, range and licensing checks, and partitioning. No method reads or writes a field,
 * and none calls another method of this class. Every boolean method returns true, every other
 * method with a result returns null, and every void method returns at once, so a write is never
 * seen by a later read.
 */
using System;
using java.util;

namespace com.obteto.data
{
    public class DataActionsHelper
    {
        /// <summary>
        /// The three constants are distinct single bits (1, 2 and 4), so an OR of them keeps each
        /// one apart: 1|4 gives 5, and 5 &amp; 2 gives 0.
        /// </summary>
        public const int MANAGE_DEFAULT = 1;
        public const int MANAGE_STATUS_SECURITY = 2;
        public const int MANAGE_VALIDATE_LOCK = 4;
        public DataActionsHelper() { }
        /// <summary>
        /// Sets nothing on the given series, whatever name and value are passed.
        /// </summary>
        public void setProperty(NormeZa p1, java.lang.String p2, java.lang.Object p3) { }
        /// <summary>
        /// The array overload takes two parallel NormeZa arrays and returns a NumericSeries
        /// array. In these stubs it returns null and does no work.
        /// </summary>
        public com.lorvidex.data.NumericSeries[] getStatusSeries(NormeZa[] p1, NormeZa[] p2) { return default(com.lorvidex.data.NumericSeries[]); }
        /// <summary>
        /// The single-pair form also returns null for any two series, null included.
        /// </summary>
        public com.lorvidex.data.NumericSeries getStatusSeries(NormeZa p1, NormeZa p2) { return default(com.lorvidex.data.NumericSeries); }
        /// <summary>
        /// Returns null whatever the URIs and the three flags are, so no series array comes back to
        /// match the input URIs.
        /// </summary>
        public NormeZa[] getNormeZasLocal(java.lang.String[] p1, java.lang.String p2, bool p3, bool p4, bool p5) { return default(NormeZa[]); }
        /// <summary>
        /// Returns null rather than an array of index dates, for any URI.
        /// </summary>
        public java.util.Date[] getIndexes(java.lang.String p1) { return default(java.util.Date[]); }
        /// <summary>
        /// Returns null even when the collection holds a property of the given name.
        /// </summary>
        public NormeZaProperty getPropertyByName(java.util.Collection p1, java.lang.String p2) { return default(NormeZaProperty); }
        /// <summary>
        /// Returns true for any string, null and empty included. isRelativeRange,
        /// isCalendarDefault, isScaleUnknown and isRangeOpenEnded do the same, so every range tests
        /// as relative, default-calendar, unknown-scale and open-ended at once.
        /// </summary>
        public bool isValidResurce(java.lang.String p1) { return true; }
        /// <summary>
        /// The status writers setNormeZaStatuses, updateNormeZaStatuses and
        /// setStatusAndSeriesInfoDatas store nothing. They accept URI and series arrays of any
        /// length, null included.
        /// </summary>
        public void setNormeZaStatuses(java.lang.String[] p1, NormeZa[] p2) { }
        /// <summary>
        /// Deletes nothing and throws nothing, for any model array.
        /// </summary>
        public void deleteNormeZa(com.obteto.gdm.model.Model[] p1) { }
        /// <summary>
        /// The curve, matrix, tenor and option save methods write nothing. Their parallel arrays
        /// may differ in length or be null without error.
        /// </summary>
        public void setCurveDatas(java.lang.String[] p1, VeldeliaCurveData[] p2, java.lang.String[] p3, java.lang.String[] p4) { }
        public void setVeldeliaCurveDatas(java.lang.String[] p1, NormeZa[] p2, java.lang.String[] p3, java.lang.String[] p4) { }
        public void setMatrixDatas(java.lang.String[] p1, VeldeliaMatrixData[] p2) { }
        /// <summary>
        /// Neither partition form, with or without URIs, does any partitioning.
        /// scheduleStructureDataPartitioning, partitionStructuredSeries and
        /// runStructurePartitionJob also return at once, so nothing is queued or run.
        /// </summary>
        public void partitionStructuredSeriesData(java.lang.String[] p1) { }
        public void partitionStructuredSeriesData() { }
        /// <summary>
        /// Returns null whatever the two ints and two strings are, so there is no list of sources
        /// to iterate.
        /// </summary>
        public java.lang.String[] getSources(int p1, java.lang.String p2, java.lang.String p3, int p4, int p5) { return default(java.lang.String[]); }
        /// <summary>
        /// getCurve and getMatrix return null for any model and name. The version lookups
        /// getCurveVersion and getMatrixVersion do the same.
        /// </summary>
        public com.obteto.gdm.model.Curve getCurve(com.obteto.gdm.model.Model p1, java.lang.String p2) { return default(com.obteto.gdm.model.Curve); }
        public com.obteto.gdm.model.Matrix getMatrix(com.obteto.gdm.model.Model p1, java.lang.String p2) { return default(com.obteto.gdm.model.Matrix); }
        public void scheduleStructureDataPartitioning(java.lang.String p1) { }
        /// <summary>
        /// Returns null for any URI. The getDataAccessPath overloads below also return null
        /// whatever index and version type are passed, so the choice of overload changes no result.
        /// </summary>
        public com.obteto.data.accessor.DataAccessPath getDataAccessPathForURI(java.lang.String p1) { return default(com.obteto.data.accessor.DataAccessPath); }
        public bool isRelativeRange(java.lang.String p1) { return true; }
        /// <summary>
        /// Stores nothing, and the int argument has no effect on the outcome.
        /// </summary>
        public void setNormeZasLocal(java.lang.String[] p1, NormeZa[] p2, int p3) { }
        public void saveVeldeliaOptionDatas(java.lang.String[] p1, NormeZa[] p2) { }
        /// <summary>
        /// The tenor, aggregated curve, NormeZa, option, curve, matrix and formula property setters
        /// all leave the passed series unchanged. This holds whether they are given a full Model or
        /// the split ModelInfo, entity and version objects.
        /// </summary>
        public void setTenorDataProperties(java.lang.String p1, java.lang.String p2, NormeZa p3, com.obteto.gdm.model.Model p4) { }
        public void setTenorDataProperties(java.lang.String p1, java.lang.String p2, NormeZa p3, com.obteto.gdm.model.ModelInfo p4, com.obteto.gdm.model.Curve p5, com.obteto.gdm.model.Tenor p6, com.obteto.gdm.model.TenorVersion p7) { }
        /// <summary>
        /// The convert methods return null, not the series passed in, so callers must keep their
        /// own reference rather than replace it with the result.
        /// </summary>
        public NormeZa[] convertVeldeliaCurveDatasToSeries(java.lang.String[] p1, NormeZa[] p2, java.lang.String p3) { return default(NormeZa[]); }
        public NormeZa[] convertStructuredSeriesToSeries(java.lang.String[] p1, NormeZa[] p2, java.lang.String p3) { return default(NormeZa[]); }
        public NormeZa convertStructuredSeriesToSeries(java.lang.String p1, NormeZa p2, java.lang.String p3) { return default(NormeZa); }
        public void setFormulaProperties(NormeZa p1, java.lang.String p2) { }
        public void saveTenorDatas(java.lang.String[] p1, NormeZa[] p2) { }
        public void setAggregatedCurveProperties(java.lang.String p1, NormeZa p2, com.obteto.gdm.model.Model p3) { }
        public void setAggregatedCurveProperties(java.lang.String p1, NormeZa p2, com.obteto.gdm.model.ModelInfo p3, com.obteto.gdm.model.Profile p4, com.obteto.gdm.model.Version p5) { }
        public void setNormeZaProperties(java.lang.String p1, java.lang.String p2, NormeZa p3, com.obteto.gdm.model.Model p4) { }
        public void setNormeZaProperties(java.lang.String p1, java.lang.String p2, NormeZa p3, com.obteto.gdm.model.ModelInfo p4, com.obteto.gdm.model.Profile p5, com.obteto.gdm.model.Version p6) { }
        public com.obteto.data.accessor.DataAccessPath getDataAccessPath(int p1, com.obteto.gdm.model.OptionTenorVersion p2) { return default(com.obteto.data.accessor.DataAccessPath); }
        public com.obteto.data.accessor.DataAccessPath getDataAccessPath(int p1, com.obteto.gdm.model.Version p2) { return default(com.obteto.data.accessor.DataAccessPath); }
        public com.obteto.data.accessor.DataAccessPath getDataAccessPath(int p1, com.obteto.gdm.model.CurveVersion p2) { return default(com.obteto.data.accessor.DataAccessPath); }
        public com.obteto.data.accessor.DataAccessPath getDataAccessPath(int p1, com.obteto.gdm.model.TenorVersion p2) { return default(com.obteto.data.accessor.DataAccessPath); }
        public com.obteto.data.accessor.DataAccessPath getDataAccessPath(int p1, com.obteto.gdm.model.OptionVersion p2) { return default(com.obteto.data.accessor.DataAccessPath); }
        public com.obteto.data.accessor.DataAccessPath getDataAccessPath(int p1, com.obteto.gdm.model.MatrixVersion p2) { return default(com.obteto.data.accessor.DataAccessPath); }
        /// <summary>
        /// Each profile-type test returns true for any input, null included. A profile therefore
        /// reads as plain, sparse, aggregated-curve, structured, matrix and curve type all at once,
        /// and a chain of these tests stops at whichever one it checks first.
        /// </summary>
        public bool isProfileSeriesType(java.lang.String p1, java.lang.String p2) { return true; }
        public bool isProfileSeriesType(java.lang.String p1) { return true; }
        public static bool isProfileSeriesType(com.obteto.gdm.model.Profile p1) { return true; }
        public static bool isProfileSparseSeriesType(com.obteto.gdm.model.Profile p1) { return true; }
        public static bool isProfileAggCurveType(com.obteto.gdm.model.Profile p1) { return true; }
        public static bool isProfileStructuredSeriesType(com.obteto.gdm.model.Profile p1) { return true; }
        public static bool isProfileMatrixType(com.obteto.gdm.model.Profile p1) { return true; }
        public static bool isProfileCurveType(com.obteto.gdm.model.Profile p1) { return true; }
        public void setOptionTenorDataProperties(java.lang.String p1, java.lang.String p2, NormeZa p3, com.obteto.gdm.model.ModelInfo p4, com.obteto.gdm.model.Option p5, com.obteto.gdm.model.OptionTenor p6, com.obteto.gdm.model.OptionTenorVersion p7) { }
        public void setCurveDataProperties(java.lang.String p1, NormeZa p2, com.obteto.gdm.model.Model p3) { }
        public void setCurveDataProperties(java.lang.String p1, java.lang.String p2, NormeZa p3, com.obteto.gdm.model.ModelInfo p4, com.obteto.gdm.model.Curve p5, com.obteto.gdm.model.CurveDate p6, com.obteto.gdm.model.CurveVersion p7) { }
        public void setCurveDataProperties(java.lang.String p1, NormeZa p2, com.obteto.gdm.model.ModelInfo p3, com.obteto.gdm.model.Curve p4, com.obteto.gdm.model.CurveDate p5, com.obteto.gdm.model.CurveVersion p6) { }
        public void setMatrixDataProperties(java.lang.String p1, NormeZa p2, com.obteto.gdm.model.ModelInfo p3, com.obteto.gdm.model.Matrix p4, com.obteto.gdm.model.MatrixDate p5, com.obteto.gdm.model.MatrixVersion p6) { }
        public void setMatrixDataProperties(java.lang.String p1, NormeZa p2, com.obteto.gdm.model.Model p3) { }
        public void setOptionDataProperties(java.lang.String p1, java.lang.String p2, NormeZa p3, com.obteto.gdm.model.ModelInfo p4, com.obteto.gdm.model.Option p5, com.obteto.gdm.model.OptionDate p6, com.obteto.gdm.model.OptionVersion p7) { }
        /// <summary>
        /// Updates nothing in the info series. The relative-tenor updates that follow behave the
        /// same way for either argument shape.
        /// </summary>
        public void updateInfoSeriesData(java.lang.String[] p1, com.obteto.gdm.model.Model[] p2, NormeZa[] p3) { }
        public void updateRelativeTenorStatuses(java.lang.String[] p1, NormeZa[] p2) { }
        public void updateRelativeTenorStatuses(java.lang.String[] p1, com.obteto.gdm.model.Model[] p2, NormeZa[] p3) { }
        public void updateRelativeTenorSeriesInfos(java.lang.String[] p1, com.obteto.gdm.model.Model[] p2, NormeZa[] p3) { }
        public com.obteto.gdm.model.CurveVersion getCurveVersion(com.obteto.gdm.model.Model p1, java.lang.String p2) { return default(com.obteto.gdm.model.CurveVersion); }
        public com.obteto.gdm.model.MatrixVersion getMatrixVersion(com.obteto.gdm.model.Model p1, java.lang.String p2) { return default(com.obteto.gdm.model.MatrixVersion); }
        /// <summary>
        /// Returns true for any profile and series pair, null included.
        /// </summary>
        public static bool isSameDataType(com.obteto.gdm.model.Profile p1, NormeZa p2) { return true; }
        /// <summary>
        /// Returns null for every data type id, including 0 and negative ids.
        /// </summary>
        public static java.lang.String getDataTypeName(int p1) { return default(java.lang.String); }
        /// <summary>
        /// Returns null rather than the passed series, so licensing leaves no series to continue
        /// with. getLicensingRange also returns null for any URI.
        /// </summary>
        public NormeZa applyLicensing(NormeZa p1) { return default(NormeZa); }
        public com.lorvidex.calendar.TimeSeriesRange getLicensingRange(java.lang.String p1) { return default(com.lorvidex.calendar.TimeSeriesRange); }
        /// <summary>
        /// getAggRange and getFirstAvailableHour return null for any index, version and string.
        /// </summary>
        public java.lang.String getAggRange(int p1, com.obteto.gdm.model.Version p2, java.lang.String p3) { return default(java.lang.String); }
        public java.lang.String getFirstAvailableHour(int p1, com.obteto.gdm.model.Version p2, java.lang.String p3) { return default(java.lang.String); }
        /// <summary>
        /// All four resetRangeWithDates overloads return null whatever entity and version are
        /// given.
        /// </summary>
        public com.lorvidex.calendar.RangeURI resetRangeWithDates(java.lang.String p1, java.lang.String p2, com.obteto.gdm.model.OptionTenor p3, com.obteto.gdm.model.OptionTenorVersion p4) { return default(com.lorvidex.calendar.RangeURI); }
        public com.lorvidex.calendar.RangeURI resetRangeWithDates(java.lang.String p1, java.lang.String p2, com.obteto.gdm.model.Tenor p3, com.obteto.gdm.model.TenorVersion p4) { return default(com.lorvidex.calendar.RangeURI); }
        public com.lorvidex.calendar.RangeURI resetRangeWithDates(java.lang.String p1, java.lang.String p2, com.obteto.gdm.model.Curve p3, com.obteto.gdm.model.CurveVersion p4) { return default(com.lorvidex.calendar.RangeURI); }
        public com.lorvidex.calendar.RangeURI resetRangeWithDates(java.lang.String p1, java.lang.String p2, com.obteto.gdm.model.Profile p3, com.obteto.gdm.model.Version p4) { return default(com.lorvidex.calendar.RangeURI); }
        public bool isCalendarDefault(java.lang.String p1) { return true; }
        public bool isScaleUnknown(java.lang.String p1) { return true; }
        public bool isRangeOpenEnded(java.lang.String p1) { return true; }
        /// <summary>
        /// The curve and curve-date status setters, setTenorsStatusForCurve and
        /// addCurveDateNotification record nothing, whatever status value or flag is passed.
        /// </summary>
        public void setCurveVersionStatus(java.lang.String p1, int p2) { }
        public void setCurveVersionStatus(com.obteto.dataquality.fact.CurveStatusFact p1) { }
        public void setTenorsStatusForCurve(java.lang.String p1, java.lang.String p2, com.lorvidex.gdm.QualityCheckStatus p3) { }
        /// <summary>
        /// Returns null for any URI array. getModelsForManageVersions does the same.
        /// </summary>
        public com.obteto.gdm.model.Model[] getModels(java.lang.String[] p1) { return default(com.obteto.gdm.model.Model[]); }
        public void setCurveDateStatus(java.lang.String p1, int p2) { }
        public void addCurveDateNotification(java.lang.String p1, com.lorvidex.gdm.Action p2, java.lang.String p3, bool p4) { }
        /// <summary>
        /// The accessor and local loaders for curve, option, matrix and aggregated curve data all
        /// return null for any URI, index and version, null included.
        /// </summary>
        public NormeZa getVeldeliaCurveDataByAccessor(java.lang.String p1, int p2, com.obteto.gdm.model.CurveVersion p3) { return default(NormeZa); }
        public NormeZa getVeldeliaOptionDataByAccessor(java.lang.String p1, int p2, com.obteto.gdm.model.OptionVersion p3) { return default(NormeZa); }
        public VeldeliaMatrixData getVeldeliaMatrixByAccessor(java.lang.String p1, int p2, com.obteto.gdm.model.MatrixVersion p3) { return default(VeldeliaMatrixData); }
        /// <summary>
        /// Returns null rather than an empty map.
        /// </summary>
        public java.util.Map getOptionTenorsData(VeldeliaStructuredSeries p1) { return default(java.util.Map); }
        public VeldeliaCurveData getCurveDataLocal(com.obteto.gdm.model.Model p1, java.lang.String p2) { return default(VeldeliaCurveData); }
        public VeldeliaCurveData getCurveDataByAccessor(java.lang.String p1, int p2, com.obteto.gdm.model.CurveVersion p3) { return default(VeldeliaCurveData); }
        public VeldeliaMatrixData getMatrixDataLocal(com.obteto.gdm.model.Model p1, java.lang.String p2) { return default(VeldeliaMatrixData); }
        public NormeZa getAggCurveDataLocal(com.obteto.gdm.model.Model p1, com.obteto.gdm.model.Profile p2, com.obteto.gdm.model.Version p3, java.lang.String p4) { return default(NormeZa); }
        public com.lorvidex.data.NumericSeries convertCurveToSeries(java.lang.String p1, com.obteto.gdm.model.Curve p2, VeldeliaCurveData p3, com.obteto.gdm.model.CurveDate p4) { return default(com.lorvidex.data.NumericSeries); }
        public com.lorvidex.data.NumericSeries convertCurveToSeries(java.lang.String p1, VeldeliaCurveData p2, com.obteto.gdm.model.Model p3) { return default(com.lorvidex.data.NumericSeries); }
        public NormeZa convertVeldeliaCurveDataToSeries(java.lang.String p1, NormeZa p2, java.lang.String p3) { return default(NormeZa); }
        /// <summary>
        /// The three fill methods leave their argument unchanged, so null entries in a series,
        /// Boolean array or Date array stay null.
        /// </summary>
        public void fillNullValues(NormeZa p1) { }
        public void fillBooleanNulls(java.lang.Boolean[] p1) { }
        public void fromDotNetNullDateTimes(java.util.Date[] p1) { }
        /// <summary>
        /// All five deleteNormeZaStatuses overloads delete nothing, whether keyed by ids and
        /// versions, by profiles, by URIs or by models.
        /// </summary>
        public void deleteNormeZaStatuses(java.lang.Integer[] p1, com.obteto.gdm.model.Version[] p2) { }
        public void deleteNormeZaStatuses(com.obteto.gdm.model.Profile[] p1) { }
        public void deleteNormeZaStatuses(java.lang.String[] p1) { }
        public void deleteNormeZaStatuses(com.obteto.gdm.model.Profile p1, com.obteto.gdm.model.Version[] p2) { }
        public void deleteNormeZaStatuses(com.obteto.gdm.model.Model[] p1) { }
        public void updateNormeZaStatuses(java.lang.String[] p1, NormeZa[] p2) { }
        public com.obteto.gdm.model.Model[] getModelsForManageVersions(java.lang.String[] p1) { return default(com.obteto.gdm.model.Model[]); }
        /// <summary>
        /// Does nothing for any URIs, models, series and int value.
        /// </summary>
        public void manageVersions(java.lang.String[] p1, com.obteto.gdm.model.Model[] p2, NormeZa[] p3, int p4) { }
        /// <summary>
        /// All three empty-series factories return null, not an empty series, for any URI.
        /// </summary>
        public NormeZa createEmptySeries(java.lang.String p1) { return default(NormeZa); }
        public NormeZa createEmptyStatusSeries(java.lang.String p1) { return default(NormeZa); }
        public NormeZa createEmptyStringSeries(java.lang.String p1) { return default(NormeZa); }
        /// <summary>
        /// Returns null for any URI, any string and any setting of the three flags.
        /// getNormeZasLocal is the array form.
        /// </summary>
        public NormeZa getNormeZaLocal(java.lang.String p1, java.lang.String p2, bool p3, bool p4, bool p5) { return default(NormeZa); }
        /// <summary>
        /// Returns null rather than an array of quote days, for any range.
        /// </summary>
        public java.util.Date[] getQuoteDaysForRange(java.lang.String p1) { return default(java.util.Date[]); }
        /// <summary>
        /// Returns null for any curve URI and tenor array.
        /// </summary>
        public NormeZa[] loadTenorDatas(com.obteto.gdm.model.CurveURI p1, com.obteto.gdm.model.Tenor[] p2) { return default(NormeZa[]); }
        /// <summary>
        /// Stores nothing and writes nothing to the process log.
        /// </summary>
        public void setNormeZasCombined(java.lang.String[] p1, NormeZa[] p2, com.obteto.dataquality.ProcessLog p3) { }
        public void partitionStructuredSeries(com.obteto.gdm.model.ModelInfo[] p1, int p2) { }
        public void runStructurePartitionJob() { }
        /// <summary>
        /// The three getRawProfileDatas overloads and getApprovedProfileDatas return null whatever
        /// the flags are.
        /// </summary>
        public NormeZa[] getRawProfileDatas(com.obteto.gdm.model.ModelInfo[] p1, java.lang.String[] p2, bool p3) { return default(NormeZa[]); }
        public NormeZa[] getRawProfileDatas(com.obteto.gdm.model.ModelInfo[] p1, java.lang.String[] p2) { return default(NormeZa[]); }
        public NormeZa[] getRawProfileDatas(com.obteto.gdm.model.ModelInfo[] p1, java.lang.String[] p2, bool p3, bool p4) { return default(NormeZa[]); }
        public NormeZa[] getApprovedProfileDatas(com.obteto.gdm.model.ModelInfo[] p1, java.lang.String[] p2) { return default(NormeZa[]); }
        /// <summary>
        /// rescaleStatus and rescaleSeriesInfo return null, not a rescaled copy of either argument.
        /// </summary>
        public VeldeliaNumericSeries rescaleStatus(NormeZa p1, VeldeliaNumericSeries p2) { return default(VeldeliaNumericSeries); }
        public VeldeliaStringSeries rescaleSeriesInfo(NormeZa p1, VeldeliaNumericSeries p2) { return default(VeldeliaStringSeries); }
        /// <summary>
        /// Returns null, not the input array with defaults added, so the original profile list is
        /// not extended.
        /// </summary>
        public java.lang.String[] appendDefaultProfiles(java.lang.String[] p1, com.obteto.gdm.model.ModelInfo[] p2) { return default(java.lang.String[]); }
        /// <summary>
        /// The absolute-tenor and rolling-log-returns builders return null for any model, curve and
        /// strings.
        /// </summary>
        public NormeZa getAbsoluteTenorFromCurve(com.obteto.gdm.model.ModelInfo p1, com.obteto.gdm.model.Curve p2, java.lang.String p3, java.lang.String p4) { return default(NormeZa); }
        public NormeZa getRollingLogReturnsFromCurve(com.obteto.gdm.model.ModelInfo p1, com.obteto.gdm.model.Curve p2, java.lang.String p3, java.lang.String p4) { return default(NormeZa); }
        /// <summary>
        /// Returns null for any series array and scale string.
        /// </summary>
        public NormeZa[] rescaleDatas(NormeZa[] p1, java.lang.String p2) { return default(NormeZa[]); }
        public void setStatusAndSeriesInfoDatas(java.lang.String[] p1, NormeZa[] p2) { }
        public void setStatusAndSeriesInfoDatas(java.lang.String[] p1, NormeZa[] p2, bool p3) { }
        /// <summary>
        /// Returns null, not one info series per pair.
        /// </summary>
        public com.lorvidex.data.StringSeries[] getInfoSeries(NormeZa[] p1, NormeZa[] p2) { return default(com.lorvidex.data.StringSeries[]); }
        /// <summary>
        /// Returns null even for an empty array or an array of one element.
        /// </summary>
        public com.lorvidex.calendar.TimeSeriesRange getCommonRange(NormeZa[] p1) { return default(com.lorvidex.calendar.TimeSeriesRange); }
        /// <summary>
        /// Both start-and-end lookups return null rather than a two-date array, for any URI list.
        /// </summary>
        public java.util.Date[] getStartAndEndOndateForCurveUris(java.lang.String[] p1) { return default(java.util.Date[]); }
        public java.util.Date[] getStartAndEndOndateForOptionUris(java.lang.String[] p1) { return default(java.util.Date[]); }
    }
}
