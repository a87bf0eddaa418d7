using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
	/// <summary>
	/// COM clients see only the _FormulaVersion interface, because ClassInterfaceType.None
	/// suppresses the generated class interface.
	/// </summary>
	[Serializable]
	[DataContract]
	[Guid("1C374D8A-AAED-4710-A025-B7126BD8ED16")]
	[XmlType(Namespace = "java:com.lorvidex.formula")]
	[ComDefaultInterface(typeof(_FormulaVersion)),
	ClassInterface(ClassInterfaceType.None)]
	public class FormulaVersion : 
		IEntity<FormulaVersion>, IVersioningInfo, _FormulaVersion
	{
		/// <summary>
		/// The id
		/// </summary>
		private int _Id;
		[GdmElement(GdmElementFlags.RetrieveOnly)]
		[DataMember]
		public int Id
		{
			get { return _Id; }
			set { _Id = value; }
		}

		/// <summary>
		/// The branch id
		/// </summary>
		private int _BranchId;
		[GdmElement(GdmElementFlags.RetrieveOnly)]
		[DataMember]
		public int BranchId
		{
			get { return _BranchId; }
			set { _BranchId = value; }
		}	 

		/// <summary>
		/// The uuid
		/// </summary>
		private string _Uuid;
		[XmlElement(IsNullable = true)]
		[GdmElement(GdmElementFlags.RetrieveOnly)]
		[DataMember]
		public string Uuid
		{
			get { return _Uuid; }
			set { _Uuid = value; }
		}

		/// <summary>
		/// The modified date
		/// </summary>
		private DateTime _ModifiedDate;
		[XmlElement]
		[GdmElement(GdmElementFlags.RetrieveOnly)]
		[DataMember]
		public DateTime ModifiedDate
		{
			// The setter stores the value in the form GetLocalDateTime returns, and the getter
			// converts it with GetSerializableDateTime on every read. CopyFrom reads this getter,
			// so it copies the converted form.
			get { return _ModifiedDate.GetSerializableDateTime(); }
			set { _ModifiedDate = value.GetLocalDateTime(); }
		}

		/// <summary>
		/// The modified by
		/// </summary>
		private string _ModifiedBy;
		[XmlElement(IsNullable = true)]
		[GdmElement(GdmElementFlags.RetrieveOnly)]
		[DataMember]
		public string ModifiedBy
		{
			get { return _ModifiedBy; }
			set { _ModifiedBy = value; }
		}

		/// <summary>
		/// The modified reason
		/// </summary>
		private string _ModifiedReason;
		[XmlElement(IsNullable = true)]
		[GdmElement(GdmElementFlags.RetrieveOnly)]
		[DataMember]
		public string ModifiedReason
		{
			get { return _ModifiedReason; }
			set { _ModifiedReason = value; }
		}

		/// <summary>
		/// Gets and sets the version number.
		/// </summary>
		private int _Version;
		[XmlElement]
		[GdmElement(GdmElementFlags.RetrieveOnly)]
		[DataMember]
		public int Version
		{
			get { return _Version; }
			set { _Version = value; }
		}

		/// <summary>
		/// A formula version carries no deploy state of its own. Reads always return Unknown, and
		/// assigned values are discarded.
		/// </summary>
		[XmlIgnore]
		DeployState IVersioningInfo.State
		{
			get { return DeployState.Unknown; }
			set { }
		}

		/// <summary>
		/// The content of the formula version
		/// </summary>
		private string _Content;
		[XmlElement(IsNullable = true)]
		[GdmElement(GdmElementFlags.RetrieveOnly)]
		[DataMember]
		public string Content
		{
			get { return _Content; }
			set { _Content = value; }
		}

        /// <summary>
        /// Gets whether the content contains anything other than white space.
        /// </summary>
        [XmlIgnore]
        public bool HasContent
        {
            get
            {
                // Null, empty and whitespace-only content all count as having no content.
                return !string.IsNullOrWhiteSpace(_Content);
            }
        }

		/// <summary>
		/// The uri
		/// </summary>
		private string _Uri;
		[XmlIgnore]
		[GdmElement(GdmElementFlags.RetrieveOnly)]
		public string Uri
		{
			// The value read is composed from _Uri and _Uuid, so it need not equal the value
			// assigned. Uri has no DataMember and CopyFrom skips _Uri, so clones and deserialized
			// copies start without it.
			get { return FormulaUri.GetVersionUri(_Uri, _Uuid); }
			set { _Uri = value; }
		}

		/// <summary>
		/// Returns a string representation of the object
		/// </summary>
		/// <returns>The string representation</returns>
		public override string ToString()
		{
			return this.Uri;
		}

		private object _Tag;
		/// <summary>
		/// Gets or sets an object that contains data to associate with the formula version
		/// </summary>
		[XmlIgnore]
		public object Tag
		{
			get { return _Tag; }
			set { _Tag = value; }
		}

        private static Regex _InfoParser;
        private static Regex _ParamParser;

        #region Xml Serialization
		/// <summary>
		/// Serializes the object to an XML string.
		/// </summary>
		/// <returns>The XML string.</returns>
		public string ToXml()
		{
            return this.ConvertToXml();
		}

		/// <summary>
		/// Deserializes the object from an XML string.
		/// </summary>
		/// <param name="xml">The XML string.</param>
		public void FromXml(string xml)
		{
			// The XML is deserialized into a temporary object and its fields are copied into this
			// instance. Uri and Tag keep their current values.
			this.CopyFrom(xml.ConvertFromXml<FormulaVersion>());
		}
        #endregion

        #region JSON Serialization
		/// <summary>
		/// Serializes the object to a JSON string.
		/// </summary>
		/// <returns>The JSON string.</returns>
		public string ToJson()
		{
            return this.ConvertToJson();
		}

		/// <summary>
		/// Deserializes the object from a JSON string.
		/// </summary>
		/// <param name="json">The JSON string.</param>
		public void FromJson(string json)
		{
            this.CopyFrom(json.ConvertFromJson<FormulaVersion>());
		}
        #endregion

        #region ICloneable Members
		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>A new object that is a copy of this instance.</returns>
		public FormulaVersion Clone()
		{
            FormulaVersion version = new FormulaVersion();
            this.CopyTo(version);
            return version;
		}
        #endregion

        #region ICopyable Members
        /// <summary>
        /// Initializes the object with the data from the version.
        /// </summary>
        /// <param name="version">The source object.</param>
        public void CopyFrom(FormulaVersion version)
        {
            this._Id = version.Id;
            this._BranchId = version.BranchId;
            this._Uuid = version.Uuid;
            this._Version = version.Version;
            this._ModifiedDate = version.ModifiedDate;
            this._ModifiedBy = version.ModifiedBy;
            this._ModifiedReason = version.ModifiedReason;
            this._Content = version.Content;
        }

        /// <summary>
        /// Initializes the version with the data from this object.
        /// </summary>
        /// <param name="version">The destination object.</param>
        public void CopyTo(FormulaVersion version)
        {
            version.CopyFrom(this);
        }
        #endregion

        #region Get Formula Parameters
        /// <summary>
        /// Returns a collection of formula parameters that represent the parameters contained in the content of the formula version.
        /// </summary>
        /// <returns>A <see cref="FormulaParameters"/> containing the formula parameters.</returns>
        public FormulaParameters GetParameters()
        {
            return new FormulaParameters(GetParameters(this.Content));
        }

        /// <summary>
        /// Returns a collection of formula parameters that represent the parameters contained in the content of the formula version.
        /// </summary>
        /// <returns>A <see cref="IEnumerable{FormulaParameter}"/> containing the formula parameters.</returns>
        public static IEnumerable<FormulaParameter> GetParameters(string content)
        {
            // The method is an iterator, so nothing runs until the result is enumerated. Null or
            // empty content yields no parameters.
            if (string.IsNullOrEmpty(content))
            {
                yield break;
            }

            // Only CRLF and LF split lines. Empty lines are dropped, so the info line read below
            // is the nearest preceding non-empty line.
            string[] lines = content.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            // Names are compared case-insensitively, so only the first declaration of a name is
            // returned. A later duplicate, and any info line above it, are ignored.
            HashSet<string> set = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].Trim();
                var match = ParamParser.Match(line);
                if (match.Success)
                {
                    var param = match.Groups["param"].Value;
                    if (set.Add(param))
                    {
                        FormulaParameter p = new FormulaParameter { Name = param, DefaultValue = match.Groups["value"].Value };
                        // The first line has no line above it that could carry a display name and
                        // description.
                        if (i > 0)
                        {
                            // The FORMULA_INFO pattern must define the groups "name" and "desc". A
                            // missing group reads as an empty string.
                            match = InfoParser.Match(lines[i - 1].Trim());
                            if (match.Success)
                            {
                                p.DisplayName = match.Groups["name"].Value;
                                p.Description = match.Groups["desc"].Value;
                            }
                        }

                        // Substring(1) throws if the captured name is empty, so the
                        // FORMULA_PARAMETER pattern must capture at least one character in
                        // "param". The fallback is the name without its first character.
                        if (string.IsNullOrWhiteSpace(p.DisplayName))
                        {
                            p.DisplayName = param.Substring(1);
                        }

                        yield return p;
                    }
                }
            }
        }

        static Regex ParamParser
        {
            get
            {
                // The pattern comes from the FORMULA_PARAMETER resource and must define the groups
                // "param" and "value". If two threads make the first call at once, each may build
                // a Regex, and either one is kept.
                return _ParamParser ?? (_ParamParser = new Regex(ResModule.LoadResString("FORMULA_PARAMETER"), RegexOptions.IgnoreCase | RegexOptions.Singleline));
            }
        }

        static Regex InfoParser
        {
            get
            {
                return _InfoParser ?? (_InfoParser = new Regex(ResModule.LoadResString("FORMULA_INFO"), RegexOptions.IgnoreCase | RegexOptions.Singleline));
            }
        }
        #endregion
	}
}
