/*
 * Declares an identity address object holding code, id and the full uri string. It has a read-only
 * validity flag and named parameters readable and writable as string, double, int, DateTime or
 * bool. The whole parameter set can be read or replaced as one string, single parameters removed
 * or all cleared, and the uri tested against a pattern. Unlike _GroupUri it has no TypeCode.
 */
namespace ObteTo.Gdm.API {
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using ObteTo.Gdm.Base;

    [Guid("F924286B-6820-40A7-90AF-4A02442E5E42")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _IdentityUri {

        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        IdentityUri Clone();

        void CopyFrom(IdentityUri uri);

        void CopyTo(IdentityUri uri);

        /// <summary>
        /// IsValid is only a readable flag, and Validate returns void, so Validate cannot report
        /// failure through a return value.
        /// </summary>
        bool IsValid {
            get;
        }

        string Code {
            get;
            set;
        }

        int Id {
            get;
            set;
        }

        /// <summary>
        /// Uri is exposed both as a settable property and through the GetUri and SetUri methods.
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
        /// IsReadOnly is get-only, so it cannot be changed through this interface.
        /// </summary>
        bool IsReadOnly {
            get;
        }

        bool HasParameters();

        bool HasParameter(string key);

        string GetParameter(string key);

        /// <summary>
        /// Each typed getter for double, int, DateTime and bool has a matching typed setter.
        /// GetParameter and SetParameter handle plain strings.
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
        /// IsLike returns bool for a pattern string whose syntax this interface does not fix.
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
