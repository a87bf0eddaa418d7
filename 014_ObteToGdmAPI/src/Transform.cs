/*
 * Adds a file name and a content string to the TransformInfo metadata, and can load or save that
 * content from disk as text or as base64-encoded bytes. FromXml and FromJson deserialize a
 * temporary Transform and copy it in through CopyFrom, which copies the base fields first and then
 * Filename and Content. Clone and CopyTo use the same path. The constructors pass metadata to the
 * matching TransformInfo constructor and store the content, leaving Filename null.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{

	/// <summary>
	/// Represents a Transform
	/// </summary>
	[Serializable, DataContract
		, Guid("AC93ECDB-9720-42fc-B3DE-C5D0AF10E30B")
		, ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(_Transform))
		, XmlType(Namespace = "java:com.lorvidex.transform")
	]
	public class Transform : TransformInfo, IEntity<Transform>, IReadOnlyEntity<Transform>, _Transform
	{
		#region Data Members
		private string _Filename;
		private string _Content;
		#endregion Data Members

		#region Methods
		public override string ToXml()
		{
			return BaseGlobals.ConvertToXml(this);
		}

		public override void FromXml(string xml)
		{
			CopyFrom(BaseGlobals.ConvertFromXml<Transform>(xml));
		}

		public override string ToJson()
		{
			return BaseGlobals.ConvertToJson(this);
		}

		public override void FromJson(string json)
		{
			CopyFrom(BaseGlobals.ConvertFromJson<Transform>(json));
		}

		/// <summary>
		/// Hides TransformInfo.Clone. When called through a TransformInfo reference, the base
		/// version runs and returns a plain TransformInfo without Filename or Content.
		/// </summary>
		public new Transform Clone()
		{
			var transform = new Transform();
			CopyTo(transform);

			return transform;
		}

		public virtual void CopyFrom(Transform transform)
		{
			base.CopyFrom(transform);

			_Filename = transform.Filename;
			_Content = transform.Content;
		}

		/// <summary>
		/// Goes through the target's virtual CopyFrom, so an override on the target runs.
		/// </summary>
		public virtual void CopyTo(Transform transform)
		{
			transform.CopyFrom(this);
		}
		#endregion Methods

		#region Properties 
		/// <summary>
		/// Gets or sets:
		/// Filename
		/// </summary>
		[DataMember, XmlElement(IsNullable = true), GdmElement(GdmElementFlags.Export | GdmElementFlags.Import)]
		public string Filename
		{
			get { return _Filename; }
			set { _Filename = value; }
		}

		/// <summary>
		/// Gets or sets:
		/// Content
		/// </summary>
		[DataMember, XmlElement(IsNullable = true), GdmElement(GdmElementFlags.Export | GdmElementFlags.Import)]
		public string Content
		{
			get { return _Content; }
			set { _Content = value; }
		}

		/// <summary>
		/// Checks whether internal Content exists or not
		/// </summary>
		public bool HasContent
		{
			// Whitespace-only content counts as absent here, unlike WriteTo, which checks only for
			// null or empty.
			get { return !string.IsNullOrWhiteSpace(_Content); }
		}
		#endregion Properties

		#region Methods

		/// <returns>true / false</returns>		
		public bool ReadFrom(string filename)
		{
			return ReadFrom(filename, false);
		}


		/// <returns>true / false</returns>		
		public bool ReadFrom(string filename, bool isBase64)
		{
			// Neither read path sets Filename. A missing file returns false without touching
			// _Content.
			if (!File.Exists(filename))
				return false;

			try
			{
				// With isBase64 the raw bytes are base64-encoded, so binary files fit in the
				// string. _Content is assigned only after the read succeeds, so any exception
				// leaves it unchanged and returns false.
				_Content = isBase64
							   ? Convert.ToBase64String(File.ReadAllBytes(filename))
							   : File.ReadAllText(filename);
				return true;
			}
			catch
			{
				return false;
			}
		}


		/// <returns>true / false</returns>		
		public bool WriteTo(string filename)
		{
			return WriteTo(filename, false);
		}


		/// <returns>true / false</returns>		
		public bool WriteTo(string filename, bool isBase64)
		{
			if (string.IsNullOrEmpty(_Content))
				return false;

			try
			{
				// Content that isn't valid base64 makes FromBase64String throw, which is caught
				// below and returns false. I/O errors also return false.
				if (isBase64)
					File.WriteAllBytes(filename, Convert.FromBase64String(_Content));
				else
					File.WriteAllText(filename, _Content);
				return true;
			}
			catch
			{
				return false;
			}
		}
		#endregion Methods

		#region Constructures
		public Transform()
			: base()
		{
		}

		public Transform(string code, string content)
			: base(code)
		{
			_Content = content;
		}

		public Transform(string code, string content, int formatId)
			: base(code, formatId)
		{
			_Content = content;
		}

		public Transform(string code, string content, int formatId, bool isSystem)
			: base(code, formatId, isSystem)
		{
			_Content = content;
		}

		public Transform(string code, string content, string category, string name)
			: base(code, category, name)
		{
			_Content = content;
		}

		public Transform(string code, string content, int formatId, string category, string name)
			: base(code, formatId, category, name)
		{
			_Content = content;
		}

		public Transform(string code, string content, int formatId, bool isSystem, string category, string name)
			: base(code, formatId, isSystem, category, name)
		{
			_Content = content;
		}
		#endregion Constructures
	}
}
