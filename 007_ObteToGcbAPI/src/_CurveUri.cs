/*
 * Declares the contract for a curve URI. It exposes tenor, version, on-date, curve-date, curve,
 * code, category and id parts, each mostly with a read-only Has flag. It also offers a key-value
 * parameter set with typed getters and setters, and helpers that return derived URI strings. Uri
 * can be set as a property or through SetUri. Validate, IsValid, IsLike and Reset cover checking,
 * matching and clearing, and ToString, GetHashCode and Equals are declared so they can be called
 * through this interface.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ObteTo.Gcb.API
{
    [Guid("AEE66126-715C-4F81-A736-E1D2CF6A6BFA")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _CurveUri
    {
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        CurveUri Clone();
        void CopyFrom(CurveUri uri);
        void CopyTo(CurveUri uri);
        /// <summary>
        /// GetCurveDateUri, GetTenorUri and the later GetCurveInfoUri each return a separate
        /// string, so callers choose which URI form they need.
        /// </summary>
        string GetCurveDateUri();
        string GetTenorUri();
        bool HasTenor { get; }
        string Tenor { get; set; }
        bool HasVersion { get; }
        string Version { get; set; }
        bool HasOnDate { get; }
        DateTime OnDate { get; set; }
        /// <summary>
        /// IsDatedCopy, like the Has flags, has only a getter.
        /// </summary>
        bool IsDatedCopy { get; }
        bool HasCurveDate { get; }
        string CurveDate { get; set; }
        bool HasCurve { get; }
        string Curve { get; set; }
        string Code { get; set; }
        string Category { get; set; }
        int Id { get; set; }
        bool HasId { get; }
        bool IsValid { get; }
        string Uri { get; set; }
        object Tag { get; set; }
        /// <summary>
        /// IsReadOnly is a getter only, and nothing in this interface removes the setters on the
        /// other members.
        /// </summary>
        bool IsReadOnly { get; }
        string GetCurveInfoUri();
        /// <summary>
        /// HasParameters is a method taking no arguments, while HasParameter checks a single key.
        /// </summary>
        bool HasParameters();
        bool HasParameter(string key);
        string GetParameter(string key);
        double GetParameterAsDouble(string key);
        int GetParameterAsInteger(string key);
        DateTime GetParameterAsDateTime(string key);
        bool GetParameterAsBoolean(string key);
        /// <summary>
        /// The typed setters mirror the typed getters above, so each parameter type has a matching
        /// get and set pair.
        /// </summary>
        void SetParameter(string key, string value);
        void SetParameterAsDateTime(string key, DateTime value);
        void SetParameterAsInteger(string key, int value);
        void SetParameterAsDouble(string key, double value);
        void SetParameterAsBoolean(string key, bool value);
        /// <summary>
        /// GetParameters and SetParameters exchange the whole parameter set as one string, beside
        /// the per-key members.
        /// </summary>
        string GetParameters();
        void SetParameters(string parameters);
        void RemoveParameter(string key);
        void ClearParameters();
        bool IsLike(string pattern);
        string GetUri();
        void SetUri(string uri);
        /// <summary>
        /// Validate returns void while IsValid returns a bool, so the two are separate ways to
        /// check the URI.
        /// </summary>
        void Validate();
        void Reset();
        string ToString();
        int GetHashCode();
        bool Equals(object obj);
    }
}
