/*
 * Switches the document's language between VB and C#, and treats any value other than VB as C#.
 */
namespace ObteTo.Gdm.Extensibility
{
	using System.Xml.Serialization;

	using ObteTo.Gdm;
	using ObteTo.Gdm.Core;

	using ActiproSoftware.SyntaxEditor;

    partial class ScriptEditor
    {
		public void InitializeLanguage(ScriptLanguage language)
		{
			// Clear goes through the Text setter, so changing language empties the document and
			// clears its undo history.
			this.Clear();
			this.Document.ResetLanguage();

			if (language==ScriptLanguage.VB)
			{
				this._Language = ScriptLanguage.VB;

				this._Document.Language = ScriptEditorContext.VBLanguage;
				this._Document.LanguageData = this._Context.ProjectResolver;
				// The folders are cleared before the new language's folder is added, so snippets
				// from the previous language do not remain.
				this._Context.ProjectResolver.CodeSnippetFolders.Clear();

				if (this._Context.HasVBSnippets)
				{
					this._Context.ProjectResolver.CodeSnippetFolders.Add(this._Context.VBSnippets);
				}
			}
			else
			{
				this._Language = ScriptLanguage.CSharp;

				this._Document.Language = ScriptEditorContext.CSharpLanguage;
				this._Document.LanguageData = this._Context.ProjectResolver;
                this._Context.ProjectResolver.CodeSnippetFolders.Clear();

				if (this._Context.HasCSharpSnippets)
				{
					this._Context.ProjectResolver.CodeSnippetFolders.Add(this._Context.CSharpSnippets);
				}
			}
		}
	}
}
