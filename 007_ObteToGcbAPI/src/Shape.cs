using ObteTo.Gdm.Base;
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ObteTo.Gcb.API
{
    /// <summary>
    /// Represent a static or dynamic shape
    /// </summary>
    [Serializable, DataContract, Guid("B6A2918C-051D-4775-9034-273F617E87C7"), ComDefaultInterface(typeof(_Shape)), ClassInterface(ClassInterfaceType.None), XmlType(Namespace = "java:com.lorvidex.curvebuilder.entity")]
    public class Shape : ShapeInfo, IEntity<Shape>, _Shape
    {
        /// <summary>
        /// Null when no series is attached; HasSeries also requires the series to hold values.
        /// </summary>
        private ContractDataSeries _Series;
        private string _ProcessLog;

        #region -- Clone --

        /// <summary>
        /// Serialize this object into an xml string.
        /// </summary>
        /// <returns>
        /// A string that contains xml that represents the object.
        /// </returns>
        public override string ToXml() => BaseGlobals.ConvertToXml(this);

        /// <summary>
        /// Deserialize an xml string into an object.
        /// </summary>
        /// <param name="xml">The xml string to deseralize.</param>
        /// <exception cref="Exception">
        /// A problem occurred while de-serializing or deserializing.
        /// </exception>
        public override void FromXml(string xml) => CopyFrom(BaseGlobals.ConvertFromXml<Shape>(xml));

        /// <summary>
        /// Serialize this object into a json string.
        /// </summary>
        /// <returns>
        /// A string that contains json that represents the object.
        /// </returns>
        public override string ToJson() => BaseGlobals.ConvertToJson(this);

        /// <summary>
        /// Deserialize an json string into an object.
        /// </summary>
        /// <param name="json">The json string to deseralize.</param>
        /// <exception cref="Exception">
        /// A problem occurred while de-serializing or deserializing.
        /// </exception>
        public override void FromJson(string json) => CopyFrom(BaseGlobals.ConvertFromJson<Shape>(json));

        /// <summary>
        /// Creates a copy of this object.
        /// </summary>
        /// <returns>
        /// A copy of this object.
        /// </returns>
        public new Shape Clone()
        {
            // Hides ShapeInfo.Clone rather than overriding it: only calls made through a Shape
            // reference get Series and ProcessLog.
            Shape shape = new Shape();

            // Resolves to CopyTo(Shape) because shape is typed Shape, which leads to
            // CopyFrom(Shape) rather than the ShapeInfo overload.
            CopyTo(shape);

            return shape;
        }

        /// <summary>
        /// Copy properties from the specified shape object into this instance.
        /// </summary>
        /// <param name="shape">
        /// The shape to copy from.
        /// </param>
        public virtual void CopyFrom(Shape shape)
        {
            // Base fields first, then the Shape-only ones. FromXml and FromJson also land here,
            // since they pass a Shape and so pick this overload.
            base.CopyFrom(shape);
            // Reads the field so a null series stays null, and clones it rather than sharing the
            // source's reference.
            _Series = shape._Series?.Clone();
            // Strings are immutable, so sharing the reference is enough.
            _ProcessLog = shape._ProcessLog;
        }

        /// <summary>
        /// Copy properties from this instance into the specified shape object.
        /// </summary>
        /// <param name="shape">
        /// The shape to copy to.
        /// </param>
        public virtual void CopyTo(Shape shape) => shape.CopyFrom(this);

        #endregion

        #region -- Properties --

        /// <summary>
        /// Gets or sets the underlying shape series.
        /// </summary>
        /// <value>
        /// The series.
        /// </value>
        [GdmElement(GdmElementFlags.SaveLoad | GdmElementFlags.Copy), XmlElement(IsNullable = true), DataMember]
        public ContractDataSeries Series
        {
            get => _Series;
            set => _Series = value;
        }

        /// <summary>
        /// Returns true if the Series contains data.
        /// </summary>
        public bool HasSeries => _Series is not null && _Series.HasValues;

        /// <summary>
        /// Gets the log report of the how the shape was computed.
        /// </summary>
        /// <value>
        /// The log.
        /// </value>
        [GdmElement(GdmElementFlags.SaveLoad | GdmElementFlags.Copy), XmlElement(IsNullable = true), DataMember]
        public string ProcessLog
        {
            get => _ProcessLog;
            set => _ProcessLog = value;
        }

        /// <summary>
        /// Returns true if the ProcessLog is not null or empty.
        /// </summary>
        public bool HasProcessLog => !string.IsNullOrEmpty(_ProcessLog);

        #endregion
    }
}
