using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using ObteTo.Gdm.Base;

#pragma warning disable 0108

namespace ObteTo.Gcb.API
{
	/// <summary>
	/// The Statistics of a Curve Validation.
	/// </summary>
	[Serializable]
	[DataContract]
	[Guid("B4794D96-0879-45D4-B86E-BA005FBF0E31")]
	[ComDefaultInterface(typeof(_ValidationStatistics))]
	[ClassInterface(ClassInterfaceType.None)]
	[XmlType(Namespace = "java:com.lorvidex.curvebuilder.validation")]
	public class ValidationStatistics : IEntity<ValidationStatistics>, _ValidationStatistics
	{
		#region Fields

		/// <summary>
		/// Every field but the tag is copied by CopyFrom and written by the serializers; the tag
		/// stays local to this instance.
		/// </summary>
		private string _Uri;
		private int _TotalCurves;
		private StatisticsCurve _Count;
		private StatisticsHistogram _Histogram;
		private StatisticsCurve _Maximum;
		private StatisticsCurve _Mean;
		private StatisticsCurve _Median;
		private StatisticsCurve _Minimum;
		private StatisticsCurve _Stddev;
		private StatisticsCurve _Variance;
		private Object _Tag;
		#endregion

		#region IEntity Implementatoin

		/// <summary>
		/// Converts this object to an XML string.
		/// </summary>
		/// <remarks>
		/// The object and its properties that has been tagged with the <see cref="ObteTo.Gdm.Base.GdmElement"/>
		/// will be converted to an XML string and returned.
		/// </remarks>
		public virtual string ToXml()
		{
			// Only members tagged with GdmElement reach the output, so the tag is never written.
			return BaseGlobals.ConvertToXml<ValidationStatistics>(this);
		}

		/// <summary>
		/// Initializes this object from an XML string.
		/// </summary>
		/// <param name="xml">The XML string.</param>
		/// <remarks>
		/// This object and its properties that has been tagged with the <see cref="ObteTo.Gdm.Base.GdmElement"/>
		/// will be initialized from the XML string.
		/// </remarks>
		public virtual void FromXml(string xml)
		{
			// Deserializes into a temporary instance and then copies it in, so the statistic
			// curves on this object are replaced by clones rather than shared. The tag on this
			// object is kept.
			CopyFrom(BaseGlobals.ConvertFromXml<ValidationStatistics>(xml));
		}

		/// <summary>
		/// Converts this object to a JSON string.
		/// </summary>
		/// <remarks>
		/// The object and its properties that has been tagged with the <see cref="ObteTo.Gdm.Base.GdmElement"/>
		/// will be converted to an JSON string and returned.
		/// </remarks>
		public virtual string ToJson()
		{
			return BaseGlobals.ConvertToJson<ValidationStatistics>(this);
		}

		/// <summary>
		/// Initializes this object from an JSON string.
		/// </summary>
		/// <param name="json">The JSON string.</param>
		/// <remarks>
		/// This object and its properties that has been tagged with the <see cref="ObteTo.Gdm.Base.GdmElement"/>
		/// will be initialized from the JSON string.
		/// </remarks>
		public virtual void FromJson(string json)
		{
			// Same path as FromXml: the parsed instance is copied in, so the tag on this object
			// survives.
			CopyFrom(BaseGlobals.ConvertFromJson<ValidationStatistics>(json));
		}

		/// <summary>
		/// Creates a clone of this entity.
		/// </summary>
		/// <returns>A cloned entity.</returns>
		public ValidationStatistics Clone()
		{
			// A fresh instance is filled through CopyTo, so a clone has the same copy rules as
			// CopyFrom: deep statistic curves and no tag.
			ValidationStatistics statistics = new ValidationStatistics();

			CopyTo(statistics);

			return statistics;
		}

		/// <summary>
		/// Copies a specified object into this instance.
		/// </summary>
		public virtual void CopyFrom(ValidationStatistics statistics)
		{
			// The statistic curves are read from the private fields, not the properties. The
			// getters would create empty curves on the source just by being read, and those empty
			// curves would then be cloned into this object.
			this._Uri = statistics.Uri;
			this._TotalCurves = statistics.TotalCurves;
			// A null source curve stays null here. It is not replaced by an empty one, so each
			// Has... flag gives the same answer on the copy as on the source.
			this._Count = statistics._Count?.Clone();
			this._Histogram = statistics._Histogram?.Clone();
			this._Maximum = statistics._Maximum?.Clone();
			this._Mean = statistics._Mean?.Clone();
			this._Median = statistics._Median?.Clone();
			this._Minimum = statistics._Minimum?.Clone();
			this._Stddev = statistics._Stddev?.Clone();
			this._Variance = statistics._Variance?.Clone();
		}

		/// <summary>
		/// Copies the content of this instance into a specified target object.
		/// </summary>
		/// <param name="statistics">The target object.</param>
		public virtual void CopyTo(ValidationStatistics statistics)
		{
			// Delegates to the target's CopyFrom, so an override of CopyFrom in a subclass also
			// governs CopyTo and Clone.
			statistics.CopyFrom(this);
		}
		#endregion // IEntity Implementatoin

		#region Properties

		/// <summary>
		/// The URI of the curve.
		/// </summary>
		[XmlElement(IsNullable = true)]
		[DataMember]
		[GdmElement()]
		public string Uri
		{
			get { return _Uri; }
			set { _Uri = value; }
		}

		/// <summary>
		/// The total number of curves.
		/// </summary>
		[DataMember]
		[GdmElement()]
		public int TotalCurves
		{
			get { return _TotalCurves; }
			set { _TotalCurves = value; }
		}

		/// <summary>
		/// The Count statistics of a Curve Validation for each tenor of the curve.
		/// </summary>
		[XmlElement(IsNullable = true)]
		[DataMember]
		[GdmElement(GdmElementFlags.ExposeConstructor)]
		public StatisticsCurve Count
		{
			// The getter never returns null: the first read creates and keeps an empty curve. Use
			// HasCount to test for data without causing that allocation. This applies to every
			// statistic property below.
			get { return _Count ?? (_Count = new StatisticsCurve()); }
			set { _Count = value; }
		}

		/// <summary>
		/// Indicates whether or not this has a value.
		/// </summary>
		public bool HasCount { get { return _Count != null && _Count.HasTenors; } }

		/// <summary>
		/// The Histogram statistics of a Curve Validation for each tenor of the curve.
		/// </summary>
		[XmlElement(IsNullable = true)]
		[DataMember]
		[GdmElement(GdmElementFlags.ExposeConstructor)]
		public StatisticsHistogram Histogram
		{
			// After this getter has run once, a later serialization writes an empty histogram
			// element, not a null one.
			get { return _Histogram ?? (_Histogram = new StatisticsHistogram()); }
			set { _Histogram = value; }
		}

		/// <summary>
		/// Indicates whether or not this has a value.
		/// </summary>
		public bool HasHistogram { get { return _Histogram != null && _Histogram.HasTenors; } }

		/// <summary>
		/// The Maximum statistics of a Curve Validation for each tenor of the curve.
		/// </summary>
		[XmlElement(IsNullable = true)]
		[DataMember]
		[GdmElement(GdmElementFlags.ExposeConstructor)]
		public StatisticsCurve Maximum
		{
			get { return _Maximum ?? (_Maximum = new StatisticsCurve()); }
			set { _Maximum = value; }
		}

		/// <summary>
		/// Indicates whether or not this has a value.
		/// </summary>
		public bool HasMaximum { get { return _Maximum != null && _Maximum.HasTenors; } }

		/// <summary>
		/// The Mean statistics of a Curve Validation for each tenor of the curve.
		/// </summary>
		[XmlElement(IsNullable = true)]
		[DataMember]
		[GdmElement(GdmElementFlags.ExposeConstructor)]
		public StatisticsCurve Mean
		{
			get { return _Mean ?? (_Mean = new StatisticsCurve()); }
			set { _Mean = value; }
		}

		/// <summary>
		/// Indicates whether or not this has a value.
		/// </summary>
		public bool HasMean { get { return _Mean != null && _Mean.HasTenors; } }

		/// <summary>
		/// The Median statistics of a Curve Validation for each tenor of the curve.
		/// </summary>
		[XmlElement(IsNullable = true)]
		[DataMember]
		[GdmElement(GdmElementFlags.ExposeConstructor)]
		public StatisticsCurve Median
		{
			get { return _Median ?? (_Median = new StatisticsCurve()); }
			set { _Median = value; }
		}

		/// <summary>
		/// Indicates whether or not this has a value.
		/// </summary>
		public bool HasMedian { get { return _Median != null && _Median.HasTenors; } }

		/// <summary>
		/// The Minimum statistics of a Curve Validation for each tenor of the curve.
		/// </summary>
		[XmlElement(IsNullable = true)]
		[DataMember]
		[GdmElement(GdmElementFlags.ExposeConstructor)]
		public StatisticsCurve Minimum
		{
			get { return _Minimum ?? (_Minimum = new StatisticsCurve()); }
			set { _Minimum = value; }
		}

		/// <summary>
		/// Indicates whether or not this has a value.
		/// </summary>
		public bool HasMinimum { get { return _Minimum != null && _Minimum.HasTenors; } }

		/// <summary>
		/// The Standard deviation statistics of a Curve Validation for each tenor of the curve.
		/// </summary>
		[XmlElement(IsNullable = true)]
		[DataMember]
		[GdmElement(GdmElementFlags.ExposeConstructor)]
		public StatisticsCurve Stddev
		{
			get { return _Stddev ?? (_Stddev = new StatisticsCurve()); }
			set { _Stddev = value; }
		}

		/// <summary>
		/// Indicates whether or not this has a value.
		/// </summary>
		public bool HasStddev { get { return _Stddev != null && _Stddev.HasTenors; } }

		/// <summary>
		/// The Variance statistics of a Curve Validation for each tenor of the curve.
		/// </summary>
		[XmlElement(IsNullable = true)]
		[DataMember]
		[GdmElement(GdmElementFlags.ExposeConstructor)]
		public StatisticsCurve Variance
		{
			get { return _Variance ?? (_Variance = new StatisticsCurve()); }
			set { _Variance = value; }
		}

		/// <summary>
		/// Indicates whether or not this has a value.
		/// </summary>
		public bool HasVariance { get { return _Variance != null && _Variance.HasTenors; } }

		/// <summary>
		/// Custom user data.
		/// </summary>
		[XmlIgnore()]
		public Object Tag
		{
			// The tag is excluded from XML and is never copied, so it does not survive Clone,
			// FromXml or FromJson.
			get { return _Tag; }
			set { _Tag = value; }
		}
		#endregion
	}
}
