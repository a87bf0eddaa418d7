using System;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.ExcelAddIn
{
	// The add-in's own option types.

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

	/// <summary>Layout of written data; the "displaymode" preference and frmSelectData give the int (0 Vertical, 1 Horizontal, 2/3 intraday); None is "not chosen", which ExcelHandler turns into Horizontal for property and horizontal profile regions.</summary>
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

	/// <summary>Path fragments of a model uri (model://category/code/profile), by their UriBase.GetFragment index.</summary>
	public enum UriFragmentOption
	{
		Category = 0,
		Code = 1,
		Profile = 2
	}

	/// <summary>Uri shapes by their number of path fragments (UriBase.GetUris): a regular model uri names category, code and profile.</summary>
	public enum UriType
	{
		Regular = 3
	}

	/// <summary>Time zone a read or saved range is given (the XlaReadTimezone/XlaSaveTimezone preferences hold the int): None adds no TZ parameter, any other adds its name as the range's TZ (DataHandler.AppendTimezone).</summary>
	public enum ExcelTimezone
	{
		None = 0,
		UTC = 1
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

	/// <summary>The kind of model a Batcher lookup reads (quotes of a model, an option, a curve).</summary>
	public enum ModelEntityType
	{
		Model = 0,
		Option,
		Curve
	}

	/// <summary>
	/// One server read found in a workbook's formulas by Batcher; lookups are kept in a set, so two
	/// formulas asking for the same uri, date and tenor with the same kind make one lookup. Valid is
	/// set after the uris are validated and is no part of that identity.
	/// </summary>
	internal class Lookup
	{
		public FormulaType FormulaType { get; set; }

		public string Uri { get; set; }

		public DateTime Date { get; set; }

		public string Tenor { get; set; }

		public FrequencyMethod FrequencyMethod { get; set; }

		public ModelEntityType ModelType { get; set; }

		public bool Valid { get; set; }

		public override bool Equals(object obj)
		{
			return obj is Lookup other && other.FormulaType == FormulaType && other.Uri == Uri && other.Date == Date
				&& other.Tenor == Tenor && other.FrequencyMethod == FrequencyMethod && other.ModelType == ModelType;
		}

		public override int GetHashCode()
		{
			return ((int)FormulaType * 397) ^ (Uri?.GetHashCode() ?? 0) ^ Date.GetHashCode() ^ (Tenor?.GetHashCode() ?? 0);
		}
	}

	/// <summary>What the add-in module offers to macros and other add-ins through Excel's COM add-in object.</summary>
	[ComVisible(true)]
	public interface IGdmAddIn
	{
		bool ExecAction(string action, Microsoft.Office.Interop.Excel.Range range = null);

		bool RefreshAllWorkbooks();

		bool RefreshActiveSheet(Microsoft.Office.Interop.Excel.Range range = null, int refreshInterval = 0, RefreshDataKind dataKind = RefreshDataKind.Data);

		bool RefreshActiveWorkbook();
	}

	/// <summary>
	/// How data picked in the add-in is written to a sheet: the layout, headers, indexes and
	/// missing values (frmSelectData, the worksheet functions and the saved preferences set it).
	/// </summary>
	public class SelectDataOptions
	{
		/// <summary>The tenor categories a curve's data is filtered by; edited through the configure dialog.</summary>
		public class TenorFilterInfo
		{
			public TenorCategory Categories { get; set; } = TenorCategory.All;
		}

		public BaseTypeAttribute Type { get; set; }

		public string Name { get; set; } = string.Empty;

		public string Range { get; set; } = string.Empty;

		public string OriginalRange { get; set; } = string.Empty;

		public DisplayType DisplayMode { get; set; } = DisplayType.None;

		public CurveIndexesOption CurveIndexes { get; set; } = CurveIndexesOption.Default;

		public TenorSortOrder TenorOrder { get; set; }

		public TenorFilterInfo TenorFilterCategories { get; set; } = new TenorFilterInfo();

		public bool UnseenTenors { get; set; }

		public PropertyKind PropKind { get; set; }

		public string TemplateCode { get; set; } = string.Empty;

		public string CollPropertyName { get; set; } = string.Empty;

		public string SelHeader { get; set; } = string.Empty;

		public bool ShowHeader { get; set; } = true;

		public bool ReverseOrder { get; set; }

		/// <summary>Decimals of the number format; -1 leaves the cells' format General.</summary>
		public int Precision { get; set; } = -1;

		public string ReplaceValue { get; set; } = string.Empty;

		public SkipOption Skip { get; set; } = SkipOption.NoSkip;

		public bool ExistingValues { get; set; }

		public bool ClearContents { get; set; }

		public bool IsSelection { get; set; }

		public bool IsCalendar { get; set; }

		public bool IsTemplate { get; set; }

		public bool IsQueryResult { get; set; }

		public SelectDataOptions()
		{
		}

		/// <summary>Options for a new data region of the given name.</summary>
		public SelectDataOptions(string name)
		{
			Name = name;
		}

		/// <summary>Back to the options of a new selection (the last choices are forgotten).</summary>
		public void Reset()
		{
			var fresh = new SelectDataOptions();
			foreach (var property in typeof(SelectDataOptions).GetProperties())
			{
				if (property.CanWrite) property.SetValue(this, property.GetValue(fresh));
			}
		}

		public SelectDataOptions Clone()
		{
			var clone = (SelectDataOptions)MemberwiseClone();
			clone.TenorFilterCategories = new TenorFilterInfo { Categories = TenorFilterCategories.Categories };
			return clone;
		}
	}
}
