using System;
using java.util;
using String = java.lang.String;
using Object = java.lang.Object;

namespace com.lorvidex.util {
    /// <summary>
    /// EntityArrayList
    /// </summary>
    public class EntityArrayList : NamedArrayList, EntityCollection, NamedCollection, Collection, java.lang.Iterable {
        /// <summary>
        /// Custom constructor.
        /// </summary>
        public EntityArrayList(Entity[] array) { }

        /// <summary>
        /// Custom constructor.
        /// </summary>
        public EntityArrayList(Collection c) { }

        /// <summary>
        /// The find methods return null and the collection getters return null, so callers must
        /// check before use.
        /// </summary>
        public EntityArrayList() { }

        /// <summary>
        /// Find the supplied Entity.
        /// </summary>
        public Entity find(Object o) { return null; }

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
