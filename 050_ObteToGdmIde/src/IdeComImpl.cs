/*
 * Narrows the shared IDE object so that callers get the concrete implementation types for its
 * panes, menus, search bar, error list, viewers, folders, explorer and workspace. Each redeclared
 * property hides the base member with `new`, stores values in the base, and casts them back when
 * read. The disconnect and shutdown flags are not kept here and are read from `MyApp` on every
 * access. `InitializeShared` connects the quick find/replace component to the command popup of the
 * application's dialogs.
 */
using ObteTo.Gdm.Extensibility;

namespace ObteTo.Gdm.Ide
{
    internal class IdeComImpl : IdeComExt
    {
        /// <summary>
        /// `QuickFindReplace` and `MdiOwner` keep the base types and only pass through, so these
        /// two are the only redeclared properties without a cast.
        /// </summary>
        public new QuickFindReplace QuickFindReplace
        {
            get
            {
                return base.QuickFindReplace;
            }
            set
            {
                base.QuickFindReplace = value;
            }
        }
        public new IdeFormExt MdiOwner
        {
            get
            {
                return base.MdiOwner;
            }
            set
            {
                base.MdiOwner = value;
            }
        }
        /// <summary>
        /// Each getter casts the base value to its concrete type, so it throws
        /// `InvalidCastException` if a different implementation was stored through the base type.
        /// The setters take only the concrete type.
        /// </summary>
        public new IdeMenusImpl Menus
        {
            get
            {
                return (IdeMenusImpl)base.Menus;
            }
            set
            {
                base.Menus = value;
            }
        }
        public new IdePanesImpl Panes
        {
            get
            {
                return (IdePanesImpl)base.Panes;
            }
            set
            {
                base.Panes = value;
            }
        }
        public new IdeTaskPanelImpl TaskPanel
        {
            get
            {
                return (IdeTaskPanelImpl)base.TaskPanel;
            }
            set
            {
                base.TaskPanel = value;
            }
        }
        public new IdeSearchBarImpl SearchBar
        {
            get
            {
                return (IdeSearchBarImpl)base.SearchBar;
            }

            set
            {
                base.SearchBar = value;
            }
        }
        public new IdeErrorListImpl ErrorList
        {
            get
            {
                return (IdeErrorListImpl)base.ErrorList;
            }
            set
            {
                base.ErrorList = value;
            }
        }
        /// <summary>
        /// The name differs from the base member here: `DocViewer` reads and writes `base.DocView`,
        /// and `CalViewer` does the same with `base.CalView`.
        /// </summary>
        public new IdeDocViewImpl DocViewer
        {
            get
            {
                return (IdeDocViewImpl)base.DocView;
            }
            set
            {
                base.DocView = value;
            }
        }
        public new IdeCalViewImpl CalViewer
        {
            get
            {
                return (IdeCalViewImpl)base.CalView;
            }
            set
            {
                base.CalView = value;
            }
        }
        public new IdeFoldersImpl Folders
        {
            get
            {
                return (IdeFoldersImpl)base.Folders;
            }
            set
            {
                base.Folders = value;
            }
        }
        public new IdeExplorerImpl Explorer
        {
            get
            {
                return (IdeExplorerImpl)base.Explorer;
            }
            set
            {
                base.Explorer = value;
            }
        }
        public new IdeWorkspaceImpl Workspace
        {
            get
            {
                return (IdeWorkspaceImpl)base.Workspace;
            }
            set
            {
                base.Workspace = value;
            }
        }

        public override bool IsDisconnecting
        {
            get
            {
                return MyApp.IsDisconnecting;
            }
        }

        public override bool IsShuttingDown
        {
            get
            {
                return MyApp.IsShuttingDown;
            }
        }

        public void InitializeShared(IdeAppExt ideApp)
        {
            // If `QuickFindReplace` is null, the null-conditional call also skips evaluating its
            // argument. Otherwise `ideApp.Dialogs` must be a `CommonDialogs`, or the cast throws.
            base.QuickFindReplace?.Initialize(((ObteTo.Gdm.Dialogs.CommonDialogs)ideApp.Dialogs).CmdPopup);
        }
    }
}
