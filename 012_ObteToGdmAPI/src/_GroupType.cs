/*
 * Declares a group type record: uri, id, code, name, icon id and a system flag, with a read-only
 * permission, an Object Tag, XML/JSON conversion, cloning and copying.
 */
namespace ObteTo.Gdm.API {
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using ObteTo.Gdm.Base;

    [Guid("19AB3508-AD9D-4A9C-8694-C00527D88473")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _GroupType {

        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        GroupType Clone();

        void CopyFrom(GroupType type);

        void CopyTo(GroupType type);

        string Uri {
            get;
            set;
        }

        /// <summary>
        /// Id, Code and Uri are each settable on their own, so nothing in this interface keeps them
        /// consistent with one another.
        /// </summary>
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
        /// HasPermission tests a given Permission value. ToString, GetHashCode and Equals are
        /// declared here so they appear among the interface's own members.
        /// </summary>
        bool HasPermission(Permission permission);

        string ToString();

        int GetHashCode();

        bool Equals(Object obj);
    }
}
