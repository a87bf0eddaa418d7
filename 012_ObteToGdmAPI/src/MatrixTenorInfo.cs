/*
 * Represents a tenor belonging to a matrix, with no state of its own beyond the shared tenor base.
 * FromXml, FromJson, Clone and CopyTo all funnel into CopyFrom, which runs only the base copy.
 * Some base members are re-declared so that serialization attributes can be attached. MatrixId
 * exposes the inherited parent id, and Properties and HasProperties pass through to the base.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace ObteTo.Gdm.API
{
	[Guid("E88A6C54-66D6-4277-8882-7391D9FE500C")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(_MatrixTenorInfo))]
    [XmlType(Namespace = "java:com.lorvidex.gdm.model")]
    [DataContract]
    [Serializable()]
    public class MatrixTenorInfo : TenorBase, IEntity<MatrixTenorInfo>, _MatrixTenorInfo
	{
        public override string ToXml()
        {
            return BaseGlobals.ConvertToXml(this); ;
        }
        /// <summary>
        /// Deserializes into a separate instance and copies its values onto this object, so
        /// existing references keep seeing the loaded data.
        /// </summary>
        public override void FromXml(string xml)
        {
            CopyFrom(BaseGlobals.ConvertFromXml<MatrixTenorInfo>(xml));
        }

        public override string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }
        public override void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<MatrixTenorInfo>(json));
        }

        #region IClonable
        public MatrixTenorInfo Clone()
        {
            MatrixTenorInfo tenor = new MatrixTenorInfo();
			this.CopyTo(tenor);
			return tenor;
		}
        #endregion

        #region ICopyable
        /// <summary>
        /// Only the base copy runs because this class stores nothing itself; a field added here
        /// must also be copied here.
        /// </summary>
        public virtual void CopyFrom(MatrixTenorInfo tenor)
        {
            base.CopyFrom(tenor);
		}

        public virtual void CopyTo(MatrixTenorInfo tenor)
		{
            tenor.CopyFrom(this);
		}
        #endregion

        #region Properties
		/// <summary>
		/// Alias for the inherited ParentId, so setting either one changes the same value; it is
		/// serialized under the name MatrixId.
		/// </summary>
		[DataMember]
		[GdmElement(GdmElementFlags.All)]
		public int MatrixId { set { ParentId = value; } get { return ParentId; } }
        #endregion
        
		/// <summary>
		/// Hides the base member only to attach serialization attributes; storage is still the base
		/// Properties, so access through either type reaches the same collection.
		/// </summary>
		[XmlElement(IsNullable = true)]
		[DataMember]
		[GdmElement(GdmElementFlags.Optional)]
        public new PropertyItems Properties { set { base.Properties = value; } get { return base.Properties; } }

		/// <summary>
		/// Hides the base member only to mark it XmlIgnore, so XML output skips it while the value
		/// still comes from the base.
		/// </summary>
		[XmlIgnore]
        public new bool HasProperties { get { return base.HasProperties; } }

        #region Constructors
	    /// <summary>
	    /// Used by Clone, and XmlSerializer needs a public parameterless constructor to create
	    /// instances when loading.
	    /// </summary>
	    public MatrixTenorInfo() : base() {}
        public MatrixTenorInfo(
            string name,
            int typeId
            ) : base(name, typeId)
        {
        }
        public MatrixTenorInfo(
            string name,
            int typeId,
            string defaultVersion
            ) : base(name, typeId, defaultVersion)
        {
        }
        public MatrixTenorInfo(
            string name,
            int typeId,
            string currency,
            string provider,
            string defaultVersion
            ) : base(name, typeId, currency, provider, defaultVersion)
        {
        }         
        public MatrixTenorInfo(
            string name,
            int typeId,
            string currency,
            string provider,
			string unit,
            string defaultVersion
            ) : base(name, typeId, currency, provider, unit, defaultVersion)
        {
        }        
        #endregion
	}
}
