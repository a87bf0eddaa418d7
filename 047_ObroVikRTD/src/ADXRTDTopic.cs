/*
 * Defines a designer component that represents one data topic, identified by 28 string slots. Each
 * instance adds itself to a static, process-wide list when it is built and removes itself when it
 * is disposed. DoConnect joins the strings into the cached Text and raises Connect. DoRefreshData
 * asks the RefreshData handler for a value and records whether it differs from the previous one.
 * DoDisconnect clears the cached text and raises Disconnect. The rest of the file holds
 * event-argument classes, a version-info struct and exception wrappers whose Wrap methods attach a
 * fixed message to an inner exception.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using ObroVik.Projects.Common;

namespace ObroVik.RTD
{
	/// <summary>
	/// Static registry shared by every ADXRTDTopic in the AppDomain; instances of this class carry
	/// no state of their own.
	/// </summary>
	internal class OBDELIXTopicCollection
	{
		/// <summary>
		/// InitializeComponent appends each new topic and Dispose removes it, so this holds the
		/// undisposed topics in creation order.
		/// </summary>
		public static readonly ArrayList Topics;
		/// <summary>
		/// A SortedList keeps its entries ordered by key; it starts empty here.
		/// </summary>
		public static readonly SortedList TopicsID;

		/// <summary>
		/// Runs once, before any static member is first used, so both lists exist before the first
		/// topic registers itself.
		/// </summary>
		static OBDELIXTopicCollection()
		{
			Topics = new ArrayList();
			TopicsID = new SortedList();
		}

		public OBDELIXTopicCollection()
		{
		}
	}

	[ToolboxItem(false)]
	[System.Runtime.InteropServices.ComVisible(false)]
	[DesignTimeVisible(true)]
	[OBDELIXToolBoxItem(typeof(ADXRTDTopic), new String[] { "RTDTopic.bmp", "RTDTopic-11.bmp" })]
	[Designer("ObroVik.Design.ADXRTDTopicDesigner, ObroVik.Design.2005")]
	public sealed class ADXRTDTopic : Component, ICloneable
	{
		// Guards Dispose so the cleanup runs at most once.
		private bool disposed = false;
		private Container components;
		// Null when the parameterless constructor was used; Clone passes this value to the copy's
		// constructor.
		private IContainer container;

		// Holds exactly 28 entries after InitializeComponent; the setters replace null with empty,
		// so a slot never holds null.
		private EquatableList<string> strings;
		private bool enabled = true;
		private bool useStoredValue = false;
		private string defaultValue = "";
		private ArrayList nestedTopics;
		// The value the RefreshData handler returned last time; DoRefreshData compares the next
		// value against it.
		private object oldValue;
		// Stays -1 until it is assigned through InternalTopicID.
		private int topicID = -1;
		private bool valueChanged = false;
		private bool checkOldValue = false;
		private string tag = "";
		// Cache behind Text; an empty string means it has not been built yet.
		private String fullString = String.Empty;
		private int paramCount;

		// The handler's return value becomes the topic value. With several subscribers, the
		// delegate call yields only the last handler's result.
		[Description("This event fires on refreshing data of the RTD topic.")]
		public event OBDELIXRefreshData_EventHandler RefreshData;

		[Description("This event fires before the RTD topic is disconnected.")]
		public event EventHandler Disconnect;
		
		[Description("This event fires after the RTD topic is connected.")]
		public event EventHandler Connect;

		// The component is added to the container first, then InitializeComponent adds it to the
		// static Topics list.
		public ADXRTDTopic(IContainer container)
		{
			container.Add(this);
			this.container = container;
			InitializeComponent();
		}

		public ADXRTDTopic()
		{
			InitializeComponent();
		}

		// Cleanup runs only when disposing is true and only the first time. On the finalizer path
		// nothing is removed, so a topic that is never disposed stays in Topics.
		protected override void Dispose(bool disposing)
		{
			if (disposing && !disposed)
			{
				this.disposed = true;
				// IndexOf followed by RemoveAt removes only the first matching entry.
				int index = OBDELIXTopicCollection.Topics.IndexOf(this);
				if (index >= 0)
				{
					OBDELIXTopicCollection.Topics.RemoveAt(index);
				}
				// Each nested Dispose call also removes that child from Topics and disposes the
				// child's own nested topics.
				for (int i = 0; i < nestedTopics.Count; ++i)
				{
					((ADXRTDTopic)(nestedTopics[i])).Dispose();
				}
				this.nestedTopics.Clear();
				this.nestedTopics = null;
				this.strings.Clear();
				this.strings = null;
			}
			// Always called, so Component's own disposal runs even on a repeated call.
			base.Dispose(disposing);
		}
		
		// Builds a new topic in the same container and copies its settings, TopicID, ParamCount
		// and all 28 strings. The event fields are copied as the same delegate instances, so both
		// topics call the same handlers. OldValue, the nested topics and the Text cache are not
		// copied, so the clone's first refresh treats any non-null value as changed.
		public Object Clone()
		{
			ADXRTDTopic result = new ADXRTDTopic(this.container);
			result.Tag = this.Tag;
			result.InternalTopicID = this.TopicID;
			result.Enabled = this.Enabled;
			result.UseStoredValue = this.UseStoredValue;
			result.DefaultValue = this.DefaultValue;
			result.RefreshData = this.RefreshData;
			result.Disconnect = this.Disconnect;
			result.Connect = this.Connect;
			result.CheckOldValue = this.CheckOldValue;
			result.ParamCount = this.paramCount;
			// The upper bound 28 matches the number of slots; the indexer accepts 0 to 27.
			for (int i = 0; i < 28; ++i)
			{
				result[i] = this[i];
			}
			return result;
		}

		// Fills the list with 28 empty strings, so the fixed indexes used by String01 to String28
		// always exist. It then registers the topic in the static list. Both constructors call it.
		private void InitializeComponent()
		{
			this.components = new Container();
			strings = new EquatableList<string>();
			for (int i = 0; i < 28; ++i)
			{
				strings.Add(String.Empty);
			}
			nestedTopics = new ArrayList();
			OBDELIXTopicCollection.Topics.Add(this);
		}

		[Browsable(true)]
		[DefaultValue(true)]
		[Description("Enables or disables the RTD topic.")]
		public bool Enabled
		{
			get { return this.enabled; }
			set { this.enabled = value; }
		}

		[Browsable(true)]
		[DefaultValue("")]
		[Description("Specifies the default value of the RTD topic.")]
		public string DefaultValue 
		{
			get { return this.defaultValue; }
			set { this.defaultValue = value; }
		}

		[Browsable(true)]
		[DefaultValue(false)]
		[Description("If false, the RTD topic returns the default value when Excel starts. If true, the RTD topic returns the last value shown in the previous session.")]
		public bool UseStoredValue
		{
			get { return this.useStoredValue; }
			set { this.useStoredValue = value; }
		}

		[Browsable(true)]
		[DefaultValue(false)]
		[Description("Add-in Express uses this property to decide if the cell contents should be refreshed when the new topic value is equal to the currently displayed one.")]
		public bool CheckOldValue
		{
			get { return this.checkOldValue; }
			set { this.checkOldValue = value; }
		}

		// Read-only to the public; it changes only through InternalTopicID.
		[Browsable(false)]
		public int TopicID { get { return this.topicID; } }

		internal IContainer ParentContainer { get { return this.container; } }
		// Either assigned directly or computed by CalculateParamCount.
		internal int ParamCount
		{
			get { return this.paramCount; }
			set { this.paramCount = value; }
		}

		// Returns the live list. Writes made through it bypass the null-to-empty rule that the
		// setters apply.
		internal EquatableList<string> Strings { get { return this.strings; } }
		internal int InternalTopicID { set { this.topicID = value; } }
		internal object OldValue { get { return this.oldValue; } }

		[Browsable(true)]
		[DefaultValue("Returns or sets a custom string value associated with the component.")]
		public string Tag
		{
			get{ return this.tag; }
			set{ this.tag = value; } 
		}

		// On first read, Text joins all 28 slots, for example "A", "B" and 26 empty slots give
		// "AB", and it keeps that result. Only DoConnect and DoDisconnect reset the cache, so a
		// slot set after the first read does not show until one of them runs. If every slot is
		// empty, the join is repeated on each read.
		[Browsable(false)]
		public string Text
		{
			get 
			{
				if (this.fullString == String.Empty)
				{
					for (int i = 0; i < this.strings.Count; ++i)
					{
						this.fullString += this.strings[i];
					}
				}
				return this.fullString;
			}
		}

		// Accepts 0 to 27. Any other index throws a plain System.Exception, for example "List
		// index out of bounds (28).".
		[Browsable(false)]
		public string this[int index] 
		{ 
			get { 
				if (index < 0 || index > 27)
				{
                    throw new Exception(string.Format("List index out of bounds ({0}).", new object[]{index}));
				}
				return this.strings[index];
			}
			set {
				if (index < 0 || index > 27)
				{
                    throw new Exception(string.Format("List index out of bounds ({0}).", new object[]{index}));
				}
				// Storing empty instead of null keeps the slot usable by Text, which appends it,
				// and by CalculateParamCount, which treats it as the end of the parameters.
				if (value == null)
				{
					this.strings[index] = String.Empty;
				}
				else
				{
					this.strings[index] = value;
				}
			} 
		}

		// String01 to String28 each map to slot n−1, so String01 is slot 0 and String10 is slot 9.
		// They apply the same null-to-empty rule as the indexer but need no range check, because
		// each index is fixed.
		[Browsable(true)]
		[DefaultValue("")]
		[Description("Returns or sets the topic's string.")]
		public string String01
		{
			get { return this.strings[0]; }
			set
			{
				if (value == null)
				{
					this.strings[0] = String.Empty;
				}
				else
				{
					this.strings[0] = value;
				}
			}
		}
		[Browsable(true)]
		[DefaultValue("")]
		[Description("Returns or sets the topic's string.")]
		public string String02
		{
			get { return this.strings[1]; }
			set
			{
				if (value == null)
				{
					this.strings[1] = String.Empty;
				}
				else
				{
					this.strings[1] = value;
				}
			}
		}
		[Browsable(true)]
		[DefaultValue("")]
		[Description("Returns or sets the topic's string.")]
		public string String03
		{
			get { return this.strings[2]; }
			set
			{
				if (value == null)
				{
					this.strings[2] = String.Empty;
				}
				else
				{
					this.strings[2] = value;
				}
			}
		}
		[Browsable(true)]
		[DefaultValue("")]
		[Description("Returns or sets the topic's string.")]
		public string String04
		{
			get { return this.strings[3]; }
			set
			{
				if (value == null)
				{
					this.strings[3] = String.Empty;
				}
				else
				{
					this.strings[3] = value;
				}
			}
		}
		[Browsable(true)]
		[DefaultValue("")]
		[Description("Returns or sets the topic's string.")]
		public string String05
		{
			get { return this.strings[4]; }
			set
			{
				if (value == null)
				{
					this.strings[4] = String.Empty;
				}
				else
				{
					this.strings[4] = value;
				}
			}
		}
		[Browsable(true)]
		[DefaultValue("")]
		[Description("Returns or sets the topic's string.")]
		public string String06
		{
			get { return this.strings[5]; }
			set
			{
				if (value == null)
				{
					this.strings[5] = String.Empty;
				}
				else
				{
					this.strings[5] = value;
				}
			}
		}
		[Browsable(true)]
		[DefaultValue("")]
		[Description("Returns or sets the topic's string.")]
		public string String07
		{
			get { return this.strings[6]; }
			set
			{
				if (value == null)
				{
					this.strings[6] = String.Empty;
				}
				else
				{
					this.strings[6] = value;
				}
			}
		}
		[Browsable(true)]
		[DefaultValue("")]
		[Description("Returns or sets the topic's string.")]
		public string String08
		{
			get { return this.strings[7]; }
			set
			{
				if (value == null)
				{
					this.strings[7] = String.Empty;
				}
				else
				{
					this.strings[7] = value;
				}
			}
		}
		[Browsable(true)]
		[DefaultValue("")]
		[Description("Returns or sets the topic's string.")]
		public string String09
		{
			get { return this.strings[8]; }
			set
			{
				if (value == null)
				{
					this.strings[8] = String.Empty;
				}
				else
				{
					this.strings[8] = value;
				}
			}
		}
		[Browsable(true)]
		[DefaultValue("")]
		[Description("Returns or sets the topic's string.")]
		public string String10
		{
			get { return this.strings[9]; }
			set
			{
				if (value == null)
				{
					this.strings[9] = String.Empty;
				}
				else
				{
					this.strings[9] = value;
				}
			}
		}
		[Browsable(true)]
		[DefaultValue("")]
		[Description("Returns or sets the topic's string.")]
		public string String11
		{
			get { return this.strings[10]; }
			set
			{
				if (value == null)
				{
					this.strings[10] = String.Empty;
				}
				else
				{
					this.strings[10] = value;
				}
			}
		}
		[Browsable(true)]
		[DefaultValue("")]
		[Description("Returns or sets the topic's string.")]
		public string String12
		{
			get { return this.strings[11]; }
			set
			{
				if (value == null)
				{
					this.strings[11] = String.Empty;
				}
				else
				{
					this.strings[11] = value;
				}
			}
		}
		[Browsable(true)]
		[DefaultValue("")]
		[Description("Returns or sets the topic's string.")]
		public string String13
		{
			get { return this.strings[12]; }
			set
			{
				if (value == null)
				{
					this.strings[12] = String.Empty;
				}
				else
				{
					this.strings[12] = value;
				}
			}
		}
		[Browsable(true)]
		[DefaultValue("")]
		[Description("Returns or sets the topic's string.")]
		public string String14
		{
			get { return this.strings[13]; }
			set
			{
				if (value == null)
				{
					this.strings[13] = String.Empty;
				}
				else
				{
					this.strings[13] = value;
				}
			}
		}
		[Browsable(true)]
		[DefaultValue("")]
		[Description("Returns or sets the topic's string.")]
		public string String15
		{
			get { return this.strings[14]; }
			set
			{
				if (value == null)
				{
					this.strings[14] = String.Empty;
				}
				else
				{
					this.strings[14] = value;
				}
			}
		}
		[Browsable(true)]
		[DefaultValue("")]
		[Description("Returns or sets the topic's string.")]
		public string String16
		{
			get { return this.strings[15]; }
			set
			{
				if (value == null)
				{
					this.strings[15] = String.Empty;
				}
				else
				{
					this.strings[15] = value;
				}
			}
		}
		[Browsable(true)]
		[DefaultValue("")]
		[Description("Returns or sets the topic's string.")]
		public string String17
		{
			get { return this.strings[16]; }
			set
			{
				if (value == null)
				{
					this.strings[16] = String.Empty;
				}
				else
				{
					this.strings[16] = value;
				}
			}
		}
		[Browsable(true)]
		[DefaultValue("")]
		[Description("Returns or sets the topic's string.")]
		public string String18
		{
			get { return this.strings[17]; }
			set
			{
				if (value == null)
				{
					this.strings[17] = String.Empty;
				}
				else
				{
					this.strings[17] = value;
				}
			}
		}
		[Browsable(true)]
		[DefaultValue("")]
		[Description("Returns or sets the topic's string.")]
		public string String19
		{
			get { return this.strings[18]; }
			set
			{
				if (value == null)
				{
					this.strings[18] = String.Empty;
				}
				else
				{
					this.strings[18] = value;
				}
			}
		}
		[Browsable(true)]
		[DefaultValue("")]
		[Description("Returns or sets the topic's string.")]
		public string String20
		{
			get { return this.strings[19]; }
			set
			{
				if (value == null)
				{
					this.strings[19] = String.Empty;
				}
				else
				{
					this.strings[19] = value;
				}
			}
		}
		[Browsable(true)]
		[DefaultValue("")]
		[Description("Returns or sets the topic's string.")]
		public string String21
		{
			get { return this.strings[20]; }
			set
			{
				if (value == null)
				{
					this.strings[20] = String.Empty;
				}
				else
				{
					this.strings[20] = value;
				}
			}
		}
		[Browsable(true)]
		[DefaultValue("")]
		[Description("Returns or sets the topic's string.")]
		public string String22
		{
			get { return this.strings[21]; }
			set
			{
				if (value == null)
				{
					this.strings[21] = String.Empty;
				}
				else
				{
					this.strings[21] = value;
				}
			}
		}
		[Browsable(true)]
		[DefaultValue("")]
		[Description("Returns or sets the topic's string.")]
		public string String23
		{
			get { return this.strings[22]; }
			set
			{
				if (value == null)
				{
					this.strings[22] = String.Empty;
				}
				else
				{
					this.strings[22] = value;
				}
			}
		}
		[Browsable(true)]
		[DefaultValue("")]
		[Description("Returns or sets the topic's string.")]
		public string String24
		{
			get { return this.strings[23]; }
			set
			{
				if (value == null)
				{
					this.strings[23] = String.Empty;
				}
				else
				{
					this.strings[23] = value;
				}
			}
		}
		[Browsable(true)]
		[DefaultValue("")]
		[Description("Returns or sets the topic's string.")]
		public string String25
		{
			get { return this.strings[24]; }
			set
			{
				if (value == null)
				{
					this.strings[24] = String.Empty;
				}
				else
				{
					this.strings[24] = value;
				}
			}
		}
		[Browsable(true)]
		[DefaultValue("")]
		[Description("Returns or sets the topic's string.")]
		public string String26
		{
			get { return this.strings[25]; }
			set
			{
				if (value == null)
				{
					this.strings[25] = String.Empty;
				}
				else
				{
					this.strings[25] = value;
				}
			}
		}
		[Browsable(true)]
		[DefaultValue("")]
		[Description("Returns or sets the topic's string.")]
		public string String27
		{
			get { return this.strings[26]; }
			set
			{
				if (value == null)
				{
					this.strings[26] = String.Empty;
				}
				else
				{
					this.strings[26] = value;
				}
			}
		}
		// The last slot, index 27, which is the highest index the indexer accepts.
		[Browsable(true)]
		[DefaultValue("")]
		[Description("Returns or sets the topic's string.")]
		public string String28
		{
			get { return this.strings[27]; }
			set
			{
				if (value == null)
				{
					this.strings[27] = String.Empty;
				}
				else
				{
					this.strings[27] = value;
				}
			}
		}

		// Topics in this list are disposed when this topic is disposed.
		internal ArrayList NestedTopics
		{
			get { return this.nestedTopics; }
		}

		// Holds the outcome of the last DoRefreshData call; it is writable so callers can reset
		// it.
		internal bool IsValueChanged
		{
			get	{ return this.valueChanged; }
			set { this.valueChanged = value; }
		}

		// Calls the RefreshData handler, stores the result as the new old value and returns it.
		// IsValueChanged becomes true when exactly one of the old and new values is null, when
		// their runtime types differ, or when Equals reports a difference.
		internal object DoRefreshData()
		{
			// Reset first, so a call with no handler leaves the flag false.
			valueChanged = false;
			if (RefreshData != null)
			{
				object topicValue = RefreshData(this);
				if (oldValue == null)
				{
					if (topicValue != null)
					{
						valueChanged = true;
					}
				}
				else
				{
					if (topicValue == null)
					{
						valueChanged = true;
					}
					else
					{
						// The type check comes first. For example, an old value of int 5 and a new
						// value of double 5.0 count as changed. Two equal strings of the same type
						// do not.
						if (!topicValue.GetType().Equals(this.oldValue.GetType()))
						{
							valueChanged = true;
						}
						else if(!topicValue.Equals(this.oldValue))
						{
							valueChanged = true;
						}
					}
				}
				// Stored even when unchanged, so the next call compares against the latest value.
				this.oldValue = topicValue;
				return topicValue;
			}
			else
			{
				// With no handler, this fixed text is returned and oldValue is left untouched.
				return "Unrecognized";
			}
		}
		
		// The cache is cleared before the event is raised, so a handler that reads Text rebuilds
		// it from the current slots.
		internal void DoDisconnect()
		{
			fullString = String.Empty;
			if (this.Disconnect != null)
			{
				this.Disconnect(this, EventArgs.Empty);
			}
		}

		// Counts the non-empty slots from index 0 up to the first empty one. For example, "A",
		// "B", "" and then "C" gives 2. With all 28 slots filled, the result is 28.
		internal void CalculateParamCount()
		{
			this.paramCount = 0;
			// When paramCount reaches 28, the left test fails first, so the indexer is never
			// called with 28 and never throws.
			while (this.paramCount <= 27 && !String.IsNullOrEmpty(this[this.paramCount]) ) 
			{
				++this.paramCount;
			}
		}

		// Unlike the Text getter, this rebuilds the cache every time, so Text matches the slots as
		// they are at connect time before Connect is raised.
		internal void DoConnect()
		{
			this.fullString = String.Empty;
			for (int i = 0; i < this.strings.Count; ++i)
			{
				this.fullString += this.strings[i];
			}
			if (this.Connect != null)
			{
				this.Connect(this, EventArgs.Empty);
			}
		}
	}

	/// <summary>
	/// A default instance of this struct holds null strings; Empty gives every field an empty
	/// string instead.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public struct OBDELIXClickTwiceVersionInfo
	{
		public string Version;
		public string InstallationUrl;
		public string ProductCode;

		public string MSIComponent;
		public string Language;
		public string SupportedLanguages;
		public string UpdateType;
		public string Edition;
		public string Content;

		/// <summary>
		/// Each read builds a fresh value, and since it is a struct, changing one copy never
		/// affects another.
		/// </summary>
		internal static OBDELIXClickTwiceVersionInfo Empty
		{
			get
			{
				OBDELIXClickTwiceVersionInfo empty = new OBDELIXClickTwiceVersionInfo();
				empty.Version = String.Empty;
				empty.InstallationUrl = String.Empty;
				empty.ProductCode = String.Empty;
				empty.MSIComponent = String.Empty;
				empty.Language = String.Empty;
				empty.SupportedLanguages = String.Empty;
				empty.UpdateType = String.Empty;
				empty.Edition = String.Empty;
				empty.Content = String.Empty;
				return empty;
			}
		}
	}

	/// <summary>
	/// Handled starts false; a handler can set it to true.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class OBDELIXErrorEventArgs : EventArgs
	{
		private bool handled;
		private Exception error;
		public OBDELIXErrorEventArgs(Exception e)
		{
			this.handled = false;
			this.error = e;
		}
		
		public bool Handled
		{
			get { return this.handled; }
			set { this.handled = value; }
		}

		public Exception OBDELIXError
		{
			get { return this.error; }
		}
	}

	/// <summary>
	/// Text and Caption can be replaced by handlers, while Processes stays the array reference
	/// passed to the constructor.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class OBDELIXBeforeDisplayEventArgs : EventArgs
	{
		private string text;
		private string caption;
		private bool handled;
		private System.Diagnostics.Process[] plist;
		
		/// <summary>
		/// The initial Handled value comes from the caller instead of defaulting to false.
		/// </summary>
		internal OBDELIXBeforeDisplayEventArgs(string text, string caption, System.Diagnostics.Process[] plist, bool handled)
		{
			this.text = text;
			this.caption = caption;
			this.plist = plist;
			this.handled = handled;
		}
		
		public string Text
		{
			get { return this.text; }
			set { this.text = value; }
		}
		
		public string Caption
		{
			get { return this.caption; }
			set { this.caption = value; }
		}

		/// <summary>
		/// Returns the same array, not a copy, so changes to its elements are visible to the
		/// creator.
		/// </summary>
		public System.Diagnostics.Process[] Processes
		{
			get { return this.plist; }
		}
		
		public bool Handled
		{
			get { return this.handled; }
			set { this.handled = value; }
		}
	}
	
	internal class OBDELIXExternalException : Exception
	{
		public OBDELIXExternalException(string message, Exception innerException) : base(message, innerException)
		{}
		/// <summary>
		/// Keeps the original error as InnerException under a fixed message.
		/// </summary>
		public static OBDELIXExternalException Wrap(Exception err)
		{
			return new OBDELIXExternalException("An error occurred in the code of the RTD server.", err);
		}
	}

	[Serializable]
	[System.Runtime.InteropServices.ComVisible(false)]
	public class OBDELIXUpdaterAppExternalException : Exception
	{
		internal OBDELIXUpdaterAppExternalException(string message, Exception innerException) : base(message, innerException)
		{ }

		internal OBDELIXUpdaterAppExternalException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{}

		/// <summary>
		/// Lowercases HelpLink and uppercases Source on this exception itself, not only in the
		/// stream, before the base class writes the fields. The attribute demands
		/// SerializationFormatter permission from callers.
		/// </summary>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter=true)]
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			if (!String.IsNullOrEmpty(this.HelpLink))
				this.HelpLink = this.HelpLink.ToLower();
			if (!String.IsNullOrEmpty(this.Source))
				this.Source = this.Source.ToUpper();
			base.GetObjectData (info, context);
		}
	
		internal static OBDELIXUpdaterAppExternalException Wrap(Exception err)
		{
			return new OBDELIXUpdaterAppExternalException("An error has occurred in the code of the ClickTwice module loaded by the updater application.", err);
		}
	}

	/// <summary>
	/// Follows the same serializable pattern as the class above, with its own Wrap message.
	/// </summary>
	[Serializable]
	[System.Runtime.InteropServices.ComVisible(false)]
	public class OBDELIXUpdaterAppException : Exception
	{
		internal OBDELIXUpdaterAppException(string message, Exception innerException) : base(message, innerException)
		{}

		internal OBDELIXUpdaterAppException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{ }

		/// <summary>
		/// Applies the same HelpLink and Source case changes before the base serialization.
		/// </summary>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter=true)]
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			if (!String.IsNullOrEmpty(this.HelpLink))
				this.HelpLink = this.HelpLink.ToLower();
			if (!String.IsNullOrEmpty(this.Source))
				this.Source = this.Source.ToUpper();
			base.GetObjectData (info, context);
		}

		internal static OBDELIXUpdaterAppException Wrap(Exception err)
		{
			return new OBDELIXUpdaterAppException("An error has occurred in the code of the ClickTwice updater.", err);
		}
	}

	/// <summary>
	/// Holds a message number and two pointer-sized parameters, all read-only after construction.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class OBDELIXSendMessageEventArgs : EventArgs
	{
		private int message;
		private IntPtr wParam;
		private IntPtr lParam;

		internal OBDELIXSendMessageEventArgs(int message, IntPtr wParam, IntPtr lParam)
		{
			this.message = message;
			this.wParam = wParam;
			this.lParam = lParam;
		}

		public int Message
		{
			get { return this.message; }
		}

		public IntPtr WParam
		{
			get { return this.wParam; }
		}

		public IntPtr LParam
		{
			get { return this.lParam; }
		}
	}

	[System.Runtime.InteropServices.ComVisible(false)]
	public class OBDELIXUpdaterSendMessageEventArgs : EventArgs
	{
		private int message;
		private IntPtr value;

		internal OBDELIXUpdaterSendMessageEventArgs(int message, IntPtr value)
		{
			this.message = message;
			this.value = value;
		}

		public int Message
		{
			get { return this.message; }
		}

		public IntPtr Value
		{
			get { return this.value; }
		}
	}

	/// <summary>
	/// Cancel starts false, so nothing is cancelled unless a handler sets it.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class OBDELIXUpdateStartCancelEventArgs : EventArgs
	{
		private bool cancel;

		internal OBDELIXUpdateStartCancelEventArgs()
		{
			cancel = false;
		}
		
		public bool Cancel
		{
			get { return this.cancel; }
			set { this.cancel = value; }
		}
	}

	[System.Runtime.InteropServices.ComVisible(false)]
	public class OBDELIXUpdateInstallationCancelledEventArgs : EventArgs
	{
		private OBDELIXClickTwiceUpdateCancelledReasons reason;

		internal OBDELIXUpdateInstallationCancelledEventArgs(OBDELIXClickTwiceUpdateCancelledReasons reason)
		{
			this.reason = reason;
		}
		
		public OBDELIXClickTwiceUpdateCancelledReasons Reason
		{
			get { return this.reason; }
		}
	}

	/// <summary>
	/// Keeps the caller's dictionary reference, so entries that handlers add or change are visible
	/// to the code that raised the event.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class OBDELIXClickOnceUIEventArgs : EventArgs
	{
		private System.Collections.Generic.Dictionary<string, object> properties;

		internal OBDELIXClickOnceUIEventArgs(System.Collections.Generic.Dictionary<string, object> properties)
		{
			this.properties = properties;
		}

		public System.Collections.Generic.Dictionary<string, object> Properties
		{
			get { return this.properties; }
		}
	}
}
