/*
 * Holds RuleFunction entries in an Entities list and exposes them to COM through _RuleFunctions,
 * with most interface members handing straight to the base list. Lookup by id or by name goes
 * through the Find override, and the Remove and Contains overloads are built on Find. Compare
 * orders by Id or by name according to the inherited SortBy setting. GetContent writes the text of
 * every function into one string from a sorted copy.
 */
using System;
using System.Text;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gcb.API
{
    [Serializable]
    [Guid("C623A822-48C6-4107-B37E-5ED4178D3703")]
    [ComDefaultInterface(typeof(_RuleFunctions))]
    [ClassInterface(ClassInterfaceType.None)]
    public class RuleFunctions : Entities<RuleFunctions, RuleFunction>, _RuleFunctions
    {
        #region Methods

        IEnumerator _RuleFunctions.GetEnumerator()
        {
            return GetEnumerator();
        }

        void _RuleFunctions.FromArray(ref RuleFunction[] functions)
        {
            base.FromArray(functions);
        }

        void _RuleFunctions.AddRange(RuleFunctions functions)
        {
            base.AddRange(functions);
        }

        void _RuleFunctions.InsertRange(int index, RuleFunctions functions)
        {
            base.InsertRange(index, functions);
        }

        RuleFunctions _RuleFunctions.GetRange(int index, int count)
        {
            return new RuleFunctions(base.GetRange(index, count));
        }


        /// <summary>
        /// Compares by Id when SortBy is Id; for any other setting it compares by Name, ordinal and
        /// case-insensitive.
        /// </summary>
        protected override int Compare(RuleFunction x, RuleFunction y)
        {
            int compare;

            if (this.SortBy == SortByMethod.Id)
                compare = x.Id.CompareTo(y.Id);
            else
                compare = string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);

            return compare;
        }

        public RuleFunction Find(int id)
        {
            return Find((object)id, FindByMethod.Id, int.MinValue, true);
        }

        public RuleFunction Find(string name)
        {
            return Find((object)name, FindByMethod.Name, int.MinValue, true);
        }

        /// <summary>
        /// Id converts the expression with Convert.ToInt32 for each element, so a null expression
        /// matches Id 0 and non-numeric text throws FormatException once there is an element to
        /// test. Name matches case-insensitively when ignoreCase is true and skips the function
        /// whose Id equals excludeId; the int.MinValue default excludes none unless an Id holds
        /// that value. Any other findBy calls Find again, by Id when Information.IsNumeric reports
        /// the expression numeric and by Name otherwise: "42" goes by Id, "Total" by Name.
        /// </summary>
        public override RuleFunction Find(object expression, FindByMethod findBy, int excludeId = -2147483648, bool ignoreCase = true)
        {
            RuleFunction function;

            switch (findBy)
            {
                case FindByMethod.Id:
                    function = this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
                    break;
                case FindByMethod.Name:
                    function = this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0
                                                && p.Id != excludeId);
                    break;
                default:
                    function = this.Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase);
                    break;
            }

            return function;
        }

        /// <summary>
        /// Sorts a copy so this collection keeps its own order. Each function's text already ends
        /// in a newline, and AppendLine followed by AppendLine() adds two more, leaving two blank
        /// lines after every function.
        /// </summary>
        public string GetContent()
        {
            var content = new StringBuilder(4096);
            var functions = new RuleFunctions(this);
            functions.Sort();

            foreach (var function in functions)
            {
                content.AppendLine(function.GetContent());
                content.AppendLine();
            }

            return content.ToString();
        }

        /// <summary>
        /// Looks the function up by id, then removes whatever Find returned, which is null when no
        /// function has that id.
        /// </summary>
        public void Remove(int id)
        {
            Remove(this.Find(id));
        }

        public void Remove(string name)
        {
            Remove(this.Find(name));
        }

        /// <summary>
        /// True when Find locates a function; the string overload matches names case-insensitively
        /// because Find(string) passes ignoreCase as true.
        /// </summary>
        public bool Contains(int id)
        {
            return this.Find(id) != null;
        }

        public bool Contains(string name)
        {
            return this.Find(name) != null;
        }
        #endregion

        #region Constructors

        public RuleFunctions() : base(50) { }
        public RuleFunctions(int capacity) : base(capacity) { }
        public RuleFunctions(IEnumerable<RuleFunction> functions) : base(functions) { }
        #endregion

        #region _RuleFunctions Members

        RuleFunction[] _RuleFunctions.ToArray()
        {
            return base.ToArray();
        }

        bool _RuleFunctions.Swap(int fromIndex, int toIndex)
        {
            return base.Swap(fromIndex, toIndex);
        }

        void _RuleFunctions.RemoveRange(int index, int count)
        {
            base.RemoveRange(index, count);
        }

        void _RuleFunctions.Reverse()
        {
            base.Reverse();
        }

        void _RuleFunctions.ReverseRange(int index, int count)
        {
            base.ReverseRange(index, count);
        }

        void _RuleFunctions.Remove(RuleFunction function)
        {
            base.Remove(function);
        }
        #endregion
    }
}
