namespace ObteTo.Gdm.Extensibility
{
	using System;
    using ObteTo.Gdm;
	using ObteTo.Gdm.Core;
	using System.ComponentModel;

	public partial class ScriptEditor
	{
		/// <summary>
		/// Loads or replaces source code content in the specified source project.
		/// </summary>
		/// <param name="key">
		/// A <see cref="String">string</see> specifying the key identifying the source project.
		/// </param>
		/// <param name="code">
		/// A <see cref="String">string</see> specifying the content of the source code.
		/// </param>
		/// <returns>A <see cref="String">string</see> value returned by the editor context.
		/// </returns>
        public string LoadSourceProjectContent(string key, string code)
		{
			// The code is loaded for the language currently shown, so switching language first
			// changes how later loads are parsed.
			return ScriptEditorContext.LoadSourceProjectContent(this._Context.ProjectResolver, this._Language, key, code);
		}

		/// <summary>
		/// Clears the contents of the specified source project.
		/// </summary>
		/// <param name="key">
		/// A <see cref="String">string</see> specifying the key identifying the source project.
		/// </param>
		public void ClearSourceProjectContent(string key)
		{
			// Clears only the project under the given key; the "Current" key used for the editor
			// text is refilled on the next interface update.
			ScriptEditorContext.ClearSourceProjectContent(this._Context.ProjectResolver, key);
		}

		/// <summary>
		/// Gets whether updates of content can be made on the source project.
		/// </summary>
		public bool SupportsSourceProject
		{
			get { return true; }
		}

		/// <summary>
		/// Gets whether compilation can be performed.
		/// </summary>
		[Browsable(false)]
		public bool SupportsCompilation
		{
			get { return true; }
		}

		/// <summary>
		/// Gets whether syntax errors can be checked.
		/// </summary>
		[Browsable(false)]
		public virtual bool SupportsSyntaxChecks
		{
			get { return true; }
		}
	}
}
