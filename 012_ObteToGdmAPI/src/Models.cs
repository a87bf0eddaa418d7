using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
    /// <summary>Represents a collection of risk driver models.</summary>
    /// <seealso cref="ObteTo.Gdm.Base.Entities{T, TEntity}" />
    /// <remarks>
    /// This class provides a generic mechanism for managing a collection of <see cref="Model">Models</see> ensuring the values of its
    /// <see cref="P:ObteTo.Gdm.Base.Entities`2.Count" /> and <see cref="P:ObteTo.Gdm.Base.Entities`2.Capacity" /> properties are in sync.
    /// </remarks>
    [Serializable]
    [Guid("BA32A9B7-50CA-4cac-A7E5-D7F803960BBD")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_Models))]
    public class Models : Entities<Models, Model>, _Models
    {
        #region _Models Members

        IEnumerator _Models.GetEnumerator()
        {
            return base.GetEnumerator();
        }

        /// <summary>
        /// The array arrives by ref to suit COM marshaling. It is only read and is never
        /// reassigned.
        /// </summary>
        void _Models.FromArray(ref Model[] models)
        {
            FromArray(models);
        }

        /// <summary>
        /// A LinkDemand checks only the immediate caller, which must hold permission to call
        /// unmanaged code. The other members marked this way follow the same rule.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        Model[] _Models.ToArray()
        {
            return base.ToArray();
        }

        void _Models.AddRange(Models models)
        {
            base.AddRange(models);
        }

        void _Models.InsertRange(int index, Models models)
        {
            base.InsertRange(index, models);
        }

        Models _Models.GetRange(int index, int count)
        {
            // The range is wrapped in a new Models so that COM callers get the collection type
            // their interface declares.
            return new Models(GetRange(index, count));
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        bool _Models.Swap(int fromIndex, int toIndex)
        {
            return base.Swap(fromIndex, toIndex);
        }

        Int32Collection _Models.GetIds()
        {
            // The ids are wrapped in an Int32Collection because COM clients work with that type
            // rather than with a generic sequence.
            return new Int32Collection(this.GetIds());
        }

        StringCollection _Models.GetUris()
        {
            // The URIs are wrapped in a StringCollection for the same reason as GetIds.
            return new StringCollection(this.GetUris());
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        void _Models.RemoveRange(int index, int count)
        {
            base.RemoveRange(index, count);
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        void _Models.Reverse()
        {
            base.Reverse();
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        void _Models.ReverseRange(int index, int count)
        {
            base.ReverseRange(index, count);
        }

        void _Models.Remove(Model model)
        {
            Remove(model);
        }

        #endregion _Models Members

        #region IReadOnlyEntities Interface

        /// <summary>Compares two given entity objects and returns an integer that indicates whether the x value precedes, follows, or appears in the
        /// same position in the sorting order as the y value.</summary>
        /// <param name="x">The first entity.</param>
        /// <param name="y">The second entity.</param>
        /// <returns>
        /// A 32-bit signed integer that indicates the relative values of x and y, as shown in the following table.
        /// </returns>
        /// <remarks>
        /// This method specifies how the entities within this collection are to be sorted depending on the current value of
        /// <see cref="P:ObteTo.Gdm.Base.Entities`2.SortBy" /> property.
        /// </remarks>
        /// <seealso cref="P:ObteTo.Gdm.Base.Entities`2.SortBy" />
        protected override int Compare(Model x, Model y)
        {
            // Text keys use a case-insensitive ordinal comparison, so "abc" and "ABC" tie and
            // culture has no effect on the order. string.Compare ranks null below any string, so
            // models with a null key sort first. Any SortBy value not listed here, Name included,
            // falls through to ordering by Name.
            return SortBy switch
            {
                SortByMethod.Id => x.Id.CompareTo(y.Id),
                SortByMethod.Code => string.Compare(x.Code, y.Code, StringComparison.OrdinalIgnoreCase),
                SortByMethod.Category => string.Compare(x.Category, y.Category, StringComparison.OrdinalIgnoreCase),
                SortByMethod.TypeId => x.TypeId.CompareTo(y.TypeId),
                SortByMethod.Uri => string.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase),
                _ => string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase),
            };
        }

        /// <summary>Finds a model based on a given id.</summary>
        /// <param name="id">The id to search for.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="Model" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        /// <remarks>
        /// This method uses the <see cref="P:ObteTo.Gdm.Base.IReadOnlyId.Id" /> property of every read-only entry for which to search.
        /// </remarks>
        /// <seealso cref="P:ObteTo.Gdm.Base.IReadOnlyId.Id" />
        public Model Find(int id)
        {
            return Find(id, FindByMethod.Id);
        }

        /// <summary>Finds a model based on a given code.</summary>
        /// <param name="code">The code to search for.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="Model" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public Model Find(string code)
        {
            return Find(code, FindByMethod.Code);
        }

        /// <summary>Finds a matching model based on a given expression.</summary>
        /// <param name="expression">The expression in which to search for a match.</param>
        /// <param name="findBy">The <see cref="FindByMethod" /> enumerated value that sets how to match items in the collection.</param>
        /// <param name="excludeId">Indicates whether to exclude an entry with the given id from the search.</param>
        /// <param name="ignoreCase">Indicates whether the comparison is to be case-insensitive.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="Model" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public override Model Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            // Only the Id branch ignores excludeId; every other branch also skips the entry whose
            // Id equals excludeId. The default int.MinValue leaves the search unfiltered as long
            // as no model carries that Id. For Id and TypeId, Convert.ToInt32 throws if the
            // expression cannot be converted, so only numeric expressions belong there. Any other
            // FindByMethod value recurses once, as Id when the expression is numeric and as Code
            // otherwise, so it cannot loop. For example, "42" resolves as Id 42 and "EUR" resolves
            // as Code "EUR". The first match in collection order wins, so duplicate codes or names
            // give back the earlier entry.
            return findBy switch
            {
                FindByMethod.Id                     => this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression)),
                FindByMethod.Type                 => this.FirstOrDefault(p => p.TypeId == Convert.ToInt32(expression) && p.Id != excludeId),
                FindByMethod.Code                   => this.FirstOrDefault(p => string.Compare(p.Code, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId),
                FindByMethod.Name                   => this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId),
                FindByMethod.Uri                    => this.FirstOrDefault(p => string.Compare(p.Uri,  Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId),
                _                                   => Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Code, excludeId, ignoreCase),
            };
        }

        /// <summary>Finds a matching profile,s based on a given id.</summary>
        /// <param name="id">The id in which to search for a match.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="Profile" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        /// <remarks>
        /// This method searches through available models <see cref="P:ObteTo.Gdm.API.Model.Profiles">Profiles</see> using
        /// the <see cref="P:ObteTo.Gdm.API.IProfile.Id" /> property of every profile for which to search.
        /// </remarks>
        /// <seealso cref="P:ObteTo.Gdm.API.IProfile.Id" />
        public Profile FindProfile(int id)
        {
            return FindProfile(id, FindByMethod.Id);
        }

        /// <summary>Finds a matching profile based on a given name.</summary>
        /// <param name="name">The name to search for.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="Profile" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public Profile FindProfile(string name)
        {
            return FindProfile(name, FindByMethod.Name);
        }

        /// <summary>Finds a matching profile,s based on a given expression.</summary>
        /// <param name="expression">The expression in which to search for a match.</param>
        /// <param name="findBy">The <see cref="FindByMethod" /> enumerated value that sets how to match items in the collection.</param>
        /// <param name="excludeId">Indicates whether to exclude an entry with the given id from the search.</param>
        /// <param name="ignoreCase">Indicates whether the comparison is to be case-insensitive.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="Profile" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public Profile FindProfile(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            // Select is lazy and FirstOrDefault stops at the first non-null hit, so models after
            // the first match are never searched. When several models hold a matching profile, the
            // one in the earliest model wins, so the result depends on the current order of the
            // collection. Every find-across-models method below follows this same pattern.
            return this.Select(model => model.FindProfile(expression, findBy, excludeId, ignoreCase))
                .FirstOrDefault(pf => pf != null);
        }

        /// <summary>Finds a matching curve,s based on a given id.</summary>
        /// <param name="id">The id in which to search for a match.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="Curve" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public Curve FindCurve(int id)
        {
            return FindCurve(id, FindByMethod.Id);
        }

        /// <summary>Finds a matching curve based on a given name.</summary>
        /// <param name="name">The name to search for.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="Curve" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public Curve FindCurve(string name)
        {
            return FindCurve(name, FindByMethod.Name);
        }

        /// <summary>Finds a matching curve based on a given expression.</summary>
        /// <param name="expression">The expression in which to search for a match.</param>
        /// <param name="findBy">The <see cref="FindByMethod" /> enumerated value that sets how to match items in the collection.</param>
        /// <param name="excludeId">Indicates whether to exclude an entry with the given id from the search.</param>
        /// <param name="ignoreCase">Indicates whether the comparison is to be case-insensitive.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="Curve" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public Curve FindCurve(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            return this.Select(model => model.FindCurve(expression, findBy, excludeId, ignoreCase))
                .FirstOrDefault(cu => cu != null);
        }

        /// <summary>Finds a matching matrix,s based on a given id.</summary>
        /// <param name="id">The id in which to search for a match.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="Matrix" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public Matrix FindMatrix(int id)
        {
            return FindMatrix(id, FindByMethod.Id);
        }

        /// <summary>Finds a matching matrix based on a given name.</summary>
        /// <param name="name">The name to search for.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="Matrix" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public Matrix FindMatrix(string name)
        {
            return FindMatrix(name, FindByMethod.Name);
        }

        /// <summary>Finds a matching matrix based on a given expression.</summary>
        /// <param name="expression">The expression in which to search for a match.</param>
        /// <param name="findBy">The <see cref="FindByMethod" /> enumerated value that sets how to match items in the collection.</param>
        /// <param name="excludeId">Indicates whether to exclude an entry with the given id from the search.</param>
        /// <param name="ignoreCase">Indicates whether the comparison is to be case-insensitive.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="Matrix" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public Matrix FindMatrix(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            return this.Select(model => model.FindMatrix(expression, findBy, excludeId, ignoreCase))
                .FirstOrDefault(cu => cu != null);
        }

        /// <summary>Finds a matching option,s based on a given id.</summary>
        /// <param name="id">The id in which to search for a match.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="Option" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public Option FindOption(int id)
        {
            return FindOption(id, FindByMethod.Id);
        }

        /// <summary>Finds a matching option based on a given name.</summary>
        /// <param name="name">The name to search for.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="Option" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public Option FindOption(string name)
        {
            return FindOption(name, FindByMethod.Name);
        }

        /// <summary>Finds a matching option based on a given expression.</summary>
        /// <param name="expression">The expression in which to search for a match.</param>
        /// <param name="findBy">The <see cref="FindByMethod" /> enumerated value that sets how to match items in the collection.</param>
        /// <param name="excludeId">Indicates whether to exclude an entry with the given id from the search.</param>
        /// <param name="ignoreCase">Indicates whether the comparison is to be case-insensitive.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="Option" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public Option FindOption(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            return this.Select(model => model.FindOption(expression, findBy, excludeId, ignoreCase))
                .FirstOrDefault(op => op != null);
        }

        /// <summary>Finds a matching structure,s based on a given id.</summary>
        /// <param name="id">The id in which to search for a match.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="Structure" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public Structure FindStructure(int id)
        {
            return FindStructure(id, FindByMethod.Id);
        }

        /// <summary>Finds a matching structure based on a given name.</summary>
        /// <param name="name">The name to search for.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="Structure" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public Structure FindStructure(string name)
        {
            return FindStructure(name, FindByMethod.Name);
        }

        /// <summary>Finds a matching structure based on a given expression.</summary>
        /// <param name="expression">The expression in which to search for a match.</param>
        /// <param name="findBy">The <see cref="FindByMethod" /> enumerated value that sets how to match items in the collection.</param>
        /// <param name="excludeId">Indicates whether to exclude an entry with the given id from the search.</param>
        /// <param name="ignoreCase">Indicates whether the comparison is to be case-insensitive.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="Structure" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public Structure FindStructure(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            return this.Select(model => model.FindStructure(expression, findBy, excludeId, ignoreCase))
                .FirstOrDefault(st => st != null);
        }

        /// <summary>Finds a matching curve date,s based on a given id.</summary>
        /// <param name="id">The id in which to search for a match.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="CurveDate" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public CurveDate FindCurveDate(int id)
        {
            return FindCurveDate(id, FindByMethod.Id);
        }

        /// <summary>Finds a matching curve date based on a given on date.</summary>
        /// <param name="onDate">The on date to search for.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="CurveDate" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public CurveDate FindCurveDate(DateTime onDate)
        {
            // The date is passed boxed as the expression together with FindByMethod.Name. How it
            // is matched is decided by each model's FindCurveDate, not here. The matrix, option
            // and structure date overloads below do the same.
            return FindCurveDate(onDate, FindByMethod.Name);
        }

        /// <summary>Finds a matching curve date based on a given expression.</summary>
        /// <param name="expression">The expression in which to search for a match.</param>
        /// <param name="findBy">The <see cref="FindByMethod" /> enumerated value that sets how to match items in the collection.</param>
        /// <param name="excludeId">Indicates whether to exclude an entry with the given id from the search.</param>
        /// <param name="ignoreCase">Indicates whether the comparison is to be case-insensitive.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="CurveDate" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public CurveDate FindCurveDate(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            return this.Select(model => model.FindCurveDate(expression, findBy, excludeId, ignoreCase))
                .FirstOrDefault(cd => cd != null);
        }

        /// <summary>Finds a matching matrix date,s based on a given id.</summary>
        /// <param name="id">The id in which to search for a match.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="MatrixDate" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public MatrixDate FindMatrixDate(int id)
        {
            return FindMatrixDate(id, FindByMethod.Id);
        }

        /// <summary>Finds a matching matrix date based on a given on date.</summary>
        /// <param name="onDate">The on date to search for.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="MatrixDate" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public MatrixDate FindMatrixDate(DateTime onDate)
        {
            return FindMatrixDate(onDate, FindByMethod.Name);
        }

        /// <summary>Finds a matching matrix date based on a given expression.</summary>
        /// <param name="expression">The expression in which to search for a match.</param>
        /// <param name="findBy">The <see cref="FindByMethod" /> enumerated value that sets how to match items in the collection.</param>
        /// <param name="excludeId">Indicates whether to exclude an entry with the given id from the search.</param>
        /// <param name="ignoreCase">Indicates whether the comparison is to be case-insensitive.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="MatrixDate" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public MatrixDate FindMatrixDate(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            return this.Select(model => model.FindMatrixDate(expression, findBy, excludeId, ignoreCase))
                .FirstOrDefault(cd => cd != null);
        }

        /// <summary>Finds a matching option date,s based on a given id.</summary>
        /// <param name="id">The id in which to search for a match.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="OptionDate" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public OptionDate FindOptionDate(int id)
        {
            return FindOptionDate(id, FindByMethod.Id);
        }

        /// <summary>Finds a matching option date based on a given on date.</summary>
        /// <param name="onDate">The on date to search for.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="OptionDate" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public OptionDate FindOptionDate(DateTime onDate)
        {
            return FindOptionDate(onDate, FindByMethod.Name);
        }

        /// <summary>Finds a matching option date based on a given expression.</summary>
        /// <param name="expression">The expression in which to search for a match.</param>
        /// <param name="findBy">The <see cref="FindByMethod" /> enumerated value that sets how to match items in the collection.</param>
        /// <param name="excludeId">Indicates whether to exclude an entry with the given id from the search.</param>
        /// <param name="ignoreCase">Indicates whether the comparison is to be case-insensitive.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="OptionDate" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public OptionDate FindOptionDate(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            return this.Select(model => model.FindOptionDate(expression, findBy, excludeId, ignoreCase))
                .FirstOrDefault(od => od != null);
        }

        /// <summary>Finds a matching structure date,s based on a given id.</summary>
        /// <param name="id">The id in which to search for a match.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="StructureDate" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public StructureDate FindStructureDate(int id)
        {
            return FindStructureDate(id, FindByMethod.Id);
        }

        /// <summary>Finds a matching structure date based on a given on date.</summary>
        /// <param name="onDate">The on date to search for.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="StructureDate" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public StructureDate FindStructureDate(DateTime onDate)
        {
            return FindStructureDate(onDate, FindByMethod.Name);
        }

        /// <summary>Finds a matching structure date based on a given expression.</summary>
        /// <param name="expression">The expression in which to search for a match.</param>
        /// <param name="findBy">The <see cref="FindByMethod" /> enumerated value that sets how to match items in the collection.</param>
        /// <param name="excludeId">Indicates whether to exclude an entry with the given id from the search.</param>
        /// <param name="ignoreCase">Indicates whether the comparison is to be case-insensitive.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="StructureDate" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public StructureDate FindStructureDate(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            return this.Select(model => model.FindStructureDate(expression, findBy, excludeId, ignoreCase))
                .FirstOrDefault(sd => sd != null);
        }

        /// <summary>Finds a matching tenor,s based on a given id.</summary>
        /// <param name="id">The id in which to search for a match.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="Tenor" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public Tenor FindTenor(int id)
        {
            return FindTenor(id, FindByMethod.Id);
        }

        /// <summary>Finds a matching tenor based on a given name.</summary>
        /// <param name="name">The name to search for.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="Tenor" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public Tenor FindTenor(string name)
        {
            return FindTenor(name, FindByMethod.Name);
        }

        /// <summary>Finds a matching tenor based on a given expression.</summary>
        /// <param name="expression">The expression in which to search for a match.</param>
        /// <param name="findBy">The <see cref="FindByMethod" /> enumerated value that sets how to match items in the collection.</param>
        /// <param name="excludeId">Indicates whether to exclude an entry with the given id from the search.</param>
        /// <param name="ignoreCase">Indicates whether the comparison is to be case-insensitive.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="Tenor" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public Tenor FindTenor(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            return this.Select(model => model.FindTenor(expression, findBy, excludeId, ignoreCase))
                .FirstOrDefault(tn => tn != null);
        }

        /// <summary>Finds a matching matrix tenor,s based on a given id.</summary>
        /// <param name="id">The id in which to search for a match.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="MatrixTenor" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public MatrixTenor FindMatrixTenor(int id)
        {
            return FindMatrixTenor(id, FindByMethod.Id);
        }

        /// <summary>Finds a matching matrix tenor based on a given name.</summary>
        /// <param name="name">The name to search for.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="MatrixTenor" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public MatrixTenor FindMatrixTenor(string name)
        {
            return FindMatrixTenor(name, FindByMethod.Name);
        }

        /// <summary>Finds a matching matrix tenor based on a given expression.</summary>
        /// <param name="expression">The expression in which to search for a match.</param>
        /// <param name="findBy">The <see cref="FindByMethod" /> enumerated value that sets how to match items in the collection.</param>
        /// <param name="excludeId">Indicates whether to exclude an entry with the given id from the search.</param>
        /// <param name="ignoreCase">Indicates whether the comparison is to be case-insensitive.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="MatrixTenor" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public MatrixTenor FindMatrixTenor(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            return this.Select(model => model.FindMatrixTenor(expression, findBy, excludeId, ignoreCase))
                .FirstOrDefault(tn => tn != null);
        }

        /// <summary>Finds a matching option tenor,s based on a given id.</summary>
        /// <param name="id">The id in which to search for a match.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="OptionTenor" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public OptionTenor FindOptionTenor(int id)
        {
            return FindOptionTenor(id, FindByMethod.Id);
        }

        /// <summary>Finds a matching option tenor based on a given name.</summary>
        /// <param name="name">The name to search for.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="OptionTenor" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public OptionTenor FindOptionTenor(string name)
        {
            return FindOptionTenor(name, FindByMethod.Name);
        }

        /// <summary>Finds a matching option tenor based on a given expression.</summary>
        /// <param name="expression">The expression in which to search for a match.</param>
        /// <param name="findBy">The <see cref="FindByMethod" /> enumerated value that sets how to match items in the collection.</param>
        /// <param name="excludeId">Indicates whether to exclude an entry with the given id from the search.</param>
        /// <param name="ignoreCase">Indicates whether the comparison is to be case-insensitive.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="OptionTenor" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public OptionTenor FindOptionTenor(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            return this.Select(model => model.FindOptionTenor(expression, findBy, excludeId, ignoreCase))
                .FirstOrDefault(tn => tn != null);
        }

        /// <summary>Finds a matching version,s based on a given id.</summary>
        /// <param name="id">The id in which to search for a match.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="Version" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public Version FindVersion(int id)
        {
            return FindVersion(id, FindByMethod.Id);
        }

        /// <summary>Finds a matching version based on a given name.</summary>
        /// <param name="name">The name to search for.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="Version" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public Version FindVersion(string name)
        {
            return FindVersion(name, FindByMethod.Name);
        }

        /// <summary>Finds a matching version based on a given expression.</summary>
        /// <param name="expression">The expression in which to search for a match.</param>
        /// <param name="findBy">The <see cref="FindByMethod" /> enumerated value that sets how to match items in the collection.</param>
        /// <param name="excludeId">Indicates whether to exclude an entry with the given id from the search.</param>
        /// <param name="ignoreCase">Indicates whether the comparison is to be case-insensitive.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="Version" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public Version FindVersion(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            return this.Select(model => model.FindVersion(expression, findBy, excludeId, ignoreCase))
                .FirstOrDefault(vr => vr != null);
        }

        /// <summary>Finds a matching curve version,s based on a given id.</summary>
        /// <param name="id">The id in which to search for a match.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="CurveVersion" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public CurveVersion FindCurveVersion(int id)
        {
            return FindCurveVersion(id, FindByMethod.Id);
        }

        /// <summary>Finds a matching curve version based on a given name.</summary>
        /// <param name="name">The name to search for.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="CurveVersion" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public CurveVersion FindCurveVersion(string name)
        {
            return FindCurveVersion(name, FindByMethod.Name);
        }

        /// <summary>Finds a matching curve version based on a given expression.</summary>
        /// <param name="expression">The expression in which to search for a match.</param>
        /// <param name="findBy">The <see cref="FindByMethod" /> enumerated value that sets how to match items in the collection.</param>
        /// <param name="excludeId">Indicates whether to exclude an entry with the given id from the search.</param>
        /// <param name="ignoreCase">Indicates whether the comparison is to be case-insensitive.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="CurveVersion" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public CurveVersion FindCurveVersion(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            return this.Select(model => model.FindCurveVersion(expression, findBy, excludeId, ignoreCase))
                .FirstOrDefault(cv => cv != null);
        }

        /// <summary>Finds a matching matrix version,s based on a given id.</summary>
        /// <param name="id">The id in which to search for a match.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="MatrixVersion" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public MatrixVersion FindMatrixVersion(int id)
        {
            return FindMatrixVersion(id, FindByMethod.Id);
        }

        /// <summary>Finds a matching matrix version based on a given name.</summary>
        /// <param name="name">The name to search for.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="MatrixVersion" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public MatrixVersion FindMatrixVersion(string name)
        {
            return FindMatrixVersion(name, FindByMethod.Name);
        }

        /// <summary>Finds a matching matrix version based on a given expression.</summary>
        /// <param name="expression">The expression in which to search for a match.</param>
        /// <param name="findBy">The <see cref="FindByMethod" /> enumerated value that sets how to match items in the collection.</param>
        /// <param name="excludeId">Indicates whether to exclude an entry with the given id from the search.</param>
        /// <param name="ignoreCase">Indicates whether the comparison is to be case-insensitive.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="MatrixVersion" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public MatrixVersion FindMatrixVersion(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            return this.Select(model => model.FindMatrixVersion(expression, findBy, excludeId, ignoreCase))
                .FirstOrDefault(mv => mv != null);
        }

        /// <summary>Finds a matching option version,s based on a given id.</summary>
        /// <param name="id">The id in which to search for a match.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="OptionVersion" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public OptionVersion FindOptionVersion(int id)
        {
            return FindOptionVersion(id, FindByMethod.Id);
        }

        /// <summary>Finds a matching option version based on a given name.</summary>
        /// <param name="name">The name to search for.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="OptionVersion" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public OptionVersion FindOptionVersion(string name)
        {
            return FindOptionVersion(name, FindByMethod.Name);
        }

        /// <summary>Finds a matching option version based on a given expression.</summary>
        /// <param name="expression">The expression in which to search for a match.</param>
        /// <param name="findBy">The <see cref="FindByMethod" /> enumerated value that sets how to match items in the collection.</param>
        /// <param name="excludeId">Indicates whether to exclude an entry with the given id from the search.</param>
        /// <param name="ignoreCase">Indicates whether the comparison is to be case-insensitive.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="OptionVersion" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public OptionVersion FindOptionVersion(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            return this.Select(model => model.FindOptionVersion(expression, findBy, excludeId, ignoreCase))
                .FirstOrDefault(ov => ov != null);
        }

        /// <summary>Finds a matching structure version,s based on a given id.</summary>
        /// <param name="id">The id in which to search for a match.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="StructureVersion" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public StructureVersion FindStructureVersion(int id)
        {
            return FindStructureVersion(id, FindByMethod.Id);
        }

        /// <summary>Finds a matching structure version based on a given name.</summary>
        /// <param name="name">The name to search for.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="StructureVersion" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public StructureVersion FindStructureVersion(string name)
        {
            return FindStructureVersion(name, FindByMethod.Name);
        }

        /// <summary>Finds a matching structure version based on a given expression.</summary>
        /// <param name="expression">The expression in which to search for a match.</param>
        /// <param name="findBy">The <see cref="FindByMethod" /> enumerated value that sets how to match items in the collection.</param>
        /// <param name="excludeId">Indicates whether to exclude an entry with the given id from the search.</param>
        /// <param name="ignoreCase">Indicates whether the comparison is to be case-insensitive.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="StructureVersion" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public StructureVersion FindStructureVersion(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            return this.Select(model => model.FindStructureVersion(expression, findBy, excludeId, ignoreCase))
                .FirstOrDefault(sv => sv != null);
        }

        /// <summary>Finds a matching tenor version,s based on a given id.</summary>
        /// <param name="id">The id in which to search for a match.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="TenorVersion" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public TenorVersion FindTenorVersion(int id)
        {
            return FindTenorVersion(id, FindByMethod.Id);
        }

        /// <summary>Finds a matching tenor version based on a given name.</summary>
        /// <param name="name">The name to search for.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="TenorVersion" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public TenorVersion FindTenorVersion(string name)
        {
            return FindTenorVersion(name, FindByMethod.Name);
        }

        /// <summary>Finds a matching tenor version based on a given expression.</summary>
        /// <param name="expression">The expression in which to search for a match.</param>
        /// <param name="findBy">The <see cref="FindByMethod" /> enumerated value that sets how to match items in the collection.</param>
        /// <param name="excludeId">Indicates whether to exclude an entry with the given id from the search.</param>
        /// <param name="ignoreCase">Indicates whether the comparison is to be case-insensitive.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="TenorVersion" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public TenorVersion FindTenorVersion(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            return this.Select(model => model.FindTenorVersion(expression, findBy, excludeId, ignoreCase))
                .FirstOrDefault(tv => tv != null);
        }

        /// <summary>Finds a matching matrix tenor version,s based on a given id.</summary>
        /// <param name="id">The id in which to search for a match.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="MatrixTenorVersion" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public MatrixTenorVersion FindMatrixTenorVersion(int id)
        {
            return FindMatrixTenorVersion(id, FindByMethod.Id);
        }

        /// <summary>Finds a matching matrix tenor version based on a given name.</summary>
        /// <param name="name">The name to search for.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="MatrixTenorVersion" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public MatrixTenorVersion FindMatrixTenorVersion(string name)
        {
            return FindMatrixTenorVersion(name, FindByMethod.Name);
        }

        /// <summary>Finds a matching matrix tenor version based on a given expression.</summary>
        /// <param name="expression">The expression in which to search for a match.</param>
        /// <param name="findBy">The <see cref="FindByMethod" /> enumerated value that sets how to match items in the collection.</param>
        /// <param name="excludeId">Indicates whether to exclude an entry with the given id from the search.</param>
        /// <param name="ignoreCase">Indicates whether the comparison is to be case-insensitive.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="MatrixTenorVersion" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public MatrixTenorVersion FindMatrixTenorVersion(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            return this.Select(model => model.FindMatrixTenorVersion(expression, findBy, excludeId, ignoreCase))
                .FirstOrDefault(tv => tv != null);
        }

        /// <summary>Finds a matching option tenor version,s based on a given id.</summary>
        /// <param name="id">The id in which to search for a match.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="OptionTenorVersion" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public OptionTenorVersion FindOptionTenorVersion(int id)
        {
            return FindOptionTenorVersion(id, FindByMethod.Id);
        }

        /// <summary>Finds a matching option tenor version based on a given name.</summary>
        /// <param name="name">The name to search for.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="OptionTenorVersion" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public OptionTenorVersion FindOptionTenorVersion(string name)
        {
            return FindOptionTenorVersion(name, FindByMethod.Name);
        }

        /// <summary>Finds a matching option tenor version based on a given expression.</summary>
        /// <param name="expression">The expression in which to search for a match.</param>
        /// <param name="findBy">The <see cref="FindByMethod" /> enumerated value that sets how to match items in the collection.</param>
        /// <param name="excludeId">Indicates whether to exclude an entry with the given id from the search.</param>
        /// <param name="ignoreCase">Indicates whether the comparison is to be case-insensitive.</param>
        /// <returns>
        /// If the method succeeds, a <see cref="OptionTenorVersion" /> object; otherwise, a <em>null</em> reference.
        /// </returns>
        public OptionTenorVersion FindOptionTenorVersion(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            return this.Select(model => model.FindOptionTenorVersion(expression, findBy, excludeId, ignoreCase))
                .FirstOrDefault(tv => tv != null);
        }

        /// <summary>Indicates whether this collection contains models with profiles assigned.</summary>
        /// <returns>
        /// If the method succeeds, <em>true</em>; otherwise, <em>false</em>.
        /// </returns>
        public bool HasProfiles()
        {
            // This returns true as soon as one model reports profiles and false for an empty
            // collection. The other Has methods below follow this rule.
            return this.Contains(p => p.HasProfiles);
        }

        /// <summary>Indicates whether this collection contains models with curves assigned.</summary>
        /// <returns>
        /// If the method succeeds, <em>true</em>; otherwise, <em>false</em>.
        /// </returns>
        public bool HasCurves()
        {
            return this.Contains(p => p.HasCurves);
        }

        /// <summary>Indicates whether this collection contains models with matrices assigned.</summary>
        /// <returns>
        /// If the method succeeds, <em>true</em>; otherwise, <em>false</em>.
        /// </returns>
        public bool HasMatrices()
        {
            return this.Contains(p => p.HasMatrices);
        }

        /// <summary>Indicates whether this collection contains models with options assigned.</summary>
        /// <returns>
        /// If the method succeeds, <em>true</em>; otherwise, <em>false</em>.
        /// </returns>
        public bool HasOptions()
        {
            return this.Contains(p => p.HasOptions);
        }

        /// <summary>Indicates whether this collection contains models with structures assigned.</summary>
        /// <returns>
        /// If the method succeeds, <em>true</em>; otherwise, <em>false</em>.
        /// </returns>
        public bool HasStructures()
        {
            return this.Contains(p => p.HasStructures);
        }

        /// <summary>Indicates whether this collection contains models with curve dates assigned.</summary>
        /// <returns>
        /// If the method succeeds, <em>true</em>; otherwise, <em>false</em>.
        /// </returns>
        public bool HasCurveDates()
        {
            return this.Contains(p => p.HasCurveDates());
        }

        /// <summary>Indicates whether this collection contains models with matrix dates assigned.</summary>
        /// <returns>
        /// If the method succeeds, <em>true</em>; otherwise, <em>false</em>.
        /// </returns>
        public bool HasMatrixDates()
        {
            return this.Contains(p => p.HasMatrixDates());
        }

        /// <summary>Indicates whether this collection contains models with option dates assigned.</summary>
        /// <returns>
        /// If the method succeeds, <em>true</em>; otherwise, <em>false</em>.
        /// </returns>
        public bool HasOptionDates()
        {
            return this.Contains(p => p.HasOptionDates());
        }

        /// <summary>Indicates whether this collection contains models with structure dates assigned.</summary>
        /// <returns>
        /// If the method succeeds, <em>true</em>; otherwise, <em>false</em>.
        /// </returns>
        public bool HasStructureDates()
        {
            return this.Contains(p => p.HasStructureDates());
        }

        /// <summary>Indicates whether this collection contains models with tenor versions assigned.</summary>
        /// <returns>
        /// If the method succeeds, <em>true</em>; otherwise, <em>false</em>.
        /// </returns>
        public bool HasTenorVersions()
        {
            return this.Contains(p => p.HasTenorVersions());
        }

        /// <summary>Indicates whether this collection contains models with matrix tenor versions assigned.</summary>
        /// <returns>
        /// If the method succeeds, <em>true</em>; otherwise, <em>false</em>.
        /// </returns>
        public bool HasMatrixTenorVersions()
        {
            return this.Contains(p => p.HasMatrixTenorVersions());
        }

        /// <summary>Indicates whether this collection contains models with option tenor versions assigned.</summary>
        /// <returns>
        /// If the method succeeds, <em>true</em>; otherwise, <em>false</em>.
        /// </returns>
        public bool HasOptionTenorVersions()
        {
            return this.Contains(p => p.HasOptionTenorVersions());
        }

        /// <summary>Indicates whether this collection contains models with versions assigned.</summary>
        /// <returns>
        /// If the method succeeds, <em>true</em>; otherwise, <em>false</em>.
        /// </returns>
        public bool HasVersions()
        {
            return this.Contains(p => p.HasVersions());
        }

        /// <summary>Indicates whether this collection contains models with tenors assigned.</summary>
        /// <returns>
        /// If the method succeeds, <em>true</em>; otherwise, <em>false</em>.
        /// </returns>
        public bool HasTenors()
        {
            return this.Contains(p => p.HasTenors());
        }

        /// <summary>Indicates whether this collection contains models with option tenors assigned.</summary>
        /// <returns>
        /// If the method succeeds, <em>true</em>; otherwise, <em>false</em>.
        /// </returns>
        public bool HasOptionTenors()
        {
            return this.Contains(p => p.HasOptionTenors());
        }

        /// <summary>Indicates whether this collection contains models with matrix tenors assigned.</summary>
        /// <returns>
        /// If the method succeeds, <em>true</em>; otherwise, <em>false</em>.
        /// </returns>
        public bool HasMatrixTenors()
        {
            return this.Contains(p => p.HasMatrixTenors());
        }

        /// <summary>Indicates whether this collection contains models with curve versions assigned.</summary>
        /// <returns>
        /// If the method succeeds, <em>true</em>; otherwise, <em>false</em>.
        /// </returns>
        public bool HasCurveVersions()
        {
            return this.Contains(p => p.HasCurveVersions());
        }

        /// <summary>Indicates whether this collection contains models with matrix versions assigned.</summary>
        /// <returns>
        /// If the method succeeds, <em>true</em>; otherwise, <em>false</em>.
        /// </returns>
        public bool HasMatrixVersions()
        {
            return this.Contains(p => p.HasMatrixVersions());
        }

        /// <summary>Indicates whether this collection contains models with option versions assigned.</summary>
        /// <returns>
        /// If the method succeeds, <em>true</em>; otherwise, <em>false</em>.
        /// </returns>
        public bool HasOptionVersions()
        {
            return this.Contains(p => p.HasOptionVersions());
        }

        /// <summary>Indicates whether this collection contains models with structure versions assigned.</summary>
        /// <returns>
        /// If the method succeeds, <em>true</em>; otherwise, <em>false</em>.
        /// </returns>
        public bool HasStructureVersions()
        {
            return this.Contains(p => p.HasStructureVersions());
        }

        /// <summary>Creates a new <see cref="Models" /> object that is a copy of the current entity.</summary>
        /// <returns>
        /// A new <see cref="Models" /> object that is a copy of this entity.
        /// </returns>
        public override Models Clone()
        {
            // Each model is cloned with true, so the new collection does not share Model instances
            // with this one. Changes to the copy do not reach the originals.
            return new Models(this.Select(p => p.Clone(true)));
        }

        /// <summary>Creates a new <see cref="ModelInfos" /> object from the current collection of models.</summary>
        /// <returns>
        /// The <see cref="ModelInfos" /> object created.
        /// </returns>
        public ModelInfos ToModelInfos()
        {
            // The cast makes each element clone as a ModelInfo, so the result holds ModelInfo
            // copies rather than the Model objects themselves.
            return new ModelInfos(this.Select(p => ((ModelInfo)p).Clone()));
        }

        /// <summary>Returns an enumerator that iterates through available profiles.</summary>
        /// <returns>
        /// An enumerator that can be used  to iterate through the collection profiles in the current collection of models.
        /// </returns>
        public IEnumerable<Profile> GetDefaultProfiles()
        {
            // Models that have no default profile are dropped, so the sequence can be shorter than
            // Count. It is evaluated lazily and reflects the collection as it stands when it is
            // enumerated. The other GetDefault methods below behave the same way.
            return this.Select(model => model.GetDefaultProfile())
                .Where(pf => pf != null);
        }

        /// <summary>Returns an enumerator that iterates through available curves.</summary>
        /// <returns>
        /// An enumerator that can be used  to iterate through the collection of curves in the current collection of models.
        /// </returns>
        public IEnumerable<Curve> GetDefaultCurves()
        {
            return this.Select(model => model.GetDefaultCurve())
                .Where(pf => pf != null);
        }

        /// <summary>Returns an enumerator that iterates through available matrices.</summary>
        /// <returns>
        /// An enumerator that can be used  to iterate through the collection of matrices  in the current collection of models.
        /// </returns>
        public IEnumerable<Matrix> GetDefaultMatrices()
        {
            return this.Select(model => model.GetDefaultMatrix())
                .Where(pf => pf != null);
        }

        /// <summary>Returns an enumerator that iterates through available options.</summary>
        /// <returns>
        /// An enumerator that can be used  to iterate through the collection of options in the current collection of models.
        /// </returns>
        public IEnumerable<Option> GetDefaultOptions()
        {
            return this.Select(model => model.GetDefaultOption())
                .Where(pf => pf != null);
        }

        /// <summary>Returns an enumerator that iterates through available structures.</summary>
        /// <returns>
        /// An enumerator that can be used  to iterate through the collection of structures in the current collection of models.
        /// </returns>
        public IEnumerable<Structure> GetDefaultStructures()
        {
            return this.Select(model => model.GetDefaultStructure())
                .Where(pf => pf != null);
        }


        /// <summary>Enforces value of the referential integrity relationships between attributes of entities in this collection.</summary>
        /// <remarks>
        /// This method enforces value of the referential integrity of the current collection models and their sub-entities in accordance to
        /// relationship rules described in <see cref="Module.EnforceRelations">Module.EnforceRelations</see> method. This method is
        /// used for client-defined entity collections.
        /// This method is equivalent of calling <see cref="Module.EnforceRelations">Module.EnforceRelations</see> against each element in this collection.
        /// </remarks>
        /// <seealso cref="ModelInfo.EnforceRelations" />
        public void EnforceRelations()
        {
            // Each model enforces its own relations in collection order. An exception thrown by
            // one model stops the models after it from being processed.
            this.ForEach(p => p.EnforceRelations());
        }

        /// <summary>Enforces value of the referential integrity relationships between attributes of entities in this collection.</summary>
        /// <param name="modelId">The id to items that are within a model.</param>
        /// <param name="modelUri">The identifier that this item belongs to.</param>
        /// <remarks>
        /// This method enforces value of the referential integrity of the current collection models and their sub-entities in accordance to
        /// relationship rules described in <see cref="Module.EnforceRelations">Module.EnforceRelations</see> method. This method is
        /// used for client-defined entity collections.
        /// <para>The parameters of this method override the following referential integrity relationships:</para>
        /// <para>
        /// <list type="bullet">
        /// <item>The <see cref="ObteTo.Gdm.API.ProtectedModuleEntity.ModelId" /> of each object in the current collection is set to the <em>modelId</em> parameter.</item>
        /// <item>The <see cref="ObteTo.Gdm.API.ProtectedModuleEntity.ModelUri" /> of each object in the current collection is set to the <em>modelUri</em> parameter.</item>
        /// </list>
        /// </para>
        /// <para>
        /// This method is equivalent of calling <see cref="Module.EnforceRelations">Module.EnforceRelations</see> against each element in this collection.
        /// </para>
        /// </remarks>
        /// <seealso cref="P:ObteTo.Gdm.API.ProtectedModuleEntity.ModelId">ProtectedModuleEntity.ModelId</seealso>
        /// <seealso cref="P:ObteTo.Gdm.API.ProtectedModuleEntity.ModelUri">ProtectedModuleEntity.ModelUri</seealso>
        public void EnforceRelations(int modelId, string modelUri)
        {
            // Every model receives the same modelId and modelUri, whatever values the models held
            // before.
            this.ForEach(p => p.EnforceRelations(modelId, modelUri));
        }

        /// <summary>Enforces value of the referential integrity relationships between attributes of entities in this collection.</summary>
        /// <param name="models">The <see cref="IEnumerable{T}" /> of model entities to assign to the specified object.</param>
        /// <remarks>
        /// This method enforces value of the referential integrity of the current collection models and their sub-entities in accordance to
        /// relationship rules described in <see cref="Module.EnforceRelations">Module.EnforceRelations</see> method. This method is
        /// used for client-defined entity collections.
        /// <para>
        /// This method is equivalent of calling <see cref="Module.EnforceRelations">Module.EnforceRelations</see> against each element in this collection.
        /// </para>
        /// </remarks>
        /// <seealso cref="ModelInfo.EnforceRelations" />
        public static void EnforceRelations(IEnumerable<Model> models)
        {
            // This static form works on any sequence of models, not only on a Models collection.
            models.ForEach(p => p.EnforceRelations());
        }

        /// <summary>Enforces value of the referential integrity relationships between attributes of entities in this collection.</summary>
        /// <param name="models">The <see cref="IEnumerable{T}" /> of model entities to assign to the specified object.</param>
        /// <param name="modelId">The id to items that are within a model.</param>
        /// <param name="modelUri">The identifier that this item belongs to.</param>
        /// <remarks>
        /// This method enforces value of the referential integrity of the current collection models and their sub-entities in accordance to
        /// relationship rules described in <see cref="Module.EnforceRelations">Module.EnforceRelations</see> method. This method is
        /// used for client-defined entity collections.
        /// <para>The parameters of this method override the following referential integrity relationships:</para>
        /// <para>
        /// <list type="bullet">
        /// <item>The <see cref="ObteTo.Gdm.API.ProtectedModuleEntity.ModelId" /> of each object in the current collection is set to the <em>modelId</em> parameter.</item>
        /// <item>The <see cref="ObteTo.Gdm.API.ProtectedModuleEntity.ModelUri" /> of each object in the current collection is set to the <em>modelUri</em> parameter.</item>
        /// </list>
        /// </para>
        /// <para>
        /// This method is equivalent of calling <see cref="Module.EnforceRelations">Module.EnforceRelations</see> against each element in this collection.
        /// </para>
        /// </remarks>
        /// <seealso cref="P:ObteTo.Gdm.API.ProtectedModuleEntity.ModelId">ProtectedModuleEntity.ModelId</seealso>
        /// <seealso cref="P:ObteTo.Gdm.API.ProtectedModuleEntity.ModelUri">ProtectedModuleEntity.ModelUri</seealso>
        public static void EnforceRelations(IEnumerable<Model> models, int modelId, string modelUri)
        {
            // Every model in the given sequence is assigned the same modelId and modelUri.
            models.ForEach(p => p.EnforceRelations(modelId, modelUri));
        }

        #endregion IReadOnlyEntities Interface

        /// <summary>Gets the <see cref="Model" /> object given its (<em>case-insensitive</em>) code.</summary>
        /// <value>
        /// If the method succeeds, the <see cref="Model" /> object is returned, a <em>null</em> reference otherwise.
        /// </value>
        /// <param name="code">The <em>code</em> of the model to return.</param>
        public Model this[string code] => Find(code);

        #region IEntities Interface

        /// <summary>Removes the model with the specified identifier from collection.</summary>
        /// <param name="id">The id of the module to remove.</param>
        public void Remove(int id)
        {
            // When no model has this id, Find returns null and that null is passed on to Remove.
            Remove(Find(id));
        }

        /// <summary>Removes the model with the specified code from collection.</summary>
        /// <param name="code">The code of the module to remove.</param>
        public void Remove(string code)
        {
            // The code lookup ignores case, so "abc" removes the model whose code is "ABC". When
            // nothing matches, null is passed to Remove.
            Remove(Find(code));
        }

        /// <summary>Determines whether the current collection contains a module with the specified identifier.</summary>
        /// <param name="id">The identifier of the module to locate.</param>
        /// <returns>
        /// <em>true</em> if the collection contains an element with the specified identifier; otherwise, <em>false</em>.
        /// </returns>
        public bool Contains(int id)
        {
            // This goes through the Id branch of Find, which never excludes any entry.
            return Find(id) != null;
        }

        /// <summary>Determines whether the current collection contains a module with the specified code.</summary>
        /// <param name="code">The code of the module to locate.</param>
        /// <returns>
        /// <em>true</em> if the collection contains an element with the specified code; otherwise, <em>false</em>.
        /// </returns>
        public bool Contains(string code)
        {
            // The match ignores case, so "abc" and "ABC" count as the same code.
            return Find(code) != null;
        }

        #endregion IEntities Interface

        #region Constructor

        /// <summary>Initializes a new instance of the <see cref="Models" /> class.</summary>
        public Models() : base(100)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="Models" /> class.</summary>
        /// <param name="capacity">The number of items that the new collection can initially store without resizing.</param>
        /// <remarks>
        /// Unlike C# built-in collections, when you use this constructor with a non-zero value the <see cref="P:ObteTo.Gdm.Base.ReadOnlyEntities`2.Count" />
        /// property is also updated.
        /// </remarks>
        /// <exception cref="T:System.ArgumentOutOfRangeException">capacity is less than zero.</exception>
        public Models(int capacity) : base(capacity)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="Models" /> class containing elements copied from the specified collection.</summary>
        /// <param name="models">The collection whose elements are copied to the new list.</param>
        public Models(IEnumerable<Model> models) : base(models)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="Models" /> class containing copies of model info objects from the specified collection.</summary>
        /// <param name="models">The collection whose elements are copied to the new list.</param>
        public Models(IEnumerable<ModelInfo> models) : base(models.Select(model => new Model(model)))
        {
        }

        #endregion Constructor
    }
}
