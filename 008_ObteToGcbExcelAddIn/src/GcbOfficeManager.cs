/*
 * Connects the Excel add-in to a curve server and moves curve, product and contract data between
 * that server and worksheet ranges. Read methods show a dialog, fetch data through GcbAPI or the
 * live-curve cache in MyApp.Curves, and pass it to a Display method. That method writes a block
 * whose top-left root cell carries marker text or a formula. Refresh methods find such a root cell
 * again, parse the marker back into URIs, columns or options, and redraw the block in place. A
 * shared static StatusesInfo supplies status colors. GetCombinedIndexes leaves converted indexes
 * in CurveSeries.Tag, and DisplayCurveSeries reads them from there.
 */
using Microsoft.Office.Interop.Excel;

using Ixbetia.WinACL;

using System.Collections.Generic;
using System.Linq;

using ObteTo.Gcb;
using ObteTo.Gcb.API;
using ObteTo.Gcb.Extensibility;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Settings;
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Curve = ObteTo.Gcb.API.Curve;
using Curves = ObteTo.Gcb.API.Curves;
using IdeAppExt = ObteTo.Gcb.Extensibility.IdeAppExt;
using IdeAppManager = ObteTo.Gcb.Extensibility.IdeAppManager;


namespace ObteTo.Gcb.ExcelAddIn
{
	/// <summary>
	/// Extends IdeAppManager with Excel-specific read, refresh and display operations that write
	/// through Interop Range objects. The read and refresh entry points catch their own exceptions
	/// and log them or show a task dialog instead of passing them to Excel.
	/// </summary>
	internal class GcbOfficeManager : IdeAppManager
	{
		#region Delegates
		#endregion

		#region Events
		#endregion

		#region Public Stuff
		/// <summary>
		/// Holds two independent bit sets that reuse the same SHOW_ bit positions. _Flags backs the
		/// Show* properties, while _HideFlags backs IsStatusSet, SetStatus, SetAllStatuses and
		/// TrueForAll. The colors for each status are kept alongside, and GetColor turns them into
		/// Excel cell colors.
		/// </summary>
		[ComVisible(false)]
		public class StatusesInfo
		{
			#region Members
			/// <summary>
			/// Bit set read and written only by the Show* properties and seeded in Initialize.
			/// </summary>
			private int _Flags;
			/// <summary>
			/// Per-status toggles; zero is the state in which TrueForAll reports true, and
			/// Initialize resets it to zero.
			/// </summary>
			private int _HideFlags;

			/// <summary>
			/// Hold the colors loaded in Initialize; GetColor lightens them before handing them to
			/// Excel.
			/// </summary>
			private Color _ValidColor;
			private Color _FailedColor;
			private Color _IgnoredColor;
			private Color _UncheckedColor;
			private Color _PlausibleColor;
			/// <summary>
			/// Set at the end of Initialize. Because it is assigned last, a call that throws
			/// part-way leaves it false, and the next call runs the whole setup again.
			/// </summary>
			private bool _Initialized;

			/// <summary>
			/// One bit per setting, so values can be combined; for example SHOW_VALID | SHOW_FAILED
			/// is 2 + 4 = 6.
			/// </summary>
			private const int SHOW_STATUSES = 1 << 0;
			private const int SHOW_VALID = 1 << 1;
			private const int SHOW_FAILED = 1 << 2;
			private const int SHOW_IGNORED = 1 << 3;
			private const int SHOW_UNCHECKED = 1 << 4;
			private const int SHOW_PLAUSIBLE = 1 << 5;

			private const int HIDE_NONE = 0;
			/// <summary>
			/// 63 is 1 + 2 + 4 + 8 + 16 + 32, which is every one of the six bits above.
			/// </summary>
			private const int HIDE_ALL = 63;
			#endregion

			#region Properties
			#region Normal status property
			public bool ShowStatuses
			{
				get { return _Flags.HasFlag(SHOW_STATUSES); }
				// Sets or clears only bit 0 and keeps the others: with _Flags at 46, true gives 47
				// and false leaves 46.
				set { _Flags = value ? _Flags | SHOW_STATUSES : _Flags & ~SHOW_STATUSES; }
			}

			/// <summary>
			/// Looks only at _HideFlags, so it is true exactly when no per-status toggle is set,
			/// whatever the Show* properties say.
			/// </summary>
			public bool TrueForAll()
			{
				return _HideFlags == 0;
			}
			/// <summary>
			/// True clears all six bits. False sets all six, including the SHOW_STATUSES and
			/// SHOW_IGNORED bits that SetStatus cannot reach on its own.
			/// </summary>
			public void SetAllStatuses(bool value)
			{
				_HideFlags = value ? 0 : HIDE_ALL;
			}
			/// <summary>
			/// Maps a status to its configured color, with Ignored and any other value falling
			/// through to ValidColor. ControlPaint.Light then lightens the color, and
			/// ColorTranslator.ToOle converts it to the integer form that Excel's Interior.Color
			/// takes.
			/// </summary>
			public int GetColor(QualityStatus ds)
			{
				Color color;

				switch (ds)
				{
					case QualityStatus.Failed: color = FailedColor; break;
					case QualityStatus.Plausible: color = PlausibleColor; break;
					case QualityStatus.Unchecked: color = UncheckedColor; break;
					default: color = ValidColor; break;
				}

				return ColorTranslator.ToOle(ControlPaint.Light(color));
			}
			/// <summary>
			/// Reads the _HideFlags bit for the status; statuses without a case, such as Ignored,
			/// always report true.
			/// </summary>
			public bool IsStatusSet(QualityStatus status)
			{
				switch (status)
				{
					case QualityStatus.Unchecked: return _HideFlags.HasFlag(SHOW_UNCHECKED);
					case QualityStatus.Plausible: return _HideFlags.HasFlag(SHOW_PLAUSIBLE);
					case QualityStatus.Valid: return _HideFlags.HasFlag(SHOW_VALID);
					case QualityStatus.Failed: return _HideFlags.HasFlag(SHOW_FAILED);
					default: return true;
				}
			}
			/// <summary>
			/// Toggles one _HideFlags bit; a status without a case leaves the flags unchanged.
			/// </summary>
			public void SetStatus(QualityStatus status, bool value)
			{
				switch (status)
				{
					case QualityStatus.Unchecked: _HideFlags = value ? _HideFlags | SHOW_UNCHECKED : _HideFlags & ~SHOW_UNCHECKED; break;
					case QualityStatus.Plausible: _HideFlags = value ? _HideFlags | SHOW_PLAUSIBLE : _HideFlags & ~SHOW_PLAUSIBLE; break;
					case QualityStatus.Valid: _HideFlags = value ? _HideFlags | SHOW_VALID : _HideFlags & ~SHOW_VALID; break;
					case QualityStatus.Failed: _HideFlags = value ? _HideFlags | SHOW_FAILED : _HideFlags & ~SHOW_FAILED; break;
				}
			}
			#endregion

			#region Show valid statuses property
			/// <summary>
			/// Each Show* property below works like ShowStatuses on its own bit of _Flags, and the
			/// matching Color property is a plain field accessor.
			/// </summary>
			public bool ShowValid
			{
				get { return _Flags.HasFlag(SHOW_VALID); }
				set { _Flags = value ? _Flags | SHOW_VALID : _Flags & ~SHOW_VALID; }
			}

			public Color ValidColor
			{
				get { return _ValidColor; }
				set { _ValidColor = value; }
			}
			#endregion

			#region Show failed statuses property
			public bool ShowFailed
			{
				get { return _Flags.HasFlag(SHOW_FAILED); }
				set { _Flags = value ? _Flags | SHOW_FAILED : _Flags & ~SHOW_FAILED; }
			}

			public Color FailedColor
			{
				get { return _FailedColor; }
				set { _FailedColor = value; }
			}
			#endregion

			#region Show ignored statuses property
			/// <summary>
			/// Initialize does not load this flag from OfficeSettings, so it stays on from the
			/// defaults unless code changes it.
			/// </summary>
			public bool ShowIgnored
			{
				get { return _Flags.HasFlag(SHOW_IGNORED); }
				set { _Flags = value ? _Flags | SHOW_IGNORED : _Flags & ~SHOW_IGNORED; }
			}

			public Color IgnoredColor
			{
				get { return _IgnoredColor; }
				set { _IgnoredColor = value; }
			}
			#endregion

			#region Show unchecked status property
			public bool ShowUnchecked
			{
				get { return _Flags.HasFlag(SHOW_UNCHECKED); }
				set { _Flags = value ? _Flags | SHOW_UNCHECKED : _Flags & ~SHOW_UNCHECKED; }
			}

			public Color UncheckedColor
			{
				get { return _UncheckedColor; }
				set { _UncheckedColor = value; }
			}
			#endregion

			#region Show plausible status property
			public bool ShowPlausible
			{
				get { return _Flags.HasFlag(SHOW_PLAUSIBLE); }
				set { _Flags = value ? _Flags | SHOW_PLAUSIBLE : _Flags & ~SHOW_PLAUSIBLE; }
			}

			public Color PlausibleColor
			{
				get { return _PlausibleColor; }
				set { _PlausibleColor = value; }
			}
			#endregion
			#endregion

			#region Methods
			public void Initialize(bool reload = false)
			{
				// This runs only once per process, and later calls return immediately unless
				// reload is asked for, as after the options dialog.
				if (_Initialized && !reload)
				{
					return;
				}

				// Defaults before the settings are applied: SHOW_VALID 2 + SHOW_FAILED 4 +
				// SHOW_IGNORED 8 + SHOW_PLAUSIBLE 32 = 46. ShowStatuses then adds bit 0 for 47,
				// and the setters that follow overwrite the Valid, Failed, Unchecked and Plausible
				// bits from OfficeSettings.
				_Flags = SHOW_VALID + SHOW_FAILED + SHOW_IGNORED + SHOW_PLAUSIBLE;
				_HideFlags = 0;
				// Built-in colors, replaced below by the colors from the settings; IgnoredColor is
				// not assigned here and keeps whatever it held before.
				_ValidColor = Color.FromArgb(0, 204, 0);
				_UncheckedColor = Color.FromArgb(221, 221, 221);
				_FailedColor = Color.FromArgb(255, 0, 0);
				_PlausibleColor = Color.FromArgb(185, 122, 87);

				ShowStatuses = true;
				ShowValid = OfficeSettings.ShowValid;
				ShowFailed = OfficeSettings.ShowFailed;
				ShowUnchecked = OfficeSettings.ShowUnchecked;
				ShowPlausible = OfficeSettings.ShowPlausible;

				// OfficeSettings stores colors as Win32 integers, which FromWin32 turns back into
				// Color values.
				ValidColor = ColorTranslator.FromWin32(OfficeSettings.ValidColor);
				FailedColor = ColorTranslator.FromWin32(OfficeSettings.FailedColor);
				UncheckedColor = ColorTranslator.FromWin32(OfficeSettings.UncheckedColor);
				PlausibleColor = ColorTranslator.FromWin32(OfficeSettings.PlausibleColor);

				_Initialized = true;
			} 
			#endregion
		}

		/// <summary>
		/// Static, so every manager instance and the static ShowStatuses helper share one set of
		/// status settings and colors.
		/// </summary>
		private static readonly StatusesInfo _Statuses = new StatusesInfo();

		#region Constructors
		/// <summary>
		/// Binds to the shared MyApp.IdeApp and loads the Office settings; every constructor loads
		/// them.
		/// </summary>
		public GcbOfficeManager()
		{
			Initialize(MyApp.IdeApp);
			OfficeSettings.Initialize();
		}
		/// <summary>
		/// Chains to the parameterless constructor first, so the settings are loaded before Connect
		/// runs.
		/// </summary>
		public GcbOfficeManager(ServerUri uri)
			: this()
		{
			Connect(uri);
		}
		/// <summary>
		/// These two constructors pass the actions or application object to the base class instead
		/// of binding to MyApp.IdeApp.
		/// </summary>
		public GcbOfficeManager(GcbActions actions)
			: base(actions)
		{
			OfficeSettings.Initialize();
		}
		public GcbOfficeManager(IdeAppExt ideApp)
			: base(ideApp)
		{
			OfficeSettings.Initialize();
		}
		#endregion
		#endregion

		#region Non-Public Stuff
		#region Properties
		/// <summary>
		/// These protected internal new members hide the base ones and only return the base values.
		/// This lets other types in the assembly, such as the forms that take this manager in their
		/// constructors, read them.
		/// </summary>
		protected internal new IdeAppExt IdeApp
		{
			get { return base.IdeApp; }
		}

		protected internal new DialogsManager Dialogs
		{
			get { return base.Dialogs; }
		}

		protected internal new bool Connected
		{
			get { return base.Connected; }
		}

		protected internal new GdmBaseActions API
		{
			get { return base.API; }
		}

		protected internal new GcbActions GcbAPI
		{
			get { return base.GcbAPI; }
		}

		protected internal new ServerUri ServerUri
		{
			get { return base.ServerUri; }
		}

		/// <summary>
		/// Returns the shared static instance, not a per-manager copy.
		/// </summary>
		internal StatusesInfo Statuses
		{
			get { return _Statuses; }
		}

		internal ProductInfo SelProduct
		{
			get { return _SelProduct; }
			set { _SelProduct = value; }
		}

		internal bool IsDisconnecting
		{
			get { return _IsDisconnecting; }
		}

		/// <summary>
		/// Reads base.IdeApp directly; ServerStatus and SocketStatus below go through the IdeApp
		/// property, which returns the same object.
		/// </summary>
		internal bool Listening
		{
			get { return base.IdeApp.Listening; }
		}

		internal ConnectionStatus ServerStatus
		{
			get { return IdeApp.ServerStatus; }
		}

		internal ConnectionStatus SocketStatus
		{
			get { return IdeApp.SocketStatus; }
		}

		/// <summary>
		/// Passed to ShowSelectServer on the first Connect call and cleared afterwards.
		/// </summary>
		internal bool _FirstConnect = true;
		internal bool FirstRTDConnect = true;

		private ProductInfo _SelProduct;
		/// <summary>
		/// True only while Disconnect runs.
		/// </summary>
		private bool _IsDisconnecting;
		#endregion

		#region Methods
		#region Utility methods
		/// <summary>
		/// Goes through MyApp.IdeApp rather than this manager's IdeApp; after subscribing, callers
		/// look the curve up in MyApp.Curves.
		/// </summary>
		internal bool Subscribe(string uri)
		{
			return MyApp.IdeApp.Subscribe(uri);
		}

		internal void Unsubscribe(string uri)
		{
			MyApp.IdeApp.Unsubscribe(uri);
		}

		/// <summary>
		/// Reloads the settings after the options dialog and forces Statuses.Initialize to run
		/// again with reload true, because it would otherwise return early once initialized.
		/// </summary>
		internal void ShowOptions()
		{
			try
			{
				SettingsManager.ShowOptions();

				OfficeSettings.Initialize();
				Statuses.Initialize(true);
			}
			catch (Exception e)
			{
				Logger.Add(LoggingLevel.Error, e, ResModule.LoadResString(149, "configuring the settings window"));
			}
		}

		/// <summary>
		/// Sets the wait cursor while the form is created, and stores the dialog's result in the
		/// DialogResult property before returning it.
		/// </summary>
		internal DialogResult ShowAbout()
		{
			Cursor.Current = Cursors.WaitCursor;

			using (frmAbout frm = new frmAbout(this))
			{
				return DialogResult = frm.ShowDialog();
			}
		}

		/// <summary>
		/// Shows the search dialog and writes the chosen curves at the given cell. The branch
		/// depends on the curve type and on whether one or several URIs were picked.
		/// </summary>
		internal void ShowSearchCurves(Microsoft.Office.Interop.Excel.Range range)
		{
			try
			{
				frmSearch frm = new frmSearch(this);
				if (frm.ShowDialog() != DialogResult.OK)
				{
					return;
				}

				StringCollection uris = frm.Uris;
				bool multipleUris = frm.MultipleUris;

				if (frm.CurveType == CurveType.Live)
				{
					// Each live curve gets its own formula cell with its table directly below it.
					foreach (string uri in uris)
					{
						Columns columns = frm.SelColumns;
						CurveUri curveUri = new CurveUri(uri);

						// Value is always added, so the table has a value column even when the
						// dialog left it out.
						columns |= Columns.Value;
						// The formula text reads, for example, =GcbLiveCurve("uri","Tenor,
						// Value"), since a flags enum formats as comma-separated names.
						// RefreshCurves later splits this text on quotes to recover both
						// arguments.
						range.Value2 = @"=" + "GcbLiveCurve" + "(\"" + curveUri.Uri + "\",\"" + columns + "\")";
						Subscribe(curveUri.Uri);

						if (MyApp.Curves.ContainsKey(curveUri.Uri))
						{
							Curve curve = MyApp.Curves[curveUri.Uri];

							DisplayLiveCurve(curve, range.Offset[1, 0], columns);
							// The next curve starts further right by the number of selected flags
							// plus one: "Tenor, Value" splits into 2 parts, so the range moves 3
							// columns. When the curve is not yet cached, the range stays where it
							// is.
							range = range.Offset[0, columns.ToString().Split(',').Length + 1];
						}
					}
				}
				else if (frm.CurveType == CurveType.Static && uris.Count > 1 | multipleUris)
				{
					#region Display multiple Curves
					string options = frm.Options;

					// With no options from the dialog, the same default is used that RefreshCurves
					// falls back to.
					if (string.IsNullOrEmpty(options))
					{
						options = "sort=g;index=R;";
					}

					// Each GcbAPI call is followed by a HasException check, and a set exception is
					// shown in a task dialog instead of drawing anything.
					CurveMatrix matrix = GcbAPI.GetCombinedCurves(uris, options);
					if (GcbAPI.HasException)
					{
						TaskDialog.Show("Curves", ResModule.LoadResString(140), GcbAPI.Exception, TaskDialogIcon.ExclamationRed, TaskDialogButton.OK);
					}
					else
					{
						DisplayCombinedCurves(matrix, range, options);
					}
					#endregion
				}
				else if (frm.CurveType == CurveType.CurveSeries && uris.Count > 1 | multipleUris)
				{
					#region Display multiple Curve series
					Curves curves = GcbAPI.GetCurves(uris);
					if (GcbAPI.HasException)
					{
						TaskDialog.Show("Curves", ResModule.LoadResString(140), GcbAPI.Exception, TaskDialogIcon.ExclamationRed, TaskDialogButton.OK);
					}
					else if (curves.Count > 0)
					{
						PropertyItems items = frm.OptionProperties;
						// A range option that is not a valid range URI is dropped.
						// GetCombinedIndexes then derives the span from the curves and writes the
						// resulting URI back through the ref parameter.
						string rangeuri = items.Contains("range") ? items["range"].Value : string.Empty;
						if (!RangeUri.IsRangeUri(rangeuri))
						{
							rangeuri = string.Empty;
						}

						DateTime[] indexes = GetCombinedIndexes(curves, ref rangeuri);

						DisplayCurveSeries(curves, indexes, range, new StringCollection(uris), rangeuri);
					}
					else
					{
						TaskDialog.Show(ResModule.LoadResString(146), TaskDialogIcon.ExclamationRed, TaskDialogButton.OK);
					}
					#endregion
				}
				else if ((frm.CurveType == CurveType.Static || frm.CurveType == CurveType.CurveSeries) && uris.Count == 1)
				{
					// The enclosing condition already requires exactly one URI, so this count is
					// always 1 here.
					int curveCount = uris.Count;

					if (curveCount == 1)
					{
						Columns columns = frm.SelColumns;
						Curve curve = GcbAPI.GetCurve(uris[0]);

						if (GcbAPI.HasException)
						{
							TaskDialog.Show("Curve", ResModule.LoadResString(141), GcbAPI.Exception, TaskDialogIcon.ExclamationRed, TaskDialogButton.OK);
						}
						else if (curve != null && curve.HasForwardCurve && curve.ForwardCurve.HasTenors)
						{
							DisplayStaticCurve(curve, range, columns, "");
						}
						else if (curve != null && curve.HasCurveSeries && curve.CurveSeries.HasValues)
						{
							PropertyItems items = frm.OptionProperties;
							string rangeuri = string.Empty;
							DateTime[] indexes = null;

							if (items.Contains("range"))
							{
								rangeuri = items["range"].Value;
								if (!RangeUri.IsRangeUri(rangeuri))
								{
									rangeuri = string.Empty;
								}
								else
								{
									RangeUri rrUri = new RangeUri();
									rrUri.SetUri(rangeuri);
									indexes = rrUri.GetSeriesIndexes();
								}
							}

							if (rangeuri == string.Empty)
							{
								rangeuri = curve.CurveSeries.GetRangeUri();
								indexes = curve.CurveSeries.GetIndexes();
							}

							// The series display takes collections of curves and header URIs, so
							// the single curve is wrapped in one-item collections.
							Curves curves = new Curves();
							curves.Add(curve);

							// Required if there are missing days/dates, etc. in the series:
							DateTime[] indxes = indexes;

							// The remaining parameters:
							Microsoft.Office.Interop.Excel.Range rng = range;
							StringCollection uriss = new StringCollection();
							uriss.Add(uris[0]);
							string ruri = rangeuri;

							DisplayCurveSeries(curves, indxes, rng, uriss, ruri);
						}
						else if (curve == null || !curve.HasForwardCurve || !curve.ForwardCurve.HasTenors)
						{
							TaskDialog.Show("Curves", ResModule.LoadResString(146), TaskDialogIcon.ExclamationRed, TaskDialogButton.OK);
						}
					}
				}
			}
			catch (Exception e)
			{
				Logger.Add(LoggingLevel.Error, e, ResModule.LoadResString(149, "reading and displaying Curve data"));
			}
		}

		internal void ReadProducts(Microsoft.Office.Interop.Excel.Range range)
		{
			try
			{
				// Returns without writing anything when the product selector is cancelled.
				if (IdeApp.Manager.ShowSelectProduct(SelectOption.Products) != DialogResult.OK)
				{
					return;
				}

				ProductInfos products;
				ProductSearchCriteria criteria = IdeApp.Manager.SelCriteria;
				// With search criteria, the products are fetched again from the server. Otherwise
				// the hand-picked products are used, and criteria are built from their codes and
				// the first product's source, so the same list can be fetched again later.
				if (criteria != null)
				{
					products = GcbAPI.GetProducts(criteria.Source, criteria, 0, 0).Products.ToProductInfos();
				}
				else
				{
					products = IdeApp.Manager.SelProducts;
					// An empty selection gives empty criteria, and DisplayProducts then writes
					// nothing because it needs at least one product.
					criteria = products.Count > 0 ? new ProductSearchCriteria()
					{
						IdList = new StringCollection(products.Select(pi => pi.Code)),
						Source = products[0].Source
					}
					: new ProductSearchCriteria();
				}

				// The criteria JSON ends up in the GcbProduct formula at the root cell, which
				// RefreshProducts parses to repeat the query.
				DisplayProducts(range, products, criteria.ToJson());
			}
			catch (Exception e)
			{
				Logger.Add(LoggingLevel.Error, e, ResModule.LoadResString(149, "reading the products"));
			}
		}

		internal void ReadContracts(Microsoft.Office.Interop.Excel.Range range)
		{
			try
			{
				frmReadContract frm = new frmReadContract(this);
				if (frm.ShowDialog() == DialogResult.OK)
				{
					// The profile type chosen in the dialog decides between the combined contract
					// grid and the contract series layout in DisplayCombinedContractDatas.
					DisplayCombinedContractDatas(range, frm.Product, frm.Profile, frm.StartOndate, frm.EndOndate, frm.ProfileType);
				}
			}
			catch (Exception e)
			{
				Logger.Add(LoggingLevel.Error, e, ResModule.LoadResString(149, "reading the contract datas"));
			}
		}
		#endregion
		#region Excel methods
		// 
		// Range address should be in the format of [BookName]SheetName!Address
		// 
		internal static Microsoft.Office.Interop.Excel.Range GetRangeFromAddress(string address)
		{
			string workbook;
			string sheet;

			Microsoft.Office.Interop.Excel._Application app = MyApp.ExcelApp;
			Microsoft.Office.Interop.Excel.Range refRange = null;
			// Example: "'[Book1.xlsx]Sheet 1'!$B$3" splits on '!' into the sheet part and "$B$3".
			// The sheet part splits on ']' and the quote into "[Book1.xlsx" and "Sheet 1" once
			// empty pieces are dropped. Cutting the bracket gives workbook "Book1.xlsx", and
			// "$B$3" becomes "B3", column 2, row 3.
			string[] addressParts = address.Split('!');

			try
			{
				if (addressParts[0].Contains(']'))
				{
					string[] splitBookSheet = addressParts[0].Split(']', '\'');
					splitBookSheet = splitBookSheet.Where(info => !string.IsNullOrEmpty(info)).ToArray();

					workbook = splitBookSheet[0].Substring(1);
					sheet = splitBookSheet[1];
				}
				else
				{
					// Without a bracketed book name, the active workbook is assumed and the whole
					// first part is taken as the sheet name.
					Workbook wb = app.ActiveWorkbook;
					workbook = wb.Name;
					sheet = addressParts[0];
				}

				addressParts[1] = addressParts[1].Replace("$", string.Empty);
				string colName = new string(addressParts[1].TakeWhile(char.IsLetter).ToArray());

				int colNum = GetColumnNumber(colName);
				// The row is whatever remains after removing the column letters, so "B3" gives 3.
				// A part with no row number makes Convert throw, which is logged and leaves the
				// result null.
				int rowNum = Convert.ToInt32(addressParts[1].Replace(colName, string.Empty));

				// The refRange == null test in the where clause stops matching further workbooks
				// once a cell is found; within a book, the first sheet with the matching name is
				// used.
				foreach (Workbook wb in from Workbook wb in app.Workbooks
										where wb.Name.Equals(workbook) && refRange == null
										select wb)
				{
					foreach (Worksheet ws in from Worksheet ws in wb.Worksheets
											 where ws.Name.Equals(sheet)
											 select ws)
					{
						refRange = ws.Cells[rowNum, colNum] as Microsoft.Office.Interop.Excel.Range;
						if (refRange != null)
						{
							break;
						}
					}
				}
			}
			catch (Exception e)
			{
				Logger.Add(LoggingLevel.Error, e, ResModule.LoadResString(149, "extracting the range object from address property"));
			}

			// Null when the book or sheet is not open or the address could not be parsed.
			return refRange;
		}

		/// <summary>
		/// Reads the letters as a base-26 number with A = 1 and no zero digit: "AB" is 2 × 1 + 1 ×
		/// 26 = 28, and "Z" is 26. Letters are measured from 'A', so upper case is expected.
		/// </summary>
		internal static int GetColumnNumber(string name)
		{
			int number = 0;
			int pow = 1;
			for (int i = name.Length - 1; i >= 0; i--)
			{
				number += (name[i] - 'A' + 1) * pow;
				pow *= 26;
			}

			return number;
		}
		#endregion

		#region Product methods
		/// <summary>
		/// Builds a filter string of the form
		/// Source=...;Supplier=...;Commodity=...;Product=...;MarketBasis=... from the values
		/// EnumValues returns for each column. Values are comma-joined within a group and the five
		/// groups are joined with semicolons.
		/// </summary>
		string GetFilters(ObteTo.Gcb.API.ProductInfos products)
		{
			DataTable dt = products.ToDataTable();
			string sos = "Source=" + string.Join(",", dt.EnumValues("Source", true));
			string sup = "Supplier=" + string.Join(",", dt.EnumValues("Supplier", true));
			string com = "Commodity=" + string.Join(",", dt.EnumValues("Commodity", true));
			string pro = "Product=" + string.Join(",", dt.EnumValues("Product", true));
			string mkt = "MarketBasis=" + string.Join(",", dt.EnumValues("MarketBasis", true));

			return string.Join(";", sos, sup, com, pro, mkt);
		}

		/// <summary>
		/// Collects each property name once, in the order first met across all products; products
		/// without properties are skipped.
		/// </summary>
		StringCollection GetProperties(Products products)
		{
			StringCollection found = new StringCollection();
			foreach (Product p in products)
			{
				if (p.HasProperties)
				{
					foreach (CurveProperty cp in p.Properties)
					{
						if (!found.Contains(cp.Name))
						{
							found.Add(cp.Name);
						}
					}
				}
			}

			return found;
		}
		#endregion

		#region Create Formula methods
		/// <summary>
		/// Colors each cell of a one-column range by the status at the same zero-based position in
		/// statuses; Cells is one-based, hence the +1. A column whose first entry is null is left
		/// uncolored, and any failure is logged rather than thrown.
		/// </summary>
		private static void ShowStatuses(Microsoft.Office.Interop.Excel.Range range, object[,] statuses)
		{
			try
			{
				for (int column = 0; column < range.Columns.Count; column++)
				{
					if (statuses[0, column] != null)
					{
						for (int row = 0; row < range.Rows.Count; row++)
						{
							QualityStatus ds = (QualityStatus)statuses[row, column];
							range.Cells[row + 1, column + 1].Interior.Color = _Statuses.GetColor(ds);
						}
					}
				}
			}
			catch (Exception e)
			{
				Logger.Add(LoggingLevel.Error, e, ResModule.LoadResString(149, "adding data statuses"));
			}
		}

		/// <summary>
		/// Builds formula text that passes every parameter as a quoted string literal, so
		/// AddFormula("GcbProduct", "{a}") gives =GcbProduct("{a}").
		/// </summary>
		private static string AddFormula(string function, params object[] parameters)
		{
			string result = "=" + function + "(";

			try
			{
				for (int paramCounter = 0; paramCounter < parameters.Length; paramCounter++)
				{
					string formulaPart = parameters[paramCounter].ToString();

					// Quotes are doubled, as Excel requires inside a string literal;
					// RefreshProducts undoes this when it reads the formula back.
					formulaPart = formulaPart.Replace("\"", "\"\""); // to display quotes
					// Excel limits a string literal in a formula to 255 characters, so a longer
					// part is cut into 255-character pieces joined with "&". A 600-character part
					// yields pieces of 255, 255 and 90, with overLen stepping through 255, 510 and
					// 600.
					if (formulaPart.Length > 255)
					{
						int overLen = 255;
						string revFormula = formulaPart.Substring(0, 255);
						while (overLen < formulaPart.Length)
						{
							if (formulaPart.Length - overLen >= 255)
							{
								revFormula += "\"&\"" + formulaPart.Substring(overLen, 255);
								overLen += 255;
							}
							else
							{
								revFormula += "\"&\"" + formulaPart.Substring(overLen, formulaPart.Length - overLen);
								overLen = formulaPart.Length;
							}
						}

						formulaPart = revFormula;
					}
					// Every parameter but the last is followed by a comma.
					result = string.Format((paramCounter != parameters.Length - 1) ? "{0}\"{1}\"," : "{0}\"{1}\"", result, formulaPart);
				}
				result += ")";
			}
			catch (Exception e)
			{
				// On failure, the partly built text is returned.
				Logger.Add(LoggingLevel.Error, e, "Error while adding the formula onto a cell");
			}

			return result;
		}
		#endregion

		#region Additional methods		
		/// <summary>
		/// Builds a multi-line header in which the on-date and name always appear and every other
		/// field appears only when its OfficeSettings switch is on. Trim removes the final newline,
		/// and a null curve gives an empty string.
		/// </summary>
		private string GetHeader(Curve curve)
		{
			if (curve == null)
			{
				return string.Empty;
			}

			string header = curve.OnDateAsString + "\n";
			header = header + "Name:" + curve.Name + "\n";

			if (OfficeSettings.Category)
			{
				header = header + "Category:" + curve.Category + "\n";
			}
			if (OfficeSettings.Code)
			{
				header = header + "Code:" + curve.Code + "\n";
			}

			if (OfficeSettings.Version)
			{
				// A curve without a version writes "Version:" with nothing after it.
				header = header + "Version:" + curve.Version?.Name + "\n";
			}

			if (OfficeSettings.Description)
			{
				header = header + "Description:" + curve.Description + "\n";
			}
			if (OfficeSettings.Currency)
			{
				header = header + "Currency:" + curve.Currency + "\n";
			}
			if (OfficeSettings.Units)
			{
				header = header + "Units:" + curve.Units + "\n";
			}
			if (OfficeSettings.Profile)
			{
				header = header + "Profile:" + curve.Profile + "\n";
			}
			if (OfficeSettings.TimeStamp)
			{
				header = header + "Timestamp:" + curve.Timestamp.ToString() + "\n";
			}
			if (OfficeSettings.Status)
			{
				header = header + "Status:" + curve.Status.ToString() + "\n";
			}
			if (OfficeSettings.Approved)
			{
				header = header + "Approved:" + curve.Approved.ToString() + "\n";
			}
			if (OfficeSettings.Locked)
			{
				header = header + "Locked:" + curve.Locked.ToString() + "\n";
			}

			return header.Trim();
		}
		#endregion

		#region Refresh methods
		/// <summary>
		/// Redraws the block the cell belongs to. A GcbLiveCurve formula cell is redrawn from the
		/// live cache. Any other cell is resolved to a curve URI cell, and then either that single
		/// curve or the whole multi-curve block around it is fetched and rewritten.
		/// </summary>
		internal void RefreshCurves(Microsoft.Office.Interop.Excel.Range range)
		{
			bool refresh = true;

			try
			{
				if (range.HasFormula && range.Formula.ToString().StartsWith("=GcbLiveCurve"))
				{
					// Splitting =GcbLiveCurve("uri","Tenor, Value") on quotes gives
					// "=GcbLiveCurve(", "uri", ",", "Tenor, Value" and ")". Index 1 is therefore
					// the URI and index 3 the columns; a failed parse leaves columns at its
					// default value.
					string[] forms = range.Formula.ToString().Split('\"');
					string uri = forms[1];
					Columns columns;
					Enum.TryParse(forms[3], true, out columns);

					// The cached curve is dropped and the subscription renewed so that a fresh
					// copy is fetched; if the cache has no entry right after Subscribe, nothing is
					// drawn.
					if (MyApp.Curves.ContainsKey(uri))
					{
						MyApp.Curves.Remove(uri);
					}

					Unsubscribe(uri);
					Subscribe(uri);

					if (!MyApp.Curves.ContainsKey(uri))
					{
						return;
					}

					Curve curve = MyApp.Curves[uri];
					DisplayLiveCurve(curve, range.Offset[1, 0], columns);
				}
				else
				{
					if (range.Value2 == null || (!IsRootCell(range, "curve://") && !IsRootCell(range, "curvedefinition://")))
					{
						range = MyApp.ExcelApp.GetCurrentRegion();
						range = range.CurrentRegion.Find("curve://", Type.Missing, Type.Missing, Type.Missing, Type.Missing, XlSearchDirection.xlNext, Type.Missing, Type.Missing, Type.Missing) ?? range.CurrentRegion.Find("curvedefinition://", Type.Missing, Type.Missing, Type.Missing, Type.Missing, XlSearchDirection.xlNext, Type.Missing, Type.Missing, Type.Missing);
					}
					if (range == null || range.Value2 == null)
					{
						return;
					}

					#region For checking if the current cell is Curve: or Curvedefinition:
					// Decides between a single-curve refresh and a block refresh. A curve cell
					// with another curve URI or an "Options:" root to its left, or another curve
					// URI to its right, belongs to a combined block. The Tenors root written by
					// DisplayCombinedCurves contains "Options:", so its first curve column also
					// counts as part of a block.
					if (IsRootCell(range, "curve://") || IsRootCell(range, "curvedefinition://"))
					{
						// Column 1 has nothing to its left, so the walk starts from an empty
						// string there.
						Microsoft.Office.Interop.Excel.Range leftCell = range.Column != 1 ? range.Offset[0, -1] : null;
						string lc = leftCell != null && leftCell.Value2 != null ? leftCell.Value2.ToString().ToLower() : string.Empty;
						while (lc != string.Empty && (lc.Contains("curve://") || lc.Contains("curvedefinition://")))
						{
							refresh = false;
							leftCell = leftCell.Column != 1 ? leftCell.Offset[0, -1] : null;
							lc = leftCell != null && leftCell.Value2 != null ? leftCell.Value2.ToString() : string.Empty;
						}

						if (refresh && lc != string.Empty && lc.Contains("options:"))
						{
							refresh = false;
						}

						if (refresh)
						{
							Microsoft.Office.Interop.Excel.Range rightCell = range.Offset[0, 1];
							if (rightCell.Value2 != null)
							{
								if (IsRootCell(rightCell, "curve://") || IsRootCell(rightCell, "curvedefinition://"))
								{
									refresh = false;
								}
							}
						}
					}
					#endregion

					if (refresh)
					{
						string uri = range.Value2.ToString();
						// The displayed value is used to fetch the curve. When the cell holds a
						// formula, the formula text is what gets written back as the header, so
						// the formula survives the redraw.
						string actualUri = range.HasFormula ? range.Formula.ToString() : range.Value2.ToString();

						if (string.IsNullOrEmpty(uri))
						{
							return;
						}

						// Besides rebuilding the column flags from the labels beside the cell,
						// this moves range one cell left, or further to the leftmost Tenors or
						// Absolute Tenors label, and the table is redrawn from there.
						Columns columns = GetSelectedColumns(range, out range);
						Curve curve = GcbAPI.GetCurve(uri);

						if (GcbAPI.HasException)
						{
							TaskDialog.Show("Curves", ResModule.LoadResString(141), GcbAPI.Exception, TaskDialogIcon.ExclamationRed, TaskDialogButton.OK);
						}
						else if (curve != null && curve.HasForwardCurve && curve.ForwardCurve.HasTenors)
						{
							DisplayStaticCurve(curve, range, columns, actualUri);
						}
						else if (curve != null && curve.HasCurveSeries && curve.CurveSeries.HasValues)
						{
							// A single series is redrawn over its own indexes and range URI, not
							// over a range stored in the sheet.
							DateTime[] indexes = curve.CurveSeries.GetIndexes();
							string rangeuri = curve.CurveSeries.GetRangeUri();

							Curves curves = new Curves();
							curves.Add(curve);

							// Required if there are missing days/dates, etc. in the series:
							DateTime[] indxes = indexes;

							// The remaining parameters:
							Microsoft.Office.Interop.Excel.Range rng = range;
							StringCollection uris = new StringCollection();
							uris.Add(actualUri);
							string ruri = rangeuri;

							DisplayCurveSeries(curves, indxes, rng, uris, ruri);
						}
						else if (curve == null || !curve.HasForwardCurve || !curve.ForwardCurve.HasTenors)
						{
							TaskDialog.Show("Curves", ResModule.LoadResString(146), TaskDialogIcon.ExclamationRed, TaskDialogButton.OK);
						}
					}
					else
					{
						// For a block refresh, the cell must still be a curve URI cell.
						if (!IsRootCell(range, "curve://") && !IsRootCell(range, "curvedefinition://"))
						{
							return;
						}

						StringCollection uris = new StringCollection();
						StringCollection actualUris = new StringCollection();
						// Walks left to the block's Tenors or Series root, stopping at an empty
						// cell; an empty result leads to message 147 below.
						Microsoft.Office.Interop.Excel.Range leftCell = range.Offset[0, -1];

						while (leftCell.Value2 != null && (!IsRootCell(leftCell, "Tenors") && !IsRootCell(leftCell, "Series")))
						{
							leftCell = leftCell.Offset[0, -1];
						}
						range = leftCell;

						// Collects the URIs of consecutive curve cells to the right of the root.
						// For each it keeps both the value and, for formula cells, the formula
						// text.
						Microsoft.Office.Interop.Excel.Range rightCell = range.Offset[0, 1];
						while (rightCell.Value2 != null && (IsRootCell(rightCell, "curve://") || IsRootCell(rightCell, "curvedefinition://")))
						{
							uris.Add(rightCell.Value2.ToString());
							actualUris.Add(rightCell.HasFormula ? rightCell.Formula.ToString() : rightCell.Value2.ToString());
							rightCell = rightCell.Offset[0, 1];
						}

						if (range.Value2 == null)
						{
							TaskDialog.Show(ResModule.LoadResString(147), TaskDialogIcon.ExclamationRed, TaskDialogButton.OK);
						}
						else if (IsRootCell(range, "Tenors"))
						{
							// Split() breaks on whitespace, so "Tenors\nOptions: sort=g;index=R;"
							// gives "Tenors", "Options:" and the options text at index 2. Without
							// a third piece, the default options are used.
							string[] values = (range.Value2)?.ToString().Split();
							string options = values.Length > 2 ? values[2] : "sort=g;index=R;";

							// With a range option, the URIs are rewritten by UriBase.GetUris and
							// duplicates are removed before the matrix is fetched.
							if (options.ToLower().Contains("range"))
							{
								uris = new StringCollection(UriBase.GetUris(uris, 3, 3, true).Distinct());
							}

							CurveMatrix matrix = GcbAPI.GetCombinedCurves(uris, options);
							if (GcbAPI.HasException)
							{
								TaskDialog.Show("Curves", ResModule.LoadResString(140), GcbAPI.Exception, TaskDialogIcon.ExclamationRed, TaskDialogButton.OK);
							}
							else if (matrix != null && matrix.HasColumnHeaders)
							{
								StringCollection columnHeaders = matrix.ColumnHeaders;
								int hc = columnHeaders.Count;
								Int32Collection invalidIndexes = null;

								// Headers are replaced with the sheet's own cell text so that
								// formulas are kept. When the server returned fewer columns than
								// URIs, each URI without a matching curve gets a placeholder curve
								// and header at its position, and its index is recorded. With 3
								// URIs and the second one missing, invalidIndexes is [1] and the
								// matrix grows back to 3 columns.
								if (hc == actualUris.Count)
								{
									for (int c = 0; c < hc; c++)
									{
										columnHeaders[c] = actualUris[c]; 
									}
								}
								else if (uris.Count == actualUris.Count)
								{
									invalidIndexes = new Int32Collection();
									for (int us = 0; us < uris.Count; us++)
									{
										if (!matrix.Curves.GetUris().ContainsStartingWith(uris[us]))
										{
											invalidIndexes.Add(us);
											columnHeaders.Insert(us, actualUris[us]);
											matrix.Curves.Insert(us, new Curve() { Uri = string.Empty });
										}
										else
										{
											columnHeaders[us] = actualUris[us];	
										}
									}
								}

								// invalidIndexes stays null unless placeholders were inserted, in
								// which case DisplayCombinedCurves skips no columns.
								DisplayCombinedCurves(matrix, range, options, invalidIndexes?.ToArray());
							}
							else
							{
								TaskDialog.Show(ResModule.LoadResString(146), TaskDialogIcon.ExclamationRed, TaskDialogButton.OK);
							}
						}
						else if (IsRootCell(range, "Series"))
						{
							Curves curves = GcbAPI.GetCurves(uris);
							if (GcbAPI.HasException)
							{
								TaskDialog.Show("Curves", ResModule.LoadResString(140), GcbAPI.Exception, TaskDialogIcon.ExclamationRed, TaskDialogButton.OK);
							}
							else if (curves.Count > 0)
							{
								DateTime[] indexes = null;
								string rangeuri = string.Empty;
								// The Series root holds "Series" and the range URI on separate
								// lines. Its indexes are used directly only when it has both dates
								// and a UTC time zone. Otherwise GetCombinedIndexes works them out
								// and keeps the stored range URI if there is one.
								string[] values = (range.Value2)?.ToString().Split('\n');

								if (values.Length > 1 && RangeUri.IsRangeUri(values[1]))
								{
									rangeuri = values[1];
									RangeUri rrUri = new RangeUri();
									rrUri.SetUri(rangeuri);
									if (rrUri.HasFromDate && rrUri.HasToDate && rrUri.GetParameter("TZ").Equals("UTC", StringComparison.OrdinalIgnoreCase))
									{
										indexes = rrUri.GetSeriesIndexes();
									}
								}

								if (indexes == null)
								{
									indexes = GetCombinedIndexes(curves, ref rangeuri);
								}

								// actualUris becomes the header row, so formula cells keep their
								// formulas.
								DisplayCurveSeries(curves, indexes, range, actualUris, rangeuri);
							}
							else
							{
								TaskDialog.Show(ResModule.LoadResString(146), TaskDialogIcon.ExclamationRed, TaskDialogButton.OK);
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				Logger.Add(LoggingLevel.Error, e, ResModule.LoadResString(149, "refreshing curves"));
			}
		}

		/// <summary>Updates the range uri with the combined min and max dates interested to display in Excel 
		/// and returns the combined indexes (dates/timestamps) of multiple Curve series.
		/// </summary>
		private DateTime[] GetCombinedIndexes(Curves curves, ref string rangeuri)
		{
			// The bounds start inverted so that the first series with values sets both of them.
			DateTime minDate = DateTime.MaxValue;
			DateTime maxDate = DateTime.MinValue;
			string timeZone = "UTC";
			RangeUri rUri = new RangeUri(RangeKind.Series);

			try
			{
				if (!string.IsNullOrEmpty(rangeuri))
				{
					rUri.SetUri(rangeuri);
				}
				if (rUri.HasParameter("TZ"))
				{
					timeZone = rUri.GetParameter("TZ");
				}

				// For a non-UTC zone, each series' indexes are marked as UTC and converted into
				// that zone. The result is kept in CurveSeries.Tag, which DisplayCurveSeries
				// prefers over GetIndexes, so its lookups use the converted times.
				bool useTimeZone = !timeZone.Equals("UTC", StringComparison.OrdinalIgnoreCase);
				foreach (Curve curve in curves)
				{
					if (curve.HasCurveSeries && curve.CurveSeries.HasValues)
					{
						CurveSeries cs = curve.CurveSeries;
						// With no range URI given, rUri takes each series' own range URI in turn,
						// so the last series with values decides every parameter except the dates
						// set below.
						if (string.IsNullOrEmpty(rangeuri))
						{
							rUri.SetUri(cs.GetRangeUri());
						}

						DateTime[] indexes = cs.GetIndexes();
						DateTime[] newidxs = useTimeZone ? indexes.ToSpecifiedKind(DateTimeKind.Utc).ToTimeZone(timeZone) : indexes;
						cs.Tag = newidxs;

						// Only the first and last index of each series are compared, so each
						// series' indexes are taken to be ascending. Series spanning day 1 to day
						// 10 and day 5 to day 20 give a combined span of day 1 to day 20.
						if (newidxs[0] < minDate)
						{
							minDate = newidxs[0];
						}
						if (newidxs[newidxs.Length - 1] > maxDate)
						{
							maxDate = newidxs[newidxs.Length - 1];
						}
					}
				}

				// Dates from a supplied range URI are kept; missing ones are filled from the
				// combined span.
				if (string.IsNullOrEmpty(rangeuri) || !rUri.HasFromDate)
				{
					rUri.FromDate = minDate;
				}
				if (string.IsNullOrEmpty(rangeuri) || !rUri.HasToDate)
				{
					rUri.ToDate = maxDate;
				}

				DateTime[] idxs = rUri.GetSeriesIndexes();
				// A range URI is written back to the caller only when none was supplied.
				if (string.IsNullOrEmpty(rangeuri))
				{
					rangeuri = rUri.GetOriginalUri();
				}

				return idxs;
			}
			catch (Exception e)
			{
				Logger.Add(LoggingLevel.Error, e, ResModule.LoadResString(149, "combining the indexes of multiple Curve series"));
			}

			// Null is returned after logging when anything above fails.
			return null;
		}

		/// <summary>
		/// A case-insensitive substring test rather than a prefix test, so any cell text containing
		/// the marker counts. An empty cell throws on Value2.ToString().
		/// </summary>
		private bool IsRootCell(Microsoft.Office.Interop.Excel.Range rng, string rootValue)
		{
			return !(rng.Value2.ToString().IndexOf(rootValue, 0, StringComparison.OrdinalIgnoreCase) == -1);
		}

		/// <summary>
		/// Recovers the Columns flags from the labels DisplayStaticCurve writes beside the value
		/// column. Going left, it accepts "Tenors" and "Absolute Tenors" and moves refRange onto
		/// the leftmost of them; going right, it accepts the remaining labels. Starting at the
		/// curve cell of "Tenors | curve | Status | Expiry" gives Tenor, Status and Expiry, with
		/// refRange on the Tenors cell.
		/// </summary>
		internal Columns GetSelectedColumns(Microsoft.Office.Interop.Excel.Range range, out Microsoft.Office.Interop.Excel.Range refRange)
		{
			Columns columns = Columns.None;
			Microsoft.Office.Interop.Excel.Range leftCell = range.Offset[0, -1];
			// refRange defaults to the cell just left of range, even when that cell holds no
			// label.
			refRange = leftCell;
			bool exit = false;

			try
			{
				while (leftCell.Value2 != null)
				{
					switch (leftCell.Value2.ToString().Trim())
					{
						case "Tenors":
							columns |= Columns.Tenor;
							refRange = leftCell;
							break;
						case "Absolute Tenors":
							columns |= Columns.AbsoluteTenor;
							refRange = leftCell;
							break;
						default:
							exit = true;
							break;
					}

					// Column 1 ends the left walk, since there is no cell further left.
					if (exit || leftCell.Column == 1)
					{
						break;
					}

					leftCell = leftCell.Offset[0, -1];
				}

				leftCell = range.Offset[0, 1];
				exit = false;

				while (leftCell.Value2 != null)
				{
					// Unlike in the left walk, these labels are compared without trimming, and the
					// first unknown text ends the walk.
					switch (leftCell.Value2.ToString())
					{
						case "Expiry":
							columns |= Columns.Expiry;
							break;
						case "Start Date":
							columns |= Columns.Start;
							break;
						case "End Date":
							columns |= Columns.End;
							break;
						case "Change":
							columns |= Columns.Change;
							break;
						case "Source":
							columns |= Columns.Source;
							break;
						case "Price Type":
							columns |= Columns.PriceType;
							break;
						case "Compliance":
							columns |= Columns.ComplianceColumn;
							break;
						case "Status":
							columns |= Columns.Status;
							break;
						case "Status Information":
							columns |= Columns.StatusInformation;
							break;
						case "Failed Status":
							columns |= Columns.FailedColumn;
							break;
						case "Plausible Status":
							columns |= Columns.PlausibleColumn;
							break;
						default:
							exit = true;
							break;
					}

					if (exit)
					{
						break;
					}

					leftCell = leftCell.Offset[0, 1];
				}
			}
			catch (Exception e)
			{
				Logger.Add(LoggingLevel.Error, e, ResModule.LoadResString(149, "getting the selected Columns to display static Curve data"));
			}

			return columns;
		}

		/// <summary>
		/// Repeats a product query from the criteria stored in a =GcbProduct formula; cells without
		/// such a formula are ignored.
		/// </summary>
		internal void RefreshProducts(Microsoft.Office.Interop.Excel.Range range)
		{
			try
			{
				ProductSearchCriteria criteria = null;

				if (!range.HasFormula)
				{
					return;
				}

				string formula = range.Formula.ToString();
				if (!formula.StartsWith("=GcbProduct"))
				{
					return;
				}

				// Splitting on parentheses leaves the function name at index 0 and the quoted
				// argument at index 1. The steps below undo AddFormula: "{""Source"":""X""}"
				// becomes "{"Source":"X"}" once doubled quotes collapse, and {"Source":"X"} once
				// the quotes around the braces go. Any "&" joins between 255-character pieces are
				// removed as well.
				string[] argumentblock = formula.Split(new char[] { '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
				if (argumentblock.Length > 1)
				{
					string filterProducts = argumentblock[1].Replace("\"\"", "\"");
					filterProducts = filterProducts.Replace("\"{", "{");
					filterProducts = filterProducts.Replace("}\"", "}");
					filterProducts = filterProducts.Replace("\"&\"", "");
					criteria = new ProductSearchCriteria();
					criteria.FromJson(filterProducts);
				}
				if (criteria == null)
				{
					return;
				}

				ProductInfos products = GcbAPI.GetProducts(criteria.Source, criteria, 0, 0).Products.ToProductInfos();
				DisplayProducts(range, products, criteria.ToJson());
			}
			catch (Exception e)
			{
				Logger.Add(LoggingLevel.Error, e, ResModule.LoadResString(149, "refreshing the products"));
			}
		}

		internal void RefreshContractDatas(Microsoft.Office.Interop.Excel.Range range)
		{
			try
			{
				string[] values = (range.Value2)?.ToString().Split('\n');
				if (values == null || values.Length != 5)
				{
					return;
				}

				string product = values[1].Substring(values[1].IndexOf(':') + 1).Trim();
				string profile = values[2].Substring(values[2].IndexOf(':') + 1).Trim();
				string starton = values[3].Substring(values[3].IndexOf(':') + 1).Trim();
				string endon = values[4].Substring(values[4].IndexOf(':') + 1).Trim();
				DisplayCombinedContractDatas(range, product, profile, starton, endon, "ContractData");
			}
			catch (Exception e)
			{
				Logger.Add(LoggingLevel.Error, e, ResModule.LoadResString(149, "refreshing contract datas"));
			}
		}

		internal void RefreshContractDataSeries(Microsoft.Office.Interop.Excel.Range range)
		{
			try
			{
				// A cell that is not the root is resolved by searching the current region
				// backwards for the marker; message 151 is shown when none is found.
				if (!range.Value2.ToString().StartsWith("ContractDataSeries://", StringComparison.Ordinal))
				{
					range = range.CurrentRegion.Find("ContractDataSeries://", Type.Missing, Type.Missing, Type.Missing, Type.Missing, XlSearchDirection.xlPrevious, Type.Missing, Type.Missing, Type.Missing);
				}
				if (range == null)
				{
					TaskDialog.Show(ResModule.LoadResString(151, "ContractDataSeries"), TaskDialogIcon.Error, TaskDialogButton.OK);
					return;
				}

				// The cell one row down and one column right holds "product/profile", written
				// there by the series layout in DisplayCombinedContractDatas.
				Microsoft.Office.Interop.Excel.Range row2Cell = range.Offset[1, 1];
				string product = string.Empty;
				string profile = string.Empty;
				if (row2Cell.Value2 != null)
				{
					string[] values = row2Cell.Value2.ToString().Split('/');
					product = values[0].Trim();
					profile = values[1].Trim();
				}
				DisplayCombinedContractDatas(range, product, profile, null, null, "ContractDataSeries");
			}
			catch (Exception e)
			{
				Logger.Add(LoggingLevel.Error, e, ResModule.LoadResString(149, "refreshing contract datas"));
			}
		}
		#endregion

		#region Display methods
		/// <summary>
		/// Writes the GcbProduct formula holding the criteria JSON into the root cell, and one row
		/// per product starting one row down and one column right. DataHandler.DisplayProductLayout
		/// receives the properties collection first, and the collection's count widens the written
		/// block beyond the 13 fixed columns filled here.
		/// </summary>
		private void DisplayProducts(Microsoft.Office.Interop.Excel.Range range, ProductInfos products, string criteria)
		{
			try
			{
				// No products means nothing is written, not even the formula.
				if (products == null || products.Count < 1)
				{
					return;
				}

				StringCollection properties = new StringCollection();
				DataHandler.DisplayProductLayout(range, properties);
				range.Value2 = AddFormula("GcbProduct", criteria);

				object[,] matrix = new object[products.Count, 13 + properties.Count];
				int counter = 0;

				foreach (ProductInfo pi in products)
				{
					int cols = 0;
					matrix[counter, cols] = pi.Source;
					matrix[counter, ++cols] = pi.Category;
					matrix[counter, ++cols] = pi.Code;
					matrix[counter, ++cols] = pi.Name;
					matrix[counter, ++cols] = pi.Supplier;
					matrix[counter, ++cols] = pi.Commodity;
					matrix[counter, ++cols] = pi.Product;
					matrix[counter, ++cols] = pi.MarketBasis;
					matrix[counter, ++cols] = pi.DefaultProfile;
					matrix[counter, ++cols] = pi.HolidayCalendar;
					matrix[counter, ++cols] = pi.RolloverCalendar;
					matrix[counter, ++cols] = pi.Currency;
					matrix[counter, ++cols] = pi.Units;

					counter++;
				}

				range.Offset[1, 1].Resize[products.Count, 13 + properties.Count].Value2 = matrix;
			}
			catch (Exception e)
			{
				Logger.Add(LoggingLevel.Error, e, ResModule.LoadResString(149, "displaying the products"));
			}
		}

		/// <summary>
		/// Has two layouts. For "ContractData" or no type, a combined grid is written under the
		/// five-line root text. For any other type, a two-column series of dates and values is
		/// written under a ContractDataSeries root.
		/// </summary>
		private void DisplayCombinedContractDatas(Microsoft.Office.Interop.Excel.Range range, string product, string profile, string startOndate, string endOndate, string profileType = null)
		{
			if (string.IsNullOrEmpty(profileType) || profileType.Equals("ContractData"))
			{
				CurveMatrix matrix = GcbAPI.GetCombinedDatas(product, profile, startOndate, endOndate, null);

				if (GcbAPI.HasException)
				{
					TaskDialog.Show("Curves", ResModule.LoadResString(140), GcbAPI.Exception, TaskDialogIcon.ExclamationRed, TaskDialogButton.OK);
					return;
				}

				try
				{
					int datacounter = 0;

					if (matrix != null && matrix.HasColumnHeaders && matrix.HasRowHeaders)
					{
						// The grid is transposed: the matrix's column headers run down the first
						// sheet column and its row headers across the first row. matrix.Data is
						// read in order with the column index moving fastest, so with 2 row
						// headers and 3 column headers, entries 0 to 2 fill the first data column
						// of the sheet and entries 3 to 5 the second.
						object[,] vals = new object[matrix.ColumnHeaders.Count + 1, matrix.RowHeaders.Count + 1];
						vals[0, 0] = "ContractData://" + "\n"
							+ "Product: " + product + "\n"
							+ "Profile: " + profile + "\n"
							+ "StartOndate: " + startOndate + "\n"
							+ "EndOndate: " + endOndate;

						for (int i = 0; i < matrix.RowHeaders.Count; i++)
						{
							for (int j = 0; j < matrix.ColumnHeaders.Count; j++)
							{
								if (j == 0)
								{
									// The leading apostrophe makes Excel keep the row header as
									// text instead of converting it.
									vals[j, i + 1] = '\'' + matrix.RowHeaders[i];
								}
								if (i == 0)
								{
									vals[j + 1, i] = matrix.ColumnHeaders[j];
								}

								double val = matrix.Data[datacounter];
								// Missing values and negative infinity are written as the text of
								// double.NaN instead of a number.
								if (!val.IsMissing() && !double.IsNegativeInfinity(val))
								{
									vals[j + 1, i + 1] = val;
								}
								else
								{
									vals[j + 1, i + 1] = double.NaN.ToString();
								}

								datacounter++;
							}
						}

						range.Resize[matrix.ColumnHeaders.Count + 1, matrix.RowHeaders.Count + 1].Value2 = vals;
					}
					else
					{
						TaskDialog.Show(ResModule.LoadResString(143), TaskDialogIcon.Information, TaskDialogButton.OK);
					}
				}
				catch (Exception e)
				{
					Logger.Add(LoggingLevel.Error, e, ResModule.LoadResString(149, "displaying combined contract datas"));
				}
			}
			else
			{
				ContractDataSeries contractDataSerie = GcbAPI.GetContractDataSeries(product, profile);
				if (GcbAPI.HasException)
				{
					TaskDialog.Show("Curves", ResModule.LoadResString(140), GcbAPI.Exception, TaskDialogIcon.ExclamationRed, TaskDialogButton.OK);
					return;
				}
				if (contractDataSerie.HasValues)
				{
					const int valArrayLength = 2;
					DateTime[] indexes = contractDataSerie.GetIndexes();
					// Values and indexes must line up one to one; on a mismatch, message 153 is
					// shown and nothing is written.
					if (indexes.Length != contractDataSerie.Values.Length)
					{
						TaskDialog.Show(ResModule.LoadResString(153), TaskDialogIcon.Information, TaskDialogButton.OK);
						return;
					}
					double[] vals = contractDataSerie.Values;

					object[,] matrix = new object[indexes.Length + 2, valArrayLength];

					// Row 0 holds the marker and row 1 the calendar and the "product/profile" text
					// that RefreshContractDataSeries reads back. The date and value pairs follow
					// from row 2 on.
					matrix[0, 0] = "ContractDataSeries://";
					matrix[1, 0] = contractDataSerie.Calendar;
					matrix[1, 1] = product + "/" + contractDataSerie.Profile;

					for (int j = 0; j < indexes.Length; j++)
					{
						matrix[j + 2, 0] = indexes[j];
						if (!vals[j].IsMissing() && !double.IsNegativeInfinity(vals[j]))
						{
							matrix[j + 2, 1] = vals[j];
						}
						else
						{
							matrix[j + 2, 1] = double.NaN.ToString();
						}
					}

					range.Resize[indexes.Length + 2, valArrayLength].Value2 = matrix;
					// The date column is formatted with the current culture's short date and short
					// time patterns.
					range.Offset[2, 0].Resize[indexes.Length, 1].NumberFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + ' ' + CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;
				}
			}
		}

		/// <summary>
		/// Writes a grid with "Tenors" and the options in the root cell, tenor labels down the
		/// first column and one column per curve. Each curve's GetHeader text goes in the row above
		/// the grid.
		/// </summary>
		internal void DisplayCombinedCurves(CurveMatrix matrix, Microsoft.Office.Interop.Excel.Range range, string options, int[] invalidIndexes = null)
		{
			int count = 0;

			// Without row or column headers, nothing is drawn. Per-curve exceptions are attached
			// as comments, and message 147 with the root address appears only when there were
			// none.
			if (!matrix.HasColumnHeaders || !matrix.HasRowHeaders)
			{
				if (!CheckCurveExceptions(matrix, range))
				{
					TaskDialog.Show(ResModule.LoadResString(147, range.get_Address(Type.Missing, Type.Missing, XlReferenceStyle.xlA1, Type.Missing, Type.Missing)), TaskDialogIcon.Information, TaskDialogButton.OK);
				}
				return;
			}

			try
			{
				object[,] vals = new object[matrix.RowHeaders.Count + 1, matrix.ColumnHeaders.Count + 1];
				vals[0, 0] = "Tenors\nOptions: " + options;

				// On row 1 there is no row above, so the header texts are not built.
				bool curvesomits = range.Row == 1;
				object[,] headers = new object[1, matrix.ColumnHeaders.Count];

				for (int i = 0; i < matrix.RowHeaders.Count; i++)
				{
					for (int j = 0; j < matrix.ColumnHeaders.Count; j++)
					{
						if (j == 0)
						{
							vals[i + 1, j] = matrix.RowHeaders[i];
						}
						if (i == 0)
						{
							vals[i, j + 1] = matrix.ColumnHeaders[j];
						}

						// Placeholder columns listed in invalidIndexes get no GetHeader text and
						// no data, and they do not consume an entry of matrix.Data. With 3 columns
						// and invalidIndexes [1], the data is therefore read as row 0 column 0,
						// row 0 column 2, row 1 column 0, and so on.
						if (invalidIndexes == null || !invalidIndexes.Contains(j))
						{
							if (!curvesomits)
							{
								headers[0, j] = GetHeader(matrix.Curves[j]);
							}

							// A curve with an exception still uses its data slot, but its cell is
							// left empty.
							if (!matrix.Curves[j].HasException)
							{
								double val = matrix.Data[count];
								if (!val.IsMissing() && !double.IsNegativeInfinity(val))
								{
									vals[i + 1, j + 1] = val;
								}
								else
								{
									vals[i + 1, j + 1] = double.NaN.ToString();
								}
							}

							count++;
						}
					}
				}

				range.Resize[matrix.RowHeaders.Count + 1, matrix.ColumnHeaders.Count + 1].Value2 = vals;
				range.Offset[-1, 1].Resize[1, matrix.ColumnHeaders.Count].Value2 = headers;

				// Annotates the URI cells once the values have been written.
				CheckCurveExceptions(matrix, range);

				// Clear below
				range = range.Offset[matrix.RowHeaders.Count + 1, 0];
				// Clears everything from the row after the grid to the bottom of the sheet across
				// the same width, which removes rows left over from an earlier, longer grid.
				range.Resize[range.Worksheet.Rows.Count - range.Row, matrix.ColumnHeaders.Count + 1].ClearContents();
			}
			catch (Exception e)
			{
				Logger.Add(LoggingLevel.Error, e, ResModule.LoadResString(149, "displaying multiple curves"));
			}
		}

		/// <summary>
		/// Replaces the comment on each curve's header cell, to the right of the root, with the
		/// curve's exception text when it has one. It shows one message if any curve failed and
		/// returns whether any did.
		/// </summary>
		private static bool CheckCurveExceptions(CurveMatrix matrix, Microsoft.Office.Interop.Excel.Range range)
		{
			bool contains = false;
			for (int j = 0; j < matrix.Curves.Count; j++)
			{
				Curve curve = matrix.Curves[j];
				range.Offset[0, j + 1].ClearComments();

				if (curve.HasException)
				{
					contains = true;
					range.Offset[0, j + 1].AddComment(curve.Exception);
				}
			}

			if (contains)
			{
				TaskDialog.Show("Curves", ResModule.LoadResString(207), TaskDialogIcon.ExclamationRed, TaskDialogButton.OK);
			}

			return contains;
		}

		/// <summary>
		/// Writes the header row at rng and the tenor labels below it. It then fills the value area
		/// with GcbReadCurveData formulas that refer to the URI cell above rng, to their column's
		/// header and to their row's tenor.
		/// </summary>
		internal void DisplayLiveCurve(Curve curve, Microsoft.Office.Interop.Excel.Range rng, Columns columns)
		{
			try
			{
				if (columns == Columns.None)
				{
					columns = Columns.Tenor;
				}
				// The column count is the number of flag names, so "Tenor, Value" gives 2.
				int length = columns.ToString().Split(',').Length;

				ForwardCurve fwdCurve = curve.ForwardCurve;
				if (fwdCurve?.Tenors?.Count > 0)
				{
					object[,] header = new object[1, length];
					int headerCounter = 0;
					// Headers are written in this fixed order, one per selected flag, and the
					// value formulas take their column header from this row.
					if ((columns & Columns.Tenor) != Columns.None)
					{
						header[0, headerCounter] = Columns.Tenor.ToString();
						headerCounter++;
					}
					if ((columns & Columns.AbsoluteTenor) != Columns.None)
					{
						header[0, headerCounter] = Columns.AbsoluteTenor.ToString();
						headerCounter++;
					}
					if ((columns & Columns.Value) != Columns.None)
					{
						header[0, headerCounter] = Columns.Value.ToString();
						headerCounter++;
					}
					if ((columns & Columns.Status) != Columns.None)
					{
						header[0, headerCounter] = Columns.Status.ToString();
						headerCounter++;
					}
					if ((columns & Columns.StatusInformation) != Columns.None)
					{
						header[0, headerCounter] = Columns.StatusInformation.ToString();
						headerCounter++;
					}
					if ((columns & Columns.FailedColumn) != Columns.None)
					{
						header[0, headerCounter] = Columns.FailedColumn.ToString();
						headerCounter++;
					}
					if ((columns & Columns.PlausibleColumn) != Columns.None)
					{
						header[0, headerCounter] = Columns.PlausibleColumn.ToString();
						headerCounter++;
					}
					if ((columns & Columns.Expiry) != Columns.None)
					{
						header[0, headerCounter] = Columns.Expiry.ToString();
						headerCounter++;
					}
					if ((columns & Columns.Start) != Columns.None)
					{
						header[0, headerCounter] = Columns.Start.ToString();
						headerCounter++;
					}
					if ((columns & Columns.End) != Columns.None)
					{
						header[0, headerCounter] = Columns.End.ToString();
						headerCounter++;
					}
					if ((columns & Columns.Change) != Columns.None)
					{
						header[0, headerCounter] = Columns.Change.ToString();
						headerCounter++;
					}
					if ((columns & Columns.Source) != Columns.None)
					{
						header[0, headerCounter] = Columns.Source.ToString();
						headerCounter++;
					}
					if ((columns & Columns.PriceType) != Columns.None)
					{
						header[0, headerCounter] = Columns.PriceType.ToString();
						headerCounter++;
					}
					if ((columns & Columns.ComplianceColumn) != Columns.None)
					{
						header[0, headerCounter] = Columns.ComplianceColumn.ToString();
					}

					rng.Resize[1, length].Value2 = header;

					int rowsCount = 0;
					object[,] tenors = new object[fwdCurve.Tenors.Count, 1];
					foreach (CurveTenor tenor in fwdCurve.Tenors)
					{
						// Tenor labels are written only when the Tenor flag is selected.
						if ((columns & Columns.Tenor) != Columns.None)
						{
							tenors[rowsCount, 0] = tenor.Tenor;
							rowsCount++;
						}
					}
					rng.Offset[1, 0].Resize[fwdCurve.Tenors.Count, 1].Value2 = tenors;

					Microsoft.Office.Interop.Excel.Range firstCell = rng.Offset[1, 1];
					Microsoft.Office.Interop.Excel.Range tenor0Cell = rng.Offset[1, 0];
					// The URI address is fully absolute, the header reference locks its row and
					// the tenor reference locks its column. Copying the formula across and down
					// therefore keeps each cell pointing at its own header and tenor.
					Microsoft.Office.Interop.Excel.Range headerCell = rng.Offset[0, 1];

					// A1 is uri whereas B2 is first cell in this example:
					// 'GcbReadCurveData($A$1,B$1,$A2)'

					firstCell.Value2 =
						@"=" + "GcbReadCurveData" + "(" + rng.Offset[-1, 0].get_Address(Type.Missing, Type.Missing,
						Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing) + ","
						+ headerCell.get_Address(true, false, Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing) + ","
						+ tenor0Cell.get_Address(false, true, Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing) + ")";

					// The formula is copied across the remaining length - 1 columns, and that row
					// is then copied down over all tenors; each AutoFill runs only when its target
					// covers more than one cell.
					Microsoft.Office.Interop.Excel.Range horizRange = firstCell.Resize[1, length - 1];
					if (horizRange.Count > 1)
					{
						firstCell.AutoFill(horizRange, XlAutoFillType.xlFillCopy);
					}

					firstCell = firstCell.Resize[1, length - 1];
					Microsoft.Office.Interop.Excel.Range vertRange = firstCell.Resize[fwdCurve.Tenors.Count, length - 1];
					if (vertRange.Count > 1)
					{
						firstCell.AutoFill(vertRange, XlAutoFillType.xlFillCopy);
					}
				}
				else
				{
					// Without tenors, a message is written at rng instead of a table.
					rng.Value2 = "No tenors found, or waiting for live update ...";
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Writes a "Series" block in which the root holds "Series" and the range URI that
		/// RefreshCurves parses back. The target indexes run down the first column and each curve
		/// fills one column. actualUris must hold an entry for every curve.
		/// </summary>
		private void DisplayCurveSeries(Curves curves, DateTime[] indexes, Microsoft.Office.Interop.Excel.Range rng, StringCollection actualUris, string rangeUri)
		{
			try
			{
				// Screen updating and the cursor are restored in finally, which also covers the
				// early return below.
				MyApp.ExcelApp.ScreenUpdating = false;
				MyApp.ExcelApp.Cursor = XlMousePointer.xlNorthwestArrow;

				if (indexes.Length < 1)
				{
					TaskDialog.Show("Curves", ResModule.LoadResString(152), TaskDialogIcon.ExclamationRed, TaskDialogButton.OK);
					return;
				}

				int rowsCount = indexes.Length;
				int columnCount = curves.Count;

				object[,] vals = new object[rowsCount + 1, columnCount + 1];
				object[,] headers = null;

				// On row 1 there is no room above for headers.
				if (rng.Row != 1)
				{
					headers = new object[1, columnCount + 1];
				}

				vals[0, 0] = "Series" + "\n" + rangeUri;

				for (int i = 0; i < indexes.Length; i++)
				{
					vals[i + 1, 0] = indexes[i];
				}
				int counter = 1;

				foreach (Curve curve in curves)
				{
					vals[0, counter] = actualUris[counter - 1];

					if (curve.HasCurveSeries && curve.CurveSeries.HasValues)
					{
						// Each target index is looked up in the curve's own indexes, or in the
						// converted ones that GetCombinedIndexes left in Tag. For targets [t1, t2,
						// t3] and a curve with indexes [t1, t3] and values [5, 7], the column
						// reads 5, NaN, 7.
						DateTime[] idxs = curve.CurveSeries.Tag != null ? (DateTime[])curve.CurveSeries.Tag : curve.CurveSeries.GetIndexes();
						double[] vs = curve.CurveSeries.Values;

						for (int r = 0; r < rowsCount; r++)
						{
							int index = idxs.IndexOf(indexes[r]);
							double val = (index >= 0) ? vs[index] : double.NaN;
							if (!val.IsMissing() && !double.IsNegativeInfinity(val))
							{
								vals[r + 1, counter] = val;
							}
							else
							{
								vals[r + 1, counter] = double.NaN.ToString();
							}
						}

						// Curves without series values get no header text.
						if (rng.Row != 1)
						{
							headers[0, counter] = GetHeader(curve);
						}
					}

					counter++;
				}

				rng.Resize[rowsCount + 1, columnCount + 1].Value2 = vals;

				if (rng.Row != 1)
				{
					rng.Offset[-1, 0].Resize[1, columnCount + 1].Value2 = headers;
				}

				rng.Offset[1, 0].Resize[rowsCount, 1].NumberFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + ' ' + CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;

				// Clear below
				rng = rng.Offset[rowsCount + 1, 0];
				// Clears below the block in the same way as DisplayCombinedCurves.
				rng.Resize[rng.Worksheet.Rows.Count - rng.Row, columnCount + 1].ClearContents();
			}
			catch (Exception e)
			{
				// Errors are shown to the user with message 145.
				TaskDialog.Show("Curves", ResModule.LoadResString(145), e, TaskDialogIcon.ExclamationRed, TaskDialogButton.OK);
			}
			finally
			{
				MyApp.ExcelApp.Cursor = XlMousePointer.xlDefault;
				MyApp.ExcelApp.ScreenUpdating = true;
			}
		}

		/// <summary>
		/// Writes a tenor table whose column order matches the labels GetSelectedColumns reads
		/// back. The optional tenor columns come first, then the value column headed by the URI,
		/// then the optional status, date, change, source, price type and compliance columns. The
		/// method also colors the status column and puts the GetHeader text above the value column.
		/// </summary>
		internal void DisplayStaticCurve(Curve curve, Microsoft.Office.Interop.Excel.Range rng, Columns columns, string uri = "")
		{
			try
			{
				MyApp.ExcelApp.ScreenUpdating = false;
				MyApp.ExcelApp.Cursor = XlMousePointer.xlNorthwestArrow;

				if (columns == Columns.None)
				{
					columns = Columns.Tenor;
				}

				// The block is one column wider than the number of flag names, because the value
				// column is always written.
				int length = columns.ToString().Split(',').Length;
				// Indexes of the date columns, which are given a date format after writing.
				Int32Collection dTypes = new Int32Collection();

				ForwardCurve fwdCurve = curve.ForwardCurve;
				object[,] headers = new object[fwdCurve.Tenors.Count + 1, length + 1];
				object[,] statuses = new object[fwdCurve.Tenors.Count, 1];
				int statusColumn = -1;
				int col = 0;
				int counter;

				if ((columns & Columns.Tenor) != Columns.None)
				{
					counter = 0;
					foreach (CurveTenor tenor in fwdCurve.Tenors)
					{
						if (counter == 0)
						{
							headers[counter, col] = "Tenors";
						}
						headers[counter + 1, col] = tenor.Tenor;
						counter++;
					}
					col++;
				}

				if ((columns & Columns.AbsoluteTenor) != Columns.None)
				{
					counter = 0;
					foreach (CurveTenor tenor in fwdCurve.Tenors)
					{
						if (counter == 0)
						{
							headers[counter, col] = "Absolute Tenors";
						}
						headers[counter + 1, col] = tenor.Absolute;
						counter++;
					}
					col++;
				}

				counter = 0;
				foreach (CurveTenor tenor in fwdCurve.Tenors)
				{
					if (counter == 0)
					{
						// A non-empty uri, such as formula text kept by RefreshCurves, is used as
						// the value header in place of curve.Uri.
						headers[counter, col] = uri != "" ? uri : curve.Uri;
					}

					if (double.IsNaN(tenor.Value))
					{
						headers[counter + 1, col] = double.NaN.ToString();
					}
					else
					{
						headers[counter + 1, col] = tenor.Value;
					}
					counter++;
				}
				int valueColumn = col;
				col++;

				if ((columns & Columns.Status) != Columns.None)
				{
					counter = 0;
					foreach (CurveTenor tenor in fwdCurve.Tenors)
					{
						if (counter == 0)
						{
							headers[counter, col] = "Status";
						}
						headers[counter + 1, col] = tenor.Status.ToString();
						// Statuses are also collected separately so that the Status column can be
						// colored after writing.
						statuses[counter, 0] = tenor.Status;
						counter++;
					}
					statusColumn = col;
					col++;
				}

				if ((columns & Columns.StatusInformation) != Columns.None)
				{
					counter = 0;
					foreach (CurveTenor tenor in fwdCurve.Tenors)
					{
						// Each tenor's status information is written as one "key:status" line per
						// entry.
						KeyValuePair<string, QualityStatus>[] info = CurveTenor.GetStatusInfos(tenor.StatusInformation).ToArray();

						if (counter == 0)
						{
							headers[counter, col] = "Status Information";
						}

						string statusText = info.Aggregate(string.Empty, (current, qs) => current + qs.Key + ":" + qs.Value.ToString() + "\n");
						headers[counter + 1, col] = statusText.Trim();
						counter++;
					}
					col++;
				}
				if ((columns & Columns.FailedColumn) != Columns.None)
				{
					counter = 0;
					foreach (CurveTenor tenor in fwdCurve.Tenors)
					{
						if (counter == 0)
						{
							headers[counter, col] = "Failed Status";
						}
						// Only keys whose status is Failed are listed, one per line; the Plausible
						// column below does the same for Plausible.
						string statusText = CurveTenor.GetStatusInfos(tenor.StatusInformation).ToArray().Where(qs => qs.Value == QualityStatus.Failed).
								Aggregate(string.Empty, (current, qs) => current + qs.Key + "\n");
						headers[counter + 1, col] = statusText.Trim();
						counter++;
					}
					col++;
				}

				if ((columns & Columns.PlausibleColumn) != Columns.None)
				{
					counter = 0;
					foreach (CurveTenor tenor in fwdCurve.Tenors)
					{
						if (counter == 0)
						{
							headers[counter, col] = "Plausible Status";
						}
						string statusText = CurveTenor.GetStatusInfos(tenor.StatusInformation).ToArray().Where(qs => qs.Value == QualityStatus.Plausible).
								Aggregate(string.Empty, (current, qs) => current + qs.Key + "\n");
						headers[counter + 1, col] = statusText.Trim();
						counter++;
					}
					col++;
				}

				if ((columns & Columns.Expiry) != Columns.None)
				{
					counter = 0;
					foreach (CurveTenor tenor in fwdCurve.Tenors)
					{
						if (counter == 0)
						{
							headers[counter, col] = "Expiry";
						}
						headers[counter + 1, col] = tenor.Expiry;
						counter++;
					}
					dTypes.Add(col);
					col++;
				}

				if ((columns & Columns.Start) != Columns.None)
				{
					counter = 0;
					foreach (CurveTenor tenor in fwdCurve.Tenors)
					{
						if (counter == 0)
						{
							headers[counter, col] = "Start Date";
						}
						headers[counter + 1, col] = tenor.Start;
						counter++;
					}
					dTypes.Add(col);
					col++;
				}

				if ((columns & Columns.End) != Columns.None)
				{
					counter = 0;
					foreach (CurveTenor tenor in fwdCurve.Tenors)
					{
						if (counter == 0)
						{
							headers[counter, col] = "End Date";
						}
						headers[counter + 1, col] = tenor.End;
						counter++;
					}

					dTypes.Add(col);
					col++;
				}

				if ((columns & Columns.Change) != Columns.None)
				{
					counter = 0;
					foreach (CurveTenor tenor in fwdCurve.Tenors)
					{
						if (counter == 0)
						{
							headers[counter, col] = "Change";
						}
						// The change cell follows the value: when the value is NaN, the change is
						// written as NaN text too.
						if (double.IsNaN(tenor.Value))
						{
							headers[counter + 1, col] = double.NaN.ToString();
						}
						else
						{
							headers[counter + 1, col] = tenor.Change;
						}
						counter++;
					}
					col++;
				}

				if ((columns & Columns.Source) != Columns.None)
				{
					counter = 0;
					foreach (CurveTenor tenor in fwdCurve.Tenors)
					{
						if (counter == 0)
						{
							headers[counter, col] = "Source";
						}
						headers[counter + 1, col] = tenor.Source;
						counter++;
					}
					col++;
				}

				if ((columns & Columns.PriceType) != Columns.None)
				{
					counter = 0;
					foreach (CurveTenor tenor in fwdCurve.Tenors)
					{
						if (counter == 0)
						{
							headers[counter, col] = "Price Type";
						}
						headers[counter + 1, col] = tenor.PriceType;
						counter++;
					}
					col++;
				}

				if ((columns & Columns.ComplianceColumn) != Columns.None)
				{
					counter = 0;
					foreach (CurveTenor tenor in fwdCurve.Tenors)
					{
						if (counter == 0)
						{
							headers[counter, col] = "Compliance";
						}
						headers[counter + 1, col] = tenor.FairValueCompliance;
						counter++;
					}
				}

				rng.Resize[fwdCurve.Tenors.Count + 1, length + 1].Value2 = headers;

				if (rng.Row != 1)
				{
					// The curve's header text goes one row above the value column, not above the
					// root.
					rng.Offset[-1, valueColumn].Value2 = GetHeader(curve);
				}

				foreach (int column in dTypes)
				{
					rng.Offset[1, column].Resize[fwdCurve.Tenors.Count, 1].NumberFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + ' ' + CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;
				}

				// statuses has one column, matching the one-column range passed to ShowStatuses.
				if (statusColumn != -1)
				{
					Microsoft.Office.Interop.Excel.Range statcol = rng.Offset[1, statusColumn].Resize[fwdCurve.Tenors.Count, 1];
					ShowStatuses(statcol, statuses);
				}

				// Clear below
				rng = rng.Offset[fwdCurve.Tenors.Count + 1, 0];
				rng.Resize[rng.Worksheet.Rows.Count - rng.Row, length + 1].ClearContents();
			}
			catch (Exception e)
			{
				TaskDialog.Show("Curves", ResModule.LoadResString(145), e, TaskDialogIcon.ExclamationRed, TaskDialogButton.OK);
			}
			finally
			{
				MyApp.ExcelApp.Cursor = XlMousePointer.xlDefault;
				MyApp.ExcelApp.ScreenUpdating = true;
			}
		}
		#endregion

		#region Connection methods
		/// <summary>
		/// Marks the manager as disconnecting for the duration of the call, and disconnects and
		/// resets only when the application is connected.
		/// </summary>
		internal void Disconnect()
		{
			_IsDisconnecting = true;

			if (IdeApp.Connected)
			{
				MyApp.IdeApp.Disconnect();
				Reset();
			}

			_IsDisconnecting = false;
		}

		/// <summary>
		/// Shows the server dialog only when not yet connected, with the connection handler
		/// attached only while the dialog is open. Statuses.Initialize runs on every call but loads
		/// the settings only the first time.
		/// </summary>
		internal bool Connect()
		{
			_IsDisconnecting = false;

			if (!Connected)
			{
				Dialogs.Banner = ResModule.LoadResImage("GcbxaCBanner", ImageSize.ImSz16);
				Dialogs.OnConnection += Dialogs_OnConnection;
				// _FirstConnect is true only for the first dialog shown.
				Dialogs.ShowSelectServer(_FirstConnect);
				Dialogs.OnConnection -= Dialogs_OnConnection;
				Dialogs.Banner = null;

				_FirstConnect = false;
			}

			Statuses.Initialize();
			return Connected;
		}

		/// <summary>
		/// Handles the dialog's connection request. A test request gets a copy of the server URI
		/// stamped with the client name and version and returns without logging in. A real request
		/// performs the login tasks, connects and updates a running RTD server, or cancels the
		/// event when login fails.
		/// </summary>
		private void Dialogs_OnConnection(object sender, ConnectionEventArgs e)
		{
			const string clientName = "GcbExcelAddIn";
			string clientVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();

			if (e.Testing)
			{
				e.UpdateUri = e.ServerUri.Clone(ServerCloneOption.None);
				e.UpdateUri.ClientName = clientName;
				e.UpdateUri.ClientVersion = clientVersion;
				e.Update = true;

				return;
			}

			ServerUri uri = Dialogs.SelServerUri;		
			Cursor.Current = Cursors.WaitCursor;

			uri.ClientName = clientName;
			uri.ClientVersion = clientVersion;

			LoginOption options;
			if (MyApp.IdeApp.PerformLoginTasks(uri, e, out options))
			{
				// When the password must change at next logon and the dialog supplied an updated
				// URI, its password replaces the one used to connect.
				if (options.HasFlag(LoginOption.ChangePasswordAtNextLogon) && e.Update && e.UpdateUri != null)
				{
					TaskDialog.Show("Change Password", ResModule.LoadResString(110), TaskDialogIcon.Information, TaskDialogButton.OK);
					uri.Password = e.UpdateUri.Password;
				}

				Connect(uri);

				GcbAddinModule.CurrentInstance?.RefreshButtonState();

				if (GcbRtd.CurrentInstance == null)
				{
					return;
				}

				// A running RTD server gets an interval of 500 and subscribes its URIs again after
				// the new connection.
				GcbRtd.CurrentInstance.Interval = 500;
				GcbRtd.CurrentInstance.ReSubscribeUris();
			}
			else
			{
				// A failed login with a pending password change shows message 111 before the event
				// is cancelled.
				if (options.HasFlag(LoginOption.ChangePasswordAtNextLogon))
				{
					TaskDialog.Show(ResModule.LoadResString(111), TaskDialogIcon.Warning, TaskDialogButton.OK);
				}

				e.Cancel = true;
			}
		}

		internal void Connect(ServerUri uri)
		{
			MyApp.IdeApp.Connect(uri);
		} 
		#endregion
		#endregion

		/// <summary>
		/// Resets the base state and the shared application, and sets a running RTD server's
		/// interval to 0; Disconnect calls this only after disconnecting.
		/// </summary>
		void Reset()
		{
			base.Reset();

			MyApp.IdeApp.Reset();

			if (GcbRtd.CurrentInstance != null)
			{
				GcbRtd.CurrentInstance.Interval = 0;
			}
		}
		#endregion
	}
}
