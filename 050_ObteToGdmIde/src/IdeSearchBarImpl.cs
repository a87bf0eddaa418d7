/*
 * Sets up the IDE search bar: Initialize logs, hands the app to Options, then selects
 * SearchKind.All as the search list, while Uninitialize logs and defers to the base class.
 */
using ObteTo.Gdm.API;
using ObteTo.Gdm.Editors;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.UI;
using System.Windows.Forms;

namespace ObteTo.Gdm.Ide
{
  class IdeSearchBarImpl : IdeSearchBarExt
  {
    public void Initialize(IdeAppExt ideApp)
    {
      Logger.Add("Initializing Search Bar...");
      Options.Initialize(ideApp);

      // Search for all (except for designs):
      SetSearchForList(SearchKind.All);
    }

    public void Uninitialize()
    {
      Logger.Add("Uninitializing Search Bar...");
      base.Uninitialize();
    }

    /// <summary>
    /// Menus, panes and options go straight to the base class.
    /// </summary>
    public IdeSearchBarImpl(IdeMenusExt menus, IdePanesExt panes, SearchOptions options) : base(menus, panes, options)
    {
    }
  }
}
