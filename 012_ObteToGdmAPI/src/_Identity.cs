/*
 * Declares an identity record: id, code, a type given both as TypeId and TypeCode, a RefId, a uri,
 * a PropertyItems value and an Object Tag, with XML/JSON conversion, cloning and copying.
 */
namespace ObteTo.Gdm.API {
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using ObteTo.Gdm.Base;

    [Guid("8C5EABEE-5CD8-435A-8942-4A22E2B76E7F")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _Identity {

        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        Identity Clone();

        void CopyFrom(Identity identity);

        void CopyTo(Identity identity);

        /// <summary>
        /// Unlike the type interfaces in this namespace, this one declares no Permission members
        /// and no ToString, GetHashCode or Equals.
        /// </summary>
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

        string TypeCode {
            get;
            set;
        }

        PropertyItems Properties {
            get;
            set;
        }

        /// <summary>
        /// RefId is a settable int on the record itself. The create and update calls in
        /// _IdentityActions also take a separate refId argument.
        /// </summary>
        int RefId {
            get;
            set;
        }

        bool HasProperties {
            get;
        }

        string Uri {
            get;
            set;
        }

        Object Tag {
            get;
            set;
        }
    }
}
