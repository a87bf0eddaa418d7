/*
 * Manages a list of action scripts that are kept in a store, one file per script, and lets the
 * user create, edit and delete them through the IDE script editor. Create and edit set the shared
 * _Name field before opening the editor. The editor's save callback, Script_OnAction, reads that
 * field to decide whether a chosen name clashes with an existing file. Each change is written to
 * the store first, and the in-memory list changes only when the store call reports success.
 * Initialize must supply the IDE before any editing method acts, and RebuildActions reloads the
 * list from the store, first from the constructor.
 */
#region Using directives

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using ObteTo.Gdm.Transforms;

using Ixbetia.WinACL;

using ObteTo.DataLibrary;

using ObteTo.Gdm.UI;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Tools;
using ObteTo.Gdm.API;

using MessageBoxExt = Ixbetia.WinACL.TaskDialog;

#endregion

namespace ObteTo.Gdm.Extensibility
{
    public partial class StructureDataChart
    {
        #region Internal Classes

        internal partial class ActionScriptManager : ActionScripts<ActionScript>
        {

            #region Public Methods
            /// <summary>
            /// Opens the editor on a blank script. When the dialog returns OK, it saves the result
            /// as a new file named after the script and adds it to the list. The group policy check
            /// runs before the initialization check, so a disabled feature reports an error even
            /// before Initialize.
            /// </summary>
            public void CreateAction(IWin32Window owner)
            {

                if (GroupPolicies.DisableActionScripts)
                {
                    ErrorDialog.Show(GenericError.FeatureDenied);
                    return;
                }

                // Does nothing until Initialize has supplied the IDE, and also when the store
                // denies access.
                if (!_Initialized || !HasAccess) return;

                // A null _Name tells Script_OnAction that every existing file name counts as a
                // clash.
                _Name = null;

                _IdeApp.Tools.Title = "ActionScript Editor";
                _IdeApp.Tools.Callback = Script_OnAction;

                if (_IdeApp.Tools.ShowScriptEditor(ScriptEditorContext.CreateNew(), new ActionScript(), owner) != DialogResult.OK) return;

                // Lets pending window messages be processed once the dialog closes, before the
                // blocking store work under the wait cursor.
                Application.DoEvents();

                using (new WaitCursor())
                {

                    var actionScript = new ActionScript();

                    // The editor leaves its result in SelScript, and it is copied into a fresh
                    // instance rather than added directly.
                    actionScript.CopyFrom(_IdeApp.Tools.SelScript);

                    // The script joins the list only if the write succeeded.
                    if (_Store.WriteText(actionScript.Name, actionScript.ToXml())) Add(actionScript);

                }
            }

            /// <summary>
            /// Opens the editor on the listed script with the given name. On OK, it writes the
            /// result, deletes the old file when the name changed, and updates the listed instance
            /// in place.
            /// </summary>
            public void EditAction(String name, IWin32Window owner)
            {

                if (!_Initialized || !HasAccess) return;

                // Keeps the current name so that Script_OnAction lets the script be saved again
                // under that name, compared without regard to case.
                _Name = name;

                _IdeApp.Tools.Title = "ActionScript Editor";
                _IdeApp.Tools.Callback = Script_OnAction;

                if (_IdeApp.Tools.ShowScriptEditor(ScriptEditorContext.CreateNew(), Find(name), owner) != DialogResult.OK) return;

                Application.DoEvents();

                using (new WaitCursor())
                {

                    var actionScript = Find(name);

                    ScriptBase script = _IdeApp.Tools.SelScript;

                    // The edited script is written first. On a rename, the old file is deleted
                    // only after that write succeeded, and the list entry is updated afterwards.
                    var edited = new ActionScript();

                    edited.CopyFrom(script);

                    if (!_Store.WriteText(edited.Name, edited.ToXml())) return;

                    // Names that differ only in case count as the same file, so a case-only rename
                    // deletes nothing.
                    if (String.Compare(edited.Name, actionScript.Name, StringComparison.OrdinalIgnoreCase) != 0) _Store.DeleteFile(actionScript.Name);

                    // Updating the existing object keeps its place in the list instead of removing
                    // one entry and adding another.
                    actionScript.CopyFrom(script);

                    actionScript.ResetAssembly();

                    // The event carries the name the script had before editing, alongside the
                    // updated script.
                    RaiseOnActionScript(new ActionScriptEventArgs<ActionScript>(actionScript, name, ExecutionMethod.Updated));

                }
            }

            /// <summary>
            /// After a Yes in the confirmation dialog, deletes the script's file and drops the
            /// script from the list only if the delete succeeded.
            /// </summary>
            public void DeleteAction(String name)
            {

                if (!_Initialized || !HasAccess) return;

                if (MessageBoxExt.Show(ResModule.LoadResString(244, name), TaskDialogIcon.Question, TaskDialogButton.Yes | TaskDialogButton.No) != TaskDialogButton.Yes) return;

                Application.DoEvents();

                using (new WaitCursor())
                {
                    if (_Store.DeleteFile(name)) Remove(name);
                }
            }
            #endregion

            #region Private Methods

            /// <summary>
            /// Runs as the editor callback at save time, and setting e.Cancel rejects the save.
            /// </summary>
            private void Script_OnAction(Object sender, DialogActionEventArgs e)
            {

                if (e.Action != DialogAction.ScriptSaving) return;

                var script = (ScriptBase)e.WParam;

                var name = script.Name;

                // This reads as (editing and name unchanged) or (no such file), and either case
                // lets the save go ahead. For example, editing "Report" and saving as "report"
                // passes. Creating a new script that has the name of an existing file shows the
                // message and cancels.
                if (!String.IsNullOrEmpty(_Name) && String.Compare(_Name, name, StringComparison.OrdinalIgnoreCase) == 0 || !_Store.FileExists(name)) return;

                MessageBoxExt.Show(ResModule.LoadResString(243, name), TaskDialogIcon.Information, TaskDialogButton.OK);

                e.Cancel = true;

            }

            private ActionScript Find(String name)
            {
                // Looks up a script by name without regard to case, and returns null when none
                // matches.
                return this.FirstOrDefault(ax => String.Compare(ax.Name, name, StringComparison.OrdinalIgnoreCase) == 0);
            }

            private void Remove(String name)
            {
                Remove(Find(name));
            }

            /// <summary>
            /// Reloads every script file from the store, parsing its XML and loading its assembly,
            /// and skips any file that throws at one of these steps. The _IsBusy flag makes a call
            /// that arrives during a rebuild return at once.
            /// </summary>
            public void RebuildActions()
            {

                if (GroupPolicies.DisableActionScripts || _IsBusy) return;

                _IsBusy = true;

                using (new WaitCursor())
                {

                    // Without access or without files, the current list stays as it is and no
                    // Cataloged event is raised.
                    if (_Store.HasAccess && _Store.HasFiles)
                    {

                        var scripts = new List<ActionScript>(10);

                        foreach (var file in _Store.GetFileNames())
                        {

                            try
                            {

                                var actionScript = new ActionScript();

                                actionScript.FromXml(_Store.ReadText(file));

                                actionScript.LoadAssembly();

                                scripts.Add(actionScript);
                            }
                            catch
                            {
                                // ignored
                            }
                        }

                        // The list is swapped in after all files were read, rather than filled
                        // file by file.
                        InnerList.Clear();
                        InnerList.AddRange(scripts);

                        RaiseOnActionScript(new ActionScriptEventArgs<ActionScript>(ExecutionMethod.Cataloged));
                    }
                }

                _IsBusy = false;
            }

            /// <summary>
            /// Takes the IDE once; later calls and a null argument are ignored.
            /// </summary>
            public void Initialize(IdeAppExt ideApp)
            {

                if (_Initialized || ideApp == null) return;

                _IdeApp = ideApp;
                _Initialized = true;
            }
            #endregion

            #region Public Properties

            public Boolean HasAccess
            {
                get
                {
                    return _Store.HasAccess;
                }
            }
            #endregion

            #region Public Constructors

            public ActionScriptManager()
            {

                // The store path is built from the application's acronym.
                _Store = new StoreBase($"{AppInfo.Acronym}\\StructureActionScripts");

                // Registers this store with import/export. The handler's properties below name the
                // items and give their URI pattern.
                ImportExportHandler.AddHandler(new ActionScriptImportExportHandler(_Store));

                if (!GroupPolicies.DisableActionScripts) RebuildActions();
            }
            #endregion

            #region Private Classes

            private class ActionScriptImportExportHandler : ImportExportStoreHandler
            {

                #region Public Properties

                public override Type Type
                {
                    get
                    {
                        return typeof(ActionScriptManager);
                    }
                }

                public override string Name
                {
                    get
                    {
                        return "StructureActionScript";
                    }
                }

                public override string DisplayName
                {
                    get
                    {
                        return "Structure ActionScripts";
                    }
                }

                public override int ListIcon
                {
                    get
                    {
                        return 1215;
                    }
                }

                public override int ItemIcon
                {
                    get
                    {
                        return 1216;
                    }
                }

                public override string KeyName
                {
                    get
                    {
                        return "name";
                    }
                }

                public override string ItemName
                {
                    get
                    {
                        return "structureactionscript";
                    }
                }

                public override string ListName
                {
                    get
                    {
                        return "structureactionscripts";
                    }
                }

                public override string Uri
                {
                    get
                    {
                        return "actionscript://structure/*";
                    }
                }
                #endregion

                #region Public Methods
                /// <summary>
                /// Builds the URI of one script under the "structure" segment from the first
                /// fragment, its name, so at least one fragment is expected.
                /// </summary>
                public override string GetUri(params string[] fragments)
                {
                    return UriBase.GetUri("actionscript", new[] { "structure", fragments[0] });
                }
                #endregion

                #region Public Constructors
                public ActionScriptImportExportHandler(StoreBase store) : base(store)
                {
                }
                #endregion
            }
            #endregion
        }
        #endregion
    }
}
