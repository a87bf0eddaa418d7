/*
 * Reports syntax errors from the document's semantic parse data when that data is a compilation
 * unit, and reports none otherwise. HasSyntaxErrors and GetSyntaxErrors both check
 * HasCompilationUnit first, so a document that is not parsed, or not parsed as a compilation unit,
 * counts as error-free.
 */
namespace ObteTo.Gdm.Extensibility
{
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Xml.Serialization;
	using ObteTo.Gdm;
	using ObteTo.Gdm.Core;
	using ObteTo.Gdm.Dialogs;
	using XtremeCommandBars;
	using XtremeReportControl;

	using ActiproSoftware.SyntaxEditor;
	using ActiproSoftware.SyntaxEditor.Addons.DotNet;

	using ActiproSoftware.Shared;

	public partial class ScriptEditor
	{
		[Browsable(false)]
		public virtual bool HasCompilationUnit
		{
			get
			{
				return this._Document.SemanticParseData is ICompilationUnit;
			}
		}

		[Browsable(false)]
		public virtual ICompilationUnit CompilationUnit
		{
			get { return this._Document.SemanticParseData as ICompilationUnit; }
		}

		public virtual bool HasSyntaxErrors()
		{
			if (!this.HasCompilationUnit) return false;

			var syntaxErrors = this.CompilationUnit.SyntaxErrors;

			return syntaxErrors!=null && syntaxErrors.Count > 0;
		}

		public virtual List<KeyValuePair<Point, string>> GetSyntaxErrors()
		{
			var result = new List<KeyValuePair<Point, string>>(100);

			if (!this.HasCompilationUnit) return result;

			var syntaxErrors = this.CompilationUnit.SyntaxErrors;

			if (syntaxErrors==null) return result;

			for (int n = 0; n < 100 && n < syntaxErrors.Count; ++n)
			{
				SyntaxError err = (SyntaxError)syntaxErrors[n];
				var z = this._Document.OffsetToPosition(err.TextRange.StartOffset);

				result.Add(new KeyValuePair<Point, string>(new Point(z.Character + 1, z.Line + 1), err.Message));
			};

			return result;
		}
	}
}
