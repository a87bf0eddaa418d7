using System;
using System.Linq;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Represents a API-Template-URI
    /// </summary>
    [Serializable]
    [DataContract]
    [Guid("11649E78-3344-4b8e-9EFC-4DE898201F14")]
    [ComDefaultInterface(typeof(_TemplateUri))]
    [ClassInterface(ClassInterfaceType.None)]
    public class TemplateUri : UriBase, IEntity<TemplateUri>, _TemplateUri
    {
        //--fragments
        const int UF_CODE = 0;
        /// <summary>
        /// Fragment indices into the two-slot array passed to the base constructor; Code and Id
        /// share slot 0, so setting one overwrites the other.
        /// </summary>
        const int UF_PROPERTYNAME = 1;

        #region Overridables
        /// <summary>
        /// Convert to XML string.
        /// </summary>
        /// <returns>Returns an xml string of the uri.</returns>
        public override string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        /// <summary>
        /// Convert from XML string to uri.
        /// </summary>
        /// <param name="xml">A valid xml representation of a uri.</param>
        public override void FromXml(string xml)
        {
            // Parses into a temporary instance and copies only its uri string, so this object
            // keeps its own read-only state and other members.
            SetUri(BaseGlobals.ConvertFromXml<TemplateUri>(xml).GetUri());
        }

        /// <summary>
        /// Convert to JSON string.
        /// </summary>
        /// <returns>Returns an json string of the uri.</returns>
        public override string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        /// <summary>
        /// Convert from JSON string to uri.
        /// </summary>
        /// <param name="json">A valid json representation of a uri.</param>
        public override void FromJson(string json)
        {
            // Same as FromXml: only the uri string is taken from the parsed instance.
            SetUri(BaseGlobals.ConvertFromJson<TemplateUri>(json).GetUri());
        }
        #endregion

        #region Interface Implementations
        /// <summary>
        /// Create a copy of uri.
        /// </summary>
        /// <returns>Returns a new instance of the uri with the same uri value.</returns>
        public TemplateUri Clone()
        {
            // The copy is built from the uri string alone and is never read-only, even when this
            // instance is.
            return new TemplateUri(this.GetUri());
        }

        /// <summary>
        /// Copy from uri.
        /// </summary>
        /// <param name="uri">The uri to copy from.</param>
        public virtual void CopyFrom(TemplateUri uri)
        {
            SetUri(uri.GetUri());
        }

        /// <summary>
        /// Copy to uri.
        /// </summary>
        /// <param name="uri">The uri to copy to.</param>
        public virtual void CopyTo(TemplateUri uri)
        {
            uri.SetUri(this.GetUri());
        }

        /// <summary>
        /// Represents whether is valid or not.
        /// </summary>
        public override bool IsValid
        {
            get
            { //..we must override this since there are properties that require a value
                Validate();
                // Validate runs before the test so the fragments are checked first; an id above
                // zero or any non-blank code makes the uri valid, while a property name alone does
                // not.
                return Id > 0 || !string.IsNullOrWhiteSpace(Code);
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the property name assoicated with the template.
        /// </summary>
        [XmlIgnore]
        public string PropertyName 
        { 
            get { return GetFragment(UF_PROPERTYNAME); } 
            set { SetFragment(UF_PROPERTYNAME, value); } 
        }

        /// <summary>
        /// Gets or sets the code assoicated with the template.
        /// </summary>
        [XmlIgnore]
        public string Code 
        { 
            get { return GetFragment(UF_CODE); } 
            set { SetFragment(UF_CODE, value); } 
        }

        /// <summary>
        /// Gets or sets the id assoicated with the template.
        /// </summary>
        [XmlIgnore]
        public override int Id 
        { 
            // Reads the same fragment as Code, so a code is treated as an id when it converts to a
            // number; a code that yields zero or less leaves Id at zero or below, and IsValid then
            // depends only on Code being non-blank.
            get { return Convert.ToInt32(Conversion.Val(GetFragment(UF_CODE))); } 
            // Stores the id as text in the code slot, replacing any code that was there.
            set { SetFragment(UF_CODE, Convert.ToString(value)); } 
        }
        #endregion

        #region Statics
        /// <summary>
        /// Get a valid uri using an id.
        /// </summary>
        /// <param name="id">The uri id to use.</param>
        /// <returns>Returns a uri.</returns>
        public static string GetUri(int id)
        {
            return new TemplateUri(id).GetUri();
        }

        /// <summary>
        /// Get a valid uri using a code.
        /// </summary>
        /// <param name="code">The uri code to use.</param>
        /// <returns>Returns a uri.</returns>
        public static string GetUri(string code)
        {
            return new TemplateUri(code).GetUri();
        }

        /// <summary>
        /// Get a valid uri using a code and property name.
        /// </summary>
        /// <param name="code">The uri code to use.</param>
        /// <param name="propertyName">The uri property name to use.</param>
        /// <returns>Returns a uri.</returns>
        public static string GetUri(string code, string propertyName)
        {
            return new TemplateUri(code, propertyName).GetUri();
        }

        /// <summary>
        /// Returns a collection of valid uris.
        /// </summary>
        /// <param name="uris">An collection of uris to validate.</param>
        /// <returns>Returns a collection of valid uris.</returns>
        public static IEnumerable<string> GetValidUris(IEnumerable<string> uris)
        {
            StringCollection excluded = null;
            // The excluded list is discarded; use the ref overload to learn which uris were
            // dropped.
            return GetValidUris(new StringCollection(uris), ref excluded);
        }

        /// <summary>
        /// Returns a collection of valid uris.
        /// </summary>
        /// <param name="uris">An collection of uris to validate.</param>
        /// <params name="excluded">The uris that were invalid.</params>
        /// <returns>Returns a collection of valid uris.</returns>
        public static StringCollection GetValidUris(StringCollection uris, ref StringCollection excluded)
        {
            // A null excluded collection is created here, so callers may pass null and always get
            // a collection back; an existing one is appended to, not cleared.
            if (excluded == null) excluded = new StringCollection();
            for (int i = 0; i < uris.Count; i++)
            {
                if (!(new TemplateUri(uris[i])).IsValid)
                {
                    excluded.Add(uris[i]);
                    // Invalid entries are removed from the collection passed in, so the caller's
                    // collection is changed and holds only valid uris on return.
                    uris.RemoveAt(i);
                    // Steps back one place so the element that moved into slot i after the removal
                    // is still checked.
                    i--;
                }
            }
            return uris;
        }

        /// <summary>
        /// Represents if the uris are valid.
        /// </summary>
        /// <param name="uris">An collection of uris to validate.</param>
        /// <returns>Returns whether or not all uris are valid.</returns>
        public static bool AreValidUris(IEnumerable<string> uris)
        {
            // Stops at the first invalid uri; an empty sequence returns true.
            return (from sv in uris select new TemplateUri(sv)).All(uri => uri.IsValid);
        }

        /// <summary>
        /// Represents if the uri is valid.
        /// </summary>
        /// <param name="uri">The uri to validate.</param>
        /// <returns>Returns whether or not the uri is valid.</returns>
        public static bool IsValidUri(string uri)
        {
            // Needs the template scheme and at least one fragment; unlike IsValid, it does not
            // check that the code or id holds a usable value.
            return IsTemplateUri(uri) && GetFragments(uri).Length >= 1;
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Set the uri fragment using an id.
        /// </summary>
        /// <param name="id">The uri id to set.</param>
        public void SetUri(int id)
        {
            // A read-only instance silently ignores the call and keeps its value.
            if (IsReadOnly) return;
            // Clears both fragments first so a property name from an earlier value cannot survive
            // an id-only uri.
            Reset();
            Id = id;
            Validate();
        }

        /// <summary>
        /// Set the uri fragment using a code and property name.
        /// </summary>
        /// <param name="code">The uri code to set.</param>
        /// <param name="propertyName">The uri property name to set.</param>
        public void SetUri(string code, string propertyName)
        {
            if (IsReadOnly) return;
            // Reset first, so a null property name leaves the slot empty instead of keeping the
            // old one.
            Reset();
            Code = code;
            PropertyName = propertyName;
            Validate();
        }
        #endregion

        /// <summary>
        /// Creates a new instance with a empty API uri.
        /// </summary>
        public TemplateUri()
            : base("template", 36, new string[2])
        { }

        /// <summary>
        /// Creates a new instance with specfieds a API id uri.
        /// </summary>
        /// <param name="id">The id uri to use.</param>
        public TemplateUri(int id)
            : this()
        { SetUri(id); }

        /// <summary>
        /// Creates a new instance with specfieds a API code and property name uri.
        /// </summary>
        /// <param name="code">The uri code to use.</param>
        /// <param name="propertyName">The uri property name to use.</param>
        public TemplateUri(string code, string propertyName)
            : this()
        { SetUri(code, propertyName); }

        /// <summary>
        /// Creates a new instance copy a API code and property name uri.
        /// </summary>
        /// <param name="uri">The uri to use.</param>
        public TemplateUri(string uri)
            : this()
        { SetUri(uri); }

        /// <summary>
        /// Creates a new instance copy a API code and property name uri while setting the read only state.
        /// </summary>
        /// <param name="uri">The uri to use.</param>
        /// <param name="readOnly">Represents whether or not the instance should be read only.</param>
        public TemplateUri(string uri, bool readOnly)
            : this()
        {
            SetUri(uri);
            // Set after SetUri because the setters in this class return early once the instance is
            // read-only, which would leave it empty.
            IsReadOnly = readOnly;
        }
        
        bool _TemplateUri.IsLike(string pattern)
        {
            return (base.IsLike(pattern));
        }
    }
}
