using ObteTo.Gdm.UI;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using ObroVik.MSO;
using System;
using System.Windows.Forms;

namespace ObteTo.Gdm.Extensibility
{
	/// <summary>
	/// An integrated development environment for Excel add-ins. This class must be inherited by a host component (add-on).
	/// </summary>
	/// <remarks>
	/// A host component (add-on) simply provides variables that expose its integrated development environment
	/// as well as its ribbons and remote components. It must also register its data provider with <see
	/// cref="IdeEnvironment.DataProvider"/> and its recent files provider with <see
	/// cref="IdeEnvironment.RecentFiles"/>.<para> A host component (add-on) simplifies the development of
	/// Office-based components by reducing the number of repetitive tasks needed to be done in each component.
	/// For instance, it provides default "About" and "Services" dialogs for each component. </para>
	/// </remarks>
	public abstract class IdeExcel : IdeOffice, IExcel
	{
		/// <summary>
		/// Gets or sets the host that owns this <see cref="IdeExcel"/> component.
		/// </summary>
		/// <value>The host that owns this <see cref="IdeExcel"/> component.</value>
		/// <remarks>
		/// The host should be set by the component's constructor.
		/// </remarks>
		public override object HostApp
		{
			get => base.HostApp;
			protected internal set
			{
				base.HostApp = value;
				// Keeps ExcelApp and CommandBars in step with HostApp. A value that is not an
				// Excel _Application leaves both null rather than throwing.
				_ExcelApp = base.HostApp as _Application;
				CommandBars = _ExcelApp?.CommandBars;
			}
		}

		private _Application _ExcelApp;
		/// <summary>
		/// Gets an <see cref="Microsoft.Office.Interop.Excel._Application"/> object from where all Excel related tasks begin.
		/// </summary>
		public _Application ExcelApp => _ExcelApp;

		/// <summary>
		/// Sets the text to display in the status bar.
		/// </summary>
		/// <param name="text">Specifies the text.</param>
		public override void SetStatusText(string text)
		{
			// A null text becomes an empty string, which ClearStatusText also relies on to clear
			// the bar.
			_ExcelApp.StatusBar = text ?? String.Empty;
		}

		/// <summary>
		/// Whether or not there is an Excel host component (add-on).
		/// </summary>
		protected bool HasHost => base.Host is IdeExcel;
		/// <summary>
		/// Gets the host component (add-on).
		/// </summary>
		protected new IdeExcel Host => (IdeExcel)base.Host;

		/// <summary>
		/// This override runs from within the IdeOffice constructor, before any IdeExcel
		/// constructor body executes, so it must not depend on state set there.
		/// </summary>
		internal override void Initialize()
		{
			// base:
			base.Initialize();

			// integrated development environment:
			if (HasHost)
			{
				// The base Initialize copies the host's HostApp into the field directly, skipping
				// the HostApp setter above. ExcelApp is therefore copied from the host here, or it
				// would stay null.
				_ExcelApp = Host.ExcelApp;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="IdeExcel"/> class.
		/// </summary>
		/// <remarks>
		/// If there is no host component (add-on), manually provide instance variables after construction.
		/// </remarks>
		protected IdeExcel() : this(null)
		{
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="IdeExcel"/> class.
		/// </summary>
		/// <param name="host">Specifies the host component (add-on).</param>
		protected IdeExcel(IdeExcel host) : base(host)
		{
		}
	}
}
