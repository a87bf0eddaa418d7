/*
 * Models a formula URI built from three fragments (name, branch and version) on top of UriBase,
 * which is given the "formula" scheme, the value 32 and one fragment slot per index constant.
 * Static helpers parse an existing URI into a temporary instance and rebuild a related one from
 * its parts, or filter URI lists through IsValidUri. XML and JSON round trips carry only the URI
 * string: a deserialized instance's GetUri() is passed to SetUri on this one. The three-part
 * SetUri does nothing on a read-only instance; otherwise it resets, writes every fragment and
 * validates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

// ReSharper disable InconsistentNaming
namespace ObteTo.Gdm.API
{

	/// <summary>
	/// Represents a System.Uri for Formulas
	/// </summary>
	[Serializable, DataContract
		, Guid("7647109C-7204-4869-AA0F-14CF3C6571E4")
		, ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(_FormulaUri))
	]
	public class FormulaUri : UriBase, IEntity<FormulaUri>, IReadOnlyEntity<FormulaUri>, _FormulaUri
	{
		#region Methods
		public override string ToXml()
		{
			return BaseGlobals.ConvertToXml(this);
		}

		public override void FromXml(string xml)
		{
			SetUri(BaseGlobals.ConvertFromXml<FormulaUri>(xml).GetUri());
		}

		public override string ToJson()
		{
			return BaseGlobals.ConvertToJson(this);
		}

		public override void FromJson(string json)
		{
			SetUri(BaseGlobals.ConvertFromJson<FormulaUri>(json).GetUri());
		}

		/// <summary>
		/// Copies only the URI string; the one-argument constructor never sets IsReadOnly, so the
		/// flag isn't carried over to the clone.
		/// </summary>
		public FormulaUri Clone()
		{
			return new FormulaUri(GetUri());
		}

		public virtual void CopyFrom(FormulaUri uri)
		{
			SetUri(uri.GetUri());
		}

		public virtual void CopyTo(FormulaUri uri)
		{
			uri.SetUri(GetUri());
		}
		#endregion Methods

		#region Fragments
		/// <summary>
		/// Indices into the fragment array; the constructor sizes that array UF_VERSION + 1, so any
		/// new fragment index must fit within that size.
		/// </summary>
		private const int
			UF_NAME = 0,
			UF_BRANCH = 1,
			UF_VERSION = 2;
		#endregion Fragments

		#region Properties
		/// <summary>
		/// Fragments are left out of XML one by one; FromXml restores them by re-parsing the whole
		/// URI string.
		/// </summary>
		[XmlIgnore]
		public string Name
		{
			get { return GetFragment(UF_NAME); }
			set { SetFragment(UF_NAME, value); }
		}

		[XmlIgnore]
		public string Branch
		{
			get { return GetFragment(UF_BRANCH); }
			set { SetFragment(UF_BRANCH, value); }
		}

		public bool HasBranch
		{
			get { return !string.IsNullOrEmpty(Branch); }
		}

		[XmlIgnore]
		public string Version
		{
			get { return GetFragment(UF_VERSION); }
			set { SetFragment(UF_VERSION, value); }
		}

		public bool HasVersion
		{
			get { return !string.IsNullOrEmpty(Version); }
		}

		/// <summary>
		/// Validate runs first; after that only Name must be non-empty, because branch and version
		/// are optional.
		/// </summary>
		public override bool IsValid
		{
			get
			{
				Validate();
				
				return !string.IsNullOrEmpty(Name);
			}
		}
		#endregion Properties

		#region Static Methods
		public static string GetUri(string name, string branch)
		{
			return new FormulaUri(name, branch).GetUri();
		}

		public static string GetUri(string name, string branch, string version)
		{
			return new FormulaUri(name, branch, version).GetUri();
		}

		/// <summary>
		/// Keeps only the name and drops branch and version.
		/// </summary>
		public static string GetFormulaUri(string uri)
		{
			var fUri = new FormulaUri(uri);
			return UriBase.GetUri(fUri.Name);
		}

		/// <summary>
		/// Replaces the branch and drops the version, because the two-part GetUri passes no
		/// version.
		/// </summary>
		public static string GetBranchUri(string uri, string branch)
		{
			var fUri = new FormulaUri(uri);
			return GetUri(fUri.Name, branch);
		}

		public static string GetVersionUri(string uri, string version)
		{
			var fUri = new FormulaUri(uri);
			return GetUri(fUri.Name, fUri.Branch, version);
		}

		public static IEnumerable<string> GetValidUris(IEnumerable<string> uris)
		{
			StringCollection excluded = null;
			return GetValidUris(new StringCollection(uris), ref excluded);
		}

		/// <summary>
		/// The input is copied into a new StringCollection, so the caller's sequence is left
		/// untouched.
		/// </summary>
		public static IEnumerable<string> GetValidUris(IEnumerable<string> uris, ref StringCollection excluded)
		{
			return GetValidUris(new StringCollection(uris), ref excluded);
		}

		/// <summary>
		/// This overload edits uris in place and returns the same collection. excluded is created
		/// when null and appended to otherwise, so it can gather rejects across calls.
		/// </summary>
		public static IEnumerable<string> GetValidUris(StringCollection uris, ref StringCollection excluded)
		{
			if (excluded == null)
				excluded = new StringCollection();

			for (var i = 0; i < uris.Count; i++)
			{
				if (!IsValidUri(uris[i]))
				{
					excluded.Add(uris[i]);
					// i-- steps back so the item that shifted into slot i is tested next. For
					// ["a", "x", "c"] with "x" invalid, i goes 1 → 0 → 1, and "c" is then checked.
					uris.RemoveAt(i--);
				}
			}
			return uris;
		}

		public static bool AreValidUris(IEnumerable<string> uris)
		{
			// Returns true for an empty sequence and stops at the first invalid URI.
			return uris.All(IsValidUri);
		}

		public static bool IsValidUri(string uri)
		{
			return IsFormulaUri(uri) && HasFragments(uri);
		}
		#endregion Static Methods

		#region Constructures
		public FormulaUri()
			: base("formula", 32, new string[UF_VERSION + 1])
		{
		}

		public FormulaUri(string name, string branch)
			: this()
		{
			SetUri(name, branch, null);
		}

		public FormulaUri(string name, string branch, string version)
			: this()
		{
			SetUri(name, branch, version);
		}

		public FormulaUri(string uri)
			: this()
		{
			SetUri(uri);
		}

		public FormulaUri(string uri, bool readOnly)
			: this()
		{
			// The URI is loaded first and IsReadOnly is set afterward, so the initial value is in
			// place before the flag takes effect.
			SetUri(uri);
			IsReadOnly = readOnly;
		}
		#endregion Constructures

		#region Methods
		public void SetUri(string name, string branch)
		{
			SetUri(name, branch, null);
		}
		
		public void SetUri(string name, string branch, string version)
		{
			if (IsReadOnly)
				return;

			// Order matters: Reset runs first, then all three fragments are assigned (a null
			// version included), then Validate.
			Reset();
			Name = name;
			Branch = branch;
			Version = version;
			Validate();
		}
		#endregion Methods

		#region Explicit Interface
		/// <summary>
		/// With ClassInterfaceType.None, COM clients reach members only through _FormulaUri, so
		/// these forward to the inherited methods.
		/// </summary>
		IEnumerable<string> _FormulaUri.GetParameterKeys()
		{
			return GetParameterKeys();
		}

		IEnumerable<string> _FormulaUri.GetParameterValues()
		{
			return GetParameterValues();
		}

		bool _FormulaUri.IsLike(string pattern)
		{
			return IsLike(pattern);
		}
		#endregion Explicit Interface
	}
}
