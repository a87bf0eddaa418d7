/*
 * Declares a group address object holding code, type code, id and the full uri string. It has a
 * read-only validity flag and a set of named parameters that can be read and written as string,
 * double, int, DateTime or bool. Parameters can also be read or replaced all at once as one
 * string, removed one at a time or cleared, and the uri can be tested against a pattern.
 */
namespace ObteTo.Gdm.API {
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using ObteTo.Gdm.Base;

    /// <summary>
    /// The Guid here identifies this uri interface to COM and differs from the one on _IdentityUri,
    /// though most members match.
    /// </summary>
    [Guid("1C497A6A-8345-4582-9610-1186FB0B9E6C")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _GroupUri {

        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        GroupUri Clone();

        void CopyFrom(GroupUri uri);

        void CopyTo(GroupUri uri);

        /// <summary>
        /// IsValid is a read-only flag while Validate returns void, so any failure from Validate
        /// cannot come back as a return value.
        /// </summary>
        bool IsValid {
            get;
        }

        string Code {
            get;
            set;
        }

        string TypeCode {
            get;
            set;
        }

        int Id {
            get;
            set;
        }

        /// <summary>
        /// The interface offers both a settable Uri property and the GetUri and SetUri methods.
        /// </summary>
        string Uri {
            get;
            set;
        }

        Object Tag {
            get;
            set;
        }

        /// <summary>
        /// IsReadOnly has no setter, so callers cannot change it through this interface.
        /// </summary>
        bool IsReadOnly {
            get;
        }

        bool HasParameters();

        bool HasParameter(string key);

        string GetParameter(string key);

        /// <summary>
        /// The double, int, DateTime and bool getters each have a matching typed setter.
        /// GetParameter and SetParameter work on plain strings.
        /// </summary>
        double GetParameterAsDouble(string key);

        int GetParameterAsInteger(string key);

        DateTime GetParameterAsDateTime(string key);

        bool GetParameterAsBoolean(string key);

        void SetParameter(string key, string value);

        void SetParameterAsDateTime(string key, DateTime value);

        void SetParameterAsInteger(string key, int value);

        void SetParameterAsDouble(string key, double value);

        void SetParameterAsBoolean(string key, bool value);

        string GetParameters();

        void SetParameters(string parameters);

        void RemoveParameter(string key);

        void ClearParameters();

        /// <summary>
        /// IsLike takes a pattern string and returns bool. The interface itself does not fix the
        /// pattern syntax.
        /// </summary>
        bool IsLike(string pattern);

        string GetUri();

        void SetUri(string uri);

        void Validate();

        void Reset();

        string ToString();

        int GetHashCode();

        bool Equals(Object obj);
    }
}
