/*
 * Declares a link type record: description, uri, id, code, name, icon id and a system flag, with a
 * read-only permission, an Object Tag, XML/JSON conversion, cloning and copying.
 */
namespace ObteTo.Gdm.API {
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using ObteTo.Gdm.Base;

    /// <summary>
    /// The Guid is this interface's fixed COM identity, so changing it breaks COM clients built
    /// against the old value.
    /// </summary>
    [Guid("A8311143-08E8-428A-8799-EA328167ADD3")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _LinkType {

        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        LinkType Clone();

        void CopyFrom(LinkType type);

        void CopyTo(LinkType type);

        /// <summary>
        /// Description is the only member here that _GroupType lacks. The other members have the
        /// same shape.
        /// </summary>
        string Description {
            get;
            set;
        }

        string Uri {
            get;
            set;
        }

        int Id {
            get;
            set;
        }

        string Code {
            get;
            set;
        }

        string Name {
            get;
            set;
        }

        int IconId {
            get;
            set;
        }

        bool IsSystem {
            get;
            set;
        }

        Permission Permission {
            get;
        }

        string PermissionText {
            get;
        }

        Object Tag {
            get;
            set;
        }

        /// <summary>
        /// HasPermission tests a supplied Permission value. ToString, GetHashCode and Equals are
        /// declared so they appear among the interface's own members.
        /// </summary>
        bool HasPermission(Permission permission);

        string ToString();

        int GetHashCode();

        bool Equals(Object obj);
    }
}
