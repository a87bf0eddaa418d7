using System.Windows.Forms;

using ObteTo.Gdm.Base;

using CAB = XtremeCommandBars;

namespace ObteTo.Gdm.Transforms
{
    /// <summary>
    /// Provides the abstract base class for all report handlers with user interface support.
    /// </summary>
    /// <remarks>If you need a UI implement the interface <see cref="IReportUI"/> and reference your report type within the interface member <see cref="IReportUI.ReportHandlerUI"/>. </remarks> 
    [System.CLSCompliant(false)]
    public abstract class ReportHandlerUI : ReportHandler
    {
        #region " Private Data "

        /// <summary>
        /// The <see cref="IReportUI"/> reference to use.
        /// </summary>
        private IReportUI _ReportUI;

        #endregion // Private Data

        #region " ReportHandlerUI Methods "

        /// <summary>
        /// Initializes a new 'ReportHandlerUI' instance.
        /// </summary>
        protected ReportHandlerUI()
        {
        }

        /// <summary>
        /// Gets the report task of the bound <see cref="IReportUI"/>, or a <b>null</b> reference if none is bound.
        /// </summary>
        protected ReportTask Task
        {
            // Null until InitializeUI binds a report UI, and again after UninitializeUI.
            get { return _ReportUI?.Task; }
        }

        /// <summary>
        /// Binds the specified <see cref="IReportUI"/> to the current reference.
        /// </summary>
        /// <param name="reportUI">The <see cref="IReportUI"/> reference to bind to.</param>
        internal void InitializeUI(IReportUI reportUI)
        {
            // Binding replaces any earlier UI without calling Uninitialize for it.
            _ReportUI = reportUI;
        }

        /// <summary>
        /// Releases the current <see cref="IReportUI"/> reference.
        /// </summary>
        internal void UninitializeUI()
        {
            // Uninitialize runs while the UI is still bound, so overrides can still reach Task and
            // the Set methods.
            Uninitialize();
            _ReportUI = null;
        }

        /// <summary>
        /// Sets the report text of the bound <see cref="IReportUI"/>.
        /// </summary>
        /// <param name="text">The text to set.</param>
        protected void SetReportText(string text)
        {
            // Report, result and status text, ShowReport and CloseReport all do nothing while no
            // UI is bound.
            _ReportUI?.SetReportText(text);
        }

        /// <summary>
        /// Sets the result text of the bound <see cref="IReportUI"/>.
        /// </summary>
        /// <param name="text">The text to set.</param>
        protected void SetResultText(string text)
        {
            _ReportUI?.SetResultText(text);
        }

        /// <summary>
        /// Sets the status text of the bound <see cref="IReportUI"/>.
        /// </summary>
        /// <param name="text">The text to set.</param>
        protected void SetStatusText(string text)
        {
            _ReportUI?.SetStatusText(text);
        }

        /// <summary>
        /// Shows the report in the bound <see cref="IReportUI"/>.
        /// </summary>
        protected void ShowReport()
        {
            _ReportUI?.ShowReport();
        }

        /// <summary>
        /// Closes the report in the bound <see cref="IReportUI"/>.
        /// </summary>
        protected void CloseReport()
        {
            _ReportUI?.CloseReport();
        }

        /// <summary>
        /// Initializes the specified <see cref="Control"/> items added to the parent control.
        /// </summary>
        /// <param name="controls">Collection of child controls.</param>
        /// <seealso cref="InitializeActions"/> 
        /// <seealso cref="InitializeRibbonBar"/> 
        /// <seealso cref="InitializeShortcuts"/> 
        /// <seealso cref="InitializeToolBar"/> 
        protected internal virtual void InitializeControls(Control.ControlCollection controls)
        {
        }

        /// <summary>
        /// Initializes the specified <see cref="CAB.CommandBarActions"/> with user supplied actions for application specific commands.
        /// </summary>
        /// <param name="control">CommandBarActions with the action collection initalized for the bound commandbars.</param>
        /// <seealso cref="InitializeControls"/> 
        /// <seealso cref="InitializeRibbonBar"/> 
        /// <seealso cref="InitializeShortcuts"/> 
        /// <seealso cref="InitializeToolBar"/> 
        protected internal virtual void InitializeActions(CAB.CommandBarActions control)
        {
        }

        /// <summary>
        /// Initializes the <see cref="CAB.RibbonTab"/> user interface object, bound to an existing command bar.
        /// </summary>
        /// <param name="control">A reference to the initialized <see cref="CAB.RibbonTab"/> object.</param>
        /// <seealso cref="InitializeControls"/> 
        /// <seealso cref="InitializeActions"/> 
        /// <seealso cref="InitializeShortcuts"/> 
        /// <seealso cref="InitializeToolBar"/> 
        protected internal virtual void InitializeRibbonBar(CAB.RibbonTab control)
        {
        }

        /// <summary>
        /// Initializes the specified <see cref="CAB.CommandBar"/> user interface item added to the  <see cref="CAB.CommandBars"/> collection.
        /// </summary>
        /// <param name="control">The toolbar <see cref="CAB.CommandBar"/> used to craete a toolbar.</param>
        /// <seealso cref="InitializeControls"/> 
        /// <seealso cref="InitializeActions"/> 
        /// <seealso cref="InitializeRibbonBar"/> 
        /// <seealso cref="InitializeShortcuts"/> 
        protected internal virtual void InitializeToolBar(CAB.CommandBar control)
        {
        }

        /// <summary>
        /// Initializes the specified <see cref="CAB.KeyBindings"/> with user suppiled key bindings used for application specific commands.
        /// </summary>
        /// <param name="control">KeyBindings collection initialized for the application.</param>
        /// <seealso cref="InitializeControls"/> 
        /// <seealso cref="InitializeRibbonBar"/> 
        /// <seealso cref="InitializeToolBar"/> 
        /// <seealso cref="InitializeActions"/> 
        protected internal virtual void InitializeShortcuts(CAB.KeyBindings control)
        {
        }

        /// <summary>
        /// Called to initialize the report task.
        /// </summary>
        /// <param name="task">The <see cref="ReportTask"/> instance being initialized.</param>
        /// <seealso cref="InitializeReport(ReportTask)"/> 
        protected internal virtual void InitializeTask(ReportTask task)
        {
        }

        /// <summary>
        /// Called to initialize the report task.
        /// </summary>
        /// <param name="task">The <see cref="ReportTask"/> instance being initialized after performing transformation.</param>
        /// <seealso cref="InitializeTask(ReportTask)"/> 
        protected internal virtual void InitializeReport(ReportTask task)
        {
        }

        /// <summary>
        /// Called when the report handler is being released.
        /// </summary>
        protected virtual void Uninitialize()
        {
        }

        /// <summary>
        /// Called when default execution of the <see cref="CAB.CommandBarControl"/> is specified and passed as an parameter.
        /// </summary>
        /// <param name="control">The <see cref="CAB.CommandBarControl"/> being updated.</param>
        protected internal virtual void CmdExecute(CAB.CommandBarControl control)
        {
        }

        /// <summary>
        /// Called when default update of the <see cref="CAB.CommandBarControl"/> is specified and passed as an parameter.
        /// </summary>
        /// <param name="control">The <see cref="CAB.CommandBarControl"/> being updated.</param>
        protected internal virtual void CmdUpdate(CAB.CommandBarControl control)
        {
        }

        /// <summary>
        /// Called when default notify of the <see cref="CAB.CommandBarControl"/> is specified and passed as an parameter.
        /// </summary>
        /// <param name="control">The <see cref="CAB.CommandBarControl"/> being updated.</param>
        /// <param name="code">The type of notification. </param>
        protected internal virtual void CmdNotify(CAB.CommandBarControl control, XtremeCommandBars.XTPControlNotify code)
        {
        }

        /// <summary>
        /// Called when selection of the <see cref="CAB.CommandBarControl"/> is specified and passed as an parameter.
        /// </summary>
        /// <param name="control">The <see cref="CAB.CommandBarControl"/> being updated.</param>
        protected internal virtual void CmdSelected(CAB.CommandBarControl control)
        {
        }

        /// <summary>
        /// Called when the task is being aborted.
        /// </summary>
        protected internal virtual void Abort()
        {
        }

        #endregion // ReportHandlerUI Methods
    }
}
