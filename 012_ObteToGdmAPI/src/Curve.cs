using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Represents a <see cref="Curve"/> that is associated to entity in ObteTo GDM Database.
    /// </summary>
    [Serializable]
    [DataContract()]
    [Guid("A8C85DC1-E9BC-444c-8CFD-819E090F5F9C")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_Curve))]
    [XmlType(Namespace = "java:com.lorvidex.gdm.model")]
    public class Curve : CurveInfo, Base.IEntity<Curve>, Base.IReadOnlyEntity<Curve>, Base.ICloneable<Curve>, Base.ICopyable<Curve>, Base.IReplicable, IIdentities, IEvents, _Curve
    {
        #region Xml and Json string conversion

        /// <summary>
        /// Child collections are written along with the curve, because their properties carry
        /// XmlElement and DataMember.
        /// </summary>
        public override string ToXml()
        {
            // The curve is serialized under its XmlType namespace.
            return Base.BaseGlobals.ConvertToXml(this);
        }

        public override void FromXml(string xml)
        {
            // CopyFrom with children takes the CurveInfo properties and the curve dates, tenors,
            // identities and events of the parsed curve.
            CopyFrom(Base.BaseGlobals.ConvertFromXml<Curve>(xml), true);
        }

        public override string ToJson()
        {
            // Child collections are written along with the curve, because their properties carry
            // XmlElement and DataMember.
            return Base.BaseGlobals.ConvertToJson(this);
        }

        public override void FromJson(string json)
        {
            // Like FromXml, this copies the CurveInfo properties and the child collections.
            CopyFrom(Base.BaseGlobals.ConvertFromJson<Curve>(json), true);
        }

        #endregion

        #region Cloning Method

        /// <summary>
        /// Creates a clone of itself
        /// </summary>
        /// <returns></returns>
        public Curve Clone()
        {
            // A clone without children starts with the empty collections that the field
            // initializers create.
            return Clone(false);
        }

        /// <summary>
        /// Creates a clone of itself and optionally its child data.
        /// </summary>
        /// <param name="children">
        /// Optional, <see langword="true"/> to create a clone of the child data; otherwise <see langword="false"/> to not clone
        /// the child data.
        /// </param>
        /// <returns></returns>
        public Curve Clone(bool children)
        {
            // The clone is filled through CopyTo, which calls the clone's CopyFrom, so a subclass
            // override of CopyFrom takes part.
            Curve clone = new Curve();
            // When children is true, the cloned children are relinked to the clone's Id and Uri
            // inside CopyFrom.
            CopyTo(clone, children);
            return clone;
        }

        #endregion

        #region Copy From Methods

        /// <summary>
        /// Creates a copy from the specified Curve object but does not copy the child static data.
        /// </summary>
        /// <param name="curve">The Curve to copy from.</param>
        public virtual void CopyFrom(Curve curve)
        {
            // The child collections already on this curve are kept. Only collections that are null
            // are replaced with empty ones.
            CopyFrom(curve, false);
        }

        /// <summary>
        /// Creates a copy from the specified <see cref="Curve"/> object.
        /// </summary>
        /// <param name="curve">The Curve to copy from.</param>
        /// <param name="children">If true and the Curve to copy from has child items, copies the child items as well.</param>
        public virtual void CopyFrom(Curve curve, bool children)
        {
            // Copy properties
            base.CopyFrom(curve);

            // Copy the collection. If copy from curve empty but this collection wasm't empty
            // then we are going to throw away the child static data.
            if (children && curve.CurveDates != null)
            {
                // The source collection is cloned rather than shared, so later edits to either
                // curve do not affect the other. If the source collection is null, this curve
                // keeps its own collection.
                _CurveDates = (CurveDates)curve.CurveDates.Clone();
            }
            else if (_CurveDates == null)
            {
                // Create in any case there must be an empty curve dates collection
                _CurveDates = new CurveDates();
            }

            // Copy the collection. If copy from curve empty but this collection wasm't empty
            // then we are going to throw away the child static data.
            if (children && curve.Tenors != null)
            {
                // The clone keeps the two curves' tenor lists independent. A null source
                // collection leaves this curve's tenors as they are.
                _Tenors = (Tenors)curve.Tenors.Clone();
            }
            else if (_Tenors == null)
            {
                // Create in any case there must be an empty tenors collection
                _Tenors = new Tenors();
            }

            // Copy the collection. If copy from curve empty but this collection wasm't empty
            // then we are going to throw away the child static data.
            if (children && curve.Identities != null)
            {
                // Identities are cloned. They are not relinked by EnforceRelations later in this
                // method.
                _Identities = (Identities)curve.Identities.Clone();
            }
            else if (_Identities == null)
            {
                // Create in any case there must be an empty Identities collection
                _Identities = new Identities();
            }

            // Copy the collection. If copy from curve empty but this collection wasm't empty
            // then we are going to throw away the child static data.
            if (children && curve.Events != null)
            {
                // Events are cloned. Like identities, they are not relinked afterwards.
                _Events = (Events)curve.Events.Clone();
            }
            else if (_Events == null)
            {
                // Create in any case there must be an empty Events collection
                _Events = new Events();
            }

            // Since we are copying the child static data then see to it that we enforce relationships after copying
            if (children)
            {
                // base.CopyFrom has already given this curve the source's Id and Uri, so the
                // cloned children are relinked to those values.
                EnforceRelations();
            }
        }

        #endregion

        #region Copy To Methods

        /// <summary>
        /// Copies this object to the specified CurveItem
        /// </summary>
        /// <param name="curve">CurveItem to copy to. All items of the specified object will be overwritten but not children.</param>
        public virtual void CopyTo(Curve curve)
        {
            // Only the properties are overwritten. The target keeps its own child collections
            // unless they are null.
            CopyTo(curve, false);
        }

        /// <summary>
        /// Copies this object to the specified CurveItem
        /// </summary>
        /// <param name="curve">CurveItem to copy to. All items of the specified object will be overwritten.</param>
        public virtual void CopyTo(Curve curve, bool children)
        {
            // The work is done by the target's CopyFrom, so a subclass override on the target
            // decides what is copied.
            curve.CopyFrom(this, children);
        }

        #endregion

        #region Reset Id Methods

        /// <summary>
        /// Override resets the ids for the current Curve
        /// </summary>
        public override void ResetIds()
        {
            // ResetId this curve
            base.ResetIds();

            // Reset all child states
            _CurveDates?.ResetIds();
            // The setters accept null, so each child collection is tested before it is reset.
            _Tenors?.ResetIds();
            // Identities are reset here even though EnforceRelations leaves them untouched.
            _Identities?.ResetIds();
            // Events are reset as well, so a curve reset for saving as new carries no old child
            // ids.
            _Events?.ResetIds();
        }
        #endregion

        #region FindCurveDate Method

        /// <summary>
        /// Finds the curvedate with the specified id within this curve object.
        /// </summary>
        /// <param name="id">The value of the id of the curvedate to find.</param>
        /// <returns>The found <see cref="CurveDate"/> object if an element is found; otherwise, <see langword="null"/> is returned.</returns>
        /// <remarks>This method is only used for internal purposes and is used for id resolution/re-linkage between API entities.</remarks>
        public CurveDate FindCurveDate(int id)
        {
            // This delegates to the object overload with the id boxed.
            return FindCurveDate(id, Base.FindByMethod.Id);
        }

        /// <summary>
        /// Finds the curvedate of this curve for the specified date.
        /// </summary>
        /// <param name="onDate">The date to find the curvedate that exists in this collection.</param>
        /// <returns>The found <see cref="CurveDate"/> object if an element is found; otherwise, <see langword="null"/> is returned.</returns>
        public CurveDate FindCurveDate(DateTime onDate)
        {
            // The date goes in as the expression under FindByMethod.Name. CurveDates.Find decides
            // how it is matched.
            return FindCurveDate(onDate, Base.FindByMethod.Name);
        }

        /// <summary>
        /// Finds the curvedate for this whose uri is on the specified uri.
        /// </summary>
        /// <param name="uri">The model uri to find the curvedate that exists in this collection.</param>
        /// <returns>The found <see cref="CurveDate"/> object if an element is found; otherwise, <see langword="null"/> is returned.</returns>
        public CurveDate FindCurveDate(ModelUri uri)
        {
            // uri must not be null, because GetUri is called on it directly.
            return FindCurveDate(uri.GetUri(), Base.FindByMethod.Uri);
        }

        /// <summary>
        /// Finds the <see cref="CurveDate"/> matching the specifieid expression and method within this Curves collection.
        /// </summary>
        /// <param name="expression">The expression to find the CurveDate that exists in the collection within this curves object.</param>
        /// <param name="findBy">The <see cref="Base.FindByMethod"/> criteria to search by.</param>
        /// <param name="excludeId">The CurveDate id to exclude from the search.</param>
        /// <param name="ignoreCase">Optional, <see langword="true"/> indicates that case insensitive search is performed; otherwise <see langword="false"/>.</param>
        /// <returns></returns>
        public CurveDate FindCurveDate(object expression, Base.FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
        {
            // This returns null when the collection has been set to null, for example by a
            // deserializer that skips field initializers.
            return _CurveDates?.Find(expression, findBy, excludeId,ignoreCase);
        }

        #endregion

        #region FindTenor Methods

        /// <summary>
        /// Finds the Tenor with the specified id that exists in this collection.
        /// </summary>
        /// <param name="id">The value of the id of the Tenor to find.</param>
        /// <returns>The found <see cref="Tenor"/> object if an element is found; otherwise, <see langword="null"/> is returned.</returns>
        /// <remarks>This method is only used for internal purposes and is used forid resolution/re-linkage between API entities.</remarks>
        public Tenor FindTenor(int id)
        {
            // This delegates to the object overload with the id boxed.
            return FindTenor(id, Base.FindByMethod.Id);
        }

        /// <summary>
        /// Finds the Tenor with the specified name that exists in this collection.
        /// </summary>
        /// <param name="name">The value of the name of the Tenor to find.</param>
        /// <returns>The found <see cref="Tenor"/> object if an element is found; otherwise, <see langword="null"/> is returned.</returns>
        public Tenor FindTenor(string name)
        {
            // The search is by name, even for a name made only of digits.
            return FindTenor(name, Base.FindByMethod.Name);
        }

        /// <summary>
        /// Finds the tenor whose uri is the specified model uri.
        /// </summary>
        /// <param name="uri">The model uri to find the tenor that exists in this collection.</param>
        /// <returns>The found <see cref="Tenor"/> object if an element is found; otherwise, <see langword="null"/> is returned.</returns>
        public Tenor FindTenor(ModelUri uri)
        {
            // uri must not be null, because GetUri is called on it directly.
            return FindTenor(uri.GetUri(), Base.FindByMethod.Uri);
        }

        /// <summary>
        /// Finds the <see cref="Tenor"/> matching the specifieid expression and method within this curves collection.
        /// </summary>
        /// <param name="expression">The expression to find the Tenor that exists in the collection within this curves object.</param>
        /// <param name="findBy">The <see cref="Base.FindByMethod"/> criteria to search by.</param>
        /// <param name="excludeId">The Tenor id to exclude from the search.</param>
        /// <param name="ignoreCase">Optional, <see langword="true"/> indicates that case insensitive search is performed; otherwise <see langword="false"/>.</param>
        /// <returns></returns>
        public Tenor FindTenor(object expression, Base.FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
        {
            // This returns null when Tenors has been set to null.
            return _Tenors?.Find(expression, findBy, excludeId, ignoreCase);
        }

        #endregion

        #region FindCurveVersion Methods

        /// <summary>
        /// Finds the curve version matching the specified id within this curve.
        /// </summary>
        /// <param name="id">The id of the curve version to find.</param>
        /// <returns>The <see cref="CurveVersion"/> object if an element is found; otherwise <see langword="null"/>.</returns>
        public CurveVersion FindCurveVersion(int id)
        {
            // This delegates to the object overload with the id boxed.
            return FindCurveVersion(id, Base.FindByMethod.Id);
        }

        /// <summary>
        /// Finds the curve version matching the specified name within this curve.
        /// </summary>
        /// <param name="name">The name of the curve version to find.</param>
        /// <returns>The <see cref="CurveVersion"/> object if an element is found; otherwise <see langword="null"/>.</returns>
        public CurveVersion FindCurveVersion(string name)
        {
            // The search is by name, even for a name made only of digits.
            return FindCurveVersion(name, Base.FindByMethod.Name);
        }

        /// <summary>
        /// Finds the curve version matching the specified uri within this curve.
        /// </summary>
        /// <param name="uri">The uri of the curve version to find.</param>
        /// <returns>The <see cref="CurveVersion"/> object if an element is found; otherwise <see langword="null"/>.</returns>
        public CurveVersion FindCurveVersion(ModelUri uri)
        {
            // uri must not be null, because GetUri is called on it directly.
            return FindCurveVersion(uri.GetUri(), Base.FindByMethod.Uri);
        }

        /// <summary>
        /// Finds the <see cref="CurveVersion"/> matching the specifieid expression and method within this Curves collection.
        /// </summary>
        /// <param name="expression">The expression to find the CurveVersion that exists in the collection within this curves object.</param>
        /// <param name="findBy">The <see cref="Base.FindByMethod"/> criteria to search by.</param>
        /// <param name="excludeId">The CurveVersion id to exclude from the search.</param>
        /// <param name="ignoreCase">Optional, <see langword="true"/> indicates that case insensitive search is performed; otherwise <see langword="false"/>.</param>
        /// <returns></returns>
        public CurveVersion FindCurveVersion(object expression, Base.FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
        {
            // Curve versions live under the curve dates, so the search goes through them. The
            // result is null when CurveDates is null.
            return _CurveDates?.FindVersion(expression, findBy, excludeId, ignoreCase);
        }

        #endregion

        #region FindTenorVersion Methods

        /// <summary>
        /// Finds the tenor version matching the specified id within this curve.
        /// </summary>
        /// <param name="id">The id of the tenor version to find.</param>
        /// <returns>The <see cref="TenorVersion"/> object if an element is found; otherwise <see langword="null"/>.</returns>
        public TenorVersion FindTenorVersion(int id)
        {
            // This delegates to the object overload with the id boxed.
            return FindTenorVersion(id, Base.FindByMethod.Id);
        }

        /// <summary>
        /// Finds the tenor version matching the specified name within this curve.
        /// </summary>
        /// <param name="name">The name of the tenor version to find.</param>
        /// <returns>The <see cref="TenorVersion"/> object if an element is found; otherwise <see langword="null"/>.</returns>
        public TenorVersion FindTenorVersion(string name)
        {
            // The search is by name, even for a name made only of digits.
            return FindTenorVersion(name, Base.FindByMethod.Name);
        }

        /// <summary>
        /// Finds the tenor version matching the specified uri within this curve.
        /// </summary>
        /// <param name="uri">The uri of the tenor version to find.</param>
        /// <returns>The <see cref="TenorVersion"/> object if an element is found; otherwise <see langword="null"/>.</returns>
        public TenorVersion FindTenorVersion(ModelUri uri)
        {
            // uri must not be null, because GetUri is called on it directly.
            return FindTenorVersion(uri.GetUri(), Base.FindByMethod.Uri);
        }

        /// <summary>
        /// Finds the <see cref="TenorVersion"/> matching the specifieid expression and method within this Curves collection.
        /// </summary>
        /// <param name="expression">The expression to find the TenorVersion that exists in the collection within this curves object.</param>
        /// <param name="findBy">The <see cref="Base.FindByMethod"/> criteria to search by.</param>
        /// <param name="excludeId">The TenorVersion id to exclude from the search.</param>
        /// <param name="ignoreCase">Optional, <see langword="true"/> indicates that case insensitive search is performed; otherwise <see langword="false"/>.</param>
        /// <returns></returns>
        public TenorVersion FindTenorVersion(object expression, Base.FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
        {
            // Tenor versions live under the tenors. The result is null when Tenors is null.
            return _Tenors?.FindVersion(expression, findBy, excludeId, ignoreCase);
        }

        #endregion

        #region Curve Version Method

        /// <summary>
        /// Determines whether this <see cref="Curve"/> class has curve versions
        /// </summary>
        /// <returns></returns>
        public bool HasCurveVersions()
        {
            // HasCurveDates is checked first, so a null collection gives false instead of
            // throwing.
            return HasCurveDates ? CurveDates.Contains(p => p.HasVersions): false;
        }
        #endregion

        #region Tenor Version Method

        /// <summary>
        /// Determines whether this <see cref="Curve"/> class has tenor versions
        /// </summary>
        /// <returns></returns>
        public bool HasTenorVersions()
        {
            // HasTenors is checked first, so a null collection gives false instead of throwing.
            return HasTenors ? Tenors.Contains(p => p.HasVersions) : false;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the <see cref="Base.Entities"/> of <see cref="CurveDate"/> of this <see cref="Curve"/>.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [Base.GdmElement(Base.GdmElementFlags.Output)]
        [DataMemberAttribute()]
        public CurveDates CurveDates
        {
            // This can return null after a set to null or after deserialization. Use HasCurveDates
            // to test for content.
            get { return _CurveDates; }
            // Assigning a collection does not relink it. Call EnforceRelations to give the new
            // children this curve's Id and Uri.
            set { _CurveDates = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="Base.Entities"/> of <see cref="Tenor"/> of this <see cref="Curve"/>.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [Base.GdmElement(Base.GdmElementFlags.Output)]
        [DataMemberAttribute()]
        public Tenors Tenors
        {
            // This can be null. HasTenors covers both the null case and the empty case.
            get { return _Tenors; }
            // Assigned tenors keep their old CurveId and Uri until EnforceRelations runs.
            set { _Tenors = value; }
        }

        /// <summary>
        /// Gets or sets the identities that are associated to this <see cref="Curve"/>.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [Base.GdmElement(Base.GdmElementFlags.Output)]
        [DataMemberAttribute()]
        public Identities Identities
        {
            // This can be null. HasIdentities covers both the null case and the empty case.
            get { return _Identities; }
            // Identities are never relinked by EnforceRelations, so what is assigned here is kept
            // as it is.
            set { _Identities = value; }
        }

        /// <summary>
        /// Gets or sets the events that are archived or associated to this <see cref="Curve"/>.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [Base.GdmElement(Base.GdmElementFlags.Output)]
        [DataMemberAttribute()]
        public Events Events
        {
            // This can be null. HasEvents covers both the null case and the empty case.
            get { return _Events; }
            // Events are never relinked by EnforceRelations.
            set { _Events = value; }
        }

        /// <summary>
        /// Checks if there are dates that are actually defined
        /// </summary>
        [XmlIgnore()]
        public bool HasCurveDates
        {
            // This is false both when the collection is null and when it is empty.
            get { return _CurveDates != null && _CurveDates.Count > 0; }
        }

        /// <summary>
        /// Checks if there are tenors that are actually defined
        /// </summary>
        [XmlIgnore()]
        public bool HasTenors
        {
            // This is false both when the collection is null and when it is empty.
            get { return _Tenors != null && _Tenors.Count > 0; }
        }

        /// <summary>
        /// Checks if there are events that are actually defined
        /// </summary>
        [XmlIgnore()]
        public bool HasEvents
        {
            // This is false both when the collection is null and when it is empty.
            get { return _Events != null && _Events.Count > 0; }
        }

        /// <summary>
        /// Checks if there are identities that are actually defined
        /// </summary>
        [XmlIgnore()]
        public bool HasIdentities
        {
            // This is false both when the collection is null and when it is empty.
            get { return _Identities != null && _Identities.Count > 0; }
        }

        #endregion

        #region EnforceRelations Method

        /// <summary>
        /// Enforces relationship integrity between various aspects of itself
        /// </summary>
        public void EnforceRelations()
        {
            // The children take this curve's current Id and Uri. If ResetIds or a copy changes
            // them, this has to run again.
            EnforceRelations(Id, Uri);
        }

        /// <summary>
        /// Enforces relationship integrity between various aspects of itself and ensure
        /// that the curve identifier and model uri are set so that they identify the
        /// correct curve.
        /// </summary>
        /// <param name="curveId">The curve identifier to set on the child data.</param>
        /// <param name="modelUri">The model uri to set on the child data.</param>
        public void EnforceRelations(int curveId, string modelUri)
        {
            // Enforce relations for curve dates
            if (_CurveDates != null)
            {
                // Only curve dates and tenors are relinked. Identities and events keep whatever
                // links they already have.
                foreach (CurveDate cd in _CurveDates)
                {
                    // Ensure that the curve id and uri is set before enforcing
                    // relationship integrity.
                    cd.CurveId = curveId;
                    // CurveId and Uri are set before the child's own EnforceRelations runs, so the
                    // child can pass them on to its versions.
                    cd.Uri = modelUri;

                    // Now enforce relationship integrity
                    cd.EnforceRelations();
                }
            }

            // Enforce relations for tenors
            if (_Tenors != null)
            {
                // Tenors are relinked the same way as curve dates.
                foreach (Tenor tn in _Tenors)
                {
                    // Ensure that the curve id and uri is set before enforcing
                    // relationship integrity.
                    tn.CurveId = curveId;
                    // The values are set before tn.EnforceRelations runs, so its children receive
                    // the new curve identity.
                    tn.Uri = modelUri;

                    // Now enforce relationship integrity
                    tn.EnforceRelations();
                }
            }
        }
        #endregion

        #region Private Fields

        /// <summary>
        /// These initializers make a newly constructed curve start with empty collections, not
        /// nulls. DataContractSerializer skips initializers, though, which is why the members still
        /// test for null.
        /// </summary>
        private CurveDates _CurveDates = new CurveDates();
        private Tenors _Tenors = new Tenors();
        private Events _Events = new Events();
        private Identities _Identities = new Identities();

        #endregion

        #region Constructors

        /// <summary>
        /// Object constructor
        /// </summary>
        public Curve() : base()
        {
        }

        /// <summary>
        /// Object constructor.
        /// </summary>
        public Curve(CurveInfo curve) : base()
        {
            // Only the CurveInfo properties are copied. The child collections stay as the empty
            // ones from the field initializers.
            CopyFrom(curve);
        }

        /// <summary>
        /// Object constructor
        /// </summary>
        public Curve(string name, int typeId) : base(name, typeId)
        {
        }

        /// <summary>
        /// Object constructor
        /// </summary>
        public Curve(string name, int typeId, string currency, string provider) : base(name, typeId, currency, provider)
        {
        }

        /// <summary>
        /// Object constructor
        /// </summary>
        public Curve(string name, int typeId, string currency, string provider, string unit) : base(name, typeId, currency, provider, unit)
        {
        }

        #endregion
    }
}
