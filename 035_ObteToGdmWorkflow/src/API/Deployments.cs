using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Workflow.API
{
    #region Deployments class

    /// <summary>Provides access to a list of deployment instances.</summary>
    [XmlType(Namespace = "java:com.lorvidex.workflow")]
    [Serializable, ClassInterface(ClassInterfaceType.None), Guid("85EAA467-F1CF-4EE7-978B-24F29E835107")]
    [ComDefaultInterface(typeof(_Deployments))]
    public class Deployments : Entities<Deployments, Deployment>, _Deployments
    {
        #region ListBase<Deployment> Members

        /// <summary>
        /// The explicit _Deployments members forward to the inherited list methods, so COM clients
        /// get the same behaviour through the default interface.
        /// </summary>
        IEnumerator _Deployments.GetEnumerator() => GetEnumerator();
        /// <summary>
        /// The array is passed by reference only to match the COM interface; it is read here and
        /// never reassigned.
        /// </summary>
        void _Deployments.FromArray(ref Deployment[] deployments) => FromArray(deployments);
        void _Deployments.AddRange(Deployments deployments) => AddRange(deployments);
        void _Deployments.InsertRange(int index, Deployments deployments) => InsertRange(index, deployments);
        /// <summary>
        /// The range is wrapped in a new Deployments so COM clients receive the collection type.
        /// </summary>
        Deployments _Deployments.GetRange(int index, int count) => new Deployments(GetRange(index, count));
        Int32Collection _Deployments.GetIds() => new Int32Collection(this.GetIds());
        StringCollection _Deployments.GetUris() => new StringCollection(this.GetUris());
        Deployment[] _Deployments.ToArray() => ToArray();
        bool _Deployments.Swap(int fromIndex, int toIndex) => Swap(fromIndex, toIndex);
        void _Deployments.RemoveRange(int index, int count) => RemoveRange(index, count);
        void _Deployments.Reverse() => Reverse();
        void _Deployments.ReverseRange(int index, int count) => ReverseRange(index, count);
        void _Deployments.Remove(Deployment deployment) => Remove(deployment);
        int _Deployments.Capacity
        {
            get => Capacity;
            set => Capacity = value;
        }

        #endregion

        #region IReadOnlyEntities<IReadOnlyEntity> Members

        /// <summary>Compare method used for sorting operation.</summary>
        protected override int Compare(Deployment x, Deployment y)
        {
            // SortBy is ignored here. Every setting orders by Name, using an ordinal comparison
            // that ignores case.
            switch (SortBy)
            {
                default:
                    return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>Searches for the specified deployment ID.</summary>
        /// <param name="id">The ID to locate.</param>
        public Deployment Find(int id) => Find(id, FindByMethod.Id);

        /// <summary>Searches for the specified deployment name.</summary>
        /// <param name="name">The deployment name to locate.</param>
        public Deployment Find(string name) => Find(name, FindByMethod.Name);

        /// <summary>Search for a deployment using the specified expression, find by method, exclude id and ignore case flag.</summary>
        public override Deployment Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                case FindByMethod.Id:
                    // Id lookup ignores excludeId. Convert.ToInt32 throws on non-numeric text and
                    // maps null to 0.
                    return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
                case FindByMethod.Name:
                    // Name and Uri lookups skip the item whose Id equals excludeId, so a renamed
                    // deployment can check for duplicates other than itself. With the default
                    // int.MinValue nothing is skipped unless an Id has that value. The ignoreCase
                    // comparison is culture-sensitive, unlike sorting.
                    return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                case FindByMethod.Uri:
                    // Uri is built from Name, so this matches the same name written as a
                    // deployment URI.
                    return this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                default:
                    // Other findBy values search again by Id for numeric expressions and by Name
                    // otherwise.
                    return Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase);
            }
        }

        #endregion

        /// <summary>Find the action from this collection by the specified deployment and action names.</summary>
        public Action FindAction(string deployment, string action)
            => this.Where(dp => string.Compare(dp.Name, deployment, StringComparison.OrdinalIgnoreCase) == 0).SelectMany(dp => dp.Actions).FirstOrDefault(ac => string.Compare(ac.Name, action, StringComparison.OrdinalIgnoreCase) == 0);

        /// <summary>Find the activation from this collection by the specified deployment and activation names.</summary>
        public Activation FindActivation(string deployment, string activation)
            => this.Where(dp => string.Compare(dp.Name, deployment, StringComparison.OrdinalIgnoreCase) == 0).SelectMany(dp => dp.Activations).FirstOrDefault(ac => string.Compare(ac.Name, activation, StringComparison.OrdinalIgnoreCase) == 0);

        /// <summary>Removes the specified deployment ID from the collection.</summary>
        /// <param name="id">The deployment ID to remove.</param>
        public void Remove(int id) => Remove(Find(id));

        /// <summary>Removes the specified deployment name from the collection.</summary>
        /// <param name="name">The deployment name to remove.</param>
        public void Remove(string name) => Remove(Find(name));

        /// <summary>Determine if the specified deployment ID exists in the collection.</summary>
        /// <param name="id">The ID to locate.</param>
        public bool Contains(int id) => Find(id) != null;

        /// <summary>Determine if the specified deployment name exists in the collection.</summary>
        /// <param name="name">The deployment name to locate.</param>
        public bool Contains(string name) => Find(name) != null;

        #region Constructors

        /// <summary>
        /// New lists start with a capacity of 10, smaller than for workflow lists.
        /// </summary>
        public Deployments() : base(10)
        {
        }

        public Deployments(int capacity) : base(capacity)
        {
        }

        public Deployments(IEnumerable<Deployment> deployments) : base(deployments)
        {
        }

        #endregion
    }

    #endregion
}
