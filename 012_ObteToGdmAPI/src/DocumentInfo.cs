using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API {
    /// <summary>Represents the document metadata.</summary>
    [Serializable()]
    [ClassInterface(ClassInterfaceType.None)]
    [DataContract()]
    [Guid("85316434-9011-44e6-8B93-6DCE40231526")]
    [XmlType(Namespace= "java:com.lorvidex.document")]
    [ComDefaultInterface(typeof(_DocumentInfo))]
    public class DocumentInfo : IEntity<DocumentInfo>, 
        _DocumentInfo {  // must implement specific interfaces for scripting (ACTIVEConnect)
        
        /// <summary>
        /// Tag is deliberately left out of copying and serialization; it lives only with this
        /// instance.
        /// </summary>
        private string _Id;
        private string _Filename;
        private string _ServerPath;
        private string _Content;
        private object _Tag;

        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        public virtual void FromXml(string xml)
        {
            CopyFrom(BaseGlobals.ConvertFromXml<DocumentInfo>(xml));
        }

        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        public virtual void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<DocumentInfo>(json));
        }

        public DocumentInfo Clone()
        {
            var que = new DocumentInfo();
            CopyTo(que);
            return que;
        }

        public virtual void CopyFrom(DocumentInfo document)
        {
            // Tag is not copied, so clones and FromXml or FromJson results keep their own Tag.
            this._Id = document._Id;
            this._Filename = document._Filename;
            this._Content = document._Content;
            this._ServerPath = document._ServerPath;
        }

        public virtual void CopyTo(DocumentInfo document)
        {
            document.CopyFrom(this);
        }

        /// <summary>Gets or sets the document identifier.</summary>
        [GdmElement(GdmElementFlags.Settable)]
        [XmlElement(IsNullable=true)]
        [DataMember()]
        public string Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        /// <summary>Gets or sets the fully qualified filename.</summary>
        [GdmElement(GdmElementFlags.Settable)]
        [XmlElement(IsNullable = true)]
        [DataMember()]
        public string Filename
        {
            get { return _Filename; }
            set { _Filename = value; }
        }

        /// <summary>Gets or sets the fully qualified filename on the server.</summary>
        [GdmElement(GdmElementFlags.Settable)]
        [XmlElement(IsNullable = true)]
        [DataMember()]
        public string ServerPath
        {
            get { return _ServerPath; }
            set { _ServerPath = value; }
        }

        /// <summary>Gets or sets the content of the document as Base64 encoded string.</summary>
        [GdmElement(GdmElementFlags.Settable)]
        [XmlElement(IsNullable = true)]
        [DataMember()]
        public string Content
        {
            get { return _Content; }
            set { _Content = value; }
        }

        /// <summary>Gets or sets additional contextual information for the document info.</summary>
        /// <value>The user-specified data associated with this document info.</value>
        [XmlIgnore()]
        public object Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }

        /// <summary>Indicates whether this document info specifies a server document.</summary>
        public bool HasDocument
        {
            get { return !string.IsNullOrEmpty(_Id); }
        }

        /// <summary>Indicates whether this document has content.</summary>
        public bool HasContent
        {
            get { return !string.IsNullOrEmpty(_Content); }
        }

        /// <summary>Reads the content of the document from the specified file.</summary>
        /// <param name="filename">The fully qualified filename.</param>
        /// <param name="compressed"><c>true</c> to compress the content after reading; otherwise, <c>false</c> for noncompressed.</param>
        /// <returns><c>true</c> if read successfully; otherwise, <c>false</c>.</returns>
        public bool ReadFrom(string filename, bool compressed = false)
        {
            if (!File.Exists(filename))
            {
                return false;
            }

            try
            {
                if (compressed)
                {
                    // Adds ".bin" to mark compressed content, e.g. "report.pdf" is stored as
                    // "report.pdf.bin"; the directory part of the path is always dropped.
                    this.Filename = Path.GetFileName(filename) + ".bin";
                    // Clears the old content before compressing, so a failed or throwing compress
                    // never leaves stale content beside the new filename.
                    _Content = string.Empty;
                    // The result mirrors whether compression succeeded.
                    return GdmApiExtensions.Compress(File.ReadAllBytes(filename), out _Content);
                }

                this.Filename = Path.GetFileName(filename);
                // Content is always stored as Base64 so it survives XML and JSON transport as
                // text.
                _Content = Convert.ToBase64String(File.ReadAllBytes(filename));
                return true;
            }
            catch
            {
                // Any I/O, access or encoding error is reported as false; the Filename may already
                // have been changed by then.
                return false;
            }
        }

        /// <summary>Saves the content of the document.</summary>
        /// <param name="filename">The fully qualified target filename.</param>
        /// <param name="isCompressed"><c>true</c> if document content is compressed; otherwise, <c>false</c> for noncompressed.</param>
        /// <returns><c>true</c> if saved successfully; otherwise, <c>false</c>.</returns>
        public bool WriteTo(string filename, bool isCompressed = false)
        {
            // Empty or missing content writes nothing, so an existing target file is left
            // untouched.
            if (string.IsNullOrEmpty(_Content))
            {
                return false;
            }

            try
            {
                // If decompression fails, the content is written as plain Base64-decoded bytes
                // instead; a caller passing true cannot tell which path ran.
                if (isCompressed && GdmApiExtensions.Decompress(_Content, out byte[] content))
                {
                    // FileMode.Create overwrites an existing file; an exception after opening
                    // skips Close, so the handle stays open until finalization.
                    var que = new FileStream(filename, FileMode.Create);
                    que.Write(content, 0, content.Length);
                    que.Close();
                    que.Dispose();
                    return true;
                }
                else
                {
                    // Content that is not valid Base64 throws here and becomes a false result.
                    var que = Convert.FromBase64String(_Content);
                    var ans = new FileStream(filename, FileMode.Create);
                    ans.Write(que, 0, que.Length);
                    ans.Close();
                    ans.Dispose();
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        #region Constructors

        /// <summary>Initializes a new instance of a document info.</summary>
        public DocumentInfo()
        {
        }

        /// <summary>Initializes a new instance of a document info for the document info stored at the specified filename.</summary>
        /// <param name="filename">The fully qualified filename.</param>
        public DocumentInfo(string filename)
        {
            // Construction never fails on a missing or unreadable file; the result is just an
            // empty instance, so check HasContent.
            this.ReadFrom(filename);
        }

        /// <summary>Initializes a new instance of a document info for the document info stored at the specified filename.</summary>
        /// <param name="filename">The fully qualified filename.</param>
        /// <param name="compressed"><c>true</c> to compress the document content; otherwise, <c>false</c> for noncompressed.</param>
        public DocumentInfo(string filename, bool compressed)
        {
            this.ReadFrom(filename, compressed);
        }

        /// <summary>Initializes a new instance of a document info with the specified content.</summary>
        /// <param name="filename">The fully qualified filename.</param>
        /// <param name="content">The document content.</param>
        public DocumentInfo(string filename, string content)
        {
            // Content is stored as given, with no Base64 validation, and the filename is not
            // reduced to its file name.
            this._Filename = filename;
            this._Content = content;
        }

        #endregion
    }
}
