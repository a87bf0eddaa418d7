/*
 * Sets the document's syntax language either from a SyntaxLanguageLexier value, loaded through
 * EditorContext.LoadSyntaxLanguage, or from a ready SyntaxLanguage object, which takes precedence
 * and resets _Language to None.
 */
using System.ComponentModel;

using ActiproSoftware.SyntaxEditor;


namespace ObteTo.Gdm.Extensibility {

    public partial class TextEditor {

        public void SetLanguage(SyntaxLanguage customLanguage)
        {
            // Passing null here reloads the lexer currently held in _Language.
            SetLanguage(_Language, customLanguage);
        }

        public void SetLanguage(SyntaxLanguageLexier language)
        {
            SetLanguage(language, null);
        }

        void SetLanguage(SyntaxLanguageLexier language, SyntaxLanguage customLanguage)
        {
            if (customLanguage != null)
            {
                _Document.Language = customLanguage;

                this._Language  = SyntaxLanguageLexier.None;

                return;
            }

            _Document.Language = EditorContext.LoadSyntaxLanguage(language);
            this._Language = language;
        }

        /// <summary>
        /// Reads None while a custom language is active.
        /// </summary>
        [DefaultValue(SyntaxLanguageLexier.None)]
        public SyntaxLanguageLexier Language {
            get { return _Language; }
            set { SetLanguage(value, null); }
        }
    }
}
