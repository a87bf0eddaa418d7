// Stand-in for the RTD server host of the Office add-in framework: the COM real-time-data server
// that Excel starts and asks for topic values. Excel and COM registration can't be had here, so
// registration does nothing: a host (examples/ExcelHost) makes Excel's calls on the module itself
// (start, connect data, refresh data, disconnect data, terminate), and each does what the
// framework does with the module's topics. Only these calls and the members the add-ins call are
// declared.
using System;
using System.Collections;
using System.ComponentModel;
using Microsoft.Office.Interop.Excel;

namespace ObroVik.RTD
{
	/// <summary>
	/// Base of an add-in's RTD server. The derived module holds its ADXRTDTopic components in the
	/// container returned by GetContainer, and Interval is the refresh period in milliseconds.
	/// </summary>
	[ToolboxItem(false)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class ADXRTDServerModule : Component
	{
		private static ADXRTDServerModule currentInstance;
		private int interval = 2000;
		private IRTDUpdateEvent callback;
		private System.Windows.Forms.Timer timer;

		/// <summary>
		/// The module created last becomes CurrentInstance until it is disposed.
		/// </summary>
		public ADXRTDServerModule()
		{
			currentInstance = this;
		}

		public static ADXRTDServerModule CurrentInstance
		{
			get { return currentInstance; }
		}

		/// <summary>
		/// 0 stops the refreshes until a positive interval is set.
		/// </summary>
		[DefaultValue(2000)]
		[Description("Specifies the interval, in milliseconds, between refreshes of the RTD topics.")]
		public int Interval
		{
			get { return this.interval; }
			set
			{
				if (value < 0)
				{
					throw new ArgumentOutOfRangeException("value", value, "The interval can't be negative.");
				}
				this.interval = value;
				if (this.timer != null)
				{
					this.timer.Enabled = value > 0;
					if (value > 0)
					{
						this.timer.Interval = value;
					}
				}
			}
		}

		/// <summary>
		/// Excel starts the server (IRtdServer.ServerStart): every Interval the server tells Excel,
		/// through the callback, that its connected topics may have new values. Returns 1 (started).
		/// </summary>
		public int ServerStart(IRTDUpdateEvent CallbackObject)
		{
			this.callback = CallbackObject;
			this.timer = new System.Windows.Forms.Timer();
			this.timer.Tick += delegate
			{
				if (this.callback != null && ConnectedTopics().Count > 0)
				{
					this.callback.UpdateNotify();
				}
			};
			Interval = this.interval;
			return 1;
		}

		/// <summary>
		/// A cell asks for a topic (IRtdServer.ConnectData). The module's first enabled topic whose
		/// strings match the cell's ("*" matches any string, and the counts must agree) is cloned
		/// for this TopicID with the cell's strings, connected, and asked for its value (its
		/// DefaultValue when Excel asks for no new value). Strings no topic matches give
		/// "Unrecognized", as a topic without a RefreshData handler does.
		/// </summary>
		public object ConnectData(int TopicID, ref Array Strings, ref bool GetNewValues)
		{
			ADXRTDTopic match = null;
			foreach (IComponent component in GetContainer().Components)
			{
				ADXRTDTopic topic = component as ADXRTDTopic;
				if (topic != null && topic.TopicID == -1 && topic.Enabled && Matches(topic, Strings))
				{
					match = topic;
					break;
				}
			}
			if (match == null)
			{
				return "Unrecognized";
			}
			ADXRTDTopic connected = (ADXRTDTopic)match.Clone();
			for (int i = 0; i < 28; i++)
			{
				connected[i] = i < Strings.Length ? Convert.ToString(Strings.GetValue(Strings.GetLowerBound(0) + i), Globals.OBDELIXCultureInfo) : string.Empty;
			}
			connected.CalculateParamCount();
			connected.InternalTopicID = TopicID;
			match.NestedTopics.Add(connected);
			OBDELIXTopicCollection.TopicsID[TopicID] = connected;
			connected.DoConnect();
			return GetNewValues ? connected.DoRefreshData() : connected.DefaultValue;
		}

		/// <summary>
		/// Excel asks for the new values (IRtdServer.RefreshData): each connected topic is refreshed,
		/// and those whose value changed (every one, for a topic that does not CheckOldValue) are
		/// returned as a 2 x TopicCount array of topic ids (row 0) and values (row 1).
		/// </summary>
		public Array RefreshData(ref int TopicCount)
		{
			ArrayList ids = new ArrayList();
			ArrayList values = new ArrayList();
			foreach (ADXRTDTopic topic in ConnectedTopics())
			{
				object value = topic.DoRefreshData();
				if (topic.IsValueChanged || !topic.CheckOldValue)
				{
					ids.Add(topic.TopicID);
					values.Add(value);
				}
			}
			TopicCount = ids.Count;
			object[,] result = new object[2, ids.Count];
			for (int i = 0; i < ids.Count; i++)
			{
				result[0, i] = ids[i];
				result[1, i] = values[i];
			}
			return result;
		}

		/// <summary>
		/// No cell asks for the topic any more (IRtdServer.DisconnectData): it is disconnected and
		/// disposed.
		/// </summary>
		public void DisconnectData(int TopicID)
		{
			ADXRTDTopic topic = OBDELIXTopicCollection.TopicsID[TopicID] as ADXRTDTopic;
			if (topic == null || topic.ParentContainer != GetContainer())
			{
				return;
			}
			OBDELIXTopicCollection.TopicsID.Remove(TopicID);
			topic.DoDisconnect();
			foreach (IComponent component in GetContainer().Components)
			{
				ADXRTDTopic parent = component as ADXRTDTopic;
				if (parent != null && parent.NestedTopics != null)
				{
					parent.NestedTopics.Remove(topic);
				}
			}
			topic.Dispose();
		}

		/// <summary>
		/// Excel stops the server (IRtdServer.ServerTerminate): the refreshes stop and the topics
		/// still connected are disconnected.
		/// </summary>
		public void ServerTerminate()
		{
			if (this.timer != null)
			{
				this.timer.Dispose();
				this.timer = null;
			}
			this.callback = null;
			foreach (ADXRTDTopic topic in ConnectedTopics())
			{
				DisconnectData(topic.TopicID);
			}
		}

		private ArrayList ConnectedTopics()
		{
			ArrayList topics = new ArrayList();
			foreach (object topic in OBDELIXTopicCollection.TopicsID.Values)
			{
				if (((ADXRTDTopic)topic).ParentContainer == GetContainer())
				{
					topics.Add(topic);
				}
			}
			return topics;
		}

		private static bool Matches(ADXRTDTopic topic, Array strings)
		{
			topic.CalculateParamCount();
			if (topic.ParamCount != strings.Length)
			{
				return false;
			}
			for (int i = 0; i < strings.Length; i++)
			{
				string value = Convert.ToString(strings.GetValue(strings.GetLowerBound(0) + i), Globals.OBDELIXCultureInfo);
				if (topic[i] != "*" && !string.Equals(topic[i], value, StringComparison.OrdinalIgnoreCase))
				{
					return false;
				}
			}
			return true;
		}

		public virtual IContainer GetContainer()
		{
			return null;
		}

		/// <summary>
		/// COM registration of the server for Excel; not available in this stand-in.
		/// </summary>
		public static void ADXRTDServerRegister(Type t)
		{
		}

		public static void ADXRTDServerUnregister(Type t)
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && currentInstance == this)
			{
				currentInstance = null;
			}
			base.Dispose(disposing);
		}
	}
}
