using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Runtime.Serialization;

using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;

namespace ObteTo.Gcb.API
{
    /// <summary>
    /// Represents a collection or group of curves.
    /// </summary>
    [Serializable]
    [DataContract]
    [Guid("E136FC3A-458C-4083-9C31-99E810CA5541")]
    [ComDefaultInterface(typeof(_CurveGroup))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.lorvidex.curvebuilder.entity")]
    public class CurveGroup : IEntity<CurveGroup>, IMetaType, _CurveGroup
    {
        #region Public Methods
        /// <summary>
        /// Serialise the entity to Xml
        /// </summary>
        /// <returns>Xml</returns>
        public virtual string ToXml() => BaseGlobals.ConvertToXml(this);

        /// <summary>
        /// Deserialize the entity from XML
        /// </summary>
        /// <param name="xml">Xml</param>
        public virtual void FromXml(string xml)
        {
            // Permission, being excluded from XML, keeps this instance's value.
            var permission = _Permission;
            CopyFrom(BaseGlobals.ConvertFromXml<CurveGroup>(xml));
            _Permission = permission;
        }

        /// <summary>
        /// Serialise the entity to Json
        /// </summary>
        /// <returns>Json</returns>
        public virtual string ToJson() => BaseGlobals.ConvertToJson(this);

        /// <summary>
        /// Deserialize the entity from Json
        /// </summary>
        /// <param name="json">Json</param>
        public virtual void FromJson(string json)
        {
            var permission = _Permission;
            CopyFrom(BaseGlobals.ConvertFromJson<CurveGroup>(json));
            _Permission = permission;
        }

        #endregion

        #region ICloneable<CurveGroup> Members

        /// <summary>
        /// Creates a new copy with the same value.
        /// </summary>
        /// <returns>The copy</returns>
        public CurveGroup Clone()
        {
            // A fresh instance is filled through CopyTo, so Clone and CopyFrom always copy the
            // same set of fields; add a new field in CopyFrom and both pick it up.
            var curveGroup = new CurveGroup();
            CopyTo(curveGroup);
            return curveGroup;
        }

        #endregion

        #region ICopyable<CurveGroup> Members

        /// <summary>
        /// Copy all data from another curve group.
        /// Important: Permission will also be copied.
        /// Content, cut-off time and finaliser parameters are cloned. To create a new copy, use <see cref="Clone"/>
        /// </summary>
        /// <param name="group">Curve group</param>
        public virtual void CopyFrom(CurveGroup group)
        {
            // Strings, flags and Permission are copied by value or shared reference, while the
            // three collection-like members are cloned below so the two groups never share them.
            _Code = group.Code;
            _Name = group.Name;
            _Description = group.Description;
            // Reads the backing fields rather than the properties, because the getters would
            // create empty instances on the source group just by being read.
            _Content = group._Content?.Clone();
            // A null cut-off time stays null on the copy, so HasCutOffTime reports the same answer
            // on both groups.
            _CutOffTime = group._CutOffTime?.Clone();
            _FinaliserProfileName = group.FinaliserProfileName;
            _FinaliserParameters = group._FinaliserParameters?.Clone();
            _EmailNotifications = group.EmailNotifications;
            _TriggerFinalisersWhenReady = group.TriggerFinalisersWhenReady;
            _TriggerOutputAlways = group.TriggerOutputAlways;
            // Permission is copied too, so a copy keeps the access flags of its source rather than
            // the default of Permission.FullControl.
            _Permission = group.Permission;
        }

        /// <summary>
        /// Copy all data to another curve group.
        /// Important: Permission will also be copied.
        /// To create a new copy, use <see cref="Clone"/>
        /// </summary>
        /// <param name="group">Curve group</param>
        public virtual void CopyTo(CurveGroup group) => group.CopyFrom(this);

        #endregion

        #region IMetaType Members
        /// <summary>
        /// Id computed using its code.
        /// </summary>
        [XmlIgnore]
        [GdmElement(GdmElementFlags.Identifier)]
        public int Id { get => Code.ComputeId(true); set { } }

        /// <inheritdoc/>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Identifier)]
        public string Code { get => _Code; set => _Code = value; }

        /// <inheritdoc/>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Identifier)]
        public string Name { get => _Name; set => _Name = value; }

        /// <inheritdoc/>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Identifier)]
        public string Description { get => _Description; set => _Description = value; }

        /// <summary>
        /// List of curves (curve Uris/codes) within the collection/group.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Optional)]
        public StringCollection Content { get => _Content == null ? _Content = new StringCollection() : _Content; set => _Content = value; }

        /// <summary>
        /// Checks curve contents for any count.
        /// </summary>
        public bool HasContent => _Content != null && _Content.Count > 0;

        /// <summary>
        /// Cut off time
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Optional)]
        public CurveTime CutOffTime { get => _CutOffTime == null ? _CutOffTime = new CurveTime() : _CutOffTime; set => _CutOffTime = value; }

        /// <summary>
        /// Checks whether a cut off time has been assigned.
        /// </summary>
        public bool HasCutOffTime => _CutOffTime != null;

        /// <summary>
        /// Finaliser profile name to trigger
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Identifier)]
        public string FinaliserProfileName { get => _FinaliserProfileName; set => _FinaliserProfileName = value; }

        /// <summary>
        /// Finaliser profile parameters.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Optional)]
        public FinaliserParameterInfos FinaliserParameters
        {
            // The getter creates and stores an empty instance on first read, so a caller never
            // gets null here, but reading it also makes HasFinaliserParameters depend on the
            // stored count alone.
            get => _FinaliserParameters == null ? _FinaliserParameters = new FinaliserParameterInfos() : (FinaliserParameterInfos)_FinaliserParameters;
            set => _FinaliserParameters = value;
        }

        /// <summary>
        /// Checks finaliser parameters for any count.
        /// </summary>
        public bool HasFinaliserParameters => _FinaliserParameters != null && _FinaliserParameters.Count > 0;


        /// <summary>
        /// Send email notifications at the end of process.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Identifier)]
        public string EmailNotifications { get => _EmailNotifications; set => _EmailNotifications = value; }

        /// <summary>
        /// Trigger finaliser profile when each curve is ready
        /// </summary>
        [XmlElement]
        [DataMember]
        [GdmElement(GdmElementFlags.Identifier)]
        public bool TriggerFinalisersWhenReady { get => _TriggerFinalisersWhenReady; set => _TriggerFinalisersWhenReady = value; }


        /// <summary>
        /// Always finalise group, regardless whether one or more curves generate an output
        /// </summary>
        [XmlElement]
        [DataMember]
        [GdmElement(GdmElementFlags.Identifier)]
        public bool TriggerOutputAlways { get => _TriggerOutputAlways; set => _TriggerOutputAlways = value; }

        /// <summary>
        /// Resource identifier to meta data for the information/access details.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Identifier)]
        public string Uri
        {
            // Built from the code on every read and the setter discards input, so a serialised Uri
            // never overrides the code; a null code is passed through to GetUri as it is.
            get => UriBase.GetUri("curvegroup", new string[] { _Code });
            set { }
        }

        /// <summary>
        /// Returns the resource identifier
        /// </summary>
        /// <returns>Uri</returns>
        public override string ToString() => Uri;

        #endregion

        #region IPermission Members

        /// <summary>
        /// Permission access flags
        /// </summary>
        [XmlIgnore]
        [GdmElement(GdmElementFlags.None)]
        public Permission Permission { get => _Permission; set => _Permission = value; }

        /// <summary>
        /// Permission access flag
        /// </summary>
        [XmlIgnore]
        [GdmElement(GdmElementFlags.Identifier)]
        public string PermissionText => Permission.GetPermissionText();

        /// <summary>
        /// Verify the allowed permission 
        /// </summary>
        /// <param name="permission">Permission to verify</param>
        /// <returns>true if specified permission flags has been set; false otherwise</returns>
        public bool HasPermission(Permission permission) => (Permission & permission) == permission;

        #endregion

        #region IReadOnlyMetaType Members

        /// <summary>
        /// Returns string representation for display
        /// </summary>
        public string DisplayName => BaseGlobals.GetDisplayName(_Name, _Code);

        /// <summary>
        /// True if system entity; false otherwise.
        /// It is recommended to treat this as read-only
        /// </summary>
        [XmlIgnore]
        bool IMetaType.IsSystem { get => false; set { } }

        #endregion

        #region IReadOnlyTag Members

        /// <inheritdoc/>
        [XmlIgnore]
        public object Tag { get => _Tag; set => _Tag = value; }

        #endregion

        #region _CurveGroup
        /// <summary>
        /// COM clients pass a StringCollection; these forward to the IEnumerable overloads so both
        /// callers share one code path.
        /// </summary>
        void _CurveGroup.AddCurves(StringCollection curves) => AddCurves(curves);
        void _CurveGroup.RemoveCurves(StringCollection curves) => RemoveCurves(curves);
        #endregion

        #region CurveGroup Members

        /// <summary>
        /// Add a curve
        /// </summary>
        /// <param name="curve">Curve code or Uri</param>
        public void AddCurve(string curve) => AddCurves(new string[] { curve });

        /// <summary>
        /// Add a collection of curves to existing collection.
        /// Each curve can be a code (e.g, eod) or can be a fully-qualified
        /// URL (e.g., curvedefinition://eod/next_close)
        /// </summary>
        /// <param name="curves">Enumeration of curve codes/urls</param>
        public void AddCurves(IEnumerable<string> curves)
        {
            // A null argument leaves the content untouched instead of clearing it.
            if (curves == null) return;

            // Starts from the current content with case-insensitive matching, so "EOD/Close" and
            // "eod/close" count as one curve and duplicates collapse.
            var list = new HashSet<string>(Content, StringComparer.OrdinalIgnoreCase);
            foreach (var curve in curves)
            {
                // Each input is reduced to "profile/name"; an input missing either fragment is
                // skipped without error.
                var profile = UriBase.GetFragment(curve, 0);
                var name = UriBase.GetFragment(curve, 1);
                if (!string.IsNullOrEmpty(profile) && !string.IsNullOrEmpty(name))
                {
                    list.Add($"{profile}/{name}");
                }
            }

            // The whole set is renormalised and replaces the content, so existing entries are
            // rewritten into the same form as the new ones.
            _Content = new StringCollection(ValidateCurves(list), true);
        }

        /// <summary>
        /// Remove a curve
        /// </summary>
        /// <param name="curve">Curve code or Uri</param>
        public void RemoveCurve(string curve) => RemoveCurves(new string[] { curve });

        /// <summary>
        /// Remove a collection of curves.
        /// Each curve can be a code (e.g, eod) or can be a fully-qualified
        /// URL (e.g, curvedefinition://eod/next_close).
        /// </summary>
        /// <param name="curves">Enumeration of curve codes/urls</param>
        public void RemoveCurves(IEnumerable<string> curves)
        {
            // A null argument is ignored, as in AddCurves.
            if (curves == null) return;
            // Removal matches case-insensitively, so removing "EOD/Close" also drops a stored
            // "eod/close".
            var list = new HashSet<string>(ValidateCurves(Content), StringComparer.OrdinalIgnoreCase);
            foreach (var curve in curves)
            {
                var profile = UriBase.GetFragment(curve, 0);
                var name = UriBase.GetFragment(curve, 1);
                if (!string.IsNullOrEmpty(profile) && !string.IsNullOrEmpty(name))
                {
                    // Only the normalised "profile/name" key is removed; an input that does not
                    // parse into both fragments removes nothing.
                    list.Remove($"{profile}/{name}");
                }
            }

            // The remaining entries are revalidated and stored as a new collection.
            _Content = new StringCollection(ValidateCurves(list), true);
        }

        /// <summary>
        /// Validate the internal list to ensure that they are in the correct format
        /// </summary>
        public void ValidateCurves() => _Content = new StringCollection(ValidateCurves(_Content), true);

        /// <summary>
        /// Returns a case-insensitive set of "profile/name" strings; null input yields an empty
        /// set, and entries that do not parse are dropped.
        /// </summary>
        private static IEnumerable<string> ValidateCurves(IEnumerable<string> curves)
        {
            var set = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            if (curves == null) return set;

            foreach (var curve in curves)
            {
                var tmp = curve;
                if (!UriBase.HasPrefix(curve)) tmp = $"curvedefinition://{curve}";

                var profile = UriBase.GetFragment(tmp, 0);
                var name = UriBase.GetFragment(tmp, 1);
                if (!string.IsNullOrEmpty(profile) && !string.IsNullOrEmpty(name))
                {
                    // Duplicates differing only in case are kept once, whichever form was seen
                    // first.
                    set.Add($"{profile}/{name}");
                }
            }
            return set;
        }

        #endregion

        #region Private Members

        // Backing variables
        private string _Code;
        private string _Name;
        private string _Description;
        private CurveTime _CutOffTime;
        private string _FinaliserProfileName;
        private string _EmailNotifications;
        private bool _TriggerFinalisersWhenReady;
        private bool _TriggerOutputAlways;
        private object _Tag;
        private FinaliserParameterInfos _FinaliserParameters = new FinaliserParameterInfos();
        private StringCollection _Content = new StringCollection();
        private Permission _Permission = Permission.FullControl;

        #endregion
    }
}
