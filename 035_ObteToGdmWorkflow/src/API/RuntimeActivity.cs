/*
 * Pairs an Id with a Workflow, an argument Context and a modification time. It serializes to XML,
 * JSON and data contracts and is exposed to COM through _RuntimeActivity. Clone, CopyTo, FromXml
 * and FromJson all end in CopyFrom, so deserializing fills this instance instead of replacing it.
 * Context starts as an empty Arguments list, while Workflow starts as null.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Workflow.API
{
	[Serializable]
	[DataContract]
	[GuidAttribute("85EAA467-F1CF-4EE7-978B-24F29E835116")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(_RuntimeActivity))]
	[XmlType(Namespace = "java:com.lorvidex.workflow")]
	public class RuntimeActivity : IEntity<RuntimeActivity>, ICloneable<RuntimeActivity>, IId, IReadOnlyId, _RuntimeActivity
	{
		#region Private Members

		private int _Id;
		private Workflow _Workflow;		
		private Arguments _Context = new Arguments();
		private DateTime _ModifiedDate;
		private object _Tag;

		#endregion

		#region Methods
		public virtual string ToXml()
		{
			return BaseGlobals.ConvertToXml(this);
		}

		public virtual void FromXml(string xml)
		{
			CopyFrom(BaseGlobals.ConvertFromXml<RuntimeActivity>(xml));
		}

		public virtual string ToJson()
		{
			return BaseGlobals.ConvertToJson(this);
		}

		public virtual void FromJson(string json)
		{
			CopyFrom(BaseGlobals.ConvertFromJson<RuntimeActivity>(json));
		}

		public RuntimeActivity Clone()
		{
			var activity = new RuntimeActivity();
			CopyTo(activity);
			return activity;
		}

		/// <summary>
		/// Deep-copies Context and Workflow through their Clone methods but keeps nulls as null
		/// rather than substituting empty objects. ModifiedDate is read through the source's getter
		/// and written straight to the field. Tag is not copied.
		/// </summary>
		public virtual void CopyFrom(RuntimeActivity activity)
		{
			_Id = activity.Id;
			_ModifiedDate = activity.ModifiedDate;
			_Context = activity.Context?.Clone();
			_Workflow = activity.Workflow?.Clone();
		}

		public virtual void CopyTo(RuntimeActivity activity)
		{
			activity.CopyFrom(this);
		}

		#endregion

		#region Properties

		[DataMember]
		[GdmElement(GdmElementFlags.ReadWriteNoCopy)]
		public int Id { get => _Id; set => _Id = value; }

		[XmlElement(IsNullable = true)]
		[DataMember]
		[GdmElement(GdmElementFlags.ReadWrite)]
		public Workflow Workflow { get => _Workflow; set => _Workflow = value; }

		[XmlElement(IsNullable = true)]
		[DataMember]
		[GdmElement(GdmElementFlags.ReadWrite)]
		public Arguments Context { get => _Context; set => _Context = value; }

		/// <summary>
		/// Each write is passed through CoreGlobals.GetLocalDateTime before storage, and each read
		/// is passed through CoreGlobals.GetSerializableDateTime, so callers and serializers see
		/// the converted form.
		/// </summary>
		[XmlElement(IsNullable = false)]
		[DataMember]
		[GdmElement(GdmElementFlags.ReadWriteNoCopy)]
		public DateTime ModifiedDate { get => CoreGlobals.GetSerializableDateTime(_ModifiedDate); set => _ModifiedDate = CoreGlobals.GetLocalDateTime(value); }

		[XmlIgnore]
		public object Tag { get => _Tag; set => _Tag = value; }

		[XmlIgnore]
		public bool HasWorkflow => _Workflow != null;

		/// <summary>
		/// False for a null or empty Context, so an instance that has only its default empty list
		/// reports no context.
		/// </summary>
		[XmlIgnore]
		public bool HasContext => _Context != null && _Context.Count > 0;

		#endregion
	}
}
