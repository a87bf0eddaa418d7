/*
 * Represents a matrix entity that adds four child collections to the inherited MatrixInfo fields:
 * dates, tenors, identities and events. It round-trips through XML and JSON by deserialising into
 * a temporary Matrix and copying it, children included, into this instance. Clone and CopyTo both
 * go through CopyFrom(Matrix, bool), which decides whether child collections are cloned or kept.
 * Lookups for dates, tenors and their versions delegate to the child collections and return null
 * when a collection is null. EnforceRelations writes this matrix's Id and Uri into every date and
 * tenor so children point back at their owner.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using System.Runtime.Serialization;

using System.Runtime.InteropServices;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    [Serializable]
    [DataContract()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("3F59ECD5-6E57-47D0-8444-2BADF40BF4B8")]
    [ComDefaultInterface(typeof(_Matrix))]
    [XmlType(Namespace = "java:com.lorvidex.gdm.model")]
    public class Matrix : MatrixInfo, IEntity<Matrix>, IIdentities, IEvents, _Matrix
    {
        #region Fields

        /// <summary>
        /// Collections start empty, so a new Matrix never reports null children until a setter or
        /// deserialisation assigns null.
        /// </summary>
        private MatrixDates _MatrixDates = new MatrixDates();
        private MatrixTenors _Tenors = new MatrixTenors();
        private Events _Events = new Events();
        private Identities _Identities = new Identities();

        #endregion

        #region Functions

        public override string ToXml()
        {
            return BaseGlobals.ConvertToXml<Matrix>(this);
        }
        public override void FromXml(string xml)
        {
            // Copies the children too, so child data in the XML replaces this matrix's current
            // children; FromJson behaves the same.
            this.CopyFrom(BaseGlobals.ConvertFromXml<Matrix>(xml), true);
        }

        public override string ToJson()
        {
            return BaseGlobals.ConvertToJson<Matrix>(this);
        }
        public override void FromJson(string json)
        {
            this.CopyFrom(BaseGlobals.ConvertFromJson<Matrix>(json), true);
        }

        /// <summary>
        /// Without children the copy keeps its own freshly initialised empty collections, so only
        /// MatrixInfo-level fields carry over.
        /// </summary>
        public Matrix Clone()
        {
            return Clone(false);
        }
        public Matrix Clone(bool children)
        {
            Matrix uOut = new Matrix();
            CopyTo(uOut, children);
            return uOut;
        }

        public virtual void CopyFrom(Matrix matrix)
        {
            CopyFrom(matrix, false);
        }
        /// <summary>
        /// base.CopyFrom copies the MatrixInfo fields. Each child collection is then either
        /// replaced by a clone of the source's collection or, when children is false or the
        /// source's collection is null, left as it is and only recreated empty if it is currently
        /// null.
        /// </summary>
        public virtual void CopyFrom(Matrix matrix, bool children)
        {
            base.CopyFrom(matrix);
            // Cloning instead of assigning keeps the source and this matrix from sharing one
            // mutable collection.
            if (children && matrix.MatrixDates != null)
			{
                this._MatrixDates = matrix.MatrixDates.Clone();
			}
			else if (this._MatrixDates == null)
			{
				this._MatrixDates = new MatrixDates();
			}
            if (children && matrix.Tenors != null)
			{
                this._Tenors = matrix.Tenors.Clone();
			}
			else if (this._Tenors == null)
			{
				this._Tenors = new MatrixTenors();
			}
            if (children && matrix.Identities != null)
			{
                this._Identities = matrix.Identities.Clone();
			}
			else if (this._Identities == null)
			{
				this._Identities = new Identities();
			}
            if (children && matrix.Events != null)
			{
                this._Events = matrix.Events.Clone();
			}
			else if (this._Events == null)
			{
				this._Events = new Events();
			}
			// The cloned dates and tenors still carry the source matrix's MatrixId and Uri;
			// re-stamping them with this matrix's Id and Uri makes them belong to this copy.
			if (children)
			{
				this.EnforceRelations();
			}
        }

        public virtual void CopyTo(Matrix matrix)
        {
            CopyTo(matrix, false);
        }
        /// <summary>
        /// CopyTo is CopyFrom run on the target, so both directions follow the same child-copy
        /// rules.
        /// </summary>
        public virtual void CopyTo(Matrix matrix, bool children)
        {
            matrix.CopyFrom(this, children);
        }

        /// <summary>
        /// Clears ids on the MatrixInfo part and then on the child collections; the ?. skips any
        /// collection that has been set to null.
        /// </summary>
        public override void ResetIds()
        {
            base.ResetIds();
			this._MatrixDates?.ResetIds();
			this._Identities?.ResetIds();
			this._Events?.ResetIds();
		}

        public MatrixDate FindMatrixDate(int id) 
        {
            return FindMatrixDate(id, FindByMethod.Id); 
        }
        public MatrixDate FindMatrixDate(DateTime onDate) 
        {
            return FindMatrixDate(onDate, FindByMethod.Name);
        }
        public MatrixDate FindMatrixDate(ModelUri uri) 
        {
            // A ModelUri is reduced to its string form with GetUri and matched with the Uri rule,
            // case-insensitive by default.
            return FindMatrixDate(uri.GetUri(), FindByMethod.Uri);
        }
        public MatrixDate FindMatrixDate(Object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true) 
        {
            // Returns null when the dates collection is null; otherwise the result follows
            // MatrixDates.Find, where Name means the OnDate value.
            return this._MatrixDates?.Find(expression, findBy, excludeId, ignoreCase);
        }
        public MatrixTenor FindTenor(int id) 
        {
            return FindTenor(id, FindByMethod.Id); 
        }
        public MatrixTenor FindTenor(string name) 
        {
            return FindTenor(name, FindByMethod.Name); 
        }
        public MatrixTenor FindTenor(ModelUri uri) 
        {
            return FindTenor(uri.GetUri(), FindByMethod.Uri);
        }
        public MatrixTenor FindTenor(Object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true) 
        {
            return this._Tenors?.Find(expression, findBy, excludeId, ignoreCase);
        }
        public MatrixVersion FindMatrixVersion(int id) 
        {
            return FindMatrixVersion(id, FindByMethod.Id); 
        }
        public MatrixVersion FindMatrixVersion(string name) 
        {
            return FindMatrixVersion(name, FindByMethod.Name); 
        }
        public MatrixVersion FindMatrixVersion(ModelUri uri) 
        {
            return FindMatrixVersion(uri.GetUri(), FindByMethod.Uri);
        }
        public MatrixVersion FindMatrixVersion(Object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true) 
        {
            // Matrix versions hang under dates and tenor versions under tenors, so each search
            // goes through the matching collection's FindVersion.
            return this._MatrixDates?.FindVersion(expression, findBy, excludeId, ignoreCase);
        }
        public MatrixTenorVersion FindTenorVersion(int id) 
        {
            return FindTenorVersion(id, FindByMethod.Id); 
        }
        public MatrixTenorVersion FindTenorVersion(string name) 
        {
            return FindTenorVersion(name, FindByMethod.Name); 
        }
        public MatrixTenorVersion FindTenorVersion(ModelUri uri) 
        {
            return FindTenorVersion(uri.GetUri(), FindByMethod.Uri);
        }
        public MatrixTenorVersion FindTenorVersion(Object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true) 
        {
            return this._Tenors?.FindVersion(expression, findBy, excludeId, ignoreCase);
        }
        
		/// <summary>
		/// False when there are no dates; otherwise true as soon as any date reports HasVersions.
		/// </summary>
		public bool HasMatrixVersions()
		{
			if (this.HasMatrixDates)
			{
                return this.MatrixDates.Contains(p => p.HasVersions);
			}
			return false;
		}
        
		public bool HasMatrixTenorVersions()
		{
			if (this.HasTenors)
			{
                return this.Tenors.Contains(p => p.HasVersions);
			}
			return false;
		}

        public void EnforceRelations()
        {
            EnforceRelations(this.Id, this.Uri);
        }
        /// <summary>
        /// Each date and tenor gets MatrixId and Uri set before its own EnforceRelations runs, so
        /// grandchildren can pick up the new values. Identities and events are not touched.
        /// </summary>
        public void EnforceRelations(int matrixId, string modelUri)
        {
            if (this._MatrixDates != null) 
            {
                foreach (MatrixDate p in this._MatrixDates)
                {
                    p.MatrixId = matrixId;
                    p.Uri = modelUri;
                    p.EnforceRelations();
                }
            }
            // A null tenor list ends the method here, after the dates have already been handled.
            if (this._Tenors == null) { return; }
            foreach (MatrixTenor s in this._Tenors)
            {
                s.MatrixId = matrixId;
                s.Uri = modelUri;
                s.EnforceRelations();
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// IsNullable lets a null collection serialise as an explicit nil element instead of being
        /// omitted; a null set here is kept, and the Has properties guard against it.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Child)]
        public MatrixDates MatrixDates { get { return this._MatrixDates; } set { this._MatrixDates = value; } }
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Child)]
        public MatrixTenors Tenors { get { return this._Tenors; } set { this._Tenors = value; } }
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Child)]
        public Identities Identities { get { return this._Identities; } set { this._Identities = value; } }
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Child)]
        public Events Events { get { return this._Events; } set { this._Events = value; } }
        
        [XmlIgnore]
        public bool HasMatrixDates { get { return this._MatrixDates != null ? this._MatrixDates.Count > 0 : false; } }
        [XmlIgnore]
        public bool HasTenors { get { return this._Tenors != null ? this._Tenors.Count > 0 : false; } }
        [XmlIgnore]
        public bool HasEvents { get { return this._Events != null ? this._Events.Count > 0 : false; } }
        [XmlIgnore]
        public bool HasIdentities { get { return this._Identities != null ? this._Identities.Count > 0 : false; } }
        #endregion

        #region Constructors
        
        public Matrix() : base() { }
        /// <summary>
        /// A MatrixInfo argument cannot bind to the Matrix overloads of CopyFrom, so an inherited
        /// overload runs; the child collections keep their empty initial values.
        /// </summary>
        public Matrix(MatrixInfo matrix) : base() { CopyFrom(matrix); }

        public Matrix(string name, int typeId) : base(name, typeId) { }
        public Matrix(string name, int typeId, string currency, string provider) : base(name, typeId, currency, provider) { }
        public Matrix(string name, int typeId, string currency, string provider, string unit) : base(name, typeId, currency, provider, unit) { }

        #endregion
    }
}
