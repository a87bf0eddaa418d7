/*
 * Hooks a curve-builder add-in into Excel: it exposes one worksheet function, builds a ribbon
 * group whose button clicks are routed by control Id to GcbHandler, and connects to and
 * disconnects from the server through MyApp. Before connecting, the host calls CanConnect, which
 * requires the server to advertise GCBRT_CLIENT_URL and that address to answer. OnInitialize
 * stores the host IdeApp and IdeExcel in static properties, and MyApp's static constructor reads
 * them, so OnInitialize must run before anything touches MyApp. OnStartup and OnShutdown
 * dereference _RibbonGroup, so they rely on InitializeRibbon having assigned it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using ObteTo.Gcb.API;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gcb.Extensibility;
using ObteTo.Gdm.UI;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Transforms;
using Microsoft.Office.Interop.Excel;
using ObroVik.MSO;

namespace ObteTo.Gcb.ExcelAddIn
{
	/// <summary>
	/// Registers the class as an extension for the curve builder product under a fixed identifier,
	/// hides it from COM and links it to the group policy path and value named here.
	/// </summary>
	[GdmExtension("7CD5BE28-87C4-45B8-9245-F9134E5474D9", ProductKind.CurveBuilder)]
	[ComVisible(false)]
	[CLSCompliant(false)]
	[GroupPolicy("ObteTo\\Plugins", "DisableGcbRTPlugin")]
	public sealed class GdmExcelPlugin : ExcelPlugin
	{
		/// <summary>
		/// Holds the group built by InitializeRibbon. It stays null if building the group throws,
		/// and UninitializeRibbon checks for that case.
		/// </summary>
		private OBDELIXRibbonGroup _RibbonGroup = null;

		#region Ribbon Buttons

		/// <summary>
		/// Control Ids for the clickable buttons. The same constant is used when building the
		/// button and in the click switch, so the two always match; the values must stay distinct
		/// because C# rejects duplicate switch case labels.
		/// </summary>
		private const string RIBBON_BTN_SEARCH = "obdelixRibbonButton_b46694f1701e491f9382ce4457f7f15d";
		private const string RIBBON_BTN_REFRESH = "obdelixRibbonButton_3a2e6d5f442344ee82887731cfc35f2f";
		private const string RIBBON_BTN_UPLOAD = "obdelixRibbonButton_a08cab96162b4a018a5c804c9575c9dc";
		private const string RIBBON_BTN_CONVERT = "obdelixRibbonButton_870916764c67408784a9d571c12e86c9";
		private const string RIBBON_BTN_PRODUCTLAYOUT = "obdelixRibbonButton_72e844d4cc084419bbf5a48b7503757a";
		private const string RIBBON_BTN_CONTRACTLAYOUT = "obdelixRibbonButton_f92d6ac6b46a42e38300faa0561c574d";
		private const string RIBBON_BTN_CURVELAYOUT = "obdelixRibbonButton_36563c4d909f401780542ea78517b294";
		private const string RIBBON_BTN_READPRODUCTS = "obdelixRibbonButton_999787e6ea094ee69022ab5f2541bd07";
		private const string RIBBON_BTN_READCONTRACTS = "obdelixRibbonButton_d0d51a124450486fba335e6dd95ea282";
		private const string RIBBON_BTN_DELETEPRODUCTS = "obdelixRibbonButton_bb3d4418988a403bb28f60ad9f5281bf";
		private const string RIBBON_BTN_DELETECONTRACTS = "obdelixRibbonButton_6524bfae44f5437bacb125d6f4dffcc2";

		#endregion Ribbon Buttons

		#region XML UDF Functions

		/// <summary>
		/// Handles only the name GcbReadCurveData, passing it the first three entries of
		/// e.Parameters. Parameters must be an object[] with at least three items, or the cast or
		/// the indexing throws. Any other name leaves e.Result as it was.
		/// </summary>
		protected override void ExecFunction(object sender, OfficeFunctionEventArgs e)
		{
			e.Result = e.Name switch
			{
				"GcbReadCurveData" => GcbFunctions.GcbReadCurveDataImpl(((object[])e.Parameters)[0], ((object[])e.Parameters)[1], ((object[])e.Parameters)[2]),
				_ => e.Result,
			};
		}

		#endregion XML UDF Functions

		#region Ribbon Button Events

		/// <summary>
		/// Receives clicks for every control in the group, because the handler is attached to the
		/// whole control collection. The pressed flag is ignored, and Ids not listed here, such as
		/// the menus and the separator, do nothing. Refresh, Upload and Convert receive null, and
		/// the curve layout call receives false.
		/// </summary>
		private void RibbonButton_OnClick(object sender, IRibbonControl control, bool pressed)
		{
			switch (control.Id)
			{
				case RIBBON_BTN_SEARCH:
					GcbHandler.Search();
					break;

				case RIBBON_BTN_REFRESH:
					GcbHandler.Refresh(null);
					break;

				case RIBBON_BTN_UPLOAD:
					GcbHandler.Upload(null);
					break;

				case RIBBON_BTN_CONVERT:
					GcbHandler.Convert(null);
					break;

				case RIBBON_BTN_PRODUCTLAYOUT:
					GcbHandler.DisplayProductLayout();
					break;

				case RIBBON_BTN_CONTRACTLAYOUT:
					GcbHandler.DisplayContractLayout();
					break;

				case RIBBON_BTN_CURVELAYOUT:
					GcbHandler.DisplayCurveLayout(false);
					break;

				case RIBBON_BTN_READPRODUCTS:
					GcbHandler.ReadProducts();
					break;

				case RIBBON_BTN_READCONTRACTS:
					GcbHandler.ReadContracts();
					break;

				case RIBBON_BTN_DELETEPRODUCTS:
					GcbHandler.DeleteProducts();
					break;

				case RIBBON_BTN_DELETECONTRACTS:
					GcbHandler.DeleteContracts();
					break;
			}
		}

		#endregion Ribbon Button Events

		#region Ribbon

		/// <summary>
		/// Loads the icons first, because each control looks up its image by key with IndexOfKey,
		/// which returns -1 for a key that was never added. The single large icon is loaded through
		/// the overload that takes an int, and the small ones through the overload that takes a
		/// string.
		/// </summary>
		protected override void InitializeRibbon()
		{
			SmallImageList.Images.Add("1871", GlobalResources.LoadGlbResImage("1871", ImageSize.Small));
			SmallImageList.Images.Add("560", GlobalResources.LoadGlbResImage("560", ImageSize.Small));
			SmallImageList.Images.Add("1444", GlobalResources.LoadGlbResImage("1444", ImageSize.Small));
			SmallImageList.Images.Add("1868", GlobalResources.LoadGlbResImage("1868", ImageSize.Small));
			SmallImageList.Images.Add("919", GlobalResources.LoadGlbResImage("919", ImageSize.Small));
			SmallImageList.Images.Add("1155", GlobalResources.LoadGlbResImage("1155", ImageSize.Small));
			SmallImageList.Images.Add("1234", GlobalResources.LoadGlbResImage("1234", ImageSize.Small));
			SmallImageList.Images.Add("1237", GlobalResources.LoadGlbResImage("1237", ImageSize.Small));
			SmallImageList.Images.Add("774", GlobalResources.LoadGlbResImage("774", ImageSize.Small));
			LargeImageList.Images.Add("848", GlobalResources.LoadGlbResImage(848, ImageSize.Large));

			// Any failure is logged and swallowed, so Excel keeps running without the group. If
			// the object initializer throws, _RibbonGroup is never assigned and stays null.
			try
			{
				_RibbonGroup = new OBDELIXRibbonGroup(Components)
				{
					Id = "obdelixRibbonGroup_f0caf2d6eadb41d189d09834d0522ad2",
					Caption = "Curve Builder RT",
					ImageTransparentColor = Color.Transparent,
					Ribbons = OBDELIXRibbons.msrExcelWorkbook,
					Controls =
					{
						new OBDELIXRibbonButton(Components)
						{
							// Every top-level control starts disabled, and OnStartup enables them
							// once the plugin starts. Menu items are created enabled, so they
							// become usable as soon as their parent menu is enabled.
							Id = RIBBON_BTN_SEARCH,
							ImageList = LargeImageList,
							Image = LargeImageList.Images.IndexOfKey("848"),
							Caption = "Search",
							ScreenTip = "Search",
							SuperTip = "Search curves/products",
							ImageTransparentColor = Color.Transparent,
							Ribbons = OBDELIXRibbons.msrExcelWorkbook,
							Size = OBDELIXRibbonXControlSize.Large,
							Enabled = false,
							Tag = 8,
						},
						new OBDELIXRibbonSeparator(Components){Id = "obdelixRibbonSeparator_65bceb7fdea74d97828ecd2678ef5de8", Ribbons = OBDELIXRibbons.msrExcelWorkbook},
						new OBDELIXRibbonButton(Components)
						{
							Id = RIBBON_BTN_REFRESH,
							ImageList = SmallImageList,
							Image = SmallImageList.Images.IndexOfKey("1871"),
							Caption = "Refresh",
							ScreenTip = "Refresh",
							SuperTip = "Refresh curves and products",
							ImageTransparentColor = Color.Transparent,
							Ribbons = OBDELIXRibbons.msrExcelWorkbook,
							Enabled = false,
							Tag = 8,
						},
						new OBDELIXRibbonButton(Components)
						{
							Id = RIBBON_BTN_UPLOAD,
							ImageList = SmallImageList,
							Image = SmallImageList.Images.IndexOfKey("560"),
							Caption = "Upload",
							ScreenTip = "Upload",
							SuperTip = "Upload curves and products",
							ImageTransparentColor = Color.Transparent,
							Ribbons = OBDELIXRibbons.msrExcelWorkbook,
							Enabled = false,
							Tag = 8,
						},
						new OBDELIXRibbonButton(Components)
						{
							Id = RIBBON_BTN_CONVERT,
							ImageList = SmallImageList,
							Image = SmallImageList.Images.IndexOfKey("1444"),
							Caption = "Convert",
							ScreenTip = "Convert",
							SuperTip = "Convert curve data",
							ImageTransparentColor = Color.Transparent,
							Ribbons = OBDELIXRibbons.msrExcelWorkbook,
							Enabled = false,
							Tag = 8,
						},
						new OBDELIXRibbonMenu(Components)
						{
							Id = "obdelixRibbonButton_c79383a6d207437ea8bd5352d83ac642",
							ImageList = SmallImageList,
							Image = SmallImageList.Images.IndexOfKey("1868"),
							Caption = "Layout",
							ScreenTip = "Layout",
							SuperTip = "Select data layout",
							ImageTransparentColor = Color.Transparent,
							Ribbons = OBDELIXRibbons.msrExcelWorkbook,
							Enabled = false,
							Tag = 8,
							Controls =
							{
								new OBDELIXRibbonButton(Components)
								{
									// The three menus reuse the same small icons for their
									// Products and Contracts items.
									Id = RIBBON_BTN_PRODUCTLAYOUT,
									ImageList = SmallImageList,
									Image = SmallImageList.Images.IndexOfKey("919"),
									Caption = "Products",
									ImageTransparentColor = Color.Transparent,
									Ribbons = OBDELIXRibbons.msrExcelWorkbook,
									Enabled = true,
									Tag = 8,
								},
								new OBDELIXRibbonButton(Components)
								{
									Id = RIBBON_BTN_CONTRACTLAYOUT,
									ImageList = SmallImageList,
									Image = SmallImageList.Images.IndexOfKey("1155"),
									Caption = "Contracts",
									ImageTransparentColor = Color.Transparent,
									Ribbons = OBDELIXRibbons.msrExcelWorkbook,
									Enabled = true,
									Tag = 8,
								},
								new OBDELIXRibbonButton(Components)
								{
									Id = RIBBON_BTN_CURVELAYOUT,
									ImageList = SmallImageList,
									Image = SmallImageList.Images.IndexOfKey("1234"),
									Caption = "Forward Curves",
									ImageTransparentColor = Color.Transparent,
									Ribbons = OBDELIXRibbons.msrExcelWorkbook,
									Enabled = true,
									Tag = 8,
								},
							},
						},
						new OBDELIXRibbonMenu(Components)
						{
							Id = "obdelixRibbonButton_cbd9edd5eb72412cad66e224800f5dad",
							ImageList = SmallImageList,
							Image = SmallImageList.Images.IndexOfKey("1237"),
							Caption = "Read",
							ScreenTip = "Read",
							SuperTip = "Read data",
							ImageTransparentColor = Color.Transparent,
							Ribbons = OBDELIXRibbons.msrExcelWorkbook,
							Enabled = false,
							Tag = 8,
							Controls =
							{
								new OBDELIXRibbonButton(Components)
								{
									Id = RIBBON_BTN_READPRODUCTS,
									ImageList = SmallImageList,
									Image = SmallImageList.Images.IndexOfKey("919"),
									Caption = "Products",
									ImageTransparentColor = Color.Transparent,
									Ribbons = OBDELIXRibbons.msrExcelWorkbook,
									Enabled = true,
									Tag = 8,
								},
								new OBDELIXRibbonButton(Components)
								{
									Id = RIBBON_BTN_READCONTRACTS,
									ImageList = SmallImageList,
									Image = SmallImageList.Images.IndexOfKey("1155"),
									Caption = "Contracts",
									ImageTransparentColor = Color.Transparent,
									Ribbons = OBDELIXRibbons.msrExcelWorkbook,
									Enabled = true,
									Tag = 8,
								},
							},
						},
						new OBDELIXRibbonMenu(Components)
						{
							Id = "obdelixRibbonButton_63e23df2a32c406c876f8df34387b1e6",
							ImageList = SmallImageList,
							Image = SmallImageList.Images.IndexOfKey("774"),
							Caption = "Delete",
							ScreenTip = "Delete",
							SuperTip = "Delete data",
							ImageTransparentColor = Color.Transparent,
							Ribbons = OBDELIXRibbons.msrExcelWorkbook,
							Enabled = false,
							Tag = 8,
							Controls =
							{
								new OBDELIXRibbonButton(Components)
								{
									Id = RIBBON_BTN_DELETEPRODUCTS,
									ImageList = SmallImageList,
									Image = SmallImageList.Images.IndexOfKey("919"),
									Caption = "Products",
									ImageTransparentColor = Color.Transparent,
									Ribbons = OBDELIXRibbons.msrExcelWorkbook,
									Enabled = true,
									Tag = 8,
								},
								new OBDELIXRibbonButton(Components)
								{
									Id = RIBBON_BTN_DELETECONTRACTS,
									ImageList = SmallImageList,
									Image = SmallImageList.Images.IndexOfKey("1155"),
									Caption = "Contracts",
									ImageTransparentColor = Color.Transparent,
									Ribbons = OBDELIXRibbons.msrExcelWorkbook,
									Enabled = true,
									Tag = 8,
								},
							},
						},
					},
				};

				// Adds the finished group to the Home tab, passing ToolsRibbonGroup as the
				// reference for where it is inserted.
				HomeRibbonTab.Controls.Insert(ToolsRibbonGroup, _RibbonGroup);

				// Attaches the handler after the group is on the tab. It covers every button in
				// the collection, including those nested in the menus.
				_RibbonGroup.Controls.AddHandler(RibbonButton_OnClick);
			}
			catch(Exception e)
			{
				Logger.Add(e);
			}
		}

		/// <summary>
		/// Returns early when the ribbon was never built. Otherwise it undoes InitializeRibbon in
		/// reverse order: it detaches the click handler, then removes the group from the tab.
		/// </summary>
		protected override void UninitializeRibbon()
		{
			if(_RibbonGroup == null)
			{
				return;
			}

			_RibbonGroup.Controls.RemoveHandler(RibbonButton_OnClick);

			HomeRibbonTab.Controls.Remove(_RibbonGroup);
		}

		#endregion Ribbon

		#region Host

		/// <summary>
		/// Set only in OnInitialize. MyApp's static constructor wraps this value, so it must
		/// already be set when MyApp is first used.
		/// </summary>
		internal static IdeApp HostIdeApp { get; private set; }

		/// <summary>
		/// Assigned and read in the same way as HostIdeApp, and wrapped by MyApp into IdeExcelExt.
		/// </summary>
		internal static IdeExcel HostIdeExcel { get; private set; }

		#endregion Host

		#region Lifecycle

		/// <summary>
		/// Returns false without any network call when the server info has no GCBRT_CLIENT_URL
		/// entry. Otherwise it merges that value onto the server address and checks the result,
		/// with 3000 passed as the check's limit.
		/// </summary>
		protected override bool CanConnect(IdeApp ideApp)
		{
			GdmBaseActions api = ((IGdmBaseAPI)ideApp).API;
			if(!api.ServerInfo.Contains("GCBRT_CLIENT_URL"))
			{
				return false;
			}

			// Stays false unless the callback reports the Connected flag. The exception passed to
			// the callback is ignored, so an error also means the plugin does not connect.
			bool available = false;
			// With ServerCheckOption.Blocking, the callback is expected to run before this call
			// returns, which is what lets the captured local hold the result.
			ServerUri.CheckServerStatus(api.ServerUri.Merge(api.ServerInfo["GCBRT_CLIENT_URL"].Value, ServerMergeOption.None), 3000, ServerCheckOption.Blocking, (status, ex) =>
			{
				available = status.HasFlag(ConnectionStatus.Connected);
			});
			return available;
		}

		/// <summary>
		/// Calls the base method first, then attaches the plugin's settings, then publishes the
		/// host objects that MyApp's static constructor needs.
		/// </summary>
		protected override void OnInitialize()
		{
			base.OnInitialize();
			SettingsManager.Attach(ResModule.LoadResData("GcbPlugin"));
			HostIdeApp = base.IdeApp;
			HostIdeExcel = base.IdeExcel;
		}

		/// <summary>
		/// Detaches the display settings before the base teardown runs, which reverses the order
		/// used in OnInitialize.
		/// </summary>
		protected override void OnUninitialize()
		{
			SettingsManager.Detach("Settings.Display");
			base.OnUninitialize();
		}

		/// <summary>
		/// The first access to MyApp here runs its static constructor, which wraps the host objects
		/// stored in OnInitialize. The connection then uses the server address of the base IdeApp.
		/// </summary>
		protected override void OnStartup()
		{
			Logger.Add("Starting up " + ((IExtensionInfo)Info).Name + "...");
			_RibbonGroup.Controls.SetEnabledState(true);
			MyApp.IdeApp.Connect(((IGdmBaseAPI)base.IdeApp).ServerUri);
		}

		/// <summary>
		/// Any error is logged instead of thrown. Because the ribbon is disabled after the
		/// disconnect call, a failing Disconnect leaves the buttons enabled.
		/// </summary>
		protected override void OnShutdown(int reason)
		{
			try
			{
				Logger.Add("Shutting down " + ((IExtensionInfo)Info).Name + "...");
				MyApp.IdeApp.Disconnect();
				_RibbonGroup.Controls.SetEnabledState(false);
			}
			catch(Exception e)
			{
				Logger.Add(e);
			}
		}

		#endregion Lifecycle
	}
}
