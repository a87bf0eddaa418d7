/*
 * Keeps strongly typed copies of the IDE parts that the IdeCom base class holds: menus, panes,
 * task panel, folders, explorer, search bar and MDI owner. Each setter writes the value into the
 * base class first and then reads it back with a cast to the extended type, so the base and the
 * typed field stay in step. Workspace and QuickFindReplace exist only here. Setting MdiOwner also
 * updates a static MainForm that is shared across all instances.
 */
using System;
using System.Windows.Forms;

using AxXtremeDockingPane;
using AxXtremeTaskPanel;
using ObteTo.Gdm;
using ObteTo.Gdm.Editors;
using XtremeCommandBars;
using XtremeDockingPane;
using XtremeTaskPanel;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Controls;

namespace ObteTo.Gdm.Extensibility
{
     [CLSCompliant(false)]
     public abstract class IdeComExt : IdeCom, IQuickFindContext
     {
          /// <summary>
          /// Static, so every instance shares one value: whichever MdiOwner was set most recently.
          /// </summary>
          private static IdeFormExt _MainForm = null;

          private IdeFormExt _MdiOwner = null;

          private IdeMenusExt _IdeMenus = null;

          private IdePanesExt _IdePanes = null;

          private IdeTaskPanelExt _IdeTaskPanel = null;

          private IdeFoldersExt _IdeFolders = null;

          private IdeExplorerExt _IdeExplorer = null;

          private IdeWorkspace _IdeWorkspace = null;

          private IdeSearchBarExt _IdeSearchBar = null;

          private QuickFindReplace _QuickFindReplace = null;

          #region Properties

          /// <summary>
          /// Each setter hands the value to the base class and then reads it back with an as cast,
          /// so the typed field becomes null whenever the base holds something that is not of the
          /// extended type, even if a non-null value was passed.
          /// </summary>
          public IdeMenusExt Menus { 
               get { return _IdeMenus; }
               protected internal set { 
                    base.Menus = value; 

                    _IdeMenus = base.Menus as IdeMenusExt; 
               } 
          }

          public IdePanesExt Panes { 
               get { return _IdePanes; } 
               protected internal set { 
                    base.Panes = value; 
                    
                    _IdePanes = base.Panes as IdePanesExt; 
               } 
          }

          public IdeTaskPanelExt TaskPanel { 
               get { return _IdeTaskPanel; } 
               protected internal set {
                    base.TaskPanel = value;

                    _IdeTaskPanel = base.TaskPanel as IdeTaskPanelExt; 
               } 
          }

          public IdeFoldersExt Folders { 
               get { return _IdeFolders; } 
               protected internal set { 
                    base.Folders = value; 
                    
                    _IdeFolders = base.Folders as IdeFoldersExt; 
               } 
          }

          public IdeExplorerExt Explorer {
               get { return _IdeExplorer; }
               protected internal set { 
                    base.Explorer = value; 
                    
                    _IdeExplorer = base.Explorer as IdeExplorerExt; 
               } 
          }

          public IdeWorkspace Workspace { 
               get { return _IdeWorkspace; } 
               protected internal set {
                    // Only the first non-null assignment is kept; once a workspace is stored,
                    // later sets, including null, are ignored.
                    if (_IdeWorkspace == null) _IdeWorkspace = value;
               } 
          }

          public QuickFindReplace QuickFindReplace { 
               get { return _QuickFindReplace; } 
               protected internal set { _QuickFindReplace = value; } 
          }

          public IdeSearchBarExt SearchBar {
               get { return _IdeSearchBar; }
               protected internal set {
                    base.SearchBar = value;

                    _IdeSearchBar = base.SearchBar as IdeSearchBarExt; 
               }  
          }

          public IdeFormExt MdiOwner {
               get { return _MdiOwner; } 
               protected internal set { 
                    base.MdiOwner = value; 
                    
                    _MdiOwner = base.MdiOwner as IdeFormExt; 
                    
                    // Also publishes the owner to the static MainForm, so setting MdiOwner on any
                    // instance changes MainForm for all of them; a value that fails the cast
                    // clears it.
                    _MainForm = _MdiOwner; 
               } 
          }

          public static IdeFormExt MainForm { get { return _MainForm; } }

          #endregion

          #region Constructors

          protected IdeComExt()
          {
          }

          #endregion
     }
}
