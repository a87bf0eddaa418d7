/*
 * A typed, ordered collection of Action objects built on Entities, with lookup by Id or name and
 * sorting by name. The explicitly implemented _Actions members forward to the base collection and
 * wrap range and Id results in Actions and Int32Collection, so the interface returns its own
 * types. Find(object, FindByMethod, ...) is the one search routine: the Find, Remove and Contains
 * overloads all route through it, so its matching rules decide what each of them sees.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;
namespace ObteTo.Gdm.Workflow.API
{
    [Guid("85EAA467-F1CF-4EE7-978B-24F29E835100"), ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(_Actions)), XmlType(Namespace = "java:com.lorvidex.workflow")]
    [Serializable]
    public class Actions : Entities<Actions, Action>, _Actions
    {
        IEnumerator _Actions.GetEnumerator()
        {
            return GetEnumerator();
        }

        void _Actions.FromArray(ref Action[] actions)
        {
            FromArray(actions);
        }

        void _Actions.AddRange(Actions actions)
        {
            AddRange(actions);
        }

        void _Actions.InsertRange(int index, Actions actions)
        {
            InsertRange(index, actions);
        }

        Actions _Actions.GetRange(int index, int count)
        {
            return new Actions(GetRange(index, count));
        }

        Int32Collection _Actions.GetIds()
        {
            return new Int32Collection(this.GetIds());
        }

        protected override int Compare(Action x, Action y)
        {
            var value = SortBy;
            // Orders by Name only, case-insensitively and ordinally, so "alpha" and "Alpha"
            // compare equal and a null Name sorts before any non-null one.
            return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
        }

        public Action Find(int id)
        {
            return Find(id, FindByMethod.Id);
        }

        public Action Find(string name)
        {
            return Find(name, FindByMethod.Name);
        }

        public override Action Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                case FindByMethod.Id:
                    {
                        // Here expression must be a boxed int; the cast throws for a long, a
                        // numeric string or null. excludeId is not applied to Id lookups, and the
                        // first match or null is returned.
                        return (from p in this
                               where p.Id == (int)expression
                               select p).FirstOrDefault<Action>();
                    }

                case FindByMethod.Name:
                    {
                        // Returns the first item whose Name equals the string, case-insensitively
                        // by default, skipping the item whose Id equals excludeId; with the
                        // default int.MinValue only an item holding that Id is skipped. A
                        // non-string expression makes the cast throw.
                        return (from p in this
                               where string.Compare(p.Name, (string)expression, ignoreCase) == 0 && p.Id != excludeId
                               select p).FirstOrDefault<Action>();
                    }

                default:
                    {
                        // For other FindByMethod values the search type is inferred: if
                        // Information.IsNumeric accepts the expression, e.g. "42", it becomes 42
                        // and is searched by Id, otherwise by name.
                        return Information.IsNumeric(expression)
                            ? Find(Convert.ToInt32(expression), FindByMethod.Id, excludeId, ignoreCase)
                            : Find(expression, FindByMethod.Name, excludeId, ignoreCase);
                    }
            }
        }

        public void Remove(string name)
        {
            // When no action has that name, Find returns null and that null is what Remove
            // receives.
            Remove(Find(name));
        }

        public void Remove(int id)
        {
            Remove(Find(id));
        }

        public bool Contains(string name)
        {
            return Find(name) is object;
        }

        public bool Contains(int id)
        {
            return Find(id) is object;
        }

        /// <summary>
        /// Passes 30 to the same base constructor that Actions(int capacity) uses.
        /// </summary>
        public Actions() : base(30)
        {
        }

        public Actions(int capacity) : base(capacity)
        {
        }

        public Actions(IEnumerable<Action> actions) : base(actions)
        {
        }

        Action[] _Actions.ToArray()
        {
            return ToArray();
        }

        bool _Actions.Swap(int fromIndex, int toIndex)
        {
            return Swap(fromIndex, toIndex);
        }

        void _Actions.RemoveRange(int index, int count)
        {
            RemoveRange(index, count);
        }

        void _Actions.Reverse()
        {
            Reverse();
        }

        void _Actions.ReverseRange(int index, int count)
        {
            ReverseRange(index, count);
        }

        void _Actions.Remove(Action action)
        {
            Remove(action);
        }

        int _Actions.Capacity
        {
            get
            {
                return base.Capacity;
            }

            set
            {
                base.Capacity = value;
            }
        }
    }
}
