/*
 * Explicit IEditor members for line commenting; CanComment is always false, so UpdateCommand
 * disables Comment and Uncomment, while both methods still forward to View.
 */
namespace ObteTo.Gdm.Extensibility {

    public partial class TextEditor  {

        bool IEditor.CanComment {
            get { return CanComment; }
        }

        [System.ComponentModel.Browsable(false)]
        private bool CanComment {
            get { return false; }
        }

        void IEditor.Comment()
        {
            View.CommentLines();
        }

        void IEditor.Uncomment()
        {
            View.UncommentLines();
        }
    }
}
