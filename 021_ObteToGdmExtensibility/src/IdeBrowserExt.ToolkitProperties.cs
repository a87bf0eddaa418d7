/*
 * Gives the browser's other partial parts protected shortcuts to the Toolkit's version, API
 * actions, security manager and types manager, and holds the view-mode field that their methods
 * check.
 */
using System;

namespace ObteTo.Gdm.Extensibility
{
  [CLSCompliant(false)]
  public partial class IdeBrowserExt : IdeBrowser, IAppExt
  {
    #region Fields (Private)

    private IdeViewMode _ViewMode;

    #endregion

    #region Properties (Public, Protected)

    protected Version VersionInfo { get { return Toolkit.CurrentVersion; } }
    protected API.GdmActions API { get { return Toolkit.GdmAPI; } }
    protected Security.SecurityManager Security { get { return Toolkit.Security; } }
    protected Types.TypesManager Types { get { return Toolkit.Types; } }

    #endregion
  }
}
