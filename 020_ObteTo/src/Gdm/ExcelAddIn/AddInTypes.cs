using System;

namespace ObteTo.Gdm.ExcelAddIn
{
	// The add-in's own option types, written from their callers (no folder declared them).

	/// <summary>What a refresh reads; stored as an int in the workbook ("GdmDataKind"), in the order of frmRefresh's choices.</summary>
	public enum RefreshDataKind
	{
		Data = 0,
		Properties = 1,
		Formulas = 2,
		RiskReport = 3
	}

	/// <summary>What ExcelHandler looks for in a region and what the range processing does with it.</summary>
	public enum RegionMode
	{
		None = 0,
		Data,
		Properties,
		AutoRefresh,
		ReadData,
		ReadFunctions,
		ReadProperties,
		RefreshData,
		RefreshProperties,
		RefreshUris
	}

	/// <summary>The kind of region ExcelHandler.GetRegionInfo finds at a range.</summary>
	public enum RegionType
	{
		None = 0,
		Invalid,
		NotApplicable,
		ProfileHorizontal,
		ProfileVertical,
		Properties,
		RiskSimulator,
		ArrayFormula,
		GDMProfileDataFormula,
		ValueFormula
	}

	/// <summary>Skipping of no-data values; the worksheet functions' skipnd argument and the "skip" preference give the int.</summary>
	public enum SkipOption
	{
		NoSkip = 0,
		SkipAll = 1,
		SkipFirst = 2,
		SkipEmptyRow = 3,
		All = SkipAll,
		First = SkipFirst,
		EmptyRow = SkipEmptyRow
	}

	/// <summary>The kind of properties frmSelectData lists, in the order of its choices.</summary>
	public enum PropertyKind
	{
		ModelScalar = 0,
		ProfileProperties,
		ModelEvents,
		ModelIdentities,
		ProfileEvents,
		ProfileIdentities,
		ModelCollection,
		ModelAttributes,
		ProfileAttributes
	}

	/// <summary>The kind of add-in formula a cell holds.</summary>
	public enum FormulaType
	{
		Unknown = 0,
		DgCurveData,
		DgModelInfo,
		DgModelProperties,
		DgModelPropertiesAndProfile,
		DgModelPropertiesAndProfileExpiry,
		DgModelPropertiesAndProfileRoll,
		DgNormeZa,
		DgOption,
		DgProfile
	}

	/// <summary>Layout of written data; the "displaymode" preference and frmSelectData give the int (0 Vertical, 1 Horizontal, 2/3 intraday).</summary>
	public enum DisplayType
	{
		None = -1,
		Vertical = 0,
		Horizontal = 1,
		IntradayHourly = 2,
		IntradayHalfHourly = 3,
		DisplayHorizontal = Horizontal,
		Columns = Horizontal,
		TimeOnColumns = Horizontal
	}

	/// <summary>The indexes written for curve data; the "curveindexeskind" preference and frmSelectData give the int (0-4).</summary>
	public enum CurveIndexesOption
	{
		Tenors = 0,
		AbsoluteTenors = 1,
		RelativeTenors = 2,
		DeliveryDates = 3,
		AllTenors = 4,
		CurveIndex = 5,
		SettlementDates = 6,
		Default = Tenors
	}

	/// <summary>The refresh asked for last (frmRefresh, auto refresh on open, the refresh command); Reset clears it.</summary>
	public class RefreshDataOptions
	{
		public RefreshDataKind DataKind { get; set; }

		internal ExcelConfig SelExcelConfig { get; set; }

		public bool SelWorkSheets { get; set; }

		public bool SelBlockRefresh { get; set; }

		public int SelRefreshInterval { get; set; }

		public void Reset()
		{
			DataKind = RefreshDataKind.Data;
			SelExcelConfig = null;
			SelWorkSheets = false;
			SelBlockRefresh = false;
			SelRefreshInterval = 0;
		}
	}
}
