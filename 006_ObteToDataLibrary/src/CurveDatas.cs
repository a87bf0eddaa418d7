using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.DataLibrary
{
	/// <summary>
	/// CurveData class contains a collection of CurveData, inherits Entities class from Gdm library.
	/// </summary>
	/// <relates>CurveData</relates>
	[Serializable]
	[Guid("3DDFA553-1AE6-4e5c-907A-E802EFB2C7D2")]
	[ComDefaultInterface(typeof(_CurveDatas))]
	[ClassInterface(ClassInterfaceType.None)]
	public class CurveDatas : Entities<CurveDatas, CurveData>, _CurveDatas
	{
		IEnumerator _CurveDatas.GetEnumerator() => base.GetEnumerator();
		/// <summary>
		/// The COM interface takes the array by ref; the call passes it on by value.
		/// </summary>
		void _CurveDatas.FromArray(ref CurveData[] curveDatas) => FromArray(curveDatas);
		void _CurveDatas.AddRange(CurveDatas curveDatas) => AddRange(curveDatas);
		void _CurveDatas.InsertRange(int index, CurveDatas curveDatas) => InsertRange(index, curveDatas);
		/// <summary>
		/// The range is wrapped in a new collection so COM clients receive a CurveDatas rather than
		/// a list.
		/// </summary>
		CurveDatas _CurveDatas.GetRange(int index, int count) => new(GetRange(index, count));
		StringCollection _CurveDatas.GetUris() => new(this.GetUris());

		#region Standard Methods

		/// <summary>
		/// Gets a System::DataTable object with the CurveDatas as a list with Dates.
		/// </summary>
		/// <seealso cref="CurveData.Dates"/>
		/// <returns>A <see cref="DataTable"/> object.</returns>
		public override DataTable ToDataTable() => ToDataTable(CurveDataViewType.Dates, TenorCategory.Roll | TenorCategory.Expiry | TenorCategory.All, TenorSortOrder.Default);
		/// <summary>
		/// Gets a System::DataTable object with CurveData as selected view type.
		/// </summary>
		/// <param name="view">View types.</param>
		/// <param name="category">Expiry and/or Roll, Front or Back month tenors.</param>
		/// <param name="sortOrder">Tenor sorting order</param> 
		/// <returns>A <see cref="DataTable"/> object.</returns>
		public DataTable ToDataTable(CurveDataViewType view, TenorCategory category = Gdm.Base.TenorCategory.Roll | Gdm.Base.TenorCategory.Expiry | Gdm.Base.TenorCategory.All, TenorSortOrder sortOrder = TenorSortOrder.Default)
		{
			DataTable dataTable = new() { TableName = "CurveData"};
			MatrixData matrix = AsMatrix(view, category, sortOrder);
			int rows = matrix.RowNames.Count, columns = matrix.ColumnCount;

			// Add columns
			dataTable.Columns.Add(new DataColumn("Index", typeof(string)));
			foreach (var cn in matrix.ColumnNames) dataTable.Columns.Add(new DataColumn(cn, typeof(double)));

			// Add rows
			for (int r = 0; r < rows; r++)
			{
				DataRow dataRow = dataTable.NewRow();
				dataRow[0] = matrix.RowNames[r];
				for (int c = 0; c < columns; c++)
				{
					// Values is stored row-major: with 3 columns, row 2 column 1 sits at index (2
					// * 3) + 1 = 7.
					double value = matrix.Values[(r * columns) + c];
					// NegativeInfinity marks a date a curve has no value for; skipping it leaves
					// the cell as DBNull instead of writing a number.
					if (!double.IsNegativeInfinity(value)) dataRow[c + 1] = value;
				}
				dataTable.Rows.Add(dataRow);
			}
			return dataTable;
		}
		/// <summary>
		/// Gets a System::DataSet object with the Curves data as rows and dates as columns.
		/// </summary>
		/// <seealso cref="CurveData.Dates"/>
		/// <returns>A <see cref="DataSet"/> object.</returns>
		public override DataSet ToDataSet() => ToDataSet(CurveDataViewType.Dates);
		/// <summary>
		/// Gets a System::DataSet object with the Curves data in the selected view.
		/// </summary>
		/// <param name="view">View types.</param>
		/// <returns>A <see cref="DataSet"/> object.</returns>
		public DataSet ToDataSet(CurveDataViewType view) => ToDataTable(view).AsDataSet();

		/// <summary>
		/// Compares two CurveData objects.
		/// </summary>
		/// <param name="x">First CurveData object.</param>
		/// <param name="y">Second CurveData object.</param>
		protected override int Compare(CurveData x, CurveData y)
		{
			// Any SortBy value not listed falls back to a case-insensitive compare of ModelName.
			int result = SortBy switch
			{
				SortByMethod.Type => x.BaseType.CompareTo(y.BaseType),
				SortByMethod.DisplayName => string.Compare(UriBase.GetFragment(x.ModelUri, 0), UriBase.GetFragment(y.ModelUri, 0), StringComparison.OrdinalIgnoreCase),
				SortByMethod.Uri => string.Compare(x.ModelUri, y.ModelUri, StringComparison.OrdinalIgnoreCase),
				SortByMethod.OnDate => x.OnDate.CompareTo(y.OnDate),
				_ => string.Compare(x.ModelName, y.ModelName, StringComparison.OrdinalIgnoreCase),
			};
			return result;
		}

		/// <summary>
		/// Creates a <see cref="MatrixData"/> object, a non-zero Rectangular Data, from the view of this curve data in the <paramref name="view"/>, 
		/// with tenors filtered (default) by the <paramref name="category"/> and sorted (default unknowns at the bottom and ascending with the <paramref name="sortOrder"/>.
		/// The ColumnNames will be take from the BaseNames, RowNames from the selected tenors and Values represents the curve data values for 
		/// the selected tenors with column and row order.
		/// </summary>
		/// <param name="view">CurveDataViewType with types Dates, Tenors, Absolutes or Relatives (default is Dates)</param>
		/// <param name="category">Expiry and/or Roll, Front or Back month tenors (default are All).</param>
		/// <param name="sortOrder">Tenor sorting order (default Expiry sorting with first missing at bottom).</param>
		/// <returns>A Gdm::MatrixData object.</returns>
		/// <seealso cref="MatrixData"/>
		public MatrixData AsMatrix(CurveDataViewType view = CurveDataViewType.Dates, TenorCategory category = TenorCategory.Roll | TenorCategory.Expiry | TenorCategory.All, TenorSortOrder sortOrder = TenorSortOrder.Default)
		{
			// Column names come from every curve in collection order, whether or not it has
			// values, so the column count equals Count.
			MatrixData matrix = new() { ColumnNames = new() };
			matrix.ColumnNames.Capacity = this.Count;
			foreach (var cd in this) matrix.ColumnNames.Add(cd.DisplayName);

			// Only Tenors, Absolutes and Relatives take the tenor branch; every other view value,
			// including unlisted ones, falls through to the date layout.
			if (view != CurveDataViewType.Tenors && view != CurveDataViewType.Absolutes && view != CurveDataViewType.Relatives)
			{
				// Dates
				CurveDatas cds = Clone();
				cds.MakeDateSequence();
				DateTime[] dates = cds.GetDates();
				// With no dates, RowNames and Values are left unset and the matrix holds only
				// column names.
				if (dates.Length > 0)
				{
					matrix.RowNames = new(dates.Length);
					// One value slot per curve per date, e.g. 4 curves over 10 dates reserve 40
					// values starting at 1.
					matrix.Values = new(new RangeUri(1, matrix.ColumnNames.Count * dates.Length));
					// Milliseconds are reset before formatting so intraday stamps map onto a
					// single row label.
					for (var i = 0; i < dates.Length; i++) matrix.RowNames.Add(dates[i].ResetMillisecond().ToShortDateString());
					int col = 0;
					foreach (var cd in cds)
					{
						// A curve without values is skipped but col still advances below, so each
						// later curve stays aligned with its DisplayName column.
						if (cd.HasValues)
						{
							var cdd = cd.GetDates();
							for (var row = 0; row < dates.Length; row++)
							{
								// A linear search per row; this lookup is repeated for every date
								// of every curve.
								int i = cdd.IndexOf(dates[row]);
								// A missing date is stored as NegativeInfinity so ToDataTable can
								// tell it apart from a real value and leave the cell empty.
								matrix[col, row] = i > -1 ? cd.Values[i] : double.NegativeInfinity;
							}
						}
						// Incremented outside the HasValues check so column positions always match
						// the order of ColumnNames.
						col++;
					}
				}

			}
			else
			{
				// Tenors, absolute or relative
				var tenorType = view.GetTenorType();
				var rows = GetTenors(tenorType, category, sortOrder);
				// With no tenors the matrix keeps only its column names, matching the empty-dates
				// case.
				if (rows.Length > 0)
				{
					matrix.RowNames = new(rows);
					matrix.Values = new(new RangeUri(1, matrix.ColumnNames.Count * rows.Length));
					int col = 0;
					foreach (var cd in this)
					{
						if (cd.HasTenors && cd.HasValues)
						{
							for (var row = 0; row < rows.Length; row++)
							{

								matrix[col, row] = cd.GetValue(rows[row], tenorType);
							}
						}
						// Incremented for every curve, including those without tenors or values,
						// to keep columns aligned with ColumnNames.
						col++;
					}
				}
			}

			// Tags the result as a matrix through its properties rather than with a curve uri.
			matrix.Properties.SetValue("ModelUri", "Matrix");
			return matrix;
		}

		#endregion

		#region Custom Methods

		/// <summary>
		/// Get a sorted list of all expiry tenors (absolute or relative) sorted by the tenor sort order (default Expiry).
		/// </summary>
		/// <param name="type">Is expiry is absolute or relative dates?</param>
		/// <param name="sortOrder">Tenor sorting order (default Expiry is sorted, empty at the bottom).</param>
		public string[] GetTenors(TenorType type, TenorSortOrder sortOrder = TenorSortOrder.Default)
		{
			List<string> tenors = new(100);
			foreach (var cd in this) tenors.AddRange(cd.GetTenors(type));
			// Every order except Creation is sorted from the tenor strings alone; Creation also
			// needs the curves' dates.
			if (sortOrder != TenorSortOrder.Maturity)
				return BaseGlobals.SortTenors(tenors, null, sortOrder);

			// Creation combined string array and separate by type and then sort
			List<DateTime> dates = new(100);
			// Dates are gathered in the same curve order as the tenors above so SortTenors can
			// pair them.
			foreach (var cd in this) dates.AddRange(cd.GetDates());
			return BaseGlobals.SortTenors(tenors, dates, sortOrder);
		}

		/// <summary>
		/// Get a sorted list of expiry tenors (absolute or relative) sorted by the <paramref name="category"/> in the sort order.
		/// </summary>
		/// <param name="type">Is expiry is absolute or relative dates?</param>
		/// <param name="category">Model Database (EnumValues not Flags) value of Expiry or Roll and/or Front or Back month tenors.</param>
		/// <param name="sortOrder">Tenor sorting order (default Expiry is sorted, empty at the bottom).</param>
		public string[] GetTenors(TenorType type, TenorCategory category, TenorSortOrder sortOrder = TenorSortOrder.Default)
		{
			string[] tenors = GetTenors(type, sortOrder);
			// The all-flags value and Unknown both mean no filtering; any other value keeps only
			// tenors whose category is one of its flags.
			if (category != (TenorCategory.Roll | TenorCategory.Expiry | TenorCategory.All) && category != TenorCategory.None)
				return tenors.Where(sv => category.HasFlag(BaseGlobals.GetTenorCategory(sv))).ToArray();

			return tenors;
		}

		/// <summary>
		/// Get a sorted list of unique dates from each CurveData of the collection. Dates reset on milliseconds to unify intraday curve data.
		/// </summary>
		public DateTime[] GetDates()
		{
			HashSet<DateTime> uniqueDates = new();
			// The set drops duplicate dates across curves; the later sort gives ascending order,
			// and an empty collection yields an empty array.
			foreach (var crv in this) uniqueDates.AddRange(crv.GetDates());
			DateTime[] result = uniqueDates.ToArray();
			Array.Sort(result); // Sort
			return result;
		}

		/// <summary>
		/// Returns <i>true</i> if any of the curve data is intraday. All curve data with not any dates assumed to be intraday data.
		/// It is used when CurveData is created with <paramref name="intradayStyle"/> in any of the <i>Read</i> methods in <see cref="DataSystem"/> methods.
		/// </summary>
		public bool IsIntraday() => this.Any(cd => cd.IsIntraday());

		/// <summary>
		/// Search the collection for a model object specified by <i>uri</i> (uri or alias or short uri).
		/// </summary>
		/// <param name="uri">A string search expression value.</param>
		public CurveData Find(string uri) => Find(uri, FindByMethod.Uri);
		/// <summary>
		/// Searches the collection and returns the first ModelObject object that matches a Gdm::FindByMethod and specified expression and index.
		/// </summary>
		/// <param name="expression">A search expression to retrieve a model object.</param>
		/// <param name="findBy">A Gdm::FindByMethod value.</param>
		/// <param name="excludeId">A specific CurveData.Id number to exclude in the search.</param>
		/// <param name="ignoreCase">Is search case sensitive or not with true as default.</param>
		/// <seealso cref="IManagedEntity.Id"/>
		public override CurveData Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
		{
			return findBy switch
			{
				FindByMethod.Name => this.FirstOrDefault(p => string.Compare(p.ModelName, Convert.ToString(expression), ignoreCase) == 0),
				FindByMethod.Uri => this.FirstOrDefault(p => string.Compare(p.ModelUri, Convert.ToString(expression), ignoreCase) == 0 || string.Compare(p.AliasUri, Convert.ToString(expression), ignoreCase) == 0),
				_ => Find(expression, UriBase.IsUri(Convert.ToString(expression)) ? FindByMethod.Uri : FindByMethod.Name, excludeId, ignoreCase),
			};
		}
		/// <summary>
		/// Returns a CurveData object with the specified <paramref name="uri"/> (uri or alias or short uri).
		/// </summary>
		/// <param name="uri">A string uri index value.</param>
		/// <returns>A CurveData object or <i>null</i>.</returns>
		/// <seealso cref="CurveData.ModelUri"/>
		public CurveData this[string uri] => Find(uri);
		/// <summary>
		/// Removes the ModelObject with the specified <paramref name="uri"/> (uri or alias or short uri).
		/// </summary>
		/// <param name="uri">A string value to find a model object by Uri.</param>
		/// <seealso cref="ModelObject.Uri"/>
		public void Remove(string uri) => Remove(Find(uri));
		/// <summary>
		/// Determines whether a CurveData is in the collection by summary string.
		/// </summary>
		/// <param name="uri">A string value to find a CurveData by Uri.</param>
		/// <returns>true if the CurveData is found.</returns>
		/// <seealso cref="ModelObject.Uri"/>
		public bool Contains(string uri) => Find(uri) != null;

		#endregion

		#region Constructors

		///<summary>Default constructor initializes an empty CurveDatas collection object.</summary>
		public CurveDatas() : base(5) { }

		///<summary>Constructor initializes an empty CurveDatas collection object.</summary>
		///<param name="capacity">Initial capacity of the list.</param>
		public CurveDatas(int capacity) : base(capacity) { }

		///<summary>Constructor initializes a CurveDatas collection object with an existing collection.</summary>
		///<param name="curveDatas">A collection of CurveData objects.</param>
		public CurveDatas(IEnumerable<CurveData> curveDatas) : base(curveDatas) { }

		CurveData[] _CurveDatas.ToArray() => base.ToArray();
		bool _CurveDatas.Swap(int fromIndex, int toIndex) => base.Swap(fromIndex, toIndex);
		void _CurveDatas.RemoveRange(int index, int count) => base.RemoveRange(index, count);
		void _CurveDatas.Reverse() => base.Reverse();
		void _CurveDatas.ReverseRange(int index, int count) => base.ReverseRange(index, count);
		void _CurveDatas.Remove(CurveData curveData) => Remove(curveData);

		#endregion
	}
}
