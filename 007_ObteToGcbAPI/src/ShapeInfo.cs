using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ObteTo.Gcb.API
{
    /// <summary>
    /// Represents the information of a dynamic or static shape
    /// </summary>
    [Serializable, DataContract, Guid("F2650B68-613B-4312-A747-F3E1F1A381AE"), ComDefaultInterface(typeof(_ShapeInfo)), ClassInterface(ClassInterfaceType.None), XmlType(Namespace = "java:com.lorvidex.curvebuilder.entity")]
    public class ShapeInfo : IEntity<ShapeInfo>, IUri, IReadOnlyUri, _ShapeInfo
    {
        private string _Uri;
        private string _ShapeUri;
        /// <summary>
        /// Excluded from XML; it is written and read through OnDateAsString as dd-MM-yyyy, so any
        /// time of day is not kept across a round trip.
        /// </summary>
        private DateTime _OnDate;
        private VersionInformation _Version;
        /// <summary>
        /// Tag is neither serialized nor copied by CopyFrom.
        /// </summary>
        private object _Tag;

        /// <summary>
        /// Serialize this object into an xml string.
        /// </summary>
        /// <returns>
        /// A string that contains xml that represents the object.
        /// </returns>
        public virtual string ToXml() => BaseGlobals.ConvertToXml(this);

        /// <summary>
        /// Deserialize an xml string into an object.
        /// </summary>
        /// <param name="xml">The xml string to deseralize.</param>
        /// <exception cref="Exception">
        /// A problem occurred while de-serializing or deserializing.
        /// </exception>
        public virtual void FromXml(string xml) => CopyFrom(BaseGlobals.ConvertFromXml<ShapeInfo>(xml));

        /// <summary>
        /// Serialize this object into a json string.
        /// </summary>
        /// <returns>
        /// A string that contains json that represents the object.
        /// </returns>
        public virtual string ToJson() => BaseGlobals.ConvertToJson(this);

        /// <summary>
        /// Deserialize an json string into an object.
        /// </summary>
        /// <param name="json">The json string to deseralize.</param>
        /// <exception cref="Exception">
        /// A problem occurred while de-serializing or deserializing.
        /// </exception>
        public virtual void FromJson(string json) => CopyFrom(BaseGlobals.ConvertFromJson<ShapeInfo>(json));

        #region -- Clone --

        /// <summary>
        /// Creates a copy of this object.
        /// </summary>
        /// <returns>
        /// A copy of this object.
        /// </returns>
        public ShapeInfo Clone()
        {
            // Always creates a plain ShapeInfo, even when this instance is a Shape reached through
            // a ShapeInfo reference; Series and ProcessLog are then not copied, since only
            // Shape.Clone copies them.
            ShapeInfo shape = new ShapeInfo();

            CopyTo(shape);

            return shape;
        }

        /// <summary>
        /// Copy properties from the specified shape object into this instance.
        /// </summary>
        /// <param name="shape">
        /// The shape to copy from.
        /// </param>
        public virtual void CopyFrom(ShapeInfo shape)
        {
            // Plain values are read through the public getters; Tag is left untouched.
            _Uri = shape.Uri;
            _ShapeUri = shape.ShapeUri;
            _OnDate = shape.OnDate;
            // Reads the field so a null version stays null, and clones it rather than sharing the
            // source's object.
            _Version = shape._Version?.Clone();
        }

        /// <summary>
        /// Copy properties from this instance into the specified shape object.
        /// </summary>
        /// <param name="shape">
        /// The shape to copy to.
        /// </param>
        public virtual void CopyTo(ShapeInfo shape)
        {
            shape.CopyFrom(this);
        }

        #endregion

        #region -- Properties --

        /// <summary>
        /// Gets or sets the universal identifier.
        /// </summary>
        /// <value>
        /// The universal identifier.
        /// </value>
        [GdmElement(GdmElementFlags.SaveLoad | GdmElementFlags.Copy), XmlElement(IsNullable = true), DataMember]
        public string Uri
        {
            // No fallback here: unlike ShapeDefinition.Uri, a null value stays null, and Find
            // compares against it as is.
            get => _Uri;
            set => _Uri = value;
        }

        /// <summary>
        /// Gets or sets the shape universal identifier.
        /// </summary>
        [GdmElement(GdmElementFlags.SaveLoad | GdmElementFlags.Copy), XmlElement(IsNullable = true), DataMember]
        public string ShapeUri
        {
            get => _ShapeUri;
            set => _ShapeUri = value;
        }

        /// <summary>
        /// Gets or sets the on date.
        /// </summary>
        /// <value>
        /// The on date.
        /// </value>
        [GdmElement(GdmElementFlags.SaveLoad | GdmElementFlags.Copy), XmlIgnore]
        public DateTime OnDate
        {
            // OnDateAsString assigns through this setter, so a parsed serialized date lands here.
            get => _OnDate;
            set => _OnDate = value;
        }

        /// <summary>
        /// Gets or sets the on date.
        /// </summary>
        /// <value>
        /// The on date.
        /// </value>
        [GdmElement(GdmElementFlags.SaveLoad | GdmElementFlags.Copy), XmlElement("Ondate", IsNullable = true), DataMember(Name = "Ondate")]
        public string OnDateAsString { get => _OnDate.ToString("dd-MM-yyyy"); set => OnDate = value.ParseDateTime(); }

        /// <summary>
        /// Gets or sets the version information.
        /// </summary>
        /// <value>
        /// The version information.
        /// </value>
        [GdmElement(GdmElementFlags.SaveLoad), XmlElement("VersionInformation", IsNullable = true), DataMember(Name = "VersionInformation")]
        public VersionInformation Version
        {
            // May be null; nothing here creates one on demand, unlike ShapeDefinition.Properties.
            // Check HasVersion first.
            get => _Version;
            set => _Version = value;
        }

        /// <summary>
        /// Returns true if version info is not null
        /// </summary>
        public bool HasVersion => _Version != null;

        /// <summary>
        /// Gets or sets the tag.
        /// </summary>
        /// <value>
        /// The tag.
        /// </value>
        [XmlIgnore]
        public object Tag
        {
            get => _Tag;
            set => _Tag = value;
        }

        #endregion
    }
}
