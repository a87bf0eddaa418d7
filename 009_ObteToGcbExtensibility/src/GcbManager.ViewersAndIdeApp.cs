/*
 * Part of the manager that opens the curve viewer, text editors and property dialogs, registers
 * import/export and report handlers, and exposes services held by the IDE app object. Every Show
 * method stores its outcome in DialogResult, so callers can read the last result afterwards;
 * modeless curve viewers return None because nothing waits on them. Editor calls go through the
 * Editors manager, while most service properties forward to _IdeApp, which must be assigned before
 * they are read. ResetTypes and Reset clear cached lists and selections.
 * UninitializeTransformHandlers removes, by handler type or by TransformFormat value, what
 * InitializeTransformHandlers adds.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Transforms;

using ObteTo.Gcb.API;
using Curve = ObteTo.Gcb.API.Curve;
using Curves = ObteTo.Gcb.API.Curves;

namespace ObteTo.Gcb.Extensibility
{
	public partial class GcbManager :
		Ixbetia.WinACL.Dialogs,
		IAppExt,
		IApp,
		IPopulateLists<QuickType>,
		IPopulateLists<MetaType>,
		IManagedActions,
		IStoreBase,
		IGdmBaseAPI,
		IGcbAPI,
		IDisposable
	{
		/// <summary>
		/// Each flag is tested on its own, so a combined value resets several groups in turn:
		/// finaliser profiles, then calendar types, then units. In each group the cached list and
		/// its selection are nulled before the Updated event is raised, so event handlers already
		/// see the cleared state. A value carrying none of these flags changes nothing and raises
		/// no event.
		/// </summary>
		public void ResetTypes(MetaType type)
		{
			if (type.HasFlag(GcbMetaType.FinaliserProfile))
			{
				_FinaliserProfiles = null;

				_SelFinaliserProfile = null;

				// Services and their selections are cleared only as part of the finaliser profile
				// group; no other flag here touches them.
				_SelServiceItems = null;
				_SelServices = null;

				_Services = null;

				RaiseOnFinaliserProfile(this, new ExecutionEventArgs(ExecutionMethod.Updated));
			}

			if (type.HasFlag(MetaType.CalendarTypes))
			{
				_CalendarTypes = null;

				_SelCalendarType = null;

				RaiseOnCalendarType(this, new ExecutionEventArgs(ExecutionMethod.Updated));
			}

			if (type.HasFlag(MetaType.Units))
			{
				_Units = null;

				_SelUnit = null;

				RaiseOnUnitType(this, new ExecutionEventArgs(ExecutionMethod.Updated));
			}
		}

		public DialogResult ShowCurveViewer(IWin32Window owner = null, bool modeless = false)
		{
			// The null is cast so overload resolution picks the uri list version rather than the
			// Curve, Curves, Shape or CurveInput ones, which also take a reference type followed
			// by DataChartOption.
			return ShowCurveViewer(null as IEnumerable<string>, DataChartOption.None, owner, modeless);
		}

		public DialogResult ShowCurveViewer(string uri, IWin32Window owner = null, bool modeless = false)
		{
			// A single uri is wrapped in a one-element array so it goes through the list path.
			return ShowCurveViewer(new[] { uri }, DataChartOption.None, owner, modeless);
		}

		public DialogResult ShowCurveViewer(IEnumerable<string> uris, IWin32Window owner = null, bool modeless = false)
		{
			return ShowCurveViewer(uris, DataChartOption.None, owner, modeless);
		}

		/// <summary>
		/// The modal branch disposes the form when ShowDialog returns and keeps its result. The
		/// modeless branch shows the form, leaves it open and returns None at once. The Curves,
		/// Shape and ProductInfo overloads below repeat this flow and differ only in the form
		/// constructor they call.
		/// </summary>
		public DialogResult ShowCurveViewer(IEnumerable<string> uris, DataChartOption options, IWin32Window owner = null, bool modeless = false)
		{
			WaitCursor.Show();

			DialogResult = DialogResult.None;

			// With no owner given, a modal dialog is parented to the active form, while modeless
			// mode keeps owner null; owner is used only by ShowDialog.
			if (owner == null)
				owner = modeless ? null : Form.ActiveForm;

			if (modeless)
			{
				// Not wrapped in using: the form must outlive this call, and disposing a shown
				// form would close it.
				frmCurveView curveForm = new frmCurveView(this, uris, options);

				curveForm.SetShowOptions(FormShowOption.Singleton | FormShowOption.Modeless);

				curveForm.Show();
			}
			else
			{
				using (frmCurveView curveForm = new frmCurveView(this, uris, options))
				{
					// The using block below disposes the form once ShowDialog returns, so the
					// result is copied into DialogResult before leaving it.
					curveForm.SetShowOptions(FormShowOption.InTray | FormShowOption.None);

					DialogResult = curveForm.ShowDialog(owner);
				}
			}

			return DialogResult;
		}

		public DialogResult ShowCurveViewer(Curve curve, IWin32Window owner = null, bool modeless = false)
		{
			return ShowCurveViewer(curve, DataChartOption.None, owner, modeless);
		}

		public DialogResult ShowCurveViewer(Curve curve, DataChartOption options, IWin32Window owner = null, bool modeless = false)
		{
			// A lone curve is wrapped in a one-element Curves collection and shown through the
			// collection overload.
			return ShowCurveViewer(new Curves(new[] { curve }), options, owner, modeless);
		}

		public DialogResult ShowCurveViewer(Curves curves, IWin32Window owner = null, bool modeless = false)
		{
			return ShowCurveViewer(curves, DataChartOption.None, owner, modeless);
		}

		/// <summary>
		/// Same flow as the uri list overload, with the form built from a Curves collection.
		/// </summary>
		public DialogResult ShowCurveViewer(Curves curves, DataChartOption options, IWin32Window owner = null, bool modeless = false)
		{
			WaitCursor.Show();

			DialogResult = DialogResult.None;

			if (owner == null)
				owner = modeless ? null : Form.ActiveForm;

			if (modeless)
			{
				frmCurveView curveForm = new frmCurveView(this, curves, options);

				curveForm.SetShowOptions(FormShowOption.Singleton | FormShowOption.Modeless);

				curveForm.Show();
			}
			else
			{
				using (frmCurveView curveForm = new frmCurveView(this, curves, options))
				{
					curveForm.SetShowOptions(FormShowOption.InTray | FormShowOption.None);

					DialogResult = curveForm.ShowDialog(owner);
				}
			}

			return DialogResult;
		}

		public DialogResult ShowCurveViewer(Shape shape, IWin32Window owner = null, bool modeless = false)
		{
			return ShowCurveViewer(shape, DataChartOption.None, owner, modeless);
		}

		/// <summary>
		/// Same flow again, with the form built from a single Shape.
		/// </summary>
		public DialogResult ShowCurveViewer(Shape shape, DataChartOption options, IWin32Window owner = null, bool modeless = false)
		{
			WaitCursor.Show();

			DialogResult = DialogResult.None;

			if (owner == null)
				owner = modeless ? null : Form.ActiveForm;

			if (modeless)
			{
				frmCurveView curveForm = new frmCurveView(this, shape, options);

				curveForm.SetShowOptions(FormShowOption.Singleton | FormShowOption.Modeless);

				curveForm.Show();
			}
			else
			{
				using (frmCurveView curveForm = new frmCurveView(this, shape, options))
				{
					curveForm.SetShowOptions(FormShowOption.InTray | FormShowOption.None);

					DialogResult = curveForm.ShowDialog(owner);
				}
			}

			return DialogResult;
		}

		internal DialogResult ShowCurveViewer(CurveInput input, IWin32Window owner = null, bool modeless = false)
		{
			return ShowCurveViewer(input, DataChartOption.None, owner, modeless);
		}

		/// <summary>
		/// Takes the product from the input and, when the input names a profile, sets it as the
		/// product's DefaultProfile before viewing; a null or empty profile leaves the product's
		/// default untouched. DateTime.MinValue is passed as the date, the same value the
		/// ProductInfo overload without a date uses.
		/// </summary>
		internal DialogResult ShowCurveViewer(CurveInput input, DataChartOption options, IWin32Window owner = null, bool modeless = false)
		{
			ProductInfo product = input.GetProduct<ProductInfo>();

			if (!string.IsNullOrEmpty(input.Profile))
				product.DefaultProfile = input.Profile;

			return ShowCurveViewer(product, DateTime.MinValue, options, owner, modeless);
		}

		public DialogResult ShowCurveViewer(ProductInfo product, IWin32Window owner = null, bool modeless = false)
		{
			return ShowCurveViewer(product, DateTime.MinValue, DataChartOption.None, owner, modeless);
		}

		public DialogResult ShowCurveViewer(ProductInfo product, string ondate, DataChartOption options, IWin32Window owner = null, bool modeless = false)
		{
			// The date text is converted by CoreGlobals.ParseDateTime and handed to the DateTime
			// overload.
			return ShowCurveViewer(product, CoreGlobals.ParseDateTime(ondate), options, owner, modeless);
		}

		/// <summary>
		/// Both the product and the date go to the form constructor; the rest matches the other
		/// curve viewer overloads.
		/// </summary>
		public DialogResult ShowCurveViewer(ProductInfo product, DateTime ondate, DataChartOption options, IWin32Window owner = null, bool modeless = false)
		{
			WaitCursor.Show();

			DialogResult = DialogResult.None;

			if (owner == null)
				owner = modeless ? null : Form.ActiveForm;

			if (modeless)
			{
				frmCurveView curveForm = new frmCurveView(this, product, ondate, options);

				curveForm.SetShowOptions(FormShowOption.Singleton | FormShowOption.Modeless);

				curveForm.Show();
			}
			else
			{
				using (frmCurveView curveForm = new frmCurveView(this, product, ondate, options))
				{
					curveForm.SetShowOptions(FormShowOption.InTray | FormShowOption.None);

					DialogResult = curveForm.ShowDialog(owner);
				}
			}

			return DialogResult;
		}

		public DialogResult ShowQuickView(string text, IWin32Window owner = null, bool modeless = false)
		{
			return ShowQuickView(text, SyntaxLanguageLexier.Default, owner, modeless);
		}

		public DialogResult ShowQuickView(string text, SyntaxLanguageLexier language, IWin32Window owner = null, bool modeless = false)
		{
			// The assignment inside the return keeps the editor's result in DialogResult as well
			// as returning it.
			return DialogResult = Editors.ShowQuickView(text, language, owner, modeless);
		}

		public DialogResult ShowDiffEditor(DiffCriteria criteria, IWin32Window owner = null, bool modeless = false)
		{
			// Forwards to the overload taking an Action<DiffCriteria.DiffSet>, passing null so no
			// action is supplied.
			return ShowDiffEditor(criteria, null, owner, modeless);
		}

		public DialogResult ShowDiffEditor(string sourceText, string targetText, IWin32Window owner = null, bool modeless = false)
		{
			return ShowDiffEditor(sourceText, targetText, SyntaxLanguageLexier.Default, owner, modeless);
		}

		public DialogResult ShowDiffEditor(string sourceText, string targetText, SyntaxLanguageLexier language, IWin32Window owner = null, bool modeless = false)
		{
			// The two texts and the language are packed into one DiffCriteria before the editor
			// opens.
			return ShowDiffEditor(new DiffCriteria(sourceText, targetText, language), owner, modeless);
		}

		public DialogResult ShowDiffEditor(DiffCriteria criteria, Action<DiffCriteria.DiffSet> action, IWin32Window owner = null, bool modeless = false)
		{
			return DialogResult = Editors.ShowDiffEditor(criteria, action, owner, modeless);
		}

		public DialogResult ShowRtfEditor(IWin32Window owner = null, bool modeless = false)
		{
			return ShowRtfEditor(null as string, EditorOption.None, owner, modeless);
		}

		public DialogResult ShowRtfEditor(EditorOption options, IWin32Window owner = null, bool modeless = false)
		{
			return ShowRtfEditor(null as string, options, owner, modeless);
		}

		public DialogResult ShowRtfEditor(string text, IWin32Window owner = null, bool modeless = false)
		{
			return ShowRtfEditor(text, EditorOption.None, owner, modeless);
		}

		public DialogResult ShowRtfEditor(string text, EditorOption options, IWin32Window owner = null, bool modeless = false)
		{
			// Like the other editor calls, the Editors manager does the work and its result is
			// stored in DialogResult.
			return DialogResult = Editors.ShowRtfEditor(text, options, owner, modeless);
		}

		public DiffCriteria SelDiffCriteria
		{
			// Neither selection property keeps state in this class; both read from and write to
			// the Editors manager, the setter going through its IEditorTools interface.
			get { return Editors.SelDiffCriteria; }
			protected internal set { ((IEditorTools)Editors).SelDiffCriteria = value; }
		}

		public string SelRtfText
		{
			get { return Editors.SelRtfText; }
			protected internal set { ((IEditorTools)Editors).SelRtfText = value; }
		}

		/// <summary>
		/// Modal only; the form is disposed as soon as the dialog closes, and its result is both
		/// stored and returned.
		/// </summary>
		public DialogResult ShowProperties(object obj, IWin32Window owner = null)
		{
			WaitCursor.Show();

			if (owner == null)
				owner = Form.ActiveForm;

			using (frmProperties form = new frmProperties(this, obj))
			{
				return DialogResult = form.ShowDialog(owner);
			}
		}

		public DialogResult ShowAddProperties(IWin32Window owner = null)
		{
			// Starts from a new, empty PropertyItems with no origin and editing allowed.
			return ShowEditProperties(new PropertyItems(), owner);
		}

		public DialogResult ShowAddProperties(OriginKind origin, IWin32Window owner = null)
		{
			return ShowEditProperties(new PropertyItems(), origin, owner);
		}

		public DialogResult ShowEditProperties(PropertyItems properties, IWin32Window owner = null)
		{
			return ShowEditProperties(properties, OriginKind.None, owner);
		}

		public DialogResult ShowEditProperties(PropertyItems properties, bool readOnly, IWin32Window owner = null)
		{
			return ShowEditProperties(properties, OriginKind.None, readOnly, owner);
		}

		public DialogResult ShowEditProperties(PropertyItems properties, OriginKind origin, IWin32Window owner = null)
		{
			return ShowEditProperties(properties, origin, false, owner);
		}

		/// <summary>
		/// All property editing overloads end here, defaulting to OriginKind.None and readOnly
		/// false.
		/// </summary>
		public DialogResult ShowEditProperties(PropertyItems properties, OriginKind origin, bool readOnly, IWin32Window owner = null)
		{
			WaitCursor.Show();

			// Cleared before the dialog opens, so SelProperties reads null after this call unless
			// it is set while the dialog runs.
			_SelProperties = null;

			if (owner == null)
				owner = Form.ActiveForm;

			using (frmPropertyItems form = new frmPropertyItems(this, properties, origin, readOnly))
			{
				return DialogResult = form.ShowDialog(owner);
			}
		}

		public PropertyItems SelProperties
		{
			get { return _SelProperties; }
			protected internal set { _SelProperties = value; }
		}

		/// <summary>
		/// Handlers are added in pairs: a format handler for a transform format, then a handler for
		/// the import or export itself, most of them given this manager. The block guarded by
		/// AppInfo.IsGdm adds further pairs only when that flag is false.
		/// </summary>
		internal void InitializeTransformHandlers()
		{
			ReportHandler.AddHandler(new CalendarTypeReportHandler());

			ReportHandler.AddHandler(new UnitReportHandler());

			ImportExportFormatHandler.AddHandler(new RuleImportExportFormatHandler(this));

			ImportExportHandler.AddHandler(new RuleImportExportHandler(this));

			ImportExportFormatHandler.AddHandler(new ScriptImportExportFormatHandler(this));

			ImportExportHandler.AddHandler(new ScriptImportExportHandler(this));

			ImportExportFormatHandler.AddHandler(new CurveImportExportFormatHandler(this));

			ImportExportHandler.AddHandler(new CurveImportExportHandler(this));

			ImportExportFormatHandler.AddHandler(new ShapeImportExportFormatHandler(this));

			ImportExportHandler.AddHandler(new ShapeImportExportHandler(this));

			ImportExportFormatHandler.AddHandler(new CurveGroupImportExportFormatHandler(this));

			ImportExportHandler.AddHandler(new CurveGroupImportExportHandler(this));

			if (!AppInfo.IsGdm)
			{
				// This format is built inline from resource string 113 and icon 1100 rather than
				// from a handler class; UninitializeTransformHandlers removes it under
				// TransformFormat.GDMXGD21.
				ImportExportFormatHandler.AddHandler(
					ImportExportFormatHandler.NewHandler(TransformFormat.GDMXGD21, "Meta Types", ResModule.LoadResString(113), GlobalResources.LoadGlbResIcon(1100), 1100));

				ImportExportHandler.AddHandler(new CalendarTypeImportExportHandler(this));

				ImportExportHandler.AddHandler(new UnitImportExportHandler(this));

				ImportExportFormatHandler.AddHandler(new GdmRuleImportExportFormatHandler(this));

				ImportExportHandler.AddHandler(new GdmRuleImportExportHandler());

				ImportExportFormatHandler.AddHandler(new GdmCurveImportExportFormatHandler(this));

				ImportExportHandler.AddHandler(new GdmCurveImportExportHandler());

				ImportExportFormatHandler.AddHandler(new GdmModelsImportExportFormatHandler(this));

				ImportExportHandler.AddHandler(new GdmModelImportExportHandler());
			}
		}

		/// <summary>
		/// Handlers are removed by their type and formats by TransformFormat value, so each removal
		/// must name the type or format that was registered. The AppInfo.IsGdm test matches the one
		/// used when adding, so the same set is removed.
		/// </summary>
		internal void UninitializeTransformHandlers()
		{
			ImportExportHandler.RemoveHandler(typeof(ShapeImportExportHandler));
			ImportExportFormatHandler.RemoveHandler(TransformFormat.GDMXGD46);

			ImportExportHandler.RemoveHandler(typeof(CurveImportExportHandler));
			ImportExportFormatHandler.RemoveHandler(TransformFormat.GDMXGD26A);

			ImportExportHandler.RemoveHandler(typeof(ScriptImportExportHandler));
			ImportExportFormatHandler.RemoveHandler(TransformFormat.GDMXGD45);

			ImportExportHandler.RemoveHandler(typeof(RuleImportExportHandler));
			ImportExportFormatHandler.RemoveHandler(TransformFormat.GDMXGD27A);

			ImportExportHandler.RemoveHandler(typeof(CurveGroupImportExportHandler));
			ImportExportFormatHandler.RemoveHandler(TransformFormat.GDMXGD50);

			ReportHandler.RemoveHandler(typeof(UnitReportHandler));
			ReportHandler.RemoveHandler(typeof(CalendarTypeReportHandler));

			if (!AppInfo.IsGdm)
			{
				ImportExportHandler.RemoveHandler(typeof(GdmModelImportExportHandler));
				ImportExportFormatHandler.RemoveHandler(TransformFormat.GDMXGD34);

				ImportExportHandler.RemoveHandler(typeof(GdmCurveImportExportHandler));
				ImportExportFormatHandler.RemoveHandler(TransformFormat.GDMXGD26);

				ImportExportHandler.RemoveHandler(typeof(GdmRuleImportExportHandler));
				ImportExportFormatHandler.RemoveHandler(TransformFormat.GDMXGD27);

				// The calendar type handler has no format removal of its own; GDMXGD21 is removed
				// after the unit handler.
				ImportExportHandler.RemoveHandler(typeof(CalendarTypeImportExportHandler));

				ImportExportHandler.RemoveHandler(typeof(UnitImportExportHandler));
				ImportExportFormatHandler.RemoveHandler(TransformFormat.GDMXGD21);
			}
		}

		/// <summary>
		/// Declared with new, so it hides the base Reset and runs only when called through a
		/// GcbManager-typed reference. It clears every selection field listed here before resetting
		/// base state.
		/// </summary>
		public new void Reset()
		{
			_SelProperties = null;

			_SelProduct = null;
			_SelProducts = null;
			_SelCriteria = null;

			_SelFinaliserProfile = null;

			_SelUnit = null;

			_SelCurveGroup = null;

			_SelCalendarType = null;
			_SelCalType = null;

			_SelTestCase = null;

			_SelConversionUri = null;

			_SelShapeDefinition = null;
			_SelShapeDefinitions = null;

			_SelCurveDefinition = null;
			_SelCurveDefinitions = null;

			_SelRulePackage = null;

			_SelFunction = null;
			_SelFunctions = null;

			_SelImport = null;
			_SelImports = null;

			_SelRule = null;
			_SelRules = null;

			_SelScript = null;

			// Each product list is emptied in place rather than removed, so the keys of
			// _ProductLists stay.
			_ProductLists.ForEach(kv => { kv.Value.Clear(); });

			// Base state is reset last, after this class's selections.
			base.Reset();
		}

		protected internal IdeAppExt IdeApp { get { return _IdeApp; } }

		/// <summary>
		/// Interface members here are explicit implementations returning the matching protected
		/// internal property, so outside callers reach them only through the interface.
		/// </summary>
		GcbManager IAppExt.Manager { get { return this; } }

		IManagedActions IAppExt.ManagedAPI { get { return this; } }

		bool IAppExt.Connected { get { return Connected; } }

		/// <summary>
		/// Read from _IdeApp on every access, with nothing cached here; if _IdeApp is null this and
		/// the other forwarding properties throw NullReferenceException.
		/// </summary>
		protected internal bool Connected { get { return _IdeApp.Connected; } }

		/// <summary>
		/// IApp.Dialogs and IAppExt.Dialogs return the same DialogsManager, typed as CommonDialogs
		/// through IApp.
		/// </summary>
		CommonDialogs IApp.Dialogs { get { return Dialogs; } }

		DialogsManager IAppExt.Dialogs { get { return Dialogs; } }

		protected internal DialogsManager Dialogs { get { return _IdeApp.Dialogs; } }

		SecurityManager IAppExt.Security { get { return Security; } }

		protected internal SecurityManager Security { get { return _IdeApp.Security; } }

		TransformManager IAppExt.Transforms { get { return Transforms; } }

		protected internal TransformManager Transforms { get { return _IdeApp.Transforms; } }

		GdmBaseActions IGdmBaseAPI.API { get { return API; } }

		protected internal GdmBaseActions API { get { return _IdeApp.API; } }

		GcbActions IGcbAPI.API { get { return GcbAPI; } }

		protected internal GcbActions GcbAPI { get { return _IdeApp.GcbAPI; } }

		ReadOnlyPropertyItems IGdmBaseAPI.ServerInfo { get { return ServerInfo; } }

		protected internal ReadOnlyPropertyItems ServerInfo { get { return _IdeApp.ServerInfo; } }

		LicenseControl IGdmBaseAPI.LicenseControl { get { return LicenseControl; } }

		protected internal LicenseControl LicenseControl { get { return _IdeApp.LicenseControl; } }

		PolicyControl IGdmBaseAPI.PolicyControl { get { return PolicyControl; } }

		protected internal PolicyControl PolicyControl { get { return _IdeApp.PolicyControl; } }

		FeatureControl IGdmBaseAPI.FeatureControl { get { return FeatureControl; } }

		protected internal FeatureControl FeatureControl { get { return _IdeApp.FeatureControl; } }

		ServerUri IGdmBaseAPI.ServerUri { get { return ServerUri; } }

		protected internal ServerUri ServerUri { get { return _IdeApp.ServerUri; } }

		System.Version IGdmBaseAPI.VersionInfo { get { return VersionInfo; } }

		protected internal System.Version VersionInfo { get { return _IdeApp.VersionInfo; } }

		protected internal DateTime BuildDate { get { return _IdeApp.BuildDate; } }

		protected internal string BuildVersion { get { return _IdeApp.BuildVersion; } }

		/// <summary>
		/// Editors comes from this class's own _Editors field rather than from _IdeApp.
		/// </summary>
		protected EditorsManager Editors { get { return _Editors; } }

		/// <summary>
		/// Redeclared with new so the setter is protected internal; the value itself lives in
		/// base.DialogResult, which the Show methods write.
		/// </summary>
		public new DialogResult DialogResult
		{
			get { return base.DialogResult; }
			protected internal set { base.DialogResult = value; }
		}

		/// <summary>
		/// Both stores and their Has flags forward to _IdeApp, so they reflect its current state at
		/// each read.
		/// </summary>
		StoreBase IStoreBase.AppStore { get { return AppStore; } }

		protected internal StoreBase AppStore { get { return _IdeApp.AppStore; } }

		StoreBase IStoreBase.ServerStore { get { return ServerStore; } }

		protected internal StoreBase ServerStore { get { return _IdeApp.ServerStore; } }

		bool IStoreBase.HasAppStore { get { return HasAppStore; } }

		protected internal bool HasAppStore { get { return _IdeApp.HasAppStore; } }

		bool IStoreBase.HasServerStore { get { return HasServerStore; } }

		protected internal bool HasServerStore { get { return _IdeApp.HasServerStore; } }

		/// <summary>
		/// Loaded on first read from GcbAPI, sorted, then cached; assigning null through the setter
		/// makes the next read load again.
		/// </summary>
		public SimpleProperties CompanyProperties
		{
			get
			{
				if (_CompanyProperties != null)
					return _CompanyProperties;

				// The wait cursor is disposed when loading ends, even if GetCompanyProperties
				// throws, in which case the field stays null and the next read tries again.
				using (new WaitCursor())
				{
					_CompanyProperties = GcbAPI.GetCompanyProperties();
					_CompanyProperties.Sort();
				}

				return _CompanyProperties;
			}
			protected internal set { _CompanyProperties = value; }
		}
	}
}
