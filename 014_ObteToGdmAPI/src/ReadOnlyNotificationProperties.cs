using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Defined readonly notification properties.
    /// </summary>
    [ComVisible(false)]
    public class ReadOnlyNotificationProperties : ReadOnlyEntities<ReadOnlyNotificationProperties, ReadOnlyNotificationProperty>
    {
        #region Public Methods
        /// <summary>Creates a new notification properties list.</summary>
        /// <returns>Returns a new notification properties list from readonly list.</returns>
        public NotificationProperties AsProperties()
        {
            // The capacity is set to the current count ahead of time, so the list is not
            // reallocated while the items are added.
            var result = new NotificationProperties() { Capacity = Count };
            foreach (ReadOnlyNotificationProperty item in this)
                result.Add(item.AsProperty());
            return result;
        }
        #endregion
        #region Public Properties
        /// <summary>Locates the property based on name and returns it.</summary>
        /// <param name="name">The name of the notification property to search and return.</param>
        /// <returns>Returns the property, if found; otherwise null.</returns>
        public ReadOnlyNotificationProperty this[string name]
        {
            // Returns null, not an exception, when no property has the name. The name goes to Find
            // with no explicit search method, so the base Find overload decides how it is matched.
            get { return this.Find(name); }
        }

        /// <summary>Checks if the specified property name exists.</summary>
        /// <param name="name">Name.</param>
        /// <returns>Returns true if exists, otherwise returns false.</returns>
        public bool Contains(string name)
        {
            return this.Find(name) != null;
        }
        #endregion
        #region Find/Remove/Contains
        /// <summary>Finds the specified expression.</summary>
        /// <param name="expression">The expression.</param>
        /// <param name="findBy">Defines how to find the item.</param>
        /// <param name="excludeId">Excludes the Id from the found object.</param>
        /// <param name="ignoreCase">if set to <c>true</c> ignore case will be used.</param>
        /// <returns>The item, if found; otherwise null;</returns>
        public override ReadOnlyNotificationProperty Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            // The cast picks the IEnumerable extension and not this override, which would
            // otherwise call itself recursively.
            return BaseExtensions.Find((IEnumerable<ReadOnlyNotificationProperty>)this, expression, findBy, excludeId, ignoreCase);
        }
        #endregion
        #region Nested (Protected) Classes
        #endregion
        #region Constructors

        /// <summary>Initializes a new instance of the <see cref="ReadOnlyNotificationProperties"/> class.</summary>
        public ReadOnlyNotificationProperties() : base(30) { }

        /// <summary>Initializes a new instance of the <see cref="ReadOnlyNotificationProperties"/> class.</summary>
        public ReadOnlyNotificationProperties(int capacity) : base(capacity) { }

        /// <summary>Initializes a new instance of the <see cref="ReadOnlyNotificationProperties"/> class.</summary>
        public ReadOnlyNotificationProperties(IEnumerable<ReadOnlyNotificationProperty> items) : base(items) { }

        /// <summary>Initializes a new instance of the <see cref="ReadOnlyNotificationProperties"/> class.</summary>
        public ReadOnlyNotificationProperties(IEnumerable<IReadOnlyPropertyItem> items)
            : base(items.Select(p => new ReadOnlyNotificationProperty(p))) { }

        #endregion
    }
}
