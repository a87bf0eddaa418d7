/*
 * Changes the casing of the selected text; the negative CasingType sentinels for sentence and
 * toggle case, cast into CharacterCasing, are caught before ordinary values reach
 * View.ChangeCharacterCasing.
 */
using System.Windows.Forms;

using ObteTo.Gdm;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Extensibility {

    public partial class TextEditor  {

        [System.ComponentModel.Browsable(false)]
        public bool CanChangeCase {
            get {
                return View.Selection.Length > 0 && !_Document.ReadOnly;
            }
        }

        public void ChangeCase(CharacterCasing casing)
        {
            if (casing == (CharacterCasing)CasingType.SentenceCase)
            {
                // Setting SelectedText replaces the selection, so the range is saved first and
                // selected again afterwards to keep the same span highlighted.
                var range = View.Selection.TextRange;
                View.SelectedText = View.SelectedText.ToSentenceCase();
                View.Selection.SelectRange(range);

                return;
            }

            if (casing == (CharacterCasing)CasingType.ToggleCase)
            {
                View.ToggleCharacterCasing();

                return;
            }

            View.ChangeCharacterCasing(casing);
        }

        public void ToggleCase()
        {
            View.ToggleCharacterCasing();
        }
    }
}
