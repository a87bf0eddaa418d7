/*
 * Declares the full group contract: the same scalar, permission, property and Tag members as
 * _GroupInfo, plus three nested collections (Identities, Events, ChildGroups), each with a
 * read-only Has flag. XML and JSON conversion, cloning and copying complete it, and Clone,
 * CopyFrom and CopyTo each require a bool children argument.
 */
namespace ObteTo.Gdm.API {
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using ObteTo.Gdm.Base;

    /// <summary>
    /// The Guid fixes this interface's COM identity, so changing it stops COM clients built against
    /// the old value from finding the interface. EditorBrowsable(Never) hides it from IntelliSense.
    /// </summary>
    [Guid("5B0BCA9C-F0EF-4286-8460-78A6EA47587A")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _Group {

        string ToXml();

        void FromXml(string xml);

        string ToJson();

        /// <summary>
        /// FromXml and FromJson return void, so callers read the loaded values back through this
        /// instance's properties.
        /// </summary>
        void FromJson(string json);

        Group Clone(bool children);

        void CopyFrom(Group group, bool children);

        void CopyTo(Group group, bool children);

        /// <summary>
        /// The three collections are settable, so a caller can swap in a whole collection, while
        /// HasIdentities, HasEvents and HasChildren have no setter.
        /// </summary>
        Identities Identities {
            get;
            set;
        }

        Events Events {
            get;
            set;
        }

        Groups ChildGroups {
            get;
            set;
        }

        bool HasChildren {
            get;
        }

        bool HasEvents {
            get;
        }

        bool HasIdentities {
            get;
        }

        int Id {
            get;
            set;
        }

        string Code {
            get;
            set;
        }

        int TypeId {
            get;
            set;
        }

        string Name {
            get;
            set;
        }

        string Description {
            get;
            set;
        }

        bool IsDynamic {
            get;
            set;
        }

        bool IsCopy {
            get;
            set;
        }

        string Uri {
            get;
            set;
        }

        int ParentId {
            get;
            set;
        }

        DateTime ModifiedDate {
            get;
            set;
        }

        string CreatedBy {
            get;
            set;
        }

        PropertyItems Properties {
            get;
            set;
        }

        /// <summary>
        /// Permission and PermissionText are read-only here; HasPermission takes the Permission
        /// value to test against.
        /// </summary>
        Permission Permission {
            get;
        }

        string PermissionText {
            get;
        }

        bool HasProperties {
            get;
        }

        Object Tag {
            get;
            set;
        }

        bool HasPermission(Permission permission);

        string ToString();
    }
}
