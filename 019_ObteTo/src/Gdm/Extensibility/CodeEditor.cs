/*
 * Wraps an ActiproSoftware SyntaxEditor in a WinForms user control and adds IDE behaviour around
 * it: running and enabling commands, IntelliPrompt lists, hover tips, read-only regions, and text
 * import and export. Commands go first to CmdExecute or CmdUpdate subscribers, and the editor's
 * own actions run only if no subscriber sets Handled. Typed characters, language triggers and
 * auto-replaces fill one shared member list from the CodeEditorContext and from variables read out
 * of the document. The list is shown only when it is non-empty. The constructor caches the inner
 * editor's parts, and Initialize must then be called with an IdeApp before the context menu and
 * the public change events work.
 */
using ActiproSoftware.ComponentModel;
using ActiproSoftware.SyntaxEditor;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ObteTo.Gdm.Extensibility
{
   /// <summary>
   /// Every public operation acts on the one document owned by SyntaxEditor1. View and Selection
   /// follow whichever split pane is selected, so caret-based and selection-based calls act on the
   /// active pane. The explicit IEditor members expose the protected Caret, Selection, View,
   /// Document, SyntaxEditor and UndoRedo accessors to callers that hold only the interface.
   /// </summary>
   public class CodeEditor : UserControl, IEditor, IApp, ISyntaxValidator, ICmdHandler
   {
      #region IStandardSourceCodeEditor Members

      /// <summary>
      /// Routes through AddUris so that a single URI gets the same quoting and is placed at the
      /// selection in the same way.
      /// </summary>
      public virtual void AddUri( string uri )
      {
         AddUris( new string[] { uri } );
      }

      /// <summary>
      /// Builds one block of text from the URIs and types it over the current selection. Each URI
      /// is wrapped in double quotes (character code 34), and the URIs are separated by
      /// Environment.NewLine. For example, the inputs a and b become "a", a line break, then "b".
      /// An empty sequence produces an empty string, which is still assigned to SelectedText.
      /// </summary>
      public virtual void AddUris( IEnumerable<string> uris )
      {
         StringBuilder textUris = new StringBuilder( 1024 );
         // Counts the URIs already written, so that only the first one is appended without a
         // leading line break.
         Int32 textUriCount=0;
         foreach( string uri in uris )
         {
            if( textUriCount == 0 )
               textUris.Append( Strings.Chr(34) + uri + Strings.Chr(34) );
            else
               textUris.Append( Environment.NewLine + Strings.Chr(34) + uri + Strings.Chr(34) );
            textUriCount++;
         }
         // Assigning SelectedText puts the joined text in place of the current selection in the
         // active view.
         View.SelectedText = textUris.ToString();
      }

      /// <summary>
      /// The base implementation reports no errors. Subclasses that can check their language
      /// override this together with HasSyntaxErrors and SupportsSyntaxChecks.
      /// </summary>
      public virtual List<KeyValuePair<Point, string>> GetSyntaxErrors()
      {
         return new List<KeyValuePair<Point, string>>();
      }

      public virtual Boolean HasSyntaxErrors()
      {
         return false;
      }

      /// <summary>
      /// False here tells callers that GetSyntaxErrors and HasSyntaxErrors return only these empty
      /// defaults.
      /// </summary>
      public virtual Boolean SupportsSyntaxChecks
      {
         get 
         {
            return false;
         }
      }

      /// <summary>
      /// The methods that register and remove assemblies, functions, variables and types all
      /// forward to Context. OnShowFunctionList, GetVariableInfo and OnTokenMouseEnter read from
      /// Context, so a change appears the next time a list or hover tip is built.
      /// </summary>
      public void AddAssembly( string name, Assembly assembly )
      {
         Context.AddAssembly( name, assembly );
      }

      public void RemoveAssembly( string name )
      {
         Context.RemoveAssembly( name );
      }

      public void AddFunction( string name, IntelliPromptMemberListItem item )
      {
         Context.AddFunction( name, item );
      }

      public void RemoveFunction( string name )
      {
         Context.RemoveFunction( name );
      }

      public void AddVariable( string name, Type type )
      {
         Context.AddVariable( name, type );
      }

      /// <summary>
      /// Overload for a variable whose type is known only by its type name and assembly name.
      /// Resolving that type is left to Context.
      /// </summary>
      public void AddVariable( string name, string typeName, string assemblyName )
      {
         Context.AddVariable( name, typeName, assemblyName );
      }

      public void RemoveVariable( string name )
      {
         Context.RemoveVariable( name );
      }

      public void AddType( string name, Type type )
      {
         Context.AddType( name, type );
      }

      public void RemoveType( string name )
      {
         Context.RemoveType( name );
      }

      /// <summary>
      /// Registers an auto-replace entry in both Context and the editor. A name already present in
      /// Context.QuickReplaces is ignored, so the first definition wins and a second call cannot
      /// change its find or replace text. To redefine an entry, remove it first. The entry added to
      /// the editor is the one fetched back from Context, so both collections hold the same object.
      /// </summary>
      public void AddAutoReplace( string name, string findText, string replaceText )
      {
         if( Context.QuickReplaces.ContainsKey( name ) )
            return;
         Context.AddAutoReplace( name, findText, replaceText );
         SyntaxEditor1.AutoReplace.Add( Context.QuickReplaces[name] );
      }

      /// <summary>
      /// Unknown names are ignored, so removing a name twice does nothing the second time.
      /// </summary>
      public void RemoveAutoReplace( string name )
      {
         if( !Context.QuickReplaces.ContainsKey( name ) )
            return;
         // The entry must be fetched before Context.RemoveAutoReplace runs, because the name
         // lookup would fail afterwards. That same object is then removed from the editor's
         // AutoReplace collection.
         AutoReplaceEntry entry = Context.QuickReplaces[name];
         Context.RemoveAutoReplace( name );
         SyntaxEditor1.AutoReplace.Remove( entry );
      }

      /// <summary>
      /// Clears both sides together so that Context and the editor's AutoReplace list stay in step.
      /// Clearing only one side would leave entries that AddAutoReplace and RemoveAutoReplace could
      /// no longer match by name.
      /// </summary>
      public void ClearAutoReplaces()
      {
         Context.ClearAutoReplaces();
         SyntaxEditor1.AutoReplace.Clear();
      }

      /// <summary>
      /// Unlike the auto-replace methods, the clear methods for types, variables and functions
      /// touch only Context, because the editor holds no copy of those lists.
      /// </summary>
      public void ClearTypes()
      {
         Context.ClearTypes();
      }

      public void ClearVariables()
      {
         Context.ClearVariables();
      }

      public void ClearFunctions()
      {
         Context.ClearFunctions();
      }

      /// <summary>
      /// Replaces the whole document content, from offset 0 to Document.Length, in one
      /// modification. Null or empty text is ignored, so this cannot empty the document; Clear or
      /// setting Text to null does that. Nothing happens while the document is read-only.
      /// </summary>
      public void ReplaceText( string text )
      {
         if( Document.ReadOnly )
            return;
         if( string.IsNullOrEmpty( text ) )
            return;
         Document.ReplaceText( DocumentModificationType.AutomaticEntirety, 0, Document.Length, text );
      }

      /// <summary>
      /// Inserts at the caret's offset rather than over the selection, so any selected text is not
      /// removed. Null text, empty text and a read-only document are all ignored.
      /// </summary>
      public void InsertText( string text )
      {
         if( Document.ReadOnly )
            return;
         if( string.IsNullOrEmpty( text ) )
            return;
         Document.InsertText( DocumentModificationType.Cut, Caret.Offset, text );
      }

      /// <summary>
      /// Guarded against read-only documents like the other insertion methods. The active view
      /// reads the file and inserts it.
      /// </summary>
      public void InsertFile( string filename )
      {
         if( Document.ReadOnly )
            return;
         View.InsertFile( filename );
      }

      /// <summary>
      /// The LoadFile overloads hand the file or stream straight to the document without consulting
      /// ReadOnly.
      /// </summary>
      public void LoadFile( string filename )
      {
         Document.LoadFile( filename );
      }

      public void LoadFile( string filename, Encoding encoding )
      {
         Document.LoadFile( filename, encoding );
      }

      public void LoadFile( Stream stream, Encoding encoding )
      {
         Document.LoadFile( stream, encoding );
      }

      /// <summary>
      /// The SaveFile and export overloads write the document as it is. The LineTerminator argument
      /// chooses the line ends that are written out.
      /// </summary>
      public void SaveFile( string filename, LineTerminator lineTerminator )
      {
         Document.SaveFile( filename, lineTerminator );
      }

      public void SaveFile( string filename, Encoding encoding, LineTerminator lineTerminator )
      {
         Document.SaveFile( filename, encoding, lineTerminator );
      }

      public void SaveFileAsHtml( string filename, HtmlExportType exportType, LineTerminator lineTerminator )
      {
         Document.SaveFileAsHtml( filename, exportType, lineTerminator );
      }

      public void SaveFileAsHtml( string filename, HtmlExportType exportType, LineTerminator lineTerminator, String title )
      {
         Document.SaveFileAsHtml( filename, exportType, lineTerminator, title);
      }

      /// <summary>
      /// RTF export takes its font from the inner SyntaxEditor control, so the output follows the
      /// font the editor uses. GetTextAsRtf does the same.
      /// </summary>
      public void SaveFileAsRtf( string filename, LineTerminator lineTerminator )
      {
         Document.SaveFileAsRtf( filename, SyntaxEditor.Font, lineTerminator );
      }

      /// <summary>
      /// Appends at the end of the document and is skipped when the document is read-only. Unlike
      /// ReplaceText and InsertText, it does not filter out null or empty text.
      /// </summary>
      public void AppendText( string text )
      {
         if( Document.ReadOnly )
            return;
         Document.AppendText( text );
      }

      /// <summary>
      /// GetText and its HTML and RTF variants return the document text untrimmed. The Text
      /// property, in contrast, returns the text with surrounding whitespace trimmed.
      /// </summary>
      public String GetText( LineTerminator lineTerminator )
      {
         return Document.GetText( lineTerminator );
      }

      public String GetTextAsHtml( HtmlExportType exportType, LineTerminator lineTerminator )
      {
         return Document.GetTextAsHtml( exportType, lineTerminator );
      }

      public String GetTextAsHtml( HtmlExportType exportType, LineTerminator lineTerminator, String title )
      {
         return Document.GetTextAsHtml( exportType, lineTerminator, title );
      }

      public String GetTextAsRtf( LineTerminator lineTerminator )
      {
         return Document.GetTextAsRtf( SyntaxEditor.Font, lineTerminator );
      }

      public TextStatistics GetTextStatistics()
      {
         return Document.GetTextStatistics();
      }

      /// <summary>
      /// Runs a command. CmdExecute subscribers see it first, and if any of them sets Handled the
      /// built-in action is skipped, which lets a host replace any command. Otherwise the switch
      /// maps each recognised IdeCmd to the matching editor method and marks the command handled.
      /// Ids that are not listed are left unhandled, so the caller can route them elsewhere.
      /// </summary>
      [CLSCompliant( false )]
      public void ExecCommand( IdeCmdExecuteEventArgs e )
      {
         RaiseCmdExecute( this, e );
         if( e.Handled )
            return;
         switch( e.CmdId )
         {
            case ( IdeCmd.Copy ):
               Copy();
               e.Handled = true;
               break;
            case ( IdeCmd.Paste ):
               Paste();
               e.Handled = true;
               break;
            case ( IdeCmd.Clear ):
               Delete();
               e.Handled = true;
               break;
            case ( IdeCmd.Cut ):
               Cut();
               e.Handled = true;
               break;
            case ( IdeCmd.Undo ):
               Undo();
               e.Handled = true;
               break;
            case ( IdeCmd.Redo ):
               Redo();
               e.Handled = true;
               break;
            case ( IdeCmd.Comment ):
               Comment();
               e.Handled = true;
               break;
            case ( IdeCmd.Uncomment ):
               Uncomment();
               e.Handled = true;
               break;
            case ( IdeCmd.FormatDocument ):
               FormatDocument();
               e.Handled = true;
               break;
            case ( IdeCmd.FormatSelection ):
               FormatSelection();
               e.Handled = true;
               break;
            case ( IdeCmd.SelectAll ):
               SelectAll();
               e.Handled = true;
               break;
            case ( IdeCmd.ListMembers ):
               ShowMemberList();
               e.Handled = true;
               break;
            case ( IdeCmd.ParameterInfo ):
               ShowParameterInfo();
               e.Handled = true;
               break;
            case ( IdeCmd.QuickInfo ):
               ShowQuickInfo();
               e.Handled = true;
               break;
            case ( IdeCmd.InsertSnippet ):
               ShowInsertSnippet();
               e.Handled = true;
               break;
            case ( IdeCmd.GoToLine ):
               GoToLine();
               e.Handled = true;
               break;
            case ( IdeCmd.Indent ):
               Indent();
               e.Handled = true;
               break;
            case ( IdeCmd.Unindent ):
               Unindent();
               e.Handled = true;
               break;
            // When run as a command, printing always shows the print dialog in its extended form.
            case ( IdeCmd.Print ):
               Print( true, true );
               e.Handled = true;
               break;
            case ( IdeCmd.PrintPreview ):
               PrintPreview();
               e.Handled = true;
               break;
            // Toggle case passes the CharacterCasing value from Enum<CharacterCasing>.Convert(-2).
            // ChangeCase compares against that same value to take its toggle branch.
            case ( IdeCmd.ToggleCase ):
               ChangeCase(
                  Enum<CharacterCasing>.Convert( -2 ) );
               e.Handled = true;
               break;
            case ( IdeCmd.Lowercase ):
               ChangeCase( CharacterCasing.Lower );
               e.Handled = true;
               break;
            case ( IdeCmd.Uppercase ):
               ChangeCase( CharacterCasing.Upper );
               e.Handled = true;
               break;
            case ( IdeCmd.TitleCase ):
               // Title case maps to CharacterCasing.Normal, which ChangeCase passes on to the
               // view's ChangeCharacterCasing.
               ChangeCase( CharacterCasing.Normal );
               e.Handled = true;
               break;
            // Sentence case passes the value from Convert(-1), which ChangeCase matches to take
            // its sentence-case branch.
            case ( IdeCmd.SentenceCase ):
               ChangeCase( 
                  Enum<CharacterCasing>.Convert( -1 ) );
               e.Handled = true;
               break;
            // Cancel sends Escape to the inner editor's window handle through GdmGlobals.SendKeys.
            // Unlike every other case, it leaves Handled unchanged.
            case ( IdeCmd.Cancel ):
               GdmGlobals.SendKeys( SyntaxEditor1.Handle, Keys.Escape );
               break;
         }
      }

      /// <summary>
      /// Wraps a menu command in IdeCmdExecuteEventArgs, so menu clicks follow the same routing as
      /// other commands, with subscribers first.
      /// </summary>
      [CLSCompliant( false )]
      public void ExecCommand( IdeMenuCmdEventArgs e )
      {
         ExecCommand( new IdeCmdExecuteEventArgs( e ) );
      }

      /// <summary>
      /// Wraps a task command in the same way, so task commands share ExecCommand's routing.
      /// </summary>
      [CLSCompliant( false )]
      public void ExecCommand( IdeTaskCmdEventArgs e )
      {
         ExecCommand( new IdeCmdExecuteEventArgs( e ) );
      }

      /// <summary>
      /// Decides whether a command is available. CmdUpdate subscribers answer first, and if one
      /// sets Handled the built-in state is skipped. For known ids, the switch sets Enabled from
      /// the matching Can property and marks the command handled; unknown ids are left untouched.
      /// OnMouseUp passes this method to IdeMenus.UpdateActions for its popup.
      /// </summary>
      [CLSCompliant( false )]
      public void UpdateCommand( IdeCmdUpdateEventArgs e )
      {
         RaiseCmdUpdate( this, e );
         if( e.Handled)
            return;
         switch( e.CmdId )
         {
            case ( IdeCmd.Copy ):
               e.Enabled = CanCopy;
               e.Handled = true;
               break;
            case ( IdeCmd.Paste ):
               e.Enabled = CanPaste;
               e.Handled = true;
               break;
            case ( IdeCmd.Cut ):
               e.Enabled = CanCut;
               e.Handled = true;
               break;
            case ( IdeCmd.Clear ):
               e.Enabled = CanDelete;
               e.Handled = true;
               break;
            case ( IdeCmd.Undo ):
               e.Enabled = CanUndo;
               e.Handled = true;
               break;
            case ( IdeCmd.Redo ):
               e.Enabled = CanRedo;
               e.Handled = true;
               break;
            // Comment and Uncomment share CanComment, so both need a non-empty selection and a
            // writable document.
            case ( IdeCmd.Comment ):
            case ( IdeCmd.Uncomment ):
               e.Enabled = CanComment;
               e.Handled = true;
               break;
            case ( IdeCmd.FormatDocument ):
               e.Enabled = CanFormatDocument;
               e.Handled = true;
               break;
            case ( IdeCmd.FormatSelection ):
               e.Enabled = CanFormatSelection;
               e.Handled = true;
               break;
            // Select All, Print and Print Preview are always enabled, even for an empty or
            // read-only document.
            case ( IdeCmd.SelectAll ):
            case ( IdeCmd.Print ):
            case ( IdeCmd.PrintPreview ):
               e.Enabled = true;
               e.Handled = true;
               break;
            case ( IdeCmd.ListMembers ):
               e.Enabled = CanShowMemberList;
               e.Handled = true;
               break;
            case ( IdeCmd.ParameterInfo ):
               e.Enabled = CanShowParameterInfo;
               e.Handled = true;
               break;
            case ( IdeCmd.QuickInfo ):
               e.Enabled = CanShowQuickInfo;
               e.Handled = true;
               break;
            case ( IdeCmd.InsertSnippet ):
               e.Enabled = CanInsertSnippet;
               e.Handled = true;
               break;
            case ( IdeCmd.GoToLine ):
               e.Enabled = CanGoToLine;
               e.Handled = true;
               break;
            // Indent and Unindent share one rule: a writable document and a selection start before
            // the end of the text.
            case ( IdeCmd.Indent ):
            case ( IdeCmd.Unindent ):
               e.Enabled = CanIndent && !ReadOnly;
               e.Handled = true;
               break;
            // Tabify and Untabify need a non-empty selection and a writable document.
            case ( IdeCmd.Tabify ):
            case ( IdeCmd.Untabify ):
               e.Enabled = CanTabify && !ReadOnly;
               e.Handled = true;
               break;
            // The raw id 2124 is grouped with the case-change commands and gets the same rule: a
            // writable document with a selection.
            case ( 2124 ):
            case ( IdeCmd.ToggleCase ):
            case ( IdeCmd.Lowercase ):
            case ( IdeCmd.SentenceCase ):
            case ( IdeCmd.TitleCase ):
            case ( IdeCmd.Uppercase ):
               e.Enabled = !ReadOnly && HasSelection;
               e.Handled = true;
               break;
            // Ids 2133 and 2134 are enabled only while the inner SyntaxEditor itself has focus.
            case ( 2133 ):
            case ( 2134 ):
               e.Enabled = Focused;
               e.Handled = true;
               break;
         }
      }

      /// <summary>
      /// Splits Text, the whitespace-trimmed content, around every match of the pattern. The
      /// Multiline option makes ^ and $ match at line starts and ends. The result holds the text
      /// between matches, plus any captured groups that Regex.Split includes. Any exception, such
      /// as one from an invalid pattern, is swallowed and yields an empty array.
      /// </summary>
      public virtual String[] GetReadOnlyRegions( String pattern )
      {
         try
         {
            return Regex.Split( Text, pattern, RegexOptions.Multiline );
         }
         catch
         {
         }
         return new String[] { };
      }

      /// <summary>
      /// Marks every match of the pattern as a read-only span in the span indicator layer keyed
      /// "Read-only". The layer is created on first use and emptied on later calls, so regions from
      /// an earlier pattern do not remain. An exception is swallowed, leaving the layer empty or
      /// holding only the spans added so far. SetText removes this layer, so regions must be
      /// enabled again after the text is replaced.
      /// </summary>
      public virtual void EnableReadOnlyRegions( String pattern )
      {
         SpanIndicatorLayer layer = Document.SpanIndicatorLayers["Read-only"];
         if( layer == null )
         {
            layer = new SpanIndicatorLayer( "Read-only", 0 );
            Document.SpanIndicatorLayers.Add( layer );
         }
         else
         {
            layer.Clear();
         }
         try
         {
            // Matching runs on text with single-character line ends, so match offsets line up with
            // document offsets.
            for( Match m = Regex.Match( Document.GetText( LineTerminator.Newline ), pattern, RegexOptions.Multiline ); m.Success; m = m.NextMatch() )
            {
               // Each match gets its own ReadOnlySpanIndicator, tinted with
               // ControlPaint.LightLight of the ControlLight system colour. The span covers
               // exactly m.Index to m.Index plus m.Length.
               layer.Add( new ReadOnlySpanIndicator( "readonly",
                  ControlPaint.LightLight( SystemColors.ControlLight ) ), m.Index, m.Length );
            }
         }
         catch
         {
         }
      }

      /// <summary>
      /// Removes the whole layer rather than clearing it, so the next EnableReadOnlyRegions call
      /// builds a fresh one. With no layer present, the call does nothing.
      /// </summary>
      public virtual void DisableReadOnlyRegions()
      {
         SpanIndicatorLayer layer = Document.SpanIndicatorLayers["Read-only"];
         if( layer != null )
            Document.SpanIndicatorLayers.Remove( layer );
      }

      #endregion

      #region IntelliPrompt

      /// <summary>
      /// Each Can property in this region returns true. They are virtual, so a derived editor can
      /// turn off single IntelliPrompt features, and UpdateCommand then reflects that.
      /// </summary>
      [Browsable( false )]
      public virtual Boolean CanInsertSnippet
      {
         get
         {
            return true;
         }
      }

      /// <summary>
      /// Opens the language's snippet popup for expansion snippets. It uses the language that
      /// Initialize assigned from Context.Language.
      /// </summary>
      public virtual void ShowInsertSnippet()
      {
         _Document.Language.ShowIntelliPromptInsertSnippetPopup( SyntaxEditor1, "Insert Snippet:", CodeSnippetTypes.Expansion );
      }

      [Browsable( false )]
      public virtual Boolean CanCompleteWord
      {
         get
         {
            return true;
         }
      }

      /// <summary>
      /// Word completion is left entirely to the document's language.
      /// </summary>
      public virtual void ShowCompleteWord()
      {
         _Document.Language.IntelliPromptCompleteWord( SyntaxEditor1 );
      }

      [Browsable( false )]
      public virtual Boolean CanShowQuickInfo
      {
         get
         {
            return true;
         }
      }

      /// <summary>
      /// Quick info and parameter info popups come from the document's language, not from this
      /// class's own hover logic in OnTokenMouseEnter.
      /// </summary>
      public virtual void ShowQuickInfo()
      {
         _Document.Language.ShowIntelliPromptQuickInfo( SyntaxEditor1 );
      }

      [Browsable( false )]
      public virtual Boolean CanShowParameterInfo
      {
         get
         {
            return true;
         }
      }

      public virtual void ShowParameterInfo()
      {
         _Document.Language.ShowIntelliPromptParameterInfo( SyntaxEditor1 );
      }

      [Browsable( false )]
      public virtual bool CanShowMemberList
      {
         get
         {
            return true;
         }
      }

      /// <summary>
      /// Fills and shows the member list for the caret position, choosing the list from the single
      /// character just before the caret. A dot gives the members of the expression before it, and
      /// a slash gives URI fragments. An opening bracket or comma gives the function list, and a
      /// double or single quote gives the quick URI list. Any other character, or a caret at offset
      /// 0, falls back to the function list. For example, with the caret after obj. the trigger is
      /// "." and the list holds the members of obj's resolved type.
      /// </summary>
      public virtual void ShowMemberList()
      {
         using( new WaitCursor() )
         {
            // Stream info at the caret supplies the token stream and range that every branch
            // needs; only the dot branch computes it again.
            EditorContext.StreamInfo streamInfo = GetStreamInfo();
            string trigger = null;

            //reset member list characters
            _MemberList.Clear();
            // Clearing the items and removing '.' from AllowedCharacters is repeated by each
            // OnShow method, so the list's contents depend only on the branch taken below.
            _MemberList.AllowedCharacters.Remove( '.' );

            // Offset 0 has no preceding character. The trigger then stays null and the function
            // list is used.
            if( _Caret.Offset > 0 )
            {
               trigger = _Document.GetSubstring( _Caret.Offset - 1, 1 );
            }

            if( trigger != null )
            {
               if( trigger.Equals( "." ) )
               {
                  //activate member list
                  streamInfo = CodeEditorContext.GetMemberStreamInfo( streamInfo.Stream, _Document, _Caret );
                  // GetMemberStreamInfo turns the dotted expression before the caret into a map
                  // string, which OnShowMemberList resolves to a type.
                  OnShowMemberList( streamInfo.Stream, streamInfo.Range, streamInfo.Map );
               }
               else if( trigger.Equals( "/" ) )
               {
                  //activate member list
                  OnShowUriFragments( streamInfo.Stream, streamInfo.Range,
                     _Document.GetSubstring( streamInfo.Range ),
                        _Document.GetSubstring( streamInfo.Range.StartOffset, _Caret.Offset - streamInfo.Range.StartOffset ) );
               }
               else if( trigger.Equals( "(" ) || trigger.Equals( "," ) )
               {
                  // Opening brackets and commas get the same top-level list as the fallback
                  // branch.
                  OnShowFunctionList( streamInfo.Stream, streamInfo.Range );
               }
               else if( trigger.Equals( "\"" ) || trigger.Equals( "'" ) )
               {
                  OnShowUriList( streamInfo.Stream, streamInfo.Range );
               }
               else
               {
                  OnShowFunctionList( streamInfo.Stream, streamInfo.Range );
               }
            }
            else
            {
               OnShowFunctionList( streamInfo.Stream, streamInfo.Range );
            }
         }
         // The list is shown after the wait cursor is disposed, and only when a branch added
         // items, so an empty lookup opens no popup.
         if( _MemberList.Count > 0 )
            _MemberList.Show();
      }

      /// <summary>
      /// Hook called from the member-list-closed handler after a selection has been committed and
      /// the caret adjusted. The stream and range describe the new caret position. It is empty
      /// here.
      /// </summary>
      protected virtual void OnMemberListItemSelected( TextStream stream, TextRange range, IntelliPromptMemberListItem item )
      {
      }

      /// <summary>
      /// Reacts to the language's named triggers. The trigger key chooses the list in the same way
      /// as ShowMemberList's trigger character. The quote triggers act only when the current token
      /// is the matching string-start token, and they first add the closing quote before listing
      /// URIs.
      /// </summary>
      protected virtual void OnTriggerActivated( TextStream stream, TextRange range, TriggerEventArgs e )
      {
         using( new WaitCursor() )
         {
            //activate member list
            if( e.Trigger.Key.Equals( "DotTrigger" ) )
            {
               //activate member list
               EditorContext.StreamInfo streamInfo = CodeEditorContext.GetMemberStreamInfo( stream, _Document, _Caret );
               OnShowMemberList( streamInfo.Stream, streamInfo.Range, streamInfo.Map );
            }
            else if( e.Trigger.Key.Equals( "UriTrigger" ) )
            {
               // A URI fragment list needs at least two characters before the caret; otherwise no
               // branch fills the list.
               if( _Caret.Offset > 1 )
               {
                  //activate member list
                  OnShowUriFragments( stream, range, _Document.GetSubstring( range ),
                     _Document.GetSubstring( range.StartOffset, _Caret.Offset - range.StartOffset ) );
               }
            }
            else if( e.Trigger.Key.Equals( "OpenBracketTrigger" ) )
            {
               OnShowFunctionList( stream, range );
            }
            else if( e.Trigger.Key.Equals( "OpenDoubleQuoteTrigger" ) && 
               stream.Token.Key.Equals( "DoubleQuoteStringStartToken" ) )
            {
               //wrap quotes
               View.SelectedText = '\"'.ToString();
               // After the closing quote is typed, the caret sits after it. Stepping back one
               // place puts the caret between the two quotes.
               _Caret.Offset--;
               OnShowUriList( stream, range );
            }
            else if( e.Trigger.Key.Equals( "OpenSingleQuoteTrigger" ) &&
               stream.Token.Key.Equals( "SingleQuoteStringStartToken" ) )
            {
               //wrap quotes
               View.SelectedText = '\''.ToString();
               // The same step back as for double quotes, so the caret lands inside the pair of
               // single quotes.
               _Caret.Offset--;
               OnShowUriList( stream, range );
            }
         }
         // As in ShowMemberList, the popup opens only when the list holds items after the chosen
         // branch has run.
         if( _MemberList.Count > 0 )
            _MemberList.Show();
      }

      /// <summary>
      /// Extra handling for two auto-replace entries, matched case-insensitively on their find
      /// text. Both cancel the key press and place a selection inside the replacement text at a
      /// fixed distance from e.Offset plus e.Length. All other entries pass through untouched.
      /// </summary>
      protected virtual void OnAutoReplace( AutoReplaceEventArgs e )
      {
         //set variable replacements
         if( e.AutoReplaceEntry.FindText.Equals( "set range", StringComparison.OrdinalIgnoreCase ) )
         {
            e.CancelKeyPress = true;
            //enable the View to find it's BufferOffset
            View.Selection.StartOffset = e.Offset + e.Length + 9; //replacement text
            // A one-character selection is made at that offset. SendKeys.Send then delivers "/" as
            // keyboard input to the focused control, where it replaces that selection.
            View.Selection.EndOffset = View.Selection.StartOffset + 1;
            SendKeys.Send( "/" );
         }
         else if( e.AutoReplaceEntry.FindText.Equals( "set missing", StringComparison.OrdinalIgnoreCase ) )
         {
            e.CancelKeyPress = true;
            //enable the View to find it's BufferOffset
            View.Selection.StartOffset = e.Offset + e.Length + 2; //replacement text
            // In this branch the selection spans three characters and no key is sent, so the span
            // is left selected.
            View.Selection.EndOffset = View.Selection.StartOffset + 3;              
         }
      }

      /// <summary>
      /// Opens lists in response to typed characters. Typing '=', or a space directly after '=',
      /// shows the function list. A space typed after the word set shows the quick set list. The
      /// space case reads offset minus 2 because the typed space already sits before the caret. For
      /// example, with "x =" plus a space the caret is at 4, and offset 2 holds '='.
      /// </summary>
      protected virtual void OnKeyTyped( KeyTypedEventArgs e )
      {
         if( e.KeyChar.Equals( '=' ) || 
            ( e.KeyChar.Equals( ' ' ) && _Caret.Offset > 1 && _Document.GetSubstring( _Caret.Offset - 2, 1 ).Equals( "=" )) )
         {
            using( new WaitCursor() )
            {
               EditorContext.StreamInfo streamInfo = GetStreamInfo();
               OnShowFunctionList( streamInfo.Stream, streamInfo.Range );
            }
            if( _MemberList.Count > 0 )
               _MemberList.Show();
         }
         else if( e.KeyChar.Equals( ' ' ) && _Caret.Offset > 3 && 
            Strings.Trim( _Document.GetWordText( _Caret.Offset - 2 ) ).Equals( "set", StringComparison.OrdinalIgnoreCase ) )
         {
            using( new WaitCursor() )
            {
               EditorContext.StreamInfo streamInfo = GetStreamInfo();
               OnShowSetList( streamInfo.Stream, streamInfo.Range );
            }
            if( _MemberList.Count > 0 )
               _MemberList.Show();
         }
      }

      /// <summary>
      /// OnTextChanged, OnSelectionChanged and OnTextUpdate are empty hooks. The matching
      /// SyntaxEditor handlers call them before the public events, and they run even before
      /// Initialize.
      /// </summary>
      protected virtual void OnTextChanged( DocumentModificationEventArgs e )
      {
      }

      protected virtual void OnSelectionChanged( EventArgs e )
      {
      }

      protected virtual void OnTextUpdate( EventArgs e )
      {
      }

      /// <summary>
      /// Shows a hover tip for the token under the mouse, reusing the parameter info popup, placed
      /// 10 pixels right of and below the hit point. Sources are tried in order: a Context function
      /// (its description), a Context variable (its type name), a variable declared in the document
      /// with a non-empty type name, and finally the description of the member the token belongs
      /// to. The first source that matches is used.
      /// </summary>
      protected virtual void OnTokenMouseEnter( EditorViewMouseEventArgs e )
      {
         // Clearing first means a tip never shows lines left over from the previous token, even
         // when no source matches.
         _ParameterInfo.Info.Clear();
         if( e.HitTestResult.Target != SyntaxEditorHitTestTarget.Token )
            return;
         // Stream info is taken at the hit-test offset rather than the caret, so the tip describes
         // the token under the mouse.
         EditorContext.StreamInfo streamInfo = GetStreamInfo( e.HitTestResult.Offset );
         Point point = e.HitTestResult.Point;
         String tokenText = streamInfo.Stream.TokenText;
         point.Offset( 10, 10 );

         // Each Has check runs before its key lookup.
         if( Context.HasFunctions && Context.Functions.Keys.Contains( tokenText ) )
         {
            IntelliPromptMemberListItem item = Context.Functions[tokenText];
            _ParameterInfo.Info.Add( item.Description );
            _ParameterInfo.Show( point );
         }
         else if( Context.HasVariables && Context.Variables.Keys.Contains( tokenText ) )
         {
            EditorContext.VariableInfo variableInfo = Context.Variables[tokenText];
            _ParameterInfo.Info.Add( variableInfo.TypeName );
            _ParameterInfo.Show( point );
         }
         else
         {
            //parse variables for type info
            EditorContext.VariableInfo variableInfo = GetVariables().Values.FirstOrDefault(
               p => p.Name.Equals( tokenText ) && !string.IsNullOrEmpty( p.TypeName ) );
            //compare
            if( string.CompareOrdinal( variableInfo.Name, tokenText ) == 0 )
            {
               // A document variable whose name matches the token by exact ordinal comparison
               // supplies its type name as the tip.
               _ParameterInfo.Info.Add( variableInfo.TypeName );
               _ParameterInfo.Show( point );
               return;
            }
            else
            {
               //find the member type info
               EditorContext.StreamInfo parentStreamInfo = CodeEditorContext.GetCursorStreamInfo( streamInfo.Stream, _Document, e.HitTestResult.Offset );
               //get the member description
               String description = GetMemberDescription( parentStreamInfo.Map );
               // Nothing is shown when the member lookup yields no description.
               if( description == null || description.Length <= 0 )
                  return;
               _ParameterInfo.Info.Add( description );
               _ParameterInfo.Show( point );
            }
         }
      }

      /// <summary>
      /// Fills the member list with the members of the type the map resolves to; a map that does
      /// not resolve leaves the list empty. For array types, the element type is used when the map
      /// is a single indexed name or any dotted chain. For example, items[]. becomes the part
      /// items[] and lists the element's members, while items. becomes items and lists the array's
      /// own members.
      /// </summary>
      protected virtual void OnShowMemberList( TextStream stream, TextRange range, String map )
      {
         //reset member list characters
         _MemberList.Clear();
         _MemberList.AllowedCharacters.Remove( '.');
         //resolve member type
         Type type = GetMemberType( map );
         if( type == null )
            return;
         //if it's an array
         if( type.IsArray )
         {
            // One trailing dot is removed before splitting, so items[]. yields the single part
            // items[].
            String[] mapParts = Strings.Split(
               map.EndsWith( ".", StringComparison.Ordinal ) ? map.Substring( 0, map.Length - 1 ) : map, ".", StringSplitOptions.None );
            // && binds tighter than ||, so this reads as: one part ending in [], or more than one
            // part.
            if( mapParts.Length == 1 && mapParts[0].EndsWith( "[]", StringComparison.Ordinal ) || mapParts.Length > 1  )
            {
               type = type.GetElementType();
            }
         }
         _MemberList.AddRange( CodeEditorContext.GetTypeMembers( type ).ToArray() );
      }

      /// <summary>
      /// Builds the top-level list in this order: Context types, Context variables, Context
      /// functions, then every variable read from the document. Each document variable is added as
      /// a new item with its type name and a fixed image index. Nothing here removes a name that
      /// appears in more than one source.
      /// </summary>
      protected virtual void OnShowFunctionList( TextStream stream, TextRange range )
      {
         //reset member list characters
         _MemberList.Clear();
         _MemberList.AllowedCharacters.Remove( '.' );
         _MemberList.AddRange( Context.GetTypes().ToArray() );
         _MemberList.AddRange( Context.GetVariables().ToArray() );
         _MemberList.AddRange( Context.Functions.Values.ToArray() );
         foreach( EditorContext.VariableInfo varInfo in GetVariables().Values )
         {
            _MemberList.Add( new IntelliPromptMemberListItem( varInfo.Name, 8,
               varInfo.TypeName ) );
         }
      }

      /// <summary>
      /// GetMemberType, GetMember and GetMemberDescription share one shape. Each drops a single
      /// trailing dot, splits on ".", and resolves the chain starting from GetVariableInfo of the
      /// first part. For a.b. the parts are a and b, and the root is looked up as a.
      /// </summary>
      protected virtual Type GetMemberType( String map )
      {
         String[] mapParts = Strings.Split(
            map.EndsWith( ".", StringComparison.Ordinal ) ? map.Substring( 0, map.Length - 1 ) : map, ".", StringSplitOptions.None );
         return CodeEditorContext.GetMemberType( mapParts, GetVariableInfo( mapParts[0] ) );
      }

      protected virtual MemberInfo GetMember( String map )
      {
         String[] mapParts = Strings.Split(
            map.EndsWith( ".", StringComparison.Ordinal ) ? map.Substring( 0, map.Length - 1 ) : map, ".", StringSplitOptions.None );
         return CodeEditorContext.GetMember( mapParts, GetVariableInfo( mapParts[0] ) );
      }

      /// <summary>
      /// Used by hover tips. A null or empty result makes OnTokenMouseEnter show nothing.
      /// </summary>
      protected virtual String GetMemberDescription( String map )
      {
         String[] mapParts = Strings.Split(
            map.EndsWith( ".", StringComparison.Ordinal ) ? map.Substring( 0, map.Length - 1 ) : map, ".", StringSplitOptions.None );
         return CodeEditorContext.GetMemberDescription( mapParts, GetVariableInfo( mapParts[0] ) );
      }

      /// <summary>
      /// Resolves a root name in priority order: a registered Context type, a Context variable, a
      /// variable declared in the document, and finally any type that Context.FindType can locate.
      /// A name that matches none of these still yields a VariableInfo carrying only the name.
      /// </summary>
      protected virtual EditorContext.VariableInfo GetVariableInfo( String name )
      {
         if( Context.Types.ContainsKey( name ) )
         {
            return new EditorContext.VariableInfo( name, Context.Types[name] );
         }
         //field data sources
         if( Context.Variables.ContainsKey( name ) )
         {
            return Context.Variables[name];
         }
         //document declarations
         Dictionary<String, EditorContext.VariableInfo> variables = GetVariables();
         // A trailing [] is dropped for the document lookup, so items[] finds the declaration of
         // items. If that key is missing, the full name is not tried and resolution falls through
         // to FindType.
         if( name.EndsWith( "[]", StringComparison.Ordinal ) )
         {
            String key = name.Substring( 0, name.Length - 2 );
            if( variables.ContainsKey( key ) )
            {
               return variables[key];
            }
         }
         else if( variables.ContainsKey( name ) )
         {
            return variables[name];
         }
         Type type = Context.FindType( name );
         // A type found this way is named by its own type.Name, not by the name that was asked
         // for.
         return type == null ? new EditorContext.VariableInfo( name ) : new EditorContext.VariableInfo( type.Name, type );
      }

      /// <summary>
      /// Document variables come from CodeEditorContext.GetVariables over this document and
      /// context. Hover tips, function lists and GetVariableInfo each call this rather than keeping
      /// a copy.
      /// </summary>
      protected virtual Dictionary<String, EditorContext.VariableInfo> GetVariables()
      {
         return CodeEditorContext.GetVariables( _Document, Context );
      }

      protected virtual EditorContext.StreamInfo GetStreamInfo()
      {
         return GetStreamInfo( _Caret.Offset );
      }

      /// <summary>
      /// An explicit offset lets hover handling read the token under the mouse instead of the one
      /// at the caret.
      /// </summary>
      protected virtual EditorContext.StreamInfo GetStreamInfo( int offset )
      {
         return EditorContext.GetStreamInfo( _Document, offset );
      }

      /// <summary>
      /// Empty hook for URI fragment completion. fullUri is the whole text of the current range,
      /// and uri is the part from its start up to the caret.
      /// </summary>
      protected virtual void OnShowUriFragments( TextStream stream, TextRange range, String fullUri, String uri )
      {
      }

      /// <summary>
      /// Only the context's quick URIs are offered. With none registered, the list stays empty and
      /// the callers do not show it.
      /// </summary>
      protected virtual void OnShowUriList( TextStream stream, TextRange range )
      {
         //reset member list characters
         _MemberList.Clear();
         _MemberList.AllowedCharacters.Remove( '.' );
         if( Context.HasQuickUris )
            _MemberList.AddRange( Context.QuickUris.ToArray() );
      }

      /// <summary>
      /// Same pattern as OnShowUriList, using the context's quick set entries.
      /// </summary>
      protected virtual void OnShowSetList( TextStream stream, TextRange range )
      {
         //reset member list characters
         _MemberList.Clear();
         _MemberList.AllowedCharacters.Remove( '.' );
         if( Context.HasQuickSets )
            _MemberList.AddRange( Context.QuickSets.ToArray() );
      }

      #endregion

      #region SyntaxEditor Wrappers

      /// <summary>
      /// Displays the go to line dialog.
      /// </summary>
      public void GoToLine()
      {
         // The dialog is shown over SyntaxEditor1, with null as the second argument.
         EditorContext.ShowGoToLine( SyntaxEditor1, null );
      }

      /// <summary>
      /// Causes the given <paramref name="line"/> to scroll into view.
      /// </summary>
      public void GoToLine( Int32 line )
      {
         // The number goes to View.GoToLine unchanged, without the 1-based conversion that
         // SetCaretOffset applies.
         View.GoToLine( line, 2 );
      }

      public void SelectAll()
      {
         View.Selection.SelectAll();
      }

      /// <summary>
      /// Any exception the view throws is swallowed.
      /// </summary>
      public void EnsureVisible( Int32 offset )
      {
         try
         {
            View.EnsureVisible( offset, true );
         }
         catch
         {
         }
      }

      /// <summary>
      /// Converts the caret character's bounds to screen coordinates through this control's
      /// PointToScreen. The result is moved 20 pixels down from the character's top-left corner.
      /// </summary>
      public Point GetCaretPosition()
      {
         Point point = PointToScreen( View.GetCharacterBounds( _Caret.Offset ).Location );
         point.Offset( 0, 20 );
         return point;
      }

      /// <summary>
      /// Takes a 1-based line and column and converts them to a 0-based EditPosition, so (1, 1)
      /// becomes (0, 0). Any exception from setting the position is swallowed.
      /// </summary>
      public void SetCaretOffset( Int32 line, Int32 column )
      {
         try
         {
            View.Selection.StartEditPosition = new EditPosition( line -1, column -1 );
         }
         catch
         {
         }
      }

      #endregion

      #region SyntaxEditor Proxied Properties

      /// <summary>
      /// This explicit interface member gives code that holds only an IEditor access to the
      /// protected Caret accessor.
      /// </summary>
      Caret IEditor.Caret
      {
         get
         {
            return Caret;
         }
      }

      /// <summary>
      /// Gets the caret.
      /// </summary>
      [Browsable( false )]
      protected Caret Caret
      {
         get
         {
            return _Caret;
         }
      }

      /// <summary>
      /// Gets the current column.
      /// </summary>
      [Browsable( false )]
      public int CurrentColumn
      {
         get
         {
            // Caret columns are 0-based. Adding 1 gives the 1-based form that SetCaretOffset
            // accepts.
            return Caret.CharacterColumn + 1;
         }
      }

      /// <summary>
      /// Gets the current line.
      /// </summary>
      [Browsable( false )]
      public int CurrentLine
      {
         get
         {
            // Lines are 0-based in the edit position. Adding 1 matches the 1-based numbering of
            // CurrentColumn and SetCaretOffset.
            return Caret.EditPosition.Line + 1;
         }
      }

      /// <summary>
      /// Gets or sets the overwrite mode setting.
      /// </summary>
      /// <returns>
      /// true if overwrite mode is enabled; otherwise, false.
      /// </returns>
      [Browsable( false )]
      public Boolean OverwriteMode
      {
         get
         {
            return SyntaxEditor1.OverwriteMode;
         }
         set
         {
            SyntaxEditor1.OverwriteMode = value;
         }
      }

      /// <summary>
      /// Gets whether caret position can change.
      /// </summary>
      [Browsable( false )]
      public Boolean CanGoToLine
      {
         get
         {
            // A single-line document has no other line to go to, so Go To Line stays disabled
            // until there are at least two lines.
            return _Document.Lines.Count > 1;
         }
      }

      /// <summary>
      /// Gets whether text is selected.
      /// </summary>
      [Browsable( false )]
      public Boolean HasSelection
      {
         get
         {
            // Only the selected pane's selection counts.
            return View.Selection.Length > 0;
         }
      }

      /// <summary>
      /// Gets whether a comment command is available.
      /// </summary>
      [Browsable( false )]
      public Boolean CanComment
      {
         get
         {
            // Commenting needs a non-empty selection, so a caret on a line with nothing selected
            // cannot be commented through the command.
            return View.Selection.Length > 0 && !_Document.ReadOnly;
         }
      }

      /// <summary>
      /// Comments lines.
      /// </summary>
      public void Comment()
      {
         // Line comments always use "//", whatever the document's language is.
         View.CommentLines( "//" );
      }

      /// <summary>
      /// Uncomments lines.
      /// </summary>
      public void Uncomment()
      {
         View.UncommentLines( "//" );
      }

      /// <summary>
      /// Gets whether an indent command is available.
      /// </summary>
      [Browsable( false )]
      public Boolean CanIndent
      {
         get
         {
            // Indenting is allowed while the selection starts before the end of the document. A
            // caret at the very end disables it, and so does an empty document, where 0 < 0 is
            // false.
            return View.Selection.StartOffset < Document.Length && !_Document.ReadOnly;
         }
      }

      /// <summary>
      /// Indents lines.
      /// </summary>
      public void Indent()
      {
         View.Indent();
      }

      /// <summary>
      /// Unindents lines.
      /// </summary>
      public void Unindent()
      {
         View.Outdent();
      }

      /// <summary>
      /// Gets whether a convert spaces to tabs command is available.
      /// </summary>
      [Browsable( false )]
      public Boolean CanTabify
      {
         get
         {
            return View.Selection.Length > 0 && !_Document.ReadOnly;
         }
      }

      /// <summary>
      /// Converts spaces to tabs.
      /// </summary>
      public void Tabify()
      {
         View.TabifySelectedLines();
      }

      /// <summary>
      /// Converts tabs to spaces.
      /// </summary>
      public void Untabify()
      {
         View.UntabifySelectedLines();
      }

      /// <summary>
      /// Gets whether a change case command is available.
      /// </summary>
      [Browsable( false )]
      public Boolean CanChangeCase
      {
         get
         {
            return View.Selection.Length > 0 && !_Document.ReadOnly;
         }
      }

      /// <summary>
      /// Changes the text character casing.
      /// </summary>
      public void ChangeCase( CharacterCasing casing )
      {
         // Values from Convert(-1) and Convert(-2) take their own branches; every other
         // CharacterCasing goes to the view.
         if( casing == Enum<CharacterCasing>.Convert( -1 ) )
         {
            // Sentence case rewrites the selected text through ToSentenceCase. The range is saved
            // first and selected again afterwards, because assigning SelectedText replaces the
            // selection; this keeps the changed text selected.
            TextRange sourceTextRange = View.Selection.TextRange;
            View.SelectedText = View.SelectedText.ToSentenceCase();
            View.Selection.SelectRange( sourceTextRange );
         }
         else if( casing == Enum<CharacterCasing>.Convert( -2 ) )
         {
            // This branch does the same as ToggleCase.
            View.ToggleCharacterCasing();;
         }
         else
         {
            View.ChangeCharacterCasing( casing );
         }
      }

      public void ToggleCase()
      {
         View.ToggleCharacterCasing();
      }

      /// <summary>
      /// Gets whether formatting is available.
      /// </summary>
      [Browsable( false )]
      public Boolean CanFormatDocument
      {
         get
         {
            // Formatting needs a writable document and a language that reports
            // FormattingSupported. The null check lets this property run before a language is
            // assigned.
            return ( !_Document.ReadOnly && _Document.Language != null && _Document.Language.FormattingSupported );
         }
      }

      /// <summary>
      /// Gets whether formatting is available.
      /// </summary>
      [Browsable( false )]
      public Boolean CanFormatSelection
      {
         get
         {
            // The same rule as CanFormatDocument, plus a non-empty selection.
            return ( !_Document.ReadOnly && _Document.Language != null && _Document.Language.FormattingSupported && HasSelection );
         }
      }

      /// <summary>
      /// Formats the entire document.
      /// </summary>
      public void FormatDocument()
      {
         // FormatDocument and FormatSelection check their Can property themselves, so a direct
         // call on a read-only document does nothing.
         if( CanFormatDocument )
            _Document.Language.FormatDocument( _Document );
      }

      /// <summary>
      /// Formats the selected text.
      /// </summary>
      public void FormatSelection()
      {
         if( CanFormatSelection )
            _Document.Language.FormatSelection( SyntaxEditor1 );
      }

      /// <summary>
      /// Converts spaces to tabs.
      /// </summary>
      public void ConvertSpacesToTabs()
      {
         View.ConvertSpacesToTabs();
      }

      /// <summary>
      /// Converts tabs to spaces.
      /// </summary>
      public void ConvertTabsToSpaces()
      {
         View.ConvertTabsToSpaces();
      }

      /// <summary>
      /// Copies the selected text to the Clipboard.
      /// </summary>
      public void CopyToClipboard()
      {
         // CopyToClipboard and Copy call the same view method, as do PasteFromClipboard and Paste.
         View.CopyToClipboard();
      }


      /// <summary>
      /// Pastes the text from the Clipboard into the editor control.
      /// </summary>
      public void PasteFromClipboard()
      {
         View.PasteFromClipboard();
      }


      /// <summary>
      /// Deletes the selected text.
      /// </summary>
      public void Delete()
      {
         View.Delete();
      }

      /// <summary>
      /// Removes the selected text and moves it to the Clipboard.
      /// </summary>
      public void Cut()
      {
         View.CutToClipboard();
      }

      /// <summary>
      /// Copies the selected text to the Clipboard.
      /// </summary>
      public void Copy()
      {
         View.CopyToClipboard();
      }

      /// <summary>
      /// Pastes the text from the Clipboard into the editor control.
      /// </summary>
      public void Paste()
      {
         View.PasteFromClipboard();
      }

      /// <summary>
      /// Redoes the last document editing operation undone via the <see cref="Undo" /> or <see cref="UndoRedo.Undo" /> methods.
      /// </summary>
      public void Redo()
      {
         // Undo and Redo go through the document's UndoRedo and do not check ReadOnly themselves.
         // Only CanUndo and CanRedo look at ReadOnly.
         _UndoRedo.Redo();
      }

      /// <summary>
      /// Undoes the last document editing operation.
      /// </summary>
      public void Undo()
      {
         _UndoRedo.Undo();
      }

      /// <summary>
      /// Gets whether any document editing operations have been redone and can be redone.
      /// </summary>
      /// <returns>
      /// true if any document editing operations have been redone and can be redone; otherwise, false.
      /// </returns>
      [Browsable( false )]
      public Boolean CanRedo
      {
         get
         {
            return _UndoRedo.CanRedo && !_Document.ReadOnly;
         }
      }

      /// <summary>
      /// Gets whether any document editing operations have been performed and can be undone.
      /// </summary>
      /// <returns>
      /// true if any document editing operations have been performed and can be undone; otherwise, false.
      /// </returns>
      [Browsable( false )]
      public Boolean CanUndo
      {
         get
         {
            return _UndoRedo.CanUndo && !_Document.ReadOnly;
         }
      }

      /// <summary>
      /// Gets whether the content in the active view's selection can be cut to the Clipboard.
      /// </summary>
      /// <returns>
      /// true if content in the active view's selection can be cut to the Clipboard; otherwise, false.
      /// </returns>
      /// <remarks>
      /// The content can only be cut if the view is not read-only and the selection is not empty.
      /// </remarks>
      [Browsable( false )]
      public Boolean CanCut
      {
         get
         {
            // Cutting needs what copying needs, a non-empty selection, plus a writable document.
            return CanCopy && !_Document.ReadOnly;
         }
      }

      /// <summary>
      /// Gets whether the content in the active view's selection can be copied to the Clipboard.
      /// </summary>
      /// <returns>
      /// true if content in the active view's selection can be copied to the Clipboard; otherwise, false.
      /// </returns>
      /// <remarks>
      /// The content can only be copied if the selection is not empty.
      /// </remarks>
      [Browsable( false )]
      public Boolean CanCopy
      {
         get
         {
            return View.Selection.Length > 0;
         }
      }

      /// <summary>
      /// Gets whether the active view is not read-only and the Clipboard contains text that can be pasted.
      /// </summary>
      /// <returns>
      /// true if active view is not read-only and the Clipboard contains text that can be pasted; otherwise, false.
      /// </returns>
      [Browsable( false )]
      public Boolean CanPaste
      {
         get
         {
            // Both the view's own paste check and the document's read-only flag must allow the
            // paste.
            return View.CanPaste && !_Document.ReadOnly;
         }
      }

      /// <summary>
      /// Gets whether the content in the active view's selection can be deleted.
      /// </summary>
      /// <returns>
      /// true if content in the active view's selection can be deleted; otherwise, false.
      /// </returns>
      /// <remarks>
      /// The content can only be deleted if the view is not read-only, the selection is not empty, and there are partially selected lines.
      /// </remarks>
      [Browsable( false )]
      public Boolean CanDelete
      {
         get
         {
            return View.CanDelete && !_Document.ReadOnly;
         }
      }

      #endregion

      #region UndoRedo

      UndoRedo IEditor.UndoRedo
      {
         get
         {
            // ActiveUndoRedo returns the document's UndoRedo that the constructor captured.
            return ActiveUndoRedo;
         }
      }

      /// <summary>
      /// Gets the proper <see cref="T:ActiproSoftware.SyntaxEditor.UndoRedo" /> to perform undo and redo.
      /// </summary>
      [Browsable( false )]
      protected UndoRedo ActiveUndoRedo
      {
         get
         {
            return _UndoRedo;
         }
      }

      #endregion

      #region Base Class Overrides

      private void SetText( String text )
      {
         Boolean state = _Document.ReadOnly;
         Document.ReadOnly = false;
         // disable readonly layer
         DisableReadOnlyRegions();
         Document.Text = null;
         // Surrounding whitespace is trimmed on the way in, matching the Text getter.
         View.SelectedText = Strings.TrimWhitespaces( text );
         // Clearing after the insert drops both the removal and the insertion from the undo
         // history, so the load itself cannot be undone.
         _Document.UndoRedo.Clear();
         View.GoToLine( 0 );
         Document.ReadOnly = state;
      }

      public void Clear()
      {  
         // Clear goes through the Text setter, so it shares SetText's steps: the read-only flag is
         // bypassed, read-only regions are removed and the undo history is emptied.
         Text = null;
      }

      public void Print( Boolean showDialog )
      {
         SyntaxEditor1.Print( showDialog );
      }

      public void Print( Boolean showDialog, Boolean useExtendedDialog )
      {
         SyntaxEditor1.Print( showDialog, useExtendedDialog);
      }

      public void PrintPreview()
      {
         SyntaxEditor1.PrintPreview();
      }

      /// <summary>
      /// This method hides Control.Select with new, so it runs only when called through a
      /// CodeEditor reference. It selects the user control and then moves focus into the inner
      /// editor.
      /// </summary>
      public new void Select()
      {
         base.Select();
         SyntaxEditor1.Select();
      }

      [DefaultValue( SyntaxEditorSplitType.Horizontal )]
      public SyntaxEditorSplitType SplitType
      {
         get
         {
            return SyntaxEditor1.SplitType;
         }
         set
         {
            SyntaxEditor1.SplitType = value;
         }
      }

      [DefaultValue( false )]
      public Boolean SplitView
      {
         get
         {
            // The split state is read and written through EditorContext helpers rather than a
            // single editor property.
            return EditorContext.GetSplitView( SyntaxEditor );
         }
         set
         {
            EditorContext.SetSplitView( SyntaxEditor, value );
         }
      }

      [DefaultValue( false )]
      public Boolean ShowIndicatorMargin
      {
         get
         {
            return SyntaxEditor1.IndicatorMarginVisible;
         }
         set
         {
            SyntaxEditor1.IndicatorMarginVisible = value;
         }
      }

      [DefaultValue( true )]
      public Boolean ChangeTracking
      {
         get
         {
            // Change tracking maps to the document's line modification marking, which
            // InitializeControls turns on.
            return _Document.LineModificationMarkingEnabled;
         }
         set
         {
            _Document.LineModificationMarkingEnabled = value;
         }
      }

      [Browsable( false )]
      public Boolean HasText
      {
         get
         {
            // Content that is only whitespace counts as no text.
            return Strings.Trim( _Document.Text ).Length > 0;
         }
      }

      [Browsable( false )]
      public Boolean Changed
      {
         get
         {
            // Changed reads and writes the document's Modified flag directly.
            return _Document.Modified;
         }
         set
         {
            _Document.Modified = value;
         }
      }

      [DefaultValue( false )]
      public Boolean ReadOnly
      {
         get
         {
            // ReadOnly is the document's own flag. SetText clears it for the duration of a load
            // and then restores it, and most editing commands and Can properties check it.
            return _Document.ReadOnly;
         }
         set
         {
            _Document.ReadOnly = value;
         }
      }

      [Browsable( false )]
      public Boolean ContainsFocus
      {
         get
         {
            return SyntaxEditor1.ContainsFocus;
         }
      }

      [Browsable( false )]
      public Boolean Focused
      {
         get
         {
            // Reports the focus of the inner editor, not of this user control. UpdateCommand uses
            // it for ids 2133 and 2134.
            return SyntaxEditor1.Focused;
         }
      }

      public void BeginUpdate()
      {
         // BeginUpdate and EndUpdate suspend and resume painting of the inner editor, so they
         // should be called in pairs around batch changes.
         SyntaxEditor1.SuspendPainting();
      }

      public void EndUpdate()
      {
         SyntaxEditor1.ResumePainting();
      }

      public override String Text
      {
         get
         {
            // The getter trims surrounding whitespace from the document text. GetText returns the
            // untrimmed content.
            return Strings.TrimWhitespaces( _Document.Text );
         }
         set
         {
            SetText( value );
         }
      }

      #endregion

      #region SyntaxEditor Wrapped Properties

      /// <summary>
      /// Gets a reference to the QuickInfo component used by the control.
      /// </summary>
      /// <value>A reference to the <see cref="T:ActiproSoftware.SyntaxEditor.IntelliPromptQuickInfo" />
      /// component used by the control.</value>
      [Browsable( false )]
      protected IntelliPromptQuickInfo QuickInfo
      {
         get
         {
            return _QuickInfo;
         }
      }

      /// <summary>
      /// Gets a reference to the ParameterInfo component used by the control.
      /// </summary>
      /// <value>A reference to the <see cref="T:ActiproSoftware.SyntaxEditor.IntelliPromptParameterInfo" />
      /// component used by the control.</value>
      [Browsable( false )]
      protected IntelliPromptParameterInfo ParameterInfo
      {
         get
         {
            return _ParameterInfo;
         }
      }

      /// <summary>
      /// Gets a reference to the MemberList component used by the control.
      /// </summary>
      /// <value>A reference to the <see cref="T:ActiproSoftware.SyntaxEditor.IntelliPromptMemberList" />
      /// component used by the control.</value>
      [Browsable( false )]
      protected IntelliPromptMemberList MemberList
      {
         get
         {
            return _MemberList;
         }
      }

      [Browsable( false )]
      protected IntelliPrompt IntelliPrompt
      {
         get
         {
            return _IntelliPrompt;
         }
      }

      /// <summary>
      /// Gets a reference to the syntax tokens used by the document.
      /// </summary>
      /// <value>A reference to the <see cref="T:ActiproSoftware.SyntaxEditor.TokenCollection" />
      /// used by the document.</value>
      [Browsable( false )]
      protected TokenCollection Tokens
      {
         get
         {
            return _Document.Tokens;
         }
      }

      /// <summary>
      /// The context supplies the language, quick replaces, URIs, sets, functions, variables and
      /// types. The constructor sets it, and Initialize replaces it with its own argument or with a
      /// new instance.
      /// </summary>
      [Browsable( false )]
      public CodeEditorContext Context
      {
         get
         {
            return _Context;
         }
      }

      Selection IEditor.Selection
      {
         get
         {
            return Selection;
         }
      }

      /// <summary>
      /// Gets a reference to the <see cref="T:ActiproSoftware.SyntaxEditor.Selection" />
      /// used by the selected view.
      /// </summary>
      /// <value>A reference to the <see cref="T:ActiproSoftware.SyntaxEditor.Selection" />
      /// used by the selected view.</value>
      [Browsable( false )]
      protected Selection Selection
      {
         get
         {
            return View.Selection;
         }
      }

      EditorView IEditor.View
      {
         get
         {
            return View;
         }
      }

      /// <summary>
      /// Gets a reference to the currently selected view.
      /// </summary>
      /// <value>A reference to the currently selected <see cref="EditorView" />.</value>
      [Browsable( false )]
      protected EditorView View
      {
         get
         {
            // View is the selected pane of the editor, so in split mode every View-based call
            // follows whichever pane is currently selected.
            return SyntaxEditor1.SelectedView;
         }
      }

      Document IEditor.Document
      {
         get
         {
            return Document;
         }
      }

      /// <summary>
      /// Gets a reference to the <see cref="T:ActiproSoftware.SyntaxEditor.Document" />
      /// used by the control.
      /// </summary>
      /// <value>A reference to a <see cref="T:ActiproSoftware.SyntaxEditor.Document" />
      /// used by the control.</value>
      [Browsable( false )]
      protected Document Document
      {
         get
         {
            return _Document;
         }
      }

      SyntaxEditor IEditor.SyntaxEditor
      {
         get
         {
            return SyntaxEditor;
         }
      }

      /// <summary>
      /// Gets a reference to the <see cref="T:ActiproSoftware.SyntaxEditor.SyntaxEditor" />
      /// component used by the control.
      /// </summary>
      /// <value>A reference to a <see cref="T:ActiproSoftware.SyntaxEditor.SyntaxEditor" />
      /// component used by the control.</value>
      [Browsable( false )]
      protected SyntaxEditor SyntaxEditor
      {
         get
         {
            return SyntaxEditor1;
         }
      }

      #endregion

      #region SyntaxEditor Event Handlers

      /// <summary>
      /// Runs after the member list closes; closes that were cancelled or made no selection are
      /// ignored. When the chosen item's text is a URI with no fragments, the caret steps back one,
      /// that character is selected, and "/" is sent as keyboard input over it. Otherwise, an item
      /// with AutoCompletePostText moves the caret forward by that text's length. Finally,
      /// OnMemberListItemSelected receives stream info at the resulting caret.
      /// </summary>
      private void SyntaxEditor1_IntelliPromptMemberListClosed( object sender, System.ComponentModel.CancelEventArgs e )
      {
         if( e.Cancel || _MemberList.SelectedItem == null )
            return;

         if( UriBase.IsUri( _MemberList.SelectedItem.Text ) &&
            !UriBase.HasFragments( _MemberList.SelectedItem.Text ) )
         {
            _Caret.Offset--;
            View.Selection.StartOffset = _Caret.Offset;
            View.Selection.EndOffset = _Caret.Offset + 1;
            SendKeys.Send( "/" );
         }
         else if( !String.IsNullOrEmpty( _MemberList.SelectedItem.AutoCompletePostText ) )
         {
            // Advancing by the length of the post text puts the caret just after it. For example,
            // a two-character post text moves the caret two places right.
            _Caret.Offset += _MemberList.SelectedItem.AutoCompletePostText.Length;
         }

         EditorContext.StreamInfo streamInfo = GetStreamInfo();
         OnMemberListItemSelected( streamInfo.Stream, streamInfo.Range, _MemberList.SelectedItem );
      }

      private void SyntaxEditor1_TriggerActivated( object sender, TriggerEventArgs e )
      {
         // Stream info is taken at the caret when the trigger fires, and passed on with the
         // trigger event.
         EditorContext.StreamInfo streamInfo = GetStreamInfo();
         OnTriggerActivated( streamInfo.Stream, streamInfo.Range, e );
      }

      private void SyntaxEditor1_TokenMouseEnter( object sender, EditorViewMouseEventArgs e )
      {
         // Hover tips appear only in writable documents, and only for tokens whose lexical state
         // key is DefaultState. The cast to IKeyedLogicalTreeNode reads that key.
         if( !_Document.ReadOnly && ( (IKeyedLogicalTreeNode)e.HitTestResult.Token.LexicalState ).Key.Equals( "DefaultState" ) )
         {
            OnTokenMouseEnter( e );
         }
      }

      private void SyntaxEditor1_TokenMouseLeave( object sender, EditorViewMouseEventArgs e )
      {
         // Leaving a token hides both popups, including the parameter info popup that
         // OnTokenMouseEnter reuses for hover tips.
         _QuickInfo.Hide();
         _ParameterInfo.Hide();
      }

      private void SyntaxEditor1_KeyTyped( object sender, KeyTypedEventArgs e )
      {
         OnKeyTyped( e );
      }

      private void SyntaxEditor1_AutoReplacePerformed( object sender, AutoReplaceEventArgs e )
      {
         OnAutoReplace( e );
      }

      /// <summary>
      /// Shows the editor's right-click menu. The Initialized check comes first because Dialogs
      /// reads from the IdeApp, which only Initialize stores. The shared command popup is cleared
      /// and filled with edit commands whose Enabled flags come from the Can properties. It is then
      /// refreshed through IdeMenus.UpdateActions with UpdateCommand, and shown in a mode that
      /// returns the chosen command id. A non-zero id is looked up among the popup's controls and
      /// run through ExecCommand.
      /// </summary>
      protected override void OnMouseUp( MouseEventArgs e )
      {
         base.OnMouseUp( e );
         if( !Initialized )
            return;
         if( e.Button == MouseButtons.Right )
         {
            XtremeCommandBars.CommandBar popupBar = Dialogs.CmdPopup;
            popupBar.Clear();
            popupBar.AddEx( XtremeCommandBars.XTPControlType.xtpControlButton, IdeCmd.Undo, "Undo" ).Enabled = CanUndo;
            popupBar.AddEx( XtremeCommandBars.XTPControlType.xtpControlButton, IdeCmd.Redo, "Redo" ).Enabled = CanRedo;
            popupBar.AddEx( XtremeCommandBars.XTPControlType.xtpControlButton, IdeCmd.Cut, "Cut",
               CommandBarControlOption.BeginGroup ).Enabled = CanCut;
            popupBar.AddEx( XtremeCommandBars.XTPControlType.xtpControlButton, IdeCmd.Copy, "Copy" ).Enabled = CanCopy;
            popupBar.AddEx( XtremeCommandBars.XTPControlType.xtpControlButton, IdeCmd.Paste, "Paste" ).Enabled = CanPaste;
            popupBar.AddEx( XtremeCommandBars.XTPControlType.xtpControlButton, IdeCmd.Clear, "Delete" ).Enabled = CanDelete;
            popupBar.AddEx( XtremeCommandBars.XTPControlType.xtpControlButton, IdeCmd.Comment, "Comment Selection", 
               CommandBarControlOption.BeginGroup ).Enabled = CanComment;
            popupBar.AddEx( XtremeCommandBars.XTPControlType.xtpControlButton, IdeCmd.Uncomment, "Uncomment Selection" ).Enabled = CanComment;
            popupBar.AddEx( XtremeCommandBars.XTPControlType.xtpControlButton, IdeCmd.SelectAll, "Select All",
               CommandBarControlOption.BeginGroup );
            IdeMenus.UpdateActions( popupBar.Controls, UpdateCommand );
            int command = popupBar.ShowPopup( XtremeCommandBars.XTPTrackPopupFlags.xtpTrackPopupReturnCmd, Type.Missing, Type.Missing );
            if( command != 0 )
            {
               ExecCommand( new IdeCmdExecuteEventArgs( popupBar.Controls.Find( Missing.Value, command, Missing.Value, true ) ) );
            }
            // The popup comes from Dialogs and is shared, so it is cleared after use as well as
            // before.
            popupBar.Clear();
         }
      }

      private void SyntaxEditor1_MouseUp( object sender, MouseEventArgs e )
      {
         // Mouse-up on the inner editor is routed to this control's OnMouseUp, which is how a
         // right-click inside the text reaches the menu code. The editor's default context menu is
         // turned off in InitializeControls.
         OnMouseUp( e );
      }

      /// <summary>
      /// Ctrl together with key value 74 opens the member list on demand in a writable document.
      /// The base handler runs first.
      /// </summary>
      protected override void OnKeyUp( KeyEventArgs e )
      {
         base.OnKeyUp( e );
         if( !_Document.ReadOnly && e.Control && e.KeyValue == 74 )
         {
            ShowMemberList();
         }
      }

      private void SyntaxEditor1_KeyDown( object sender, KeyEventArgs e )
      {
         OnKeyDown( e );
      }

      /// <summary>
      /// For the Apps key, EditorContext.SimulateMenuEvent is handed OnMouseUp, the method that
      /// builds the context menu. OnKeyUp then runs for every key, Apps included.
      /// </summary>
      private void SyntaxEditor1_KeyUp( object sender, KeyEventArgs e )
      {
         if( e.KeyCode.Equals( Keys.Apps ) )
         {
            EditorContext.SimulateMenuEvent( SyntaxEditor1, e, OnMouseUp );
         }
         OnKeyUp( e );
      }

      /// <summary>
      /// The virtual hook always runs. The public TextChanged event is raised only after
      /// Initialize, so text loaded into an uninitialised editor notifies no subscribers.
      /// </summary>
      private void SyntaxEditor1_DocumentTextChanged( object sender, DocumentModificationEventArgs e )
      {
         OnTextChanged( e );
         if( Initialized )
            RaiseTextChanged( this, EventArgs.Empty );
      }

      private void SyntaxEditor1_SelectionChanged( object sender, SelectionEventArgs e )
      {
         OnSelectionChanged( e );
         if( Initialized )
            RaiseSelectionChanged( this, EventArgs.Empty );
      }

      private void SyntaxEditor1_OverwriteModeChanged( object sender, EventArgs e )
      {
         if( Initialized )
            RaiseOverwriteModeChanged( this, EventArgs.Empty );
      }

      /// <summary>
      /// This handler tests the _Initialized field directly, while the other handlers test the
      /// virtual Initialized property, so an override of Initialized does not affect TextUpdate.
      /// </summary>
      private void SyntaxEditor1_UserInterfaceUpdate( object sender, EventArgs e )
      {
         OnTextUpdate( e );
         if( _Initialized )
            RaiseTextUpdate( this, EventArgs.Empty );
      }

      /// <summary>
      /// The click, double-click, enter, leave and focus handlers below pass the inner editor's
      /// notifications to this control's own On methods, so they are raised as the user control's
      /// events.
      /// </summary>
      private void SyntaxEditor1_Click( object sender, EventArgs e )
      {
         OnClick( e );
      }

      private void SyntaxEditor1_DoubleClick( object sender, EventArgs e )
      {
         OnDoubleClick( e );
      }

      private void SyntaxEditor1_Enter( object sender, EventArgs e )
      {
         OnEnter( e );
      }

      private void SyntaxEditor1_Leave( object sender, EventArgs e )
      {
         OnLeave( e );
      }

      private void SyntaxEditor1_GotFocus( object sender, EventArgs e )
      {
         OnGotFocus( e );
      }

      private void SyntaxEditor1_LostFocus( object sender, EventArgs e )
      {
         OnLostFocus( e );
      }

      #endregion

      #region Events

      /// <summary>
      /// Each public event in this region keeps its handlers in a list that is created on first
      /// subscription, rather than in a delegate field. Adding the same handler twice stores it
      /// twice, so it is called twice. Remove takes out one occurrence. Raising calls the handlers
      /// in subscription order and skips null entries.
      /// </summary>
      private List<EventHandler> e_OverwriteModeChanged;

      public event EventHandler OverwriteModeChanged
      {
         add
         {
            if( e_OverwriteModeChanged == null )
               e_OverwriteModeChanged = new List<EventHandler>();
            e_OverwriteModeChanged.Add( value );
         }
         remove
         {
            if( e_OverwriteModeChanged != null )
               e_OverwriteModeChanged.Remove( value );
         }
      }

      /// <summary>
      /// Raising before anyone has subscribed finds no list and does nothing.
      /// </summary>
      protected internal void RaiseOverwriteModeChanged( object sender, EventArgs e )
      {
         if( e_OverwriteModeChanged != null )
            e_OverwriteModeChanged.ForEach( delegate( EventHandler h )
            {
               if( h != null )
                  h( sender, e );
            } );
      }

      private List<EventHandler> e_SelectionChanged;

      public event EventHandler SelectionChanged
      {
         add
         {
            if( e_SelectionChanged == null )
               e_SelectionChanged = new List<EventHandler>();
            e_SelectionChanged.Add( value );
         }
         remove
         {
            if( e_SelectionChanged != null )
               e_SelectionChanged.Remove( value );
         }
      }

      protected internal void RaiseSelectionChanged( object sender, EventArgs e )
      {
         if( e_SelectionChanged != null )
            e_SelectionChanged.ForEach( delegate( EventHandler h )
            {
               if( h != null )
                  h( sender, e );
            } );
      }

      private List<EventHandler> e_TextChanged;

      public event EventHandler TextChanged
      {
         add
         {
            if( e_TextChanged == null )
               e_TextChanged = new List<EventHandler>();
            e_TextChanged.Add( value );
         }
         remove
         {
            if( e_TextChanged != null )
               e_TextChanged.Remove( value );
         }
      }

      protected internal void RaiseTextChanged( object sender, EventArgs e )
      {
         if( e_TextChanged != null )
            e_TextChanged.ForEach( delegate( EventHandler h )
            {
               if( h != null )
                  h( sender, e );
            } );
      }

      private List<EventHandler> e_TextUpdate;

      public event EventHandler TextUpdate
      {
         add
         {
            if( e_TextUpdate == null )
               e_TextUpdate = new List<EventHandler>();
            e_TextUpdate.Add( value );
         }
         remove
         {
            if( e_TextUpdate != null )
               e_TextUpdate.Remove( value );
         }
      }

      protected internal void RaiseTextUpdate( object sender, EventArgs e )
      {
         if( e_TextUpdate != null )
            e_TextUpdate.ForEach( delegate( EventHandler h )
            {
               if( h != null )
                  h( sender, e );
            } );
      }

      #endregion
      #region Handlers

      /// <summary>
      /// CmdExecute handlers run before the built-in handling in ExecCommand; setting Handled on
      /// the arguments suppresses that handling.
      /// </summary>
      private List<IdeCmdExecuteEventHandler> e_CmdExecute;

      [CLSCompliant( false )]
      public event IdeCmdExecuteEventHandler CmdExecute
      {
         add
         {
            if( e_CmdExecute == null )
               e_CmdExecute = new List<IdeCmdExecuteEventHandler>();
            e_CmdExecute.Add( value );
         }
         remove
         {
            if( e_CmdExecute != null )
               e_CmdExecute.Remove( value );
         }
      }

      [CLSCompliant( false )]
      protected internal void RaiseCmdExecute( object sender, IdeCmdExecuteEventArgs e )
      {
         if( e_CmdExecute != null )
            e_CmdExecute.ForEach( e, delegate( IdeCmdExecuteEventHandler h )
            {
               if( h != null )
                  h( sender, e );
            } );
      }

      /// <summary>
      /// CmdUpdate handlers run before UpdateCommand's built-in rules; setting Handled keeps their
      /// Enabled value.
      /// </summary>
      private List<IdeCmdUpdateEventHandler> e_CmdUpdate;

      [CLSCompliant( false )]
      public event IdeCmdUpdateEventHandler CmdUpdate
      {
         add
         {
            if( e_CmdUpdate == null )
               e_CmdUpdate = new List<IdeCmdUpdateEventHandler>();
            e_CmdUpdate.Add( value );
         }
         remove
         {
            if( e_CmdUpdate != null )
               e_CmdUpdate.Remove( value );
         }
      }

      [CLSCompliant( false )]
      protected internal void RaiseCmdUpdate( object sender, IdeCmdUpdateEventArgs e )
      {
         if( e_CmdUpdate != null )
            e_CmdUpdate.ForEach( e, delegate( IdeCmdUpdateEventHandler h )
            {
               if( h != null )
                  h( sender, e );
            } );
      }

      #endregion
      #region IApp Members

      ObteTo.Gdm.Dialogs.CommonDialogs IApp.Dialogs
      {
         get
         {
            return Dialogs;
         }
      }

      /// <summary>
      /// Dialogs reads through _IdeApp, which only Initialize sets, so the editor must be
      /// initialised first; OnMouseUp checks Initialized before using it.
      /// </summary>
      protected ObteTo.Gdm.Dialogs.CommonDialogs Dialogs
      {
         get
         {
            return _IdeApp.Dialogs;
         }
      }

      #endregion
      #region Initialization

      [Browsable( false )]
      public virtual Boolean Initialized
      {
         get
         {
            return _Initialized;
         }
      }

      /// <summary>
      /// Convenience overload that passes a new CodeEditorContext, replacing any context given to
      /// the constructor.
      /// </summary>
      public virtual void Initialize( IdeApp ideApp )
      {
         Initialize( ideApp, new CodeEditorContext() );
      }

      /// <summary>
      /// Binds the editor to the IDE once. Later calls, and calls with a null ideApp, return
      /// without changing anything. The given context, or a new one when it is null, replaces the
      /// constructor's context. The document then takes the context's language, and the context's
      /// existing quick replaces are appended to the editor's AutoReplace list without clearing
      /// that list first.
      /// </summary>
      public virtual void Initialize( IdeApp ideApp, CodeEditorContext context )
      {
         if( _Initialized || ideApp == null )
            return;
         _IdeApp = ideApp;
         _Initialized = true;
         _Context = context ?? new CodeEditorContext();
         _Document.Language = Context.Language;
         if( Context.HasQuickReplaces )
            SyntaxEditor1.AutoReplace.AddRange( Context.QuickReplaces.Values.ToArray() );
      }

      #endregion

      /// <summary>
      /// _IdeApp and _Initialized are written only by Initialize.
      /// </summary>
      private IdeApp _IdeApp;
      private Boolean _Initialized;
      /// <summary>
      /// The readonly fields cache parts of SyntaxEditor1 once, in the constructor. Document,
      /// Caret, the undo accessors and the IntelliPrompt properties all return these cached
      /// objects.
      /// </summary>
      private readonly Caret _Caret;
      private readonly Document _Document;
      private readonly IntelliPrompt _IntelliPrompt;
      private readonly IntelliPromptMemberList _MemberList;
      private readonly IntelliPromptParameterInfo _ParameterInfo;
      private readonly IntelliPromptQuickInfo _QuickInfo;
      private readonly UndoRedo _UndoRedo;
      private CodeEditorContext _Context;
      private System.ComponentModel.IContainer components;
      /// <summary>
      /// Internal visibility lets other code in the same assembly reach the inner editor directly.
      /// </summary>
      internal ActiproSoftware.SyntaxEditor.SyntaxEditor SyntaxEditor1;

      /// <summary>
      /// Applies the editor defaults and must run after InitializeComponent, which creates
      /// SyntaxEditor1. The defaults include smart indentation, tabs converted to spaces with a tab
      /// size of 3, and trailing whitespace trimmed on paste and on text replacement. They also
      /// turn line modification marking on, turn the built-in context menu off, and set a member
      /// list image list from EditorContext.
      /// </summary>
      private void InitializeControls()
      {
         #region SyntaxEditor Defaults
         SyntaxEditor1.AcceptsTab = true;
         SyntaxEditor1.AllowDrag = true;
         SyntaxEditor1.AllowDrop = true;
         SyntaxEditor1.AutoReplaceTriggersEnabled = true;
         SyntaxEditor1.KeyPressTriggersEnabled = true;
         SyntaxEditor1.BracketHighlightingInclusive = true;
         SyntaxEditor1.BracketHighlightingVisible = true;
         SyntaxEditor1.DragDropTextReselectEnabled = true;
         SyntaxEditor1.IndentationGuidesVisible = false;
         SyntaxEditor1.IndicatorMarginVisible = false;
         SyntaxEditor1.IndentType = IndentType.Smart;
         SyntaxEditor1.SplitType = SyntaxEditorSplitType.Horizontal;
         // Printing
         SyntaxEditor1.DefaultContextMenuEnabled = false;
         SyntaxEditor1.PrintSettings.DocumentTitle = null;
         
          #endregion
         #region Initialize Document
         // Setup document initial text and language
         SyntaxEditor1.Document.AutoCaseCorrectEnabled = true;
         SyntaxEditor1.Document.AutoCaseCorrectOnlyOnModification = true;
         SyntaxEditor1.Document.AutoCharacterCasing = CharacterCasing.Normal;
         SyntaxEditor1.Document.AutoConvertTabsToSpaces = true;
         SyntaxEditor1.Document.AutoTrimTrailingWhitespaceOnPaste = true;
         SyntaxEditor1.Document.AutoTrimTrailingWhitespaceOnTextReplacement = true;
         SyntaxEditor1.Document.LineModificationMarkingEnabled = true;
         SyntaxEditor1.Document.TabSize = 3;
         #endregion
         #region Initialize IntelliPrompt
         // IntelliPrompt defaults
         SyntaxEditor1.IntelliPrompt.DropShadowEnabled = true;
         SyntaxEditor1.IntelliPrompt.MemberList.ImageList = EditorContext.NewReflectionImageList();
         #endregion
      }

      /// <summary>
      /// The parameterless constructor passes a new context to the main constructor.
      /// </summary>
      public CodeEditor()
         : this( new CodeEditorContext() )
      {
      }

      /// <summary>
      /// The order of steps matters. InitializeComponent creates SyntaxEditor1 and its document,
      /// InitializeControls configures them, and only then are the document, caret, undo stack and
      /// IntelliPrompt parts cached in the readonly fields. Initialize must still be called before
      /// the context menu and the public change events work.
      /// </summary>
      public CodeEditor( CodeEditorContext context )
      {
         InitializeComponent();
         InitializeControls();
         _Context = context ?? new CodeEditorContext();
         _Document = SyntaxEditor1.Document;
         _Caret = SyntaxEditor1.Caret;
         _IntelliPrompt = SyntaxEditor1.IntelliPrompt;
         _MemberList = _IntelliPrompt.MemberList;
         _ParameterInfo = _IntelliPrompt.ParameterInfo;
         _QuickInfo = _IntelliPrompt.QuickInfo;
         _UndoRedo = _Document.UndoRedo;
      }

      /// <summary>
      /// Disposes the container when disposing is true, and calls base.Dispose in the finally block
      /// even if that disposal throws.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         try
         {
            if( disposing && ( components != null ) )
            {
               components.Dispose();
            }
         }
         finally
         {
            base.Dispose( disposing );
         }
      }

      /// <summary>
      /// Creates SyntaxEditor1 with a new document and docks it to fill the control. It also
      /// subscribes every SyntaxEditor1 handler in this class; a handler that is not subscribed
      /// here never runs.
      /// </summary>
      private void InitializeComponent()
      {
         ActiproSoftware.SyntaxEditor.Document document1 = new ActiproSoftware.SyntaxEditor.Document();
         SyntaxEditor1 = new ActiproSoftware.SyntaxEditor.SyntaxEditor();
         this.SuspendLayout();
         // 
         // SyntaxEditor1
         // 
         SyntaxEditor1.Dock = System.Windows.Forms.DockStyle.Fill;
         SyntaxEditor1.Document = document1;
         SyntaxEditor1.Location = new System.Drawing.Point(0, 0);
         SyntaxEditor1.Name = "SyntaxEditor1";
         SyntaxEditor1.Size = new System.Drawing.Size(500, 350);
         SyntaxEditor1.TabIndex = 0;
         SyntaxEditor1.AutoReplacePerformed += new ActiproSoftware.SyntaxEditor.AutoReplaceEventHandler(this.SyntaxEditor1_AutoReplacePerformed);
         SyntaxEditor1.DocumentTextChanged += new ActiproSoftware.SyntaxEditor.DocumentModificationEventHandler(this.SyntaxEditor1_DocumentTextChanged);
         SyntaxEditor1.IntelliPromptMemberListClosed += new System.ComponentModel.CancelEventHandler(this.SyntaxEditor1_IntelliPromptMemberListClosed);
         SyntaxEditor1.KeyTyped += new ActiproSoftware.SyntaxEditor.KeyTypedEventHandler(this.SyntaxEditor1_KeyTyped);
         SyntaxEditor1.OverwriteModeChanged += new System.EventHandler(this.SyntaxEditor1_OverwriteModeChanged);
         SyntaxEditor1.SelectionChanged += new ActiproSoftware.SyntaxEditor.SelectionEventHandler(this.SyntaxEditor1_SelectionChanged);
         SyntaxEditor1.TokenMouseEnter += new ActiproSoftware.SyntaxEditor.EditorViewMouseEventHandler(this.SyntaxEditor1_TokenMouseEnter);
         SyntaxEditor1.TokenMouseLeave += new ActiproSoftware.SyntaxEditor.EditorViewMouseEventHandler(this.SyntaxEditor1_TokenMouseLeave);
         SyntaxEditor1.TriggerActivated += new ActiproSoftware.SyntaxEditor.TriggerEventHandler(this.SyntaxEditor1_TriggerActivated);
         SyntaxEditor1.UserInterfaceUpdate += new System.EventHandler(this.SyntaxEditor1_UserInterfaceUpdate);
         SyntaxEditor1.Click += new System.EventHandler(this.SyntaxEditor1_Click);
         SyntaxEditor1.DoubleClick += new System.EventHandler(this.SyntaxEditor1_DoubleClick);
         SyntaxEditor1.Enter += new System.EventHandler(this.SyntaxEditor1_Enter);
         SyntaxEditor1.GotFocus += new System.EventHandler(this.SyntaxEditor1_GotFocus);
         SyntaxEditor1.Leave += new System.EventHandler(this.SyntaxEditor1_Leave);
         SyntaxEditor1.LostFocus += new System.EventHandler(this.SyntaxEditor1_LostFocus);
         SyntaxEditor1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyntaxEditor1_KeyDown);
         SyntaxEditor1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.SyntaxEditor1_KeyUp);
         SyntaxEditor1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SyntaxEditor1_MouseUp);
         // 
         // CodeEditor
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.SyntaxEditor1);
         this.Name = "CodeEditor";
         this.Size = new System.Drawing.Size(500, 350);
         this.ResumeLayout(false);
      }
   }
}
