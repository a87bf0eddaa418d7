/*
 * Adds nested helpers, a workspace interface, tab data and an import/export descriptor to the
 * workspace form. MenusImpl and ComImpl wrap IDE base classes. ComImpl returns its menu, pane,
 * task panel, folder, explorer and workspace parts as concrete types, and tears five of them down
 * in a fixed order. WorkspaceTabInfo carries a workspace tab's range URIs and URI list on top of
 * IdeTabInfo. WorkspaceImportExportHandler describes workspace entries in the store's "Workspaces"
 * directory.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Windows.Forms;
using AxXtremeCommandBars;
using AxXtremeDockingPane;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Base.API;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.UI;
using ObteTo.Gdm.WebSockets;
using XtremeCommandBars;
using XtremeDockingPane;
using XtremeReportControl;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Settings;
using System.Collections;
using ObteTo.Gdm.Editors;
using ObteTo.Gdm.Transforms;
using System.ComponentModel.Design;
using ActiproSoftware.Text.Implementation;
using ActiproSoftware.Windows.Extensions;
using ActiproSoftware.Text;
using ActiproSoftware.Shared.UI.Docking;
using Ixbetia;
using ObteTo.Gdm.Dialogs;

#endregion

namespace ObteTo.Gdm.Ide
{
    internal partial class frmWorkspace : IdeFormExt, IBrowserCtlExt, IWorkspaceCtlExt, IPersistenceStore, IDataChartCtlExt
    {
        private partial class MenusImpl : IdeMenusExt
        {
            /// <summary>
            /// Reapplies the current theme from SettingsManager to this menu set's command bars, so
            /// it can be called again after a theme change.
            /// </summary>
            public void UpdateTheme()
            {
                SettingsManager.ApplyTheme(base.CommandBars);
            }
            /// <summary>
            /// The new modifier hides the inherited member of the same name, and the body forwards
            /// to it. The behaviour stays the base class's, but it is reachable as a public member
            /// of MenusImpl.
            /// </summary>
            public new void Uninitialize()
            {
                base.Uninitialize();
            }
            public new void UpdateActions(IdeCmdActionState flags)
            {
                base.UpdateActions(flags);
            }
            public MenusImpl(AxCommandBars commandBars) : base(commandBars)
            {
            }
        }

        /// <summary>
        /// Typed facade over IdeComExt: every property reads and writes the base storage, casting
        /// to the frmWorkspace-specific implementation types on the way out.
        /// </summary>
        private class ComImpl : IdeComExt
        {
            public IdeFormExt MdiOwner
            {
                get { return base.MdiOwner; }
                set { base.MdiOwner = value; }
            }
            public new MenusImpl Menus
            {
                // A null base value casts to null. A base value of another IdeMenusExt subtype
                // makes this getter throw InvalidCastException. The same holds for the other typed
                // getters below.
                get { return (MenusImpl) base.Menus; }
                set { base.Menus = value; }
            }
            public new PanesImpl Panes
            {
                get { return (PanesImpl) base.Panes; }
                set { base.Panes = value; }
            }
            public new TaskPanelImpl TaskPanel
            {
                get { return (TaskPanelImpl) base.TaskPanel; }
                set { base.TaskPanel = value; }
            }
            public new FoldersImpl Folders
            {
                get { return (FoldersImpl) base.Folders; }
                set { base.Folders = value; }
            }
            public new IdeExplorerImpl Explorer
            {
                get { return (IdeExplorerImpl) base.Explorer; }
                set { base.Explorer = value; }
            }
            public new IdeWorkspaceImpl Workspace
            {
                get { return (IdeWorkspaceImpl) base.Workspace; }
                set { base.Workspace = value; }
            }
            /// <summary>
            /// Tears down in the order menus, panes, task panel, workspace, folders. Each part is
            /// null-checked, so a partly built ComImpl can still be uninitialized. Explorer and
            /// MdiOwner are left as they are.
            /// </summary>
            public void Uninitialize()
            {
                if (Menus != null)
                    Menus.Uninitialize();
                if (Panes != null)
                    Panes.Uninitialize();
                if (TaskPanel != null)
                    TaskPanel.Uninitialize();
                if (Workspace != null)
                    Workspace.Uninitialize();
                if (Folders != null)
                    Folders.Uninitialize();
            }
        }
    }
    #region IWorkspaceCtlExt

    /// <summary>
    /// Lets callers add one URI or a sequence of URIs to a workspace without referencing
    /// frmWorkspace directly.
    /// </summary>
    internal interface IWorkspaceCtlExt
    {
        void AddToWorkspace(string uri);
        void AddToWorkspace(IEnumerable<string> uris);
    }

    #endregion
    #region Tab info
    internal class WorkspaceTabInfo : IdeTabInfo
    {
        #region Fields
        private string _SeriesRangeUri;
        private string _VectorRangeUri;
        /// <summary>
        /// Stays null until Uris is assigned. Readers should test HasUris rather than dereference
        /// Uris.
        /// </summary>
        private StringCollection _Uris;
        #endregion

        #region Properties

        public string SeriesRangeUri
        {
            get { return _SeriesRangeUri; }
            set { _SeriesRangeUri = value; }
        }

        public string VectorRangeUri
        {
            get { return _VectorRangeUri; }
            set { _VectorRangeUri = value; }
        }

        /// <summary>
        /// False both when no collection was assigned and when an empty one was. For example, a
        /// collection holding two URIs gives true.
        /// </summary>
        public bool HasUris
        {
            get { return _Uris != null && _Uris.Count > 0; }
        }

        public StringCollection Uris
        {
            get { return _Uris; }
            set { _Uris = value; }
        }

        /// <summary>
        /// Used by the parameterless constructor, so a tab created without a name is called
        /// "Workspace".
        /// </summary>
        public static string DefaultName
        {
            get { return "Workspace"; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Constructors chain down to the four-argument form. For example, WorkspaceTabInfo()
        /// becomes ("Workspace"), then ("Workspace", PaneTabLayout.Default), then ("Workspace",
        /// null, Default, IdeTabOption.None). That calls base(name, null, None) and finally sets
        /// Layout to Default.
        /// </summary>
        public WorkspaceTabInfo() : this(DefaultName)
        {}

        public WorkspaceTabInfo(string name) : this(name, PaneTabLayout.Default)
        {}

        public WorkspaceTabInfo(string name, PaneTabLayout layout)
            : this(name, null, layout, IdeTabOption.None)
        {}

        public WorkspaceTabInfo(string name, PaneTabLayout layout, IdeTabOption options)
            : this(name, null, layout, options)
        {}

        public WorkspaceTabInfo(string name, string description, PaneTabLayout layout, IdeTabOption options)
            :base(name, description, options)
        {
            this.Layout = layout;
        }

        /// <summary>
        /// Restores a tab from stored data. Only the base constructor runs, so Layout and the URI
        /// fields are not set in this class.
        /// </summary>
        public WorkspaceTabInfo(StoreData data) : base(data)
        {}
        #endregion
    }
    #endregion
    #region Workspace Import\Export
    /// <summary>
    /// Supplies the fixed names, icons and URI pattern that identify workspace tab data, keyed by
    /// WorkspaceTabInfo, to the generic store import/export machinery.
    /// </summary>
    internal class WorkspaceImportExportHandler : ImportExportStoreHandler
    {
        public override Type Type
        {
            get { return typeof (WorkspaceTabInfo); }
        }

        public override string Name
        {
            get { return "Workspace"; }
        }

        public override string DisplayName
        {
            get { return "Workspaces"; }
        }

        public override int ListIcon
        {
            get { return 718; }
        }

        public override int ItemIcon
        {
            get { return 527; }
        }

        public override string KeyName
        {
            get { return "name"; }
        }

        public override string ItemName
        {
            get { return "workspace"; }
        }

        public override string ListName
        {
            get { return "workspaces";}
        }

        public override string Uri
        {
            get { return "workspace://*"; }
        }

        /// <summary>
        /// Roots the handler at the store's "Workspaces" subdirectory rather than at the store
        /// itself.
        /// </summary>
        public WorkspaceImportExportHandler(StoreBase store) : base(store.GetDirectory("Workspaces"))
        { }
    }
    #endregion
}
