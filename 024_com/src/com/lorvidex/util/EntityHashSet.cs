using System;
using java.util;
using String = java.lang.String;

namespace com.lorvidex.util {
    /// <summary>
    /// EntityHashSet
    /// </summary>
    public class EntityHashSet : NamedHashSet, EntityCollection, NamedCollection, Collection, java.lang.Iterable {
        /// <summary>
        /// Custom constructor.
        /// </summary>
        public EntityHashSet(String name, Entity[] array) { }

        /// <summary>
        /// Custom constructor.
        /// </summary>
        public EntityHashSet(Entity[] array) { }

        /// <summary>
        /// Custom constructor.
        /// </summary>
        public EntityHashSet(Collection c) { }

        /// <summary>
        /// Custom constructor.
        /// </summary>
        public EntityHashSet(String name, Collection c) { }

        /// <summary>
        /// The lookups behave as in EntityArrayList: null for every query.
        /// </summary>
        public EntityHashSet() { }

        /// <summary>
        /// Find the supplied Entity.
        /// </summary>
        public Entity find(java.lang.Object o) { return null; }

        /// <summary>
        /// Get the ID's of the collection entries.
        /// </summary>
        public Collection getIds() { return null; }

        /// <summary>
        /// Find the Entity by code name.
        /// </summary>
        public Entity findByCode(String code) { return null; }

        /// <summary>
        /// Get the codes of the collection entries.
        /// </summary>
        public Collection getCodes() { return null; }

        /// <summary>
        /// Get the names of the collection entries.
        /// </summary>
        public Collection getNames() { return null; }

        /// <summary>
        /// Get the uris of the collection entries.
        /// </summary>
        public Collection getUris() { return null; }

        /// <summary>
        /// Get the uris of the collection with a Base or without.
        /// </summary>
        public Collection getURIs(BaseURI block) { return null; }

        /// <summary>
        /// Find the uri in the collection for the supplied uri.
        /// </summary>
        public Entity findByURI(BaseURI uri) { return null; }
    }
}
