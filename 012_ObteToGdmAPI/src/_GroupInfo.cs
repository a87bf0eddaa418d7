/*
 * Declares a group record without nested collections: id, code, type id, name, description,
 * dynamic and copy flags, uri, parent id, modification date, creator, a PropertyItems value, a
 * read-only permission and an Object Tag. It also has XML/JSON conversion, Clone, CopyFrom and
 * CopyTo, and unlike _Group these three take no children flag.
 */
namespace ObteTo.Gdm.API {
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using ObteTo.Gdm.Base;

    [Guid("887F06C7-97B6-43D7-A24D-55EA6C670B23")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _GroupInfo {

        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        /// <summary>
        /// Clone returns a GroupInfo, while CopyFrom and CopyTo take another existing instance as
        /// the other side and return void.
        /// </summary>
        GroupInfo Clone();

        void CopyFrom(GroupInfo group);

        void CopyTo(GroupInfo group);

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

        Permission Permission {
            get;
        }

        string PermissionText {
            get;
        }

        bool HasProperties {
            get;
        }

        /// <summary>
        /// Tag is typed Object, so any value fits, and readers must cast it back to its real type.
        /// </summary>
        Object Tag {
            get;
            set;
        }

        bool HasPermission(Permission permission);

        string ToString();
    }
}
