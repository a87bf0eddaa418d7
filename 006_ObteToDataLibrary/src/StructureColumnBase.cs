using System;
using System.Collections;
using System.Data;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using ObteTo.Gdm.Base;

namespace ObteTo.DataLibrary {
    /// <summary>
    /// Defines the base DataBlock class and provides the functions for all primitive DataBlocks. These include:
    /// <list type="bullet">
    /// <item>type of data and size;</item>
    /// <item>null and missing value property;</item>
    /// <item>conversion to and from a DataTable;</item>
    /// <item>serialization and string conversions (JSON and XML) methods;</item>
    /// <item>revert methods - data block state control; and</item>
    /// <item>custom properties and user tags.</item>
    /// </list>
    /// </summary>
    [ComVisible(false)]
    [Serializable(), DataContract]
    public abstract class StructureColumnBase : IReplicable, IDataView, IRevertibleValues {

        #region constructors

        /// <summary>
        /// Initializes the base fields of a new structure column.
        /// </summary>
        protected StructureColumnBase() {
            // Properties is created up front, and its getter also recreates it lazily if
            // deserialization leaves it null.
            _Properties = new DataProperties();
        }

        #endregion
        
        #region serialization and string conversions

        /// <inheritdoc/>
        public abstract string ToXml();

        /// <inheritdoc/>
        public abstract void FromXml(string xml);

        /// <inheritdoc/>
        public abstract string ToJson();

        /// <inheritdoc/>
        public abstract void FromJson(string json);

        /// <inheritdoc/>
        public abstract DataTable ToDataTable();

        /// <inheritdoc/>
        public abstract DataSet ToDataSet();

        #endregion

        #region collection methods

        /// <inheritdoc/>
        public abstract IEnumerator GetEnumerator();

        #endregion

        #region properties

        /// <inheritdoc/>
        [XmlElement(IsNullable = true)]
        [DataMember]
        public DataProperties Properties {
            // The getter never returns null; reading it on an instance whose Properties was set to
            // null puts a new empty set in place.
            get { return _Properties ?? (_Properties = new DataProperties()); }
            set { _Properties = value; }
        }
        DataProperties _Properties;

        /// <inheritdoc/>
        [XmlIgnore]
        public object Tag {
            get { return _Tag; }
            set { _Tag = value; }
        }
        object _Tag;

        /// <inheritdoc/>
        public abstract int Size { get; }

        /// <inheritdoc/>
        public abstract BaseType BaseType { get; }

        /// <inheritdoc/>
        public abstract bool Changed { get; }

        /// <inheritdoc/>
        [XmlIgnore]
        public abstract bool Revertible { get; set; }

        #endregion

        #region NULL, missings, emptiness

        /// <inheritdoc/>
        public abstract bool IsEmpty();

        /// <inheritdoc/>
        public abstract bool IsValid();

        #endregion

        #region revertible

        /// <inheritdoc/>
        public abstract bool HasChanged(int index);
        
        /// <inheritdoc/>
        public abstract void RevertAll();

        /// <inheritdoc/>
        public abstract void Revert(int[] indexes);

        /// <inheritdoc/>
        public abstract void Revert(int index);

        /// <inheritdoc/>
        public abstract void Commit();

        /// <inheritdoc/>
        public abstract int[] GetRevertibleIndexes();

        /// <summary>
        /// Internal, so only types in this assembly can implement the index shift that keeps revert
        /// entries in line after a resize.
        /// </summary>
        internal abstract void ShiftRevertibleIndexes(int length);

        /// <summary>
        /// The explicit implementation exposes GetRevertibleIndexes under the interface's own name
        /// without adding a second public method.
        /// </summary>
        int[] IRevertibleValues.GetIndexes() {
            return GetRevertibleIndexes();
        }

        #endregion

        #region initialization

        /// <summary>
        /// Resets the structure fields.
        /// </summary>
        protected internal virtual void Reset() {
            _Properties = new DataProperties();
        }

        #endregion
    }
}
