using ObteTo.Gdm.Base;
using System;
using System.Collections;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ObteTo.DataLibrary
{
    [Serializable()]
    [DataContract()]
    [ComVisible(false)]
    public abstract class VectorBase : IReplicable, IDataView, IDataProperties, IReadOnlyPermission, IReadOnlyUri, IRevertibleValues
    {
        private readonly BaseType _BaseType;
        private RangeUri _Range;
        private DataProperties _Properties;
        private object _Tag;

        /// <summary>
        /// Creates the vector with the given base type.
        /// </summary>
        /// <param name="baseType">Default base type of the vector</param>
        protected VectorBase(BaseType baseType)
        {
            // The base type is stored before Reset runs so a virtual Reset override in a derived
            // class can already read it; derived fields are not yet initialised at this point,
            // since this constructor runs first.
            _BaseType = baseType;
            // Reset is virtual and called from the constructor, so an override runs before the
            // derived constructor body; it must not depend on state that constructor sets.
            Reset();
        }

        /// <summary>
        /// Explicit interface member that forwards to the public abstract method, so both paths
        /// return the same indexes from the derived class.
        /// </summary>
        int[] IRevertibleValues.GetIndexes()
        {
            return GetRevertibleIndexes();
        }

        /// <summary>
        /// Returns the base type of the data.
        /// </summary>
        [XmlIgnore]
        public BaseType BaseType
        {
            get
            {
                // A "BaseType" entry in the property bag wins over the value given to the
                // constructor, which is only the fallback when the entry is absent.
                return (BaseType)Properties.GetValueAsInteger("BaseType", (int)_BaseType);
            }
        }

        /// <summary>
        /// Result type for the data
        /// </summary>
        [XmlIgnore]
        public DataResultType ResultType
        {
            get
            {
                // With no "ResultType" entry the cast yields the enum member with value zero.
                return (DataResultType)Properties.GetValueAsInteger("ResultType");
            }
        }

        /// <summary>
        /// Accessor type for the data
        /// </summary>
        [XmlIgnore]
        public AccessorType AccessorType
        {
            get
            {
                return BaseGlobals.GetAccessorType(Properties.GetValue("AccessClass", true));
            }
        }

        /// <summary>
        /// Checks if the current vector is series or not.
        /// This function is obsoleted.
        /// </summary>
        [XmlIgnore]
        [Obsolete("Use BaseType Extensions")]
        public bool IsSeries
        {
            get { return BaseType.IsSeries(); }
        }

        /// <summary>
        /// Checks if the current vector is vector or not.
        /// This function is obsoleted.
        /// </summary>
        [XmlIgnore]
        [Obsolete("Use BaseType Extensions")]
        public bool IsVector
        {
            get { return BaseType.IsVector(); }
        }

        /// <summary>
        /// Returns the current permission of the data.
        /// </summary>
        [XmlIgnore]
        public Permission Permission
        {
            get
            {
                // Permission is read from the bag on every access, so a change to the
                // "Permissions" entry takes effect at once with no cached copy.
                return (Permission)Properties.GetValueAsInteger("Permissions");
            }
        }

        /// <summary>
        /// Returns the permission for the data as text.
        /// Refer: Permission.cs for all possible permission markups.
        /// </summary>
        [XmlIgnore]
        public string PermissionText
        {
            get
            {
                return Permission.GetPermissionText();
            }
        }

        /// <summary>
        /// Checks if the permission is matching with current data.
        /// For example, check weather the current data is read/write etc.
        /// </summary>
        public bool HasPermission(Permission permission)
        {
            // All bits of the requested permission must be present, so a combined flag such as
            // read plus write is true only when both are set. Passing zero always returns true.
            return (Permission & permission) == permission;
        }

        /// <summary>
        /// Returns true if the current data is not marked for read/write
        /// and if its tagged with the Read Only flag.
        /// </summary>
        [XmlIgnore]
        public bool ReadOnly
        {
            get
            {
                // If data has readwrite permission then false
                return !Permission.HasFlag(Permission.ReadWrite);
            }
        }

        /// <summary>
        /// The interface Uri is the model Uri, not the range Uri.
        /// </summary>
        string IReadOnlyUri.Uri
        {
            get { return ModelUri; }
        }

        /// <summary>
        /// Returns the Uri of the data
        /// </summary>
        [XmlIgnore]
        public string ModelUri
        {
            get
            {
                return Properties.GetValue("ModelUri",true);
            }
        }

        /// <summary>
        /// Returns the Alias Uri of the data
        /// </summary>
        [XmlIgnore]
        public string AliasUri
        {
            get
            {
                return Properties.GetValue("AliasUri", true);
            }
        }

        /// <summary>
        /// Returns the model name as a string.
        /// </summary>
        [XmlIgnore]
        public string ModelName
        {
            get
            {
                return Properties.GetValue("ModelName", true);
            }
        }

        /// <summary>
        /// Returns the model description as a string.
        /// </summary>
        [XmlIgnore]
        public string ModelDescription
        {
            get
            {
                return Properties.GetValue("ModelDescription", true);
            }
        }


        /// <summary>
        /// Returns the name that can be displayed in the excel or UI.
        /// </summary>
        [XmlIgnore]
        public string DisplayName
        {
            get
            {
                // Falls back to the model Uri only when the key is absent; a key present with an
                // empty value is returned as it is.
                if (!Properties.Contains("DisplayName")) return ModelUri;
                return Properties.GetValue("DisplayName", true);
            }
        }

        /// <summary>
        /// Returns the time zone currently attached to the data.
        /// </summary>
        [XmlIgnore]
        public string TimeZone
        {
            get
            {
                return Properties.GetTimeZone();
            }
        }

        /// <summary>
        /// Returns the server time zone currently attached to the data.
        /// </summary>
        [XmlIgnore]
        public string ServerTimeZone
        {
            get
            {
                return Properties.GetServerTimeZone();
            }
        }

        /// <summary>
        /// Returns the Uri with date range. 
        /// </summary>
        [XmlIgnore]
        public string FullRangeUri
        {
            get
            {
                return Properties.GetValue("FullRangeUri", true);
            }
        }

        /// <summary>
        /// Returns the requested Uri which client has requested.
        /// </summary>
        [XmlIgnore]
        public string RequestedRangeUri
        {
            get
            {
                return Properties.GetValue("RequestedRangeUri", true);
            }
        }

        /// <summary>
        /// Returns the overall collection of dynamic data properties
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2112:SecuredTypesShouldNotExposeFields")]
        [XmlElement(IsNullable = true)]
        [DataMember]
        public DataProperties Properties
        {
            // The bag is created on first read, so this getter never returns null even after a
            // null was assigned; code that must not allocate should test HasProperties instead.
            get { return _Properties ?? (_Properties = new DataProperties()); }
            set { _Properties = value; }
        }

        /// <summary>
        /// True if the Properties class is assigned. Incase if
        /// the user want to verify the properties reference against null
        /// </summary>
        [XmlIgnore]
        public bool HasProperties
        {
            // Reads the field directly so the check does not create a bag as a side effect. An
            // assigned but empty bag also counts as having no properties.
            get { return _Properties != null && _Properties.Count > 0; }
        }

        /// <summary>
        /// Gets or sets the date range in uri format.
        /// This uri will return the vector loaded from the service.
        /// </summary>
        [XmlElement("RangeURI",IsNullable =true)]
        [DataMember(Name="RangeURI")]
        public string RangeUri
        {
            get { return _Range.GetUri(); }
            // The setter merges the incoming text with the current Properties rather than parsing
            // it alone, so Properties must be assigned before RangeUri during deserialization or
            // the merge reads an empty bag created on demand. The merged result replaces the whole
            // range object, so references taken earlier from Range keep the old range.
            set { _Range = Gdm.Base.RangeUri.Merge(Properties, value, Gdm.Base.RangeKind.Vector,true); }
        }

        /// <summary>
        /// Gets a reference to the RangeUri object.
        /// </summary>
        [XmlIgnore]
        public RangeUri Range
        {
            get { return _Range; }
        }

        /// <summary>
        /// Gets or sets the tag object.
        /// </summary>
        [XmlIgnore]
        public object Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }


        /// <summary>
        /// Checks if the changed values or dates are persisted (revertable)
        /// within the vector. If the revertable is true then you can use
        /// revert to restore the last changed values.
        /// </summary>
        [XmlIgnore]
        public abstract bool Revertible { get; set; }

        /// <summary>
        /// Checks if the specific index has been changed since last commit.
        /// </summary>
        /// <param name="index">index position within the vector</param>
        /// <returns>returns true if the value, color or permission has changed since last commit.</returns>
        public abstract bool HasChanged(int index);

        /// <summary>
        /// Reverts everything to the last commit. 
        /// </summary>
        public abstract void RevertAll();

        /// <summary>
        /// Reverts the indexed data to the last changed value.
        /// </summary>
        /// <param name="indexes">index positions within the vector</param>
        public abstract void Revert(int[] indexes);

        /// <summary>
        /// Reverts the indexed data to last commited value.
        /// </summary>
        /// <param name="index">index position within the vector</param>
        public abstract void Revert(int index);

        /// <summary>
        /// Commits everything to the last element. Once this function is called,
        /// all the previously changed values cannot be reverted back.
        /// </summary>
        public abstract void Commit();

        /// <summary>
        /// Returns the list of indexes that are persisted within the data.
        /// </summary>
        /// <returns>Array of indexes that are persisted</returns>
        public abstract int[] GetRevertibleIndexes();

        /// <summary>
        /// Internal so only this assembly can move the stored revertible indexes, keeping them
        /// aligned with element positions when the vector is shifted by the given length.
        /// </summary>
        internal abstract void ShiftRevertibleIndexes(int length);

        /// <summary>
        /// Returns the overall number of elements within the vector
        /// </summary>
        public abstract int Size { get; }

        /// <summary>
        /// Checks if the vector has changed since last commit. The difference between
        /// this function and HasChanged() is that its an overall checking for the vector.
        /// </summary>
        public abstract bool Changed { get; }

        /// <summary>
        /// Returns true if the vector has no data available.
        /// </summary>
        public abstract bool IsEmpty();

        /// <summary>
        /// Checks if the vector has rightly formed data set with data vector,
        /// color vector, permission vector and attributes available in the properties.
        /// </summary>
        public abstract bool IsValid();

        /// <summary>
        /// Returns an enumerator over the elements of the vector.
        /// </summary>
        public abstract IEnumerator GetEnumerator();

        /// <summary>
        /// Converts the current vector into XML.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        public abstract string ToXml();

        /// <summary>
        /// Sets the vector information from the XML
        /// </summary>
        /// <param name="xml">Raw XML content that contains data vector xml information</param>
        public abstract void FromXml(string xml);

        /// <summary>
        /// Converts the current vector into json
        /// </summary>
        /// <returns>Returns the current vector as json</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        public abstract string ToJson();

        /// <summary>
        /// Sets the vector information from the json
        /// </summary>
        /// <param name="json">Raw JSON content that contains data vector json information</param>
        public abstract void FromJson(string json);

        /// <summary>
        /// Converts the available data values into DataTable
        /// Please refer ToDataSet for the manipulation of the data
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        public abstract DataTable ToDataTable();

        /// <summary>
        /// Converts the current vector into the data set.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        public abstract DataSet ToDataSet();

        /// <summary>
        /// Resets the complete collection of elements that are available in the vector.
        /// </summary>
        protected virtual internal void Reset()
        {
            // Both range and bag are replaced with fresh objects, so any range or properties held
            // by callers are detached from this vector afterwards.
            _Range = new RangeUri(RangeKind.Vector);
            _Properties = new DataProperties();
        }

        #region IDataView Interface

        /// <summary>
        /// Gets the local index of the operation 
        /// </summary>
        /// <param name="index">index position within the vector</param>
        /// <returns>returns the calculated local index</returns>
        public virtual int IndexOf(int index)
        {
            // The mapping from a position to a local index depends entirely on the current range,
            // so the result changes whenever RangeUri is set.
            return VectorIndexer.GetIndexOf(_Range, index);
        }

        /// <summary>
        /// Returns the array of the indexes that falls
        /// within the current and the range URI.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        public virtual int[] GetIndexes()
        {
            // The result is computed from the current range on each call rather than stored.
            return VectorIndexer.GetIndexes(_Range);
        }

        /// <summary>
        /// Validates the range if it can be rescaled or not.
        /// </summary>
        /// <param name="to">To range can be either series/date vector or range url.</param>
        /// <returns>The result of the rescale check</returns>
        public virtual TriState CanRescale(string to)
        {
            // The text is always parsed as a date range, matching the kind used for this vector's
            // own range.
            return Range.CanRescale(new RangeUri(to, RangeKind.Vector));
        }

        /// <summary>
        /// Validates the range if it can be rescaled or not.
        /// </summary>
        /// <param name="to">To range can be either date vector or range url.</param>
        /// <returns>The result of the rescale check</returns>
        public virtual TriState CanRescale(RangeUri to)
        {
            return Range.CanRescale(to);
        }

        #endregion

    }
}
