/*
 * Carries a ribbon command's control, its id and, for buttons and split buttons, its caption to
 * handlers that can mark the event as handled.
 */
using ObroVik.MSO;

using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Extensibility {
  // =======================================================================
  public class OfficeCmdActionEventArgs
    : HandleableEventArgs {
    // ---------------------------------------------------------------------
    private readonly IRibbonControl _Control;
    private readonly string         _CmdId;
    private readonly string         _Caption;

    public IRibbonControl Control { get { return this._Control; } }
    public string         CmdId   { get { return this._CmdId; } }
    public string         Caption { get { return this._Caption; } }
    // ---------------------------------------------------------------------

    public OfficeCmdActionEventArgs(string cmdId) { this._CmdId = cmdId; }

    /// <summary>
    /// With a null control all three properties stay null.
    /// </summary>
    public OfficeCmdActionEventArgs(IRibbonControl control) {
      if (control == null)
        return;

      this._Control = control;
      this._CmdId   = this._Control.Id;

      // Only these two control types supply a caption; any other control leaves Caption null,
      // because _Caption is still unassigned at this point.
      this._Caption = control is OBDELIXRibbonButton          e ? e.Caption
                    : control is OBDELIXRibbonSplitButton     p ? p.Caption
                    : this._Caption;
    } // constructor
  } // class
}
