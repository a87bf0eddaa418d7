/*
 * Forwards space-to-tab and tab-to-space conversion to View.
 */
namespace ObteTo.Gdm.Extensibility {

    public partial class TextEditor  {

        public void ConvertSpacesToTabs()
        {
            View.ConvertSpacesToTabs();
        }

        public void ConvertTabsToSpaces()
        {
            View.ConvertTabsToSpaces();
        }
    }
}
