//============================================================================//
// D A T A   T Y P E S                                                        //
//============================================================================//

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// DataTypes class.
    /// </summary>
    [Guid("A636C4BE-EE29-44e9-BFFB-0C0A5378CF4B")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_DataTypes))]
    [Serializable]
    public class DataTypes : Entities<DataTypes, DataType>, _DataTypes
    {
        //========================================================================//
        // I N T E R F A C E                                                      //
        //========================================================================//

        System.Collections.IEnumerator _DataTypes.GetEnumerator()
        {
            return base.GetEnumerator();
        }

        void _DataTypes.FromArray(ref DataType[] types)
        {
            this.FromArray(types);
        }

        void _DataTypes.AddRange(DataTypes types)
        {
            this.AddRange(types);
        }

        void _DataTypes.InsertRange(int index, DataTypes types)
        {
            this.InsertRange(index, types);
        }

        DataTypes _DataTypes.GetRange(int index, int count)
        {
            // The range is wrapped in a new collection before it is returned to COM clients.
            return new DataTypes(this.GetRange(index, count));
        }

        Int32Collection _DataTypes.GetIds()
        {
            return new Int32Collection(this.GetIds());
        }

        StringCollection _DataTypes.GetUris()
        {
            return new StringCollection(this.GetUris());
        }

        //========================================================================//
        // P R O P E R T I E S                                                    //
        //========================================================================//

        /// <summary>
        /// Get indexed record.
        /// </summary>
        /// <param name="code"></param>
        /// <returns>DataType</returns>
        public DataType this[string code] => this.Find(code);

        //========================================================================//
        // M E T H O D S                                                          //
        //========================================================================//

        /// <summary>
        /// Method that is used by the Sort and BinarySearch methods to compare two types of the same type.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns>Number that is zero if the values are equal, greater than zero if x is greater than y and less than zero if x is less than y.</returns>
        protected override int Compare(DataType x, DataType y)
        {
            // Non-string keys compare numerically; string keys ignore case, so "abc" and "ABC"
            // sort as equal and their relative order is not fixed by this comparison.
            switch (SortBy)
            {
                case SortByMethod.Id: return x.Id.CompareTo(y.Id);
                case SortByMethod.BaseTypeId: return x.BaseTypeId.CompareTo(y.BaseTypeId);
                case SortByMethod.Code: return string.Compare(x.Code, y.Code, StringComparison.OrdinalIgnoreCase);
                case SortByMethod.Uri: return string.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);
                // Any SortBy value not listed, including Name, sorts by Name.
                default: return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
            }

        }

        /// <summary>
        /// Finds a specific record by Id.
        /// </summary>
        /// <param name="id"></param>
        /// <returns>DataType</returns>
        public DataType Find(int id)
        {
            return Find(id, FindByMethod.Id);
        }

        /// <summary>
        /// Finds a specific record by code.
        /// </summary>
        /// <param name="code"></param>
        /// <returns>DataType</returns>
        public DataType Find(string code)
        {
            return Find(code, FindByMethod.Code);
        }

        /// <summary>
        /// Finds a specific record matching either Id or Code.
        /// </summary>
        /// <param name="expression">The expression to search for.</param>
        /// <param name="findBy">Indicates whether the search is by code, id or by indexed value.</param>
        /// <param name="excludeId">An optional Id that can be specified and excluded from the search.</param>
        /// <param name="ignoreCase">Default is true which indicates that string comparisons are not case sensitive.</param>
        /// <returns>DataType</returns>
        public override DataType Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                // Id lookups ignore excludeId and the ignoreCase flag. Convert.ToInt32 throws on
                // an expression that is not convertible, e.g. "abc".
                case FindByMethod.Id: return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
                // Returns the first match in list order, so duplicate codes resolve to the
                // earliest entry; excludeId lets a caller check for a clash while skipping the
                // record being edited.
                case FindByMethod.Code: return this.FirstOrDefault(p => string.Compare(p.Code, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                case FindByMethod.Name: return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                // The expression is treated as the numeric value of a BaseType; excludeId and
                // ignoreCase do not apply here.
                case FindByMethod.Type: return this.Find((BaseType)Convert.ToInt32(expression));
                case FindByMethod.Uri: return this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                case FindByMethod.DisplayName:
                    {
                        // A display value such as "Length (LEN)" is reduced to the text inside the
                        // parentheses and looked up as a code; text without parentheses is
                        // compared against DisplayName as a whole.
                        var value = Strings.Trim(Convert.ToString(expression)).GetEnclosed('(', ')');
                        if (string.IsNullOrEmpty(value))
                            return this.FirstOrDefault(p => string.Compare(p.DisplayName, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                        else
                            return this.Find(value, FindByMethod.Code, excludeId, ignoreCase);
                    }
                // Unknown search methods fall back to Id when the expression is numeric, otherwise
                // to Code, e.g. "42" searches Id 42 and "LEN" searches codes.
                default: return this.Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Code, excludeId, ignoreCase);
            }
        }

        /// <summary>
        /// Get all types matching the BaseType.
        /// </summary>
        /// <param name="type"></param>
        /// <returns>IEnumerale(Of DataType)</returns>
        public IEnumerable<DataType> GetDataTypes(BaseType type)
        {
            return this.Where(p => p.BaseType == type);
        }

        /// <summary>
        /// Get all types matching the BaseTypeAttributes.
        /// </summary>
        /// <param name="attributes"></param>
        /// <returns>IEnumerale(Of DataType)</returns>
        public IEnumerable<DataType> GetDataTypes(BaseTypeAttribute attributes)
        {
            // A type matches only when it carries all requested attribute flags; extra flags are
            // allowed, and an empty attribute set matches every type.
            return this.Where(p => (p.Attributes & attributes) == attributes);
        }

        /// <summary>
        /// Get all types matching the AccessorType.
        /// </summary>
        /// <param name="type"></param>
        /// <returns>IEnumerale(Of DataType)</returns>
        public IEnumerable<DataType> GetDataTypes(AccessorType type)
        {
            return this.Where(p => p.AccessorType == type);
        }

        /// <summary>
        /// Get all types matching the UnitDimension.
        /// </summary>
        /// <param name="dimension"></param>
        /// <returns>IEnumerale(Of DataType)</returns>
        public IEnumerable<DataType> GetDataTypes(UnitDimension dimension)
        {
            return this.Where(p => p.Dimension == dimension);
        }

        /// <summary>
        /// Get BaseType
        /// </summary>
        /// <param name="id"></param>
        /// <returns>BaseType</returns>
        public BaseType GetBaseType(int id)
        {
            // Returns BaseType.None when no type has this id.
            return this.FirstOrDefault(p => p.Id == id)?.BaseType ?? BaseType.None;
        }

        /// <summary>
        /// Get BaseType
        /// </summary>
        /// <param name="code"></param>
        /// <returns>BaseType</returns>
        public BaseType GetBaseType(string code)
        {
            // Code matching here always ignores case; an unknown or null code gives BaseType.None.
            return this.FirstOrDefault(p => string.Compare(p.Code, code, StringComparison.OrdinalIgnoreCase) == 0)?.BaseType ?? BaseType.None;
        }

        /// <summary>
        /// Retrieves a specific DataType by default BaseType
        /// </summary>
        /// <param name="type"></param>
        /// <returns>Int32</returns>
        public int GetId(BaseType type)
        {
            var datatype = Find(type);
            // Zero stands for "not found", so callers cannot tell that apart from a type whose Id
            // is 0.
            return datatype == null ? 0 : datatype.Id;
        }

        /// <summary>
        /// Retrieves a specific DataType by default BaseType
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public DataType Find(BaseType type)
        {
            // The type whose code equals the BaseType's default code wins; only if none exists is
            // the first type of that base kind returned.
            return this.FirstOrDefault(p => string.Compare(p.Code, type.GetDefaultCode(), StringComparison.OrdinalIgnoreCase) == 0) ?? this.FirstOrDefault(p => p.BaseType == type);
        }

        /// <summary>
        /// Resets IDs
        /// </summary>
        public virtual void ResetIds()
        {
            this.ForEach(p => p.ResetIds());
        }

        /// <summary>
        /// Removes a previous added data type.
        /// </summary>
        /// <param name="id"></param>
        public void Remove(int id)
        {
            // Looks up by id first; when nothing matches, the base Remove receives null.
            Remove(Find(id));
        }

        /// <summary>
        /// Removes a previous added data type.
        /// </summary>
        /// <param name="code"></param>
        public void Remove(string code)
        {
            // Uses the case-insensitive code lookup, so "len" removes the entry coded "LEN".
            Remove(Find(code));
        }

        /// <summary>
        /// Determines whether a specific data type Id exists.
        /// </summary>
        /// <param name="id"></param>
        /// <returns>True or False</returns>
        public bool Contains(int id)
        {
            // Existence rests on Find, so it follows the same matching rules as the id lookup.
            return Find(id) != null;
        }

        /// <summary>
        /// Determines whether a specific data type code exists.
        /// </summary>
        /// <param name="code"></param>
        /// <returns>True or False</returns>
        public bool Contains(string code)
        {
            return Find(code) != null;
        }

        /// <summary>
        /// The default constructor presizes the storage for 300 entries.
        /// </summary>
        public DataTypes() : base(300)
        {
        }

        /// <summary>
        /// Creates a new Empty Container
        /// </summary>
        /// <param name="capacity"></param>
        public DataTypes(int capacity) : base(capacity)
        {
        }

        /// <summary>
        /// Creates a new Container using an IEnumerable
        /// </summary>
        /// <param name="types"></param>
        public DataTypes(IEnumerable<DataType> types) : base(types)
        {
        }

        DataType[] _DataTypes.ToArray()
        {
            return this.ToArray();
        }

        bool _DataTypes.Swap(int fromIndex, int toIndex)
        {
            return this.Swap(fromIndex, toIndex);
        }

        void _DataTypes.RemoveRange(int index, int count)
        {
            this.RemoveRange(index, count);
        }

        void _DataTypes.Reverse()
        {
            this.Reverse();
        }

        void _DataTypes.ReverseRange(int index, int count)
        {
            this.ReverseRange(index, count);
        }

        void _DataTypes.Remove(DataType type)
        {
            this.Remove(type);
        }

    }
}
