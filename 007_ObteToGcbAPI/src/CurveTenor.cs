using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Text;
using System.Xml.Serialization;

namespace ObteTo.Gcb.API
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_CurveTenor))]
    [Guid("44F2526A-3683-40CA-AC17-D3B7DCC751DA")]
    [XmlType(Namespace = "java:com.lorvidex.curvebuilder.entity")]
    [DataContract]
    [Serializable]
    public class CurveTenor : IEntity<CurveTenor>, _CurveTenor, ICloneable<CurveTenor>
    {
        private DateTime _Expiry;
        private string _Tenor;
        private string _Source;
        private double _Value;
        private double _Change;
        private int _FairValueCompliance;
        private string _Absolute;
        private string _Relative;
        private DateTime _Start;
        private DateTime _End;
        private QualityStatus _Status;
        private string _StatusInformation;
        private string _PriceType;
        private double _PctChange;
        /// <summary>
        /// Not serialized and not touched by CopyFrom, so clones start with a null Tag and
        /// deserialized updates leave the target's Tag as it was.
        /// </summary>
        private object _Tag;

        #region ISerializer

        public virtual string ToXml() => BaseGlobals.ConvertToXml(this);
        /// <summary>
        /// Overwrites every copied field of this instance from the parsed one, while the existing
        /// Tag stays in place.
        /// </summary>
        public virtual void FromXml(string xml) => this.CopyFrom(BaseGlobals.ConvertFromXml<CurveTenor>(xml));

        public virtual string ToJson() => BaseGlobals.ConvertToJson(this);
        public virtual void FromJson(string json) => this.CopyFrom(BaseGlobals.ConvertFromJson<CurveTenor>(json));

        #endregion

        #region IClonable (Members)
        
        /// <summary>
        /// Copies through CopyTo, which runs other.CopyFrom(this); Tag is not carried over, so the
        /// clone's Tag is null.
        /// </summary>
        public CurveTenor Clone()
        {
            var other = new CurveTenor();
            this.CopyTo(other);
            return other;
        }

        #endregion

        #region ICopyable

        /// <summary>
        /// Copies the member values from the given info to this instance.
        /// </summary>
        /// <param name="info">The other info from which this instance should clone.</param>
        public virtual void CopyFrom(CurveTenor info)
        {
            // Copies every field except _Tag; all copied members are value types or immutable
            // strings, so the two instances share no mutable state afterwards.
            this._Expiry = info.Expiry;
            this._Tenor = info.Tenor;
            this._Source = info.Source;
            this._Value = info.Value;
            this._Change = info.Change;
            this._PctChange = info.PctChange;
            this._FairValueCompliance = info.FairValueCompliance;
            this._Absolute = info.Absolute;
            this._Relative = info.Relative;
            this._Start = info.Start;
            this._End = info.End;
            _Status = info.Status;
            _StatusInformation = info.StatusInformation;
            _PriceType = info.PriceType;
        }

        /// <summary>
        /// Copies the member values from this instance to the other info.
        /// </summary>
        /// <param name="info">The other info that should be updated by this instance.</param>
        public virtual void CopyTo(CurveTenor info)
        {
            info.CopyFrom(this);
        }

        #endregion

        #region ICurveTenor Implementation

        /// <summary>
        /// Excluded from XML; ExpiryAsString stands in for it under the name Expiry.
        /// </summary>
        [XmlIgnore]
        [GdmElement(GdmElementFlags.State)]
        public DateTime Expiry
        {
            get => _Expiry;
            set => _Expiry = value;
        }

        [XmlElement("Expiry", IsNullable = true)]
        [DataMember(Name = "Expiry"), GdmElement(GdmElementFlags.State)]
        public string ExpiryAsString
        {
            // Only the date part is written, so any time of day on Expiry is dropped when the
            // tenor goes through its text form and is read back.
            get => _Expiry.ToString("dd-MM-yyyy");
            // Parsing is delegated to the ParseDateTime extension, and the result replaces Expiry
            // as well, since both properties share _Expiry.
            set => Expiry = value.ParseDateTime();
        }

        [XmlElement(IsNullable = true)]
        [DataMember, GdmElement(GdmElementFlags.State)]
        public string Tenor
        {
            get => _Tenor;
            set => _Tenor = value;
        }

        [XmlElement(IsNullable = true)]
        [DataMember, GdmElement(GdmElementFlags.State)]
        public string Source
        {
            get => _Source;
            set => _Source = value;
        }

        [DataMember, GdmElement(GdmElementFlags.State)]
        public double Value
        {
            get => _Value;
            set => _Value = value;
        }

        [DataMember, GdmElement(GdmElementFlags.State)]
        public double Change
        {
            get => _Change;
            set => _Change = value;
        }

        [DataMember, GdmElement(GdmElementFlags.State)]
        public double PctChange
        {
            get => _PctChange;
            set => _PctChange = value;
        }

        [DataMember, GdmElement(GdmElementFlags.State)]
        public int FairValueCompliance
        {
            get => _FairValueCompliance;
            set => _FairValueCompliance = value;
        }

        [XmlElement(IsNullable = true)]
        [DataMember, GdmElement(GdmElementFlags.State)]
        public string Absolute
        {
            get => _Absolute;
            set => _Absolute = value;
        }

        [XmlElement(IsNullable = true)]
        [DataMember, GdmElement(GdmElementFlags.State)]
        public string Relative
        {
            get => _Relative;
            set => _Relative = value;
        }

        [XmlIgnore]
        [GdmElement(GdmElementFlags.State)]
        public System.DateTime Start
        {
            get => _Start;
            set => _Start = value;
        }

        [XmlElement("Start", IsNullable = true)]
        [DataMember(Name = "Start"), GdmElement(GdmElementFlags.State)]
        public string StartAsString
        {
            // Unlike Expiry, Start and End keep the time of day down to whole seconds in their
            // text form.
            get => _Start.ToString("dd-MM-yyyy HH:mm:ss");
            set => Start = value.ParseDateTime();
        }

        [XmlIgnore]
        [GdmElement(GdmElementFlags.State)]
        public DateTime End
        {
            get => _End;
            set => _End = value;
        }

        [XmlElement("End", IsNullable = true)]
        [DataMember(Name = "End"), GdmElement(GdmElementFlags.State)]
        public string EndAsString
        {
            get => _End.ToString("dd-MM-yyyy HH:mm:ss");
            set => End = value.ParseDateTime();
        }

        [XmlElement]
        [DataMember, GdmElement(GdmElementFlags.State)]
        public QualityStatus Status
        {
            get => _Status;
            set => _Status = value;
        }

        [XmlElement(IsNullable = true)]
        [DataMember, GdmElement(GdmElementFlags.State)]
        public string StatusInformation
        {
            get => _StatusInformation;
            set => _StatusInformation = value;
        }

        [XmlElement]
        [DataMember, GdmElement(GdmElementFlags.State)]
        public string PriceType
        {
            get => _PriceType;
            set => _PriceType = value;
        }

        /// <summary>
        /// Caller-owned slot: ignored by XML, not a DataMember and skipped by CopyFrom.
        /// </summary>
        [XmlIgnore]
        public object Tag
        {
            get => _Tag;
            set => _Tag = value;
        }

        #endregion

        #region Local Methods

        /// <summary>
        /// Parses this tenor's own StatusInformation as it stands when the method is called.
        /// </summary>
        public IEnumerable<KeyValuePair<string, QualityStatus>> GetStatusInfos() => GetStatusInfos(this._StatusInformation);

        public static IEnumerable<KeyValuePair<string, QualityStatus>> GetStatusInfos(string information)
        {
            // Null, empty or whitespace-only text yields an empty sequence; being an iterator,
            // none of this runs until the result is enumerated.
            if (string.IsNullOrWhiteSpace(information))
            {
                yield break;
            }

            // CRLF is listed first so it counts as one break rather than two, and blank lines are
            // dropped, so mixed line endings still give one entry per non-empty line.
            var lines = information.Split(new string[] { "\r\n", "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var line in lines)
            {
                // The scheme prefix lets each line be read with the URI helpers: fragment 0
                // becomes the label and fragment 1 the status.
                var uri = "fx://" + line;
                var builder = new StringBuilder((uri.GetFragment(0)), 1024);

                // With parameters the label gains a bracketed list, e.g. fragment "X" with a=1 and
                // b=2 gives "X[a=1, b=2]"; without parameters it stays "X".
                var parkeys = uri.GetParameterKeys().ToArray();
                if (parkeys.Length > 0)
                {
                    builder.Append("[");
                    for (int i = 0; i < parkeys.Length; i++)
                    {
                        // The separator is skipped before the first pair, so the list has no
                        // leading comma.
                        builder.AppendFormat("{0}{1}={2}", (i > 0 ? ", " : string.Empty), parkeys[i], uri.GetParameter(parkeys[i]));
                    }
                    builder.Append("]");
                }

                // Unchecked is the fallback handed to FromValue for status text it does not map.
                var status = Enum<QualityStatus>.FromValue(uri.GetFragment(1), QualityStatus.Unchecked);
                yield return new KeyValuePair<string, QualityStatus>(builder.ToString(), status);
            }
        }

        public IEnumerable<NodeItem> GetStatusItems() => GetStatusItems(this._StatusInformation);

        /// <summary>
        /// Uses the same line parsing as GetStatusInfos, but each entry becomes a NodeItem of type
        /// Enumeration holding the status as an int, with one String child per URI parameter
        /// instead of a bracketed label.
        /// </summary>
        public static IEnumerable<NodeItem> GetStatusItems(string information)
        {
            if (string.IsNullOrWhiteSpace(information))
            {
                yield break;
            }

            var lines = information.Split(new string[] { "\r\n", "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var line in lines)
            {
                var uri = "fx://" + line;

                var item = new NodeItem(uri.GetFragment(0), BaseType.Enumeration, (int)Enum<QualityStatus>.FromValue(uri.GetFragment(1), QualityStatus.Unchecked));
                // Children follow the order returned by GetParameterKeyValues.
                foreach (var kv in uri.GetParameterKeyValues())
                {
                    item.ChildItems.Add(new NodeItem(kv.Key, BaseType.String, kv.Value));
                }

                yield return item;
            }
        }

        #endregion
    }
}
