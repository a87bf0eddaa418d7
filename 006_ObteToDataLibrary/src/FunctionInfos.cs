/*
 * An editable, COM-exposed list of FunctionInfo entries built on the Entities base. The explicit
 * _FunctionInfos members forward COM calls to the base list methods, and GetRange's result is
 * wrapped in a new FunctionInfos. Entries are compared and looked up by Name, ordinal and
 * case-insensitive, with the first match winning. AsReadOnly yields the immutable snapshot that
 * FunctionInfo caches as its catalogue.
 */
namespace ObteTo.DataLibrary
{
    using System;
    using System.Linq;
    using System.Runtime.InteropServices;
    using ObteTo.Gdm.Base;

    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_FunctionInfos))]
    [Serializable]
    [Guid("D24898E8-4DFA-48FF-AF7D-E1A3F67C92DA")]
    public class FunctionInfos : Entities<FunctionInfos, FunctionInfo>, _FunctionInfos
    {
        System.Collections.IEnumerator _FunctionInfos.GetEnumerator()
        {
            return GetEnumerator();
        }

        void _FunctionInfos.FromArray(ref FunctionInfo[] infos)
        {
            FromArray(infos);
        }

        void _FunctionInfos.AddRange(FunctionInfos infos)
        {
            AddRange(infos);
        }

        void _FunctionInfos.InsertRange(int index, FunctionInfos infos)
        {
            InsertRange(index, infos);
        }

        FunctionInfos _FunctionInfos.GetRange(int index, int count)
        {
            return new FunctionInfos(GetRange(index, count));
        }

        /// <summary>
        /// Orders by Name, ordinal and case-insensitive; e.g. "abs" sorts before "Sum".
        /// </summary>
        protected override int Compare(FunctionInfo x, FunctionInfo y)
        {
            return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
        }

        public FunctionInfo Find(string name)
        {
            return Find(name, FindByMethod.Name);
        }

        /// <summary>
        /// findBy and excludeId are ignored. Matching is by Name only and returns the first hit or
        /// null.
        /// </summary>
        public override FunctionInfo Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0);
        }

        /// <summary>
        /// Each entry is copied, so later edits to this list do not show in the result.
        /// </summary>
        public ReadOnlyFunctionInfos AsReadOnly()
        {
            return new ReadOnlyFunctionInfos(this.Select(info => new ReadOnlyFunctionInfo(info)));
        }

        /// <summary>
        /// Looks an entry up by name and returns null when none matches.
        /// </summary>
        public FunctionInfo this[string name] => Find(name);

        public void Remove(string name)
        {
            Remove(Find(name));
        }

        public bool Contains(string name)
        {
            return Find(name) != null;
        }

        /// <summary>
        /// Starts with a capacity of 10.
        /// </summary>
        public FunctionInfos() : base(10) { }

        public FunctionInfos(int capacity) : base(capacity) { }

        public FunctionInfos(System.Collections.Generic.IEnumerable<FunctionInfo> infos) : base(infos) { }

        FunctionInfo[] _FunctionInfos.ToArray()
        {
            return ToArray();
        }

        bool _FunctionInfos.Swap(int fromIndex, int toIndex)
        {
            return Swap(fromIndex, toIndex);
        }

        void _FunctionInfos.RemoveRange(int index, int count)
        {
            RemoveRange(index, count);
        }

        void _FunctionInfos.Reverse()
        {
            Reverse();
        }

        void _FunctionInfos.ReverseRange(int index, int count)
        {
            ReverseRange(index, count);
        }

        void _FunctionInfos.Remove(FunctionInfo info)
        {
            Remove(info);
        }
    }
}
