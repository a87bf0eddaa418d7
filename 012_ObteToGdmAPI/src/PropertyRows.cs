/*
 * Holds a list of PropertyRow objects and turns them into DataTables, either with the fixed Id,
 * ModelUri and Error columns followed by the value columns, or with the value columns alone.
 * Column names always come from the first row's items. Sorting goes through _SortColumn: the Sort
 * overloads set it before calling the base sort, and Compare reads it. Change tracking is handled
 * through each row's Changed flag. COM clients reach the list operations through _PropertyRows.
 */
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace ObteTo.Gdm.API
{
	[Guid("4B196EB2-4EAC-4DCC-9060-DAAB172778DA")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(_PropertyRows))]
	[DataContract(Name = "PropertyRows")]
	[Serializable]
	public class PropertyRows : Entities<PropertyRows, PropertyRow>, _PropertyRows
	{
		#region Internal Fields

		/// <summary>
		/// A value of -1 sorts rows by Id or ModelUri. Any other value is an index into each row's
		/// Values.
		/// </summary>
		private int _SortColumn;

		#endregion
		#region COM

		System.Collections.IEnumerator _PropertyRows.GetEnumerator()
		{
			return GetEnumerator();
		}

		void _PropertyRows.FromArray(ref PropertyRow[] rows)
		{
			FromArray(rows);
		}

		void _PropertyRows.AddRange(PropertyRows rows)
		{
			AddRange(rows);
		}

		void _PropertyRows.InsertRange(int index, PropertyRows rows)
		{
			InsertRange(index, rows);
		}

		PropertyRow[] _PropertyRows.ToArray()
		{
			return ToArray();
		}

		bool _PropertyRows.Swap(int fromIndex, int toIndex)
		{
			return Swap(fromIndex, toIndex);
		}

		void _PropertyRows.RemoveRange(int index, int count)
		{
			RemoveRange(index, count);
		}

		void _PropertyRows.Reverse()
		{
			Reverse();
		}

		void _PropertyRows.ReverseRange(int index, int count)
		{
			ReverseRange(index, count);
		}

		void _PropertyRows.Remove(PropertyRow row)
		{
			Remove(row);
		}

		PropertyRows _PropertyRows.GetRange(int index, int count)
		{
			return new PropertyRows(GetRange(index, count));
		}

		Int32Collection _PropertyRows.GetIds()
		{
			return new Int32Collection(this.GetIds());
		}

		StringCollection _PropertyRows.GetUris()
		{
			return new StringCollection(this.GetUris());
		}

		#endregion
		#region Public Methods

		/// <summary>
		/// Columns 0 to 2 are Id, ModelUri and Error, and value i goes into column i + 3. If the
		/// first row has values [A, B], the columns are Id, ModelUri, Error, A, B. A row with three
		/// values then throws when it writes column 5; the inner catch keeps the first two values
		/// and the row is still added. Any other failure ends the build silently and returns the
		/// table as built so far.
		/// </summary>
		public override DataTable ToDataTable()
		{
			DataTable table = new DataTable
			{
				TableName = "PropertyRows",
				MinimumCapacity = Count
			};

			try
			{
				table.Columns.Add(new DataColumn("Id", typeof(int)));
				table.Columns.Add(new DataColumn("ModelUri", typeof(string)));
				table.Columns.Add(new DataColumn("Error", typeof(string)));

				if (Count > 0)
				{
					if (this[0].HasValues)
					{
						foreach (PropertyItem item in this[0].Values)
						{
							// A name already in use gets a default column name, so the position is kept.
							table.Columns.Add(!string.IsNullOrEmpty(item.Name) && table.Columns.Contains(item.Name) ? null : item.Name, typeof(string));
						}
					}
				}

				foreach (PropertyRow row1 in this)
				{
					DataRow row2 = table.NewRow();

					row2[0] = row1.Id;
					row2[1] = row1.ModelUri;
					row2[2] = row1.Error;

					if (Count > 0)
					{
						if (this[0].HasValues)
						{
							try
							{
								for (int i = 0; i < row1.ValueCount; i++)
								{
									row2[i + 3] = row1.Values[i].Value;
								}
							}
							catch {}
						}
					}

					table.Rows.Add(row2);
				}
			}
			catch {}

			return table;
		}

		/// <summary>
		/// Returns a table with no columns and no rows when the list is empty or the first row has
		/// no values. Value i goes into column i, and a failed write keeps the values already
		/// written.
		/// </summary>
		public DataTable ToFilterTable()
		{
			DataTable table = new DataTable
			{
				TableName = "PropertyRows",
				MinimumCapacity = Count
			};

			try
			{
				if (Count > 0)
				{
					if (this[0].HasValues)
					{
						foreach (PropertyItem item in this[0].Values)
						{
							table.Columns.Add(!string.IsNullOrEmpty(item.Name) && table.Columns.Contains(item.Name) ? null : item.Name, typeof(string));
						}

						foreach (PropertyRow row1 in this)
						{
							DataRow row2 = table.NewRow();

							if (Count > 0)
							{
								if (this[0].HasValues)
								{
									try
									{
										for (int i = 0; i < row1.ValueCount; i++)
										{
											row2[i] = row1.Values[i].Value;
										}
									}
									catch {}
								}
							}

							table.Rows.Add(row2);
						}
					}
				}
			}
			catch {}

			return table;
		}

		/// <summary>
		/// Resets the column to -1 so rows compare by their own fields.
		/// </summary>
		public override void Sort(SortByMethod sortBy)
		{
			Sort(sortBy, -1);
		}

		/// <summary>
		/// Code falls to the default branch in Compare, which compares values as case-insensitive
		/// strings.
		/// </summary>
		public void Sort(int columnIndex)
		{
			Sort(SortByMethod.Code, columnIndex);
		}

		/// <summary>
		/// The column must be stored before base.Sort runs, because Compare reads it during the
		/// sort.
		/// </summary>
		public void Sort(SortByMethod sortBy, int columnIndex)
		{
			_SortColumn = columnIndex;
			base.Sort(sortBy);
		}

		#endregion
		#region Methods

		/// <summary>
		/// With column -1, rows compare by Id for SortByMethod.Id and by ModelUri otherwise. With a
		/// column set, rows missing values, rows whose value counts differ, and any column outside
		/// 0 to count - 1 all compare equal. For column 1 with values [x, "b"] and [y, "A"], "b" is
		/// compared with "A" ignoring case and gives a positive result.
		/// </summary>
		protected override int Compare(PropertyRow x, PropertyRow y)
		{
			if (_SortColumn == -1)
			{
				int result;

				switch (SortBy)
				{
					case SortByMethod.Id:
						result = x.Id.CompareTo(y.Id); break;
					default:
						result = string.Compare(x.ModelUri, y.ModelUri, StringComparison.OrdinalIgnoreCase); break;
				}

				return result;
			}

			if (!x.HasValues || !y.HasValues || x.ValueCount != y.ValueCount || _SortColumn <= -1 || _SortColumn >= x.ValueCount || _SortColumn >= y.ValueCount)
				return 0;

			switch (SortBy)
			{
				default:
					return string.Compare(x.Values[_SortColumn].Value, y.Values[_SortColumn].Value, StringComparison.OrdinalIgnoreCase);
			}
		}

		public PropertyRow Find(int id)
		{
			return Find(id, FindByMethod.Id);
		}

		public PropertyRow Find(string uri)
		{
			return Find(uri, FindByMethod.Uri);
		}

		/// <summary>
		/// Only Id and Uri lookups are supported; any other findBy returns null. A Uri match skips
		/// the row whose id equals excludeId.
		/// </summary>
		public override PropertyRow Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
		{
			switch (findBy)
			{
				case FindByMethod.Id:
					return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
				case FindByMethod.Uri:
					return this.FirstOrDefault(p => string.Compare(p.ModelUri, Convert.ToString(expression), ignoreCase: ignoreCase) == 0 && p.Id != excludeId);
				default:
					return null;
			}
		}

		public IEnumerable<PropertyRow> GetChangedRows()
		{
			return this.Where(p => (p.Changed));
		}

		/// <summary>
		/// The query is lazy, so it reflects the list at the time it is enumerated.
		/// </summary>
		public IEnumerable<PropertyRow> GetRows(string uri)
		{
			return this.Where(p => string.Compare(p.ModelUri, uri, StringComparison.OrdinalIgnoreCase) == 0);
		}

		public virtual void ResetIds()
		{
			this.ForEach(p => p.ResetIds());
		}

		public bool HasChanged()
		{
			return this.Contains(p => p.Changed);
		}

		public void SetChanged(bool state)
		{
			// Sets the same flag on every row, for example false after the changes have been
			// saved.
			this.ForEach(p => p.Changed = state);
		}

		#endregion
		#region Constructors

		/// <summary>
		/// With no argument, the list starts with a capacity of 100.
		/// </summary>
		public PropertyRows() : base(100) 
		{
		}

		public PropertyRows(int capacity) : base(capacity) 
		{
		}

		public PropertyRows(IEnumerable<PropertyRow> rows) : base(rows) {}

		#endregion
	}
}
