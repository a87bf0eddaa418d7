/*
 * Declares an identity type record: uri, id, code, name, icon id, system and unique flags, with a
 * read-only permission, an Object Tag, XML/JSON conversion, cloning and copying.
 */
namespace ObteTo.Gdm.API {
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using ObteTo.Gdm.Base;

    /// <summary>
    /// The Guid pins this interface's COM identity, so existing COM clients depend on it staying
    /// the same.
    /// </summary>
    [Guid("22BA9AEF-5338-49BB-8D8B-DB251D1D0012")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _IdentityType {

        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        IdentityType Clone();

        void CopyFrom(IdentityType type);

        void CopyTo(IdentityType type);

        /// <summary>
        /// IsUnique is the only member here that _GroupType lacks. The rest of the record has the
        /// same shape.
        /// </summary>
        bool IsUnique {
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
        /// Permission and PermissionText are read-only, and HasPermission tests a Permission value
        /// passed in by the caller.
        /// </summary>
        bool HasPermission(Permission permission);

        string ToString();

        int GetHashCode();

        bool Equals(Object obj);
    }
}
