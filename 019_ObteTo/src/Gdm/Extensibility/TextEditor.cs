/*
 * Declares the editor user control, which implements IEditor and ICmdHandler, and the state shared
 * by its partial files.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using ObteTo.Gdm.Core;
using ActiproSoftware.SyntaxEditor;
using XtremeCommandBars;

namespace ObteTo.Gdm.Extensibility
{
    /// <summary>
    /// This class represents an editor control
    /// </summary>
    public partial class TextEditor : 
        UserControl, IEditor, ICmdHandler
    {

        //--------------------------------------------------------------------
        private readonly Document _Document;
        /// <summary>
        /// _Document, _UndoRedo and _Caret are taken from SyntaxEditor1 once in the constructor and
        /// never reassigned.
        /// </summary>
        private readonly UndoRedo _UndoRedo;
        private readonly Caret _Caret;

        private SyntaxLanguageLexier _Language;

        /// <summary>
        /// Null until Initialize receives a command bar; while null, the right-click popup is not
        /// built.
        /// </summary>
        private CommandBar _CmdPopup;

        private bool _Initialized;

        //--------------------------------------------------------------------
        private List<EventHandler> e_OverwriteModeChanged;
        /// <summary>
        /// Each handler list stays null until its event gets a first subscriber.
        /// </summary>
        private List<EventHandler> e_SelectionChanged;
        private List<EventHandler> e_TextChanged;
        private List<EventHandler> e_TextUpdate;
        private List<IdeCmdExecuteEventHandler> e_CmdExecute;
        private List<IdeCmdUpdateEventHandler> e_CmdUpdate;
    }
}
