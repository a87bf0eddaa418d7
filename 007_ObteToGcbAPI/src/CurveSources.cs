/*
 * CurveSource pairs a role and a source name with an optional curve and optional contract data,
 * and CurveSources is a COM-visible list of them. The collection's explicit _CurveSources members
 * hand COM calls straight to the Entities base, except GetRange, whose result is wrapped in a new
 * CurveSources. Sorting and lookup key on Role or Source. CurveSource copies keep the role and
 * source strings but clone the curve and data, so edits to a copy's curve or data don't reach the
 * original, while Tag is never copied.
 */
#nullable enable

using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gcb.API
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_CurveSources))]
    [Guid("A8D11CC4-53C8-4C36-BC19-757B6314B81C")]
    [Serializable]
    public class CurveSources : Entities<CurveSources, CurveSource>, _CurveSources
    {
        public CurveSources() : base(10)
        {
        }

        public CurveSources(int capacity) : base(capacity)
        {
        }

        public CurveSources(IEnumerable<CurveSource> sources) : base(sources)
        {
        }

        IEnumerator _CurveSources.GetEnumerator()
        {
            // The cast selects the base collection's enumerator, so the call cannot resolve back
            // to this explicit interface member.
            return ((Collection<CurveSource>)this).GetEnumerator();
        }

        /// <summary>
        /// The array is only read; the ref lets COM clients pass arrays, and the caller's reference
        /// is never reassigned.
        /// </summary>
        void _CurveSources.FromArray(ref CurveSource[] sources)
        {
            base.FromArray(sources);
        }

        void _CurveSources.AddRange(CurveSources sources)
        {
            base.AddRange(sources);
        }

        void _CurveSources.InsertRange(int index, CurveSources sources)
        {
            base.InsertRange(index, sources);
        }

        CurveSources _CurveSources.GetRange(int index, int count)
        {
            // The base result is rebuilt through the enumerable constructor so COM callers get a
            // _CurveSources-typed collection rather than the base range type.
            return new CurveSources(base.GetRange(index, count));
        }

        CurveSource[] _CurveSources.ToArray()
        {
            return base.ToArray();
        }

        bool _CurveSources.Swap(int fromIndex, int toIndex)
        {
            return base.Swap(fromIndex, toIndex);
        }

        void _CurveSources.RemoveRange(int index, int count)
        {
            base.RemoveRange(index, count);
        }

        void _CurveSources.Reverse()
        {
            base.Reverse();
        }

        void _CurveSources.ReverseRange(int index, int count)
        {
            base.ReverseRange(index, count);
        }

        void _CurveSources.Remove(CurveSource info)
        {
            base.Remove(info);
        }

        /// <summary>
        /// Sorts by Source only when SortBy is Source; every other setting sorts by Role. Ordinal
        /// case-insensitive comparison means "eur" and "EUR" compare equal and keep no defined
        /// order between them.
        /// </summary>
        protected override int Compare(CurveSource x, CurveSource y)
        {
            if (SortBy == SortByMethod.Source)
                return string.Compare(x.Source, y.Source, StringComparison.OrdinalIgnoreCase);
            else
                return string.Compare(x.Role, y.Role, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// A shortcut for a Key search, which matches Role ignoring case.
        /// </summary>
        public CurveSource? Find(string code)
        {
            return Find(code, FindByMethod.Key);
        }

        public override CurveSource? Find(object? expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            // Key matches on Role and Reference matches on Source. The first match in list order
            // wins, so with duplicate roles the earliest entry is returned.
            switch (findBy)
            {
                case FindByMethod.Key:
                    return this.FirstOrDefault(p => string.Compare(p.Role, Convert.ToString(expression), ignoreCase) == 0);
                case FindByMethod.Reference:
                    return this.FirstOrDefault(p => string.Compare(p.Source, Convert.ToString(expression), ignoreCase) == 0);
                // Other FindByMethod values return null instead of throwing, so callers must
                // null-check.
                default:
                    return null;
            }
        }
    }

    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_CurveSource))]
    [Guid("C1C2569E-F7B0-4C3A-A2D2-F1FA9DAB45FE")]
    [Serializable]
    [System.Xml.Serialization.XmlType(Namespace = "java:com.lorvidex.data")]
    [System.Runtime.Serialization.DataContractAttribute]
    public class CurveSource : IEntity<CurveSource>, IReadOnlyEntity<CurveSource>, ICloneable<CurveSource>, ICopyable<CurveSource>, IReplicable, _CurveSource
    {
        private string? _Role;
        private string? _Source;
        private Curve? _Curve;
        private ContractData? _Data;
        /// <summary>
        /// Holds caller data for runtime use only: it is excluded from XML and data-contract output
        /// and is not carried by CopyFrom or Clone.
        /// </summary>
        private object? _Tag;

        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        public virtual void FromXml(string xml)
        {
            // Parses into a temporary instance and copies its fields over, so this object keeps
            // its identity and its Tag.
            CopyFrom(BaseGlobals.ConvertFromXml<CurveSource>(xml)!);
        }

        public virtual string? ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        public virtual void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<CurveSource>(json)!);
        }

        public CurveSource Clone()
        {
            // Clone goes through CopyTo and CopyFrom, so it gets its own cloned curve and data.
            var info = new CurveSource();
            CopyTo(info);
            return info;
        }

        public virtual void CopyFrom(CurveSource info)
        {
            _Role = info._Role;
            _Source = info._Source;
            // The null-conditional clones keep a missing curve or data missing on the target
            // rather than failing.
            _Curve = info._Curve?.Clone();
            _Data = info._Data?.Clone();
        }

        public virtual void CopyTo(CurveSource info)
        {
            // Delegates to the target's CopyFrom, so an override there decides what a copy
            // contains.
            info.CopyFrom(this);
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        [System.Runtime.Serialization.DataMember]
        [GdmElement(GdmElementFlags.IsIdentifier | GdmElementFlags.IsNullable)]
        public string? Role
        {
            get
            {
                return _Role;
            }
            set
            {
                _Role = value;
            }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        [System.Runtime.Serialization.DataMember]
        [GdmElement(GdmElementFlags.IsIdentifier | GdmElementFlags.IsNullable)]
        public string? Source
        {
            get
            {
                return _Source;
            }
            set
            {
                _Source = value;
            }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        [System.Runtime.Serialization.DataMember]
        [GdmElement(GdmElementFlags.IsNullable)]
        public Curve? Curve
        {
            get
            {
                return _Curve;
            }
            set
            {
                _Curve = value;
            }
        }

        public bool HasCurve
        {
            get
            {
                // True only while a curve is attached; setting Curve to null clears it.
                return _Curve != null;
            }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        [System.Runtime.Serialization.DataMember]
        [GdmElement(GdmElementFlags.IsNullable)]
        public ContractData? Data
        {
            get
            {
                return _Data;
            }
            set
            {
                _Data = value;
            }
        }

        public bool HasData
        {
            get
            {
                return _Data != null;
            }
        }

        /// <summary>
        /// With no DataMember attribute, the data-contract serializer skips this property too.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public object? Tag
        {
            get
            {
                return _Tag;
            }
            set
            {
                _Tag = value;
            }
        }
    }
}
