namespace ObteTo.Gdm.Extensibility
{
	using System.Linq;
	using System.ComponentModel;
	using System.Windows.Forms;
	using ObteTo.Gdm;
	using ObteTo.Gdm.Core;
	using ObteTo.Gdm.Controls;
	using ObteTo.Gdm.Dialogs;
	using XtremeCommandBars;
	using XtremeReportControl;

	using ActiproSoftware.Shared;
	using ActiproSoftware.WinUICore;
	using ActiproSoftware.Products;
	using ActiproSoftware.Products.Shared;
	using ActiproSoftware.SyntaxEditor;
	using ActiproSoftware.SyntaxEditor.Addons.DotNet;
	using ActiproSoftware.SyntaxEditor.Addons.Html;
	using ActiproSoftware.SyntaxEditor.Addons.Web;
	using ActiproSoftware.SyntaxEditor.Addons.Xml;

	public partial class ScriptEditor
	{
		/// <summary>
		/// Gets whether a snippet can be inserted in the editor.
		/// </summary>
		/// <value></value>
		[Browsable(false)]
		public bool CanInsertSnippet
		{
			// Snippet insertion is offered whenever the document can be edited, regardless of the
			// current language.
			get { return !this._Document.ReadOnly; }
		}

		/// <summary>
		/// When supported by a language, displays the "Insert Snippet" popup list,
		/// allowing the user to select the code snippet to insert.
		/// </summary>
		public void ShowInsertSnippet()
		{
			// The popup is shown with the document's current language, so a document with no
			// language set would fail here.
			this._Document.Language.ShowIntelliPromptInsertSnippetPopup(this.SyntaxEditor1, "Insert Snippet:", CodeSnippetTypes.Expansion);
		}

		/// <summary>
		/// Gets whether a complete word action can be executed in the editor.
		/// </summary>
		/// <value></value>
		[Browsable(false)]
		public bool CanCompleteWord
		{
			get { return !this._Document.ReadOnly; }
		}

		/// <summary>
		/// When supported by a language, finds the next occurrence of text in the document that begins with the same characters as the member being edited and inserts the matching text.
		/// </summary>
		/// <remarks>
		/// <format type="text/html">
		/// <p>
		/// The next occurrence is positioned after the caret offset and is found by searching forward and wrapping around if necessary.
		/// </p>
		/// <p>
		/// To mimic the behavior of this method through code, language services may override the <see cref="SyntaxLanguage.OnIntelliPromptCompleteWord">OnIntelliPromptCompleteWord</see> method and provide
		/// custom handling.
		/// </p>
		/// </format>
		/// </remarks>
		public void ShowCompleteWord()
		{
			// Calls the language directly with no read-only check; CanCompleteWord is not
			// consulted here.
			this._Document.Language.IntelliPromptCompleteWord(this.SyntaxEditor1);
		}

		/// <summary>
		/// Gets whether a quick info can be shown in the editor.
		/// </summary>
		/// <value></value>
		[Browsable(false)]
		public bool CanShowQuickInfo
		{
			get { return !this._Document.ReadOnly; }
		}

		/// <summary>
		/// When supported by a language, moves the caret to the specified position in the document and displays a quick info tooltip at that position.
		/// </summary>
		/// <remarks>
		/// <format type="text/html">
		/// <p>
		/// The quick info tooltip displays information about the current member, symbol or text at the specified location in the document.
		/// </p>
		/// <p>
		/// To mimic the behavior of this method through code, language services may override the <see cref="SyntaxLanguage.OnIntelliPromptQuickInfo">OnIntelliPromptQuickInfo</see> method and provide
		/// custom handling.
		/// </p>
		/// </format>
		/// </remarks>
		public void ShowQuickInfo()
		{
			// Quick info depends on the language and on the project resolver set as language data
			// in InitializeLanguage.
			this._Document.Language.ShowIntelliPromptQuickInfo(this.SyntaxEditor1);
		}

		/// <summary>
		/// Gets whether a tool tip can be shown in the editor.
		/// </summary>
		/// <value></value>
		[Browsable(false)]
		public bool CanShowParameterInfo
		{
			get { return !this._Document.ReadOnly; }
		}

		/// <summary>
		/// When supported by a language, moves the caret to the specified position in the document and displays a tooltip for methods and function calls that describes the number and types of parameters required.
		/// </summary>
		/// <remarks>
		/// <format type="text/html">
		/// <p>
		/// The tooltip displays information about the parameters required for the current method, function or first method in a chain of methods available at the specified
		/// location in the document.
		/// </p>
		/// <p>
		/// The tooltip displays multiple parameter sets whenever an overridden method or function is available; typically, only one parameter set is
		/// available for this list. Brackets contained in the tooltip represent optional parameters. Information about
		/// syntax errors may be displayed if present.
		/// </p>
		/// <p>
		/// Inside the tooltip, you can use the up and down arrow keys to scroll through the available parameter sets for the current method; also,
		/// you can use the Page Up, Page Down, Home, and End keys to navigate to the first or last available parameter set.
		/// </p>
		/// <p>
		/// When displaying a parameter tooltip at the current caret location, language services will initially solicit data from an
		/// external resolver. If the resolver is unable to provide data, the tooltip will not be shown.
		/// </p>
		/// <p>
		/// To mimic the behavior of this method through code, language services may override the <see cref="SyntaxLanguage.OnIntelliPromptParameterInfo">OnIntelliPromptParameterInfo</see> method and provide
		/// custom handling.
		/// </p>
		/// </format>
		/// </remarks>
		public void ShowParameterInfo()
		{
			// Parameter info likewise relies on the resolver set in InitializeLanguage for the
			// type data it shows.
			this._Document.Language.ShowIntelliPromptParameterInfo(this.SyntaxEditor1);
		}

		/// <summary>
		/// Gets whether a member list can be shown in the editor.
		/// </summary>
		/// <value></value>
		[Browsable(false)]
		public bool CanShowMemberList
		{
			get { return !this._Document.ReadOnly; }
		}

		/// <summary>
		/// When supported by a language, moves the caret to the specified position in the document and displays the filtered list of enumerable members commonly associated with the specified or current position in the source code.
		/// </summary>
		/// <remarks>
		/// <format type="text/html">
		/// <p>
		/// The member list displays all members appropriate for the current location in the document. Locations in the editor
		/// selected in this manner can include the following: C# preprocessor directiveson lines starting with '#',
		/// C# string property tagson lines starting with '///', member names from the current scopeon lines of code,
		/// accessible members in scope after each member accessor, methods of a variable that has a delegate type, methods in scope, members
		/// associated with an enum variable wherever a constant value is expected, members associated with a constant being compared in an expression,
		/// members associated with entities dynamically bound to the current location and members governed by language specific rules.
		/// </p>
		/// <p>
		/// Every member in the filtered list box that begins with the same characters as the member being edited is selected. As input
		/// characters change, the highlighted selection changes to continue to match characters as typed.
		/// </p>
		/// <p>
		/// Non-essential content is removed from view by construction of the list box containing the filtered list of members.
		/// </p>
		/// <p>
		/// To mimic the behavior of this method through code, language services may override the <see cref="SyntaxLanguage.OnIntelliPromptMemberList">OnIntelliPromptMemberList</see> method and provide
		/// custom handling.
		/// </p>
		/// </format>
		/// </remarks>
		public void ShowMemberList()
		{
			// The member list draws on the source project content, which the UserInterfaceUpdate
			// handler keeps refreshed.
			this._Document.Language.ShowIntelliPromptMemberList(this.SyntaxEditor1);
		}
	}
}
