using System;
using System.Windows.Forms;
using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Editors;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Types;
using ObteTo.Gdm.UI;
using ObteTo.Gdm.Data;


namespace ObteTo.Gdm.Ide
{
	#region DataChartTabInfo Class

	/// <summary><para>
	/// A Type Handler for DataCharts
	/// </para><note type="expert">
	/// This is a Development only class.  It is not supported.
	/// </note></summary>
	/// <seealso cref="IdeTabInfo"/>
	/// <seealso cref="IIdeTypeHandler"/>
	internal class DataChartTabInfo : IdeTabInfo
	{
		#region Fields - Private

		/// <summary>
		/// Left null until set; no constructor assigns the range addresses.
		/// </summary>
		private string _SeriesRangeUri;
		private string _VectorRangeUri;
		private StringCollection _Uris;

		#endregion

		#region Properties - Public

		///<summary><para>Gets/sets the SeriesRange URI</para></summary>
		///<value>as string</value>
		public string SeriesRangeUri
		{
			get { return _SeriesRangeUri; }
			set { _SeriesRangeUri = value; }
		}

		///<summary><para>Gets/sets the VectorRange URI</para></summary>
		///<value>as string</value>
		public string VectorRangeUri
		{
			get { return _VectorRangeUri; }
			set { _VectorRangeUri = value; }
		}

		///<summary><para>Gets a flag indicating if this Info has URIs connected to it</para></summary>
		///<value>as Boolean</value>
		public bool HasUris
		{
			// A null collection and an empty one both report false, so callers can test this
			// instead of checking Uris for null before counting.
			get { return _Uris != null && _Uris.Count > 0; }
		}

		///<summary><para>Gets/sets a collection of URIs bound to this Info</para></summary>
		///<value>as Base.StringCollection</value>
		public StringCollection Uris
		{
			// Replaces the whole collection by reference and may be set to null, which HasUris
			// then reports as false.
			get { return _Uris; }
			set { _Uris = value; }
		}

		///<summary><para>Gets a default name suitable for a new DataChart pane</para></summary>
		///<value>as string</value>
		static public string DefaultName
		{
			// Shared by the parameterless constructor and by the import/export handler's Name and
			// Uri, so changing it renames new panes and changes the workspace address scheme.
			get { return "DataChart"; }
		}

		#endregion

		#region Construction

		///<summary><para>
		///Initializes a new instance of the DataChartTabInfo 
		///class using the default name and options.
		///</para></summary>
		public DataChartTabInfo()
			: this(DefaultName)
		{
		}

		///<summary><para>
		///Initializes a new instance of the DataChartTabInfo 
		///class using the specified name and options.
		///</para></summary>
		///<param name="name">The DataChart name</param>
		public DataChartTabInfo(string name)
			: this(name, PaneTabLayout.Default)
		{
		}

		///<summary><para>
		///Initializes a new instance of the DataChartTabInfo 
		///class using the specified name, layout and options.
		///</para></summary>
		///<param name="name">The DataChart name</param>
		///<param name="layout">The layout/view of the receiver</param>
		public DataChartTabInfo(string name, PaneTabLayout layout)
			: this(name, null, layout, IdeTabOption.None)
		{
		}

		///<summary><para>
		///Initializes a new instance of the DataChartTabInfo 
		///class using the specified name, layout and options.
		///</para></summary>
		///<param name="name">The DataChart name</param>
		///<param name="layout">The layout/view of the receiver</param>
		///<param name="options">The options used</param>
		public DataChartTabInfo(string name, PaneTabLayout layout, IdeTabOption options)
			: this(name, null, layout, options)
		{
		}

		///<summary><para>
		///Initializes a new instance of the DataChartTabInfo 
		///class using the specified name, description, layout,
		///options.
		///</para></summary>
		///<param name="name">The DataChart name</param>
		///<param name="description">The receiver's description</param>
		///<param name="layout">The layout/view of the receiver</param>
		///<param name="options">The options used</param>
		public DataChartTabInfo(string name, string description, PaneTabLayout layout, IdeTabOption options)
			: base(name, description, options)
		{
			// The base constructor takes no layout, so it is assigned here after base
			// construction, and every shorter constructor reaches this through chaining.
			base.Layout = layout;
		}

		///<summary><para>
		///Initializes a new instance of the DataChartTabInfo 
		///class using the specified data object.
		///</para><note type="expert">
		///This method is used when importing or viewing/editing
		///this object's data.
		///</note></summary>
		///<param name="data">The store data</param>
		public DataChartTabInfo(StoreData data)
			: base(data)
		{
		}

		#endregion
	}
	#endregion

	#region DataChartImportExportHandler Class

	/// <summary><para>
	/// A Type Import/Export handler for DataCharts in an iStudio workspace
	/// </para><note type="expert">
	/// This is a Development only class.  It is not supported.
	/// </note></summary>
	/// <seealso cref="ImportExportHandler"/>
	/// <seealso cref="IImportExportHandler"/>
	internal class DataChartImportExportHandler : ImportExportStoreHandler
	{
		#region Properties - Overrides

		/// <summary><para>
		/// Gets the primary type
		/// </para></summary>
		/// <returns>as System.Type</returns>
		public override Type Type
		{
			// Ties this handler to DataChartTabInfo, so items it imports and exports are read and
			// written as that tab type.
			get { return typeof(DataChartTabInfo); }
		}

		///<summary><para>Gets the name associated with this object</para></summary>
		public override string Name 
		{ 
			// Reuses the tab info's default name, so the handler name and new pane names stay the
			// same.
			get { return DataChartTabInfo.DefaultName; } 
		}

		///<summary><para>Gets the list display name associated with this object, used when being displayed in options grid</para></summary>
		///<value><as string/></value>
		public override string DisplayName
		{
			get { return "DataCharts"; }
		}

		///<summary><para>Gets the small icon associated with this object</para></summary>
		///<value><as int/></value>
		public override int ListIcon
		{
			// Index into the shared icon list for the list entry; it differs from ItemIcon so the
			// list and its items show different images.
			get { return 718; }
		}

		///<summary><para>Gets the small icon associated with this object</para></summary>
		///<value><as int/></value>
		public override int ItemIcon
		{
			// Index into the shared icon list for each chart item.
			get { return 528; }
		}

		///<summary><para>Gets the key name associated with the xml root element</para></summary>
		public override string KeyName 
		{ 
			// Items are keyed by their "name" attribute, so two charts with the same name share a
			// key.
			get { return "name"; } 
		}

		///<summary><para>Gets the item colloquial name associated with xml items</para></summary>
		public override string ItemName 
		{ 
			// Element name for a single chart; it is the lowercase singular of ListName and sits
			// inside the list element.
			get { return "datachart"; } 
		}

		///<summary><para>Gets the list colloquial name associated with xml items</para></summary>
		public override string ListName 
		{ 
			// Element name for the chart list; renaming it or ItemName changes the layout of saved
			// files.
			get { return "datacharts"; } 
		}

		///<summary> <para>Gets the workspace Uri used to import/export these item types</para>
		/// </summary>
		/// <returns>as string</returns>
		public override string Uri
		{
			get { return DataChartTabInfo.DefaultName.ToLower() + "://*"; }
		}

		#endregion

		#region Construction

		///<summary><para>Principal constructor</para></summary>
		public DataChartImportExportHandler(StoreBase store)
			: base(store.GetDirectory("DataCharts"))
		{
		}

		#endregion

	}
	#endregion
}
