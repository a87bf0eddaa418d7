using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ObteTo.Gcb.API
{
    [Guid("EDEC9285-CE74-49FD-B159-97EF1D3E7382"), ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(_CurveFolder))]
    [XmlType(Namespace = "java:com.lorvidex.curvebuilder.entity"), Serializable, DataContract]
    public class CurveFolder : IEntity<CurveFolder>, IReadOnlyId, IReadOnlyUri, _CurveFolder
    {
        private string _Code;
        [GdmElement(GdmElementFlags.Known), XmlElement(IsNullable = true), DataMember]
        public string Code { get => _Code; set => _Code = value; }

        private string _Name;
        [GdmElement(GdmElementFlags.Known), XmlElement(IsNullable = true), DataMember]
        public string Name { get => _Name; set => _Name = value; }

        private string _Description;
        [GdmElement(GdmElementFlags.Known), XmlElement(IsNullable = true), DataMember]
        public string Description { get => _Description; set => _Description = value; }

        private string _Owner;
        [GdmElement(GdmElementFlags.Known), XmlElement(IsNullable = true), DataMember]
        public string Owner { get => _Owner; set => _Owner = value; }

        private string _Parent;
        [GdmElement(GdmElementFlags.Known), XmlElement(IsNullable = true), DataMember]
        public string Parent { get => _Parent; set => _Parent = value; }

        private StringCollection _Content = new StringCollection();
        /// <summary>
        /// Specifies an ordered list of curve definition URIs in the following format: "Context/LogicalType",
        /// e.g. "General/PORO").
        /// </summary>
        [GdmElement(GdmElementFlags.ReadWrite), XmlElement(IsNullable = true), DataMember]
        public StringCollection Content { get => _Content ?? (_Content = new StringCollection()); set => _Content = value; }
        /// <summary>
        /// Reads the field rather than Content, so checking for content never creates an empty
        /// collection as a side effect.
        /// </summary>
        public bool HasContent => _Content != null && _Content.Count > 0;

        private CurveFolders _ChildFolders = new CurveFolders();
        /// <summary>
        /// Specifies an ordered list of sub-folder within the associated container/parent folder.
        /// </summary>
        [GdmElement(GdmElementFlags.ReadWrite), XmlElement(IsNullable = true), DataMember]
        public CurveFolders ChildFolders { get => _ChildFolders ?? (_ChildFolders = new CurveFolders()); set => _ChildFolders = value; }
        /// <summary>
        /// Reads the field for the same reason as HasContent, so no collection is created just by
        /// asking.
        /// </summary>
        public bool HasChildFolders => _ChildFolders != null && _ChildFolders.Count > 0;

        private bool _IsPrivate;
        [GdmElement(GdmElementFlags.Known), XmlElement, DataMember]
        public bool IsPrivate { get => _IsPrivate; set => _IsPrivate = value; }

        private int _Order;
        [GdmElement(GdmElementFlags.Known), DataMember]
        public int Order { get => _Order; set => _Order = value; }

        /// <summary>
        /// Gets or sets value that indicates if is private. Replaced by 'IsPrivate' property.
        /// </summary>
        /// <remarks>
        /// The Kind property is being deprecated. Instead use IsPrivate directly.
        /// </remarks>
        [GdmElement(GdmElementFlags.Known), XmlIgnore]
        public CurveFolderKind Kind { get => _IsPrivate ? CurveFolderKind.Private : CurveFolderKind.Shared; set => _IsPrivate = value == CurveFolderKind.Private; }

        /// <summary>
        /// Gets or sets uri.
        /// </summary>
        [GdmElement(GdmElementFlags.Known), XmlElement(IsNullable = true), DataMember]
        public string Uri { get => ObteTo.Gdm.Base.UriBase.GetUri("curvefolder", _Code); set { } }
        public override string ToString() => Uri;

        /// <summary>
        /// New folders start with ReadWriteNew until a caller assigns the real permission.
        /// </summary>
        private Permission _Permission = Permission.WriteCreate;
        /// <summary>
        /// Currently specifies the permissions for the current user and the curve folder.
        /// </summary>
        [GdmElement(GdmElementFlags.ReadOnly), XmlIgnore]
        public Permission Permission { get => _Permission; set => _Permission = value; }

        /// <summary>
        /// Gets permission text.
        /// </summary>
        [GdmElement(GdmElementFlags.Known), XmlIgnore]
        public string PermissionText => Permission.GetPermissionText();

        /// <summary>
        /// Gets a value indicating whether has permission.
        /// </summary>
        public bool HasPermission(Permission permission) => (Permission & permission) == permission;

        /// <summary>
        /// Gets display name.
        /// </summary>
        public string DisplayName => BaseGlobals.GetDisplayName(_Name, _Code);

        private object _Tag;
        [XmlIgnore]
        public object Tag { get => _Tag; set => _Tag = value; }

        /// <summary>
        /// Adds curve to folder.
        /// </summary>
        /// <param name="curve">Specifies string in the "Context/LogicalType" (e.g. "General/PORO").</param>
        public void AddCurve(string curve) => AddCurves(new[] { curve });

        void _CurveFolder.AddCurves(StringCollection curves) => AddCurves(curves);

        /// <summary>
        /// Adds curves to folder.
        /// </summary>
        /// <param name="curves">Specifies strings in the "Context/LogicalType" (e.g. "General/PORO").</param>
        public void AddCurves(IEnumerable<string> curves)
        {
            // A null list is a no-op, and Content is left exactly as it was, including any
            // duplicates.
            if (curves == null)
                return;

            // Seeding the set from the current content removes existing duplicates that differ
            // only in case, and the first spelling seen is the one kept.
            HashSet<string> curveSet = new HashSet<string>(Content, StringComparer.OrdinalIgnoreCase);
            foreach(var c in curves)
            {
                // Only the first two fragments are kept, so an entry without both a context and a
                // logical type is dropped instead of being added half-formed.
                string context = UriBase.GetFragment(c, 0), logicalType = UriBase.GetFragment(c, 1);
                if (!string.IsNullOrEmpty(context) && !string.IsNullOrEmpty(logicalType))
                    curveSet.Add($"{context}/{logicalType}");
            }

            // Content is rebuilt, not edited in place, so a StringCollection obtained earlier from
            // the Content getter no longer reflects the folder after this call.
            _Content = new StringCollection(ValidateCurves(curveSet), true);
        }

        /// <summary>
        /// Remove curve from the folder.
        /// </summary>
        /// <param name="curve">Specifies string in the "Context/LogicalType" (e.g. "General/PORO").</param>
        public void RemoveCurve(string curve) => RemoveCurves(new[] { curve });

        void _CurveFolder.RemoveCurves(StringCollection curves) => RemoveCurves(curves);

        /// <summary>
        /// Removes curves from the folder.
        /// </summary>
        /// <param name="curves">Specifies strings in the "Context/LogicalType" (e.g. "General/PORO").</param>
        public void RemoveCurves(IEnumerable<string> curves)
        {
            if (curves == null)
                return;

            // Removal ignores case, so removing "general/poro" also removes an entry stored as
            // "General/PORO".
            HashSet<string> curveSet = new HashSet<string>(ValidateCurves(Content), StringComparer.OrdinalIgnoreCase);
            foreach (var c in curves)
            {
                string context = UriBase.GetFragment(c, 0), logicalType = UriBase.GetFragment(c, 1);
                if (!string.IsNullOrEmpty(context) && !string.IsNullOrEmpty(logicalType))
                    curveSet.Remove($"{context}/{logicalType}");
            }

            // Passing the remaining entries back through validation also normalises any entries
            // that were stored before in another form.
            _Content = new StringCollection(ValidateCurves(curveSet), true);
        }

        /// <summary>
        /// Ensure the curve uris have expected (i.e. last two segments) format, e.g. Context/Logicaltype.
        /// </summary>
        public void ValidateCurves() => _Content = new StringCollection(ValidateCurves(_Content), true);

        /// <summary>
        /// Always returns a set, never null: empty input gives an empty set. Duplicates that differ
        /// only in case collapse to the first one seen.
        /// </summary>
        private static IEnumerable<string> ValidateCurves(IEnumerable<string> curves)
        {
            HashSet<string> curveSet = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            if (curves == null)
                return curveSet;

            foreach (var curve in curves)
            {
                var c = curve;
                // Bare "Context/LogicalType" strings get a curvedefinition scheme added, so that
                // GetFragment reads fragments 0 and 1 in the same way for bare and prefixed
                // entries.
                if (!UriBase.HasPrefix(c))
                    c = $"curvedefinition://{curve}";

                string context = UriBase.GetFragment(c, 0), logicalType = UriBase.GetFragment(c, 1);
                if (!string.IsNullOrEmpty(context) && !string.IsNullOrEmpty(logicalType))
                    curveSet.Add($"{context}/{logicalType}");
            }

            return curveSet;
        }

        /**************************************************************/
        /** GDM base interfaces **/

        public virtual string ToXml() => BaseGlobals.ConvertToXml<CurveFolder>(this);

        /// <summary>
        /// Deserialization goes through CopyFrom, so Tag and anything else CopyFrom does not copy
        /// keep their current values on this instance. Permission, excluded from XML, keeps its
        /// value too.
        /// </summary>
        public virtual void FromXml(string xml)
        {
            var permission = _Permission;
            CopyFrom(BaseGlobals.ConvertFromXml<CurveFolder>(xml));
            _Permission = permission;
        }

        public virtual string ToJson() => BaseGlobals.ConvertToJson<CurveFolder>(this);

        public virtual void FromJson(string json)
        {
            var permission = _Permission;
            CopyFrom(BaseGlobals.ConvertFromJson<CurveFolder>(json));
            _Permission = permission;
        }

        public CurveFolder Clone()
        {
            CurveFolder folder = new CurveFolder();
            CopyTo(folder);
            return folder;
        }

        public virtual void CopyFrom(CurveFolder folder)
        {
            _Code = folder.Code;
            _Name = folder.Name;
            _Description = folder.Description;
            _Parent = folder.Parent;
            _Owner = folder.Owner;
            _IsPrivate = folder.IsPrivate;
            _Order = folder.Order;
            // The collections are cloned, so later edits to either folder's content or sub-folders
            // do not show up in the other. A null source field stays null and is recreated on the
            // next getter access.
            _Content = folder._Content?.Clone();
            _ChildFolders = folder._ChildFolders?.Clone();
            // Tag is not copied, so Clone and CopyTo give a folder without the caller's tag.
            _Permission = folder.Permission;
        }

        public virtual void CopyTo(CurveFolder folder) => folder.CopyFrom(this);

        [GdmElement(GdmElementFlags.Known), XmlIgnore]
        public int Id { get => CoreGlobals.ComputeId(Code, true); set { } }
    }
}
