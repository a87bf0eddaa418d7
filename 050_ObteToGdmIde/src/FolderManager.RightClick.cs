/*
 * Builds and shows the context menu for a right-clicked node in the folder tree. The handler reads
 * the node's key from the event and empties the shared context popup held by the IDE menus. It
 * then fills the popup with a fixed layout of numbered button controls, chosen by the node's
 * reference type, and mixes in commands added by Explorer and IdeMenusImpl. The popup is shown and
 * the event marked handled only when at least one control was added; otherwise the event is left
 * untouched.
 */
namespace ObteTo.Gdm.Ide;

using Core;
using Extensibility;
using XtremeCommandBars;

internal partial class FolderManager : IdeHandlerExt
{
    /// <summary>
    /// Runs on a folder-node right-click. The only part of e it reads is NodeInfo, and it writes
    /// Handled only on the path that shows the popup.
    /// </summary>
    private void FoldersHandler_IdeFolderRightClick(object sender,
                                                                IdeFolderNodeEventArgs e)
    {
        KeyInfo key = e.NodeInfo;

        // Menus is cast to IdeMenus to reach ContextMenu, so the cast throws if Menus holds some
        // other non-null type.
        var popup = ((IdeMenus)Menus).ContextMenu;
        // The same popup object is reused for every right-click, so it must be emptied first;
        // otherwise the controls from earlier clicks would stay in front of the new ones.
        popup.Clear();

        // Each case adds its controls in display order, and BeginGroup starts a new group at that
        // control. A reference type with no case adds nothing and ends at the empty-popup return
        // below.
        switch(key.RefType)
        {
        // The string argument gives the control its caption, and & marks the access-key letter, so
        // New &Model is reached with M.
        case KeyRefType.FK_GROUP:
            popup.AddEx(XTPControlType.xtpControlButton,  603, "New &Model");
            popup.AddEx(XTPControlType.xtpControlButton,  2001);
            popup.AddEx(XTPControlType.xtpControlButton,  754, CommandBarControlOption.BeginGroup);
            popup.AddEx(XTPControlType.xtpControlButton,  755);
            popup.AddEx(XTPControlType.xtpControlButton,  765, CommandBarControlOption.BeginGroup);
            break;
        case KeyRefType.FK_MODEL:
            popup.AddEx(XTPControlType.xtpControlButton,  604, "New &Profile");
            popup.AddEx(XTPControlType.xtpControlButton,  623, "New &Curve");
            popup.AddEx(XTPControlType.xtpControlButton,  631, "New &Matrix");
            Explorer.AddContextActionCmds(popup, KeyRefType.FK_MODEL);
            popup.AddEx(XTPControlType.xtpControlButton,  758, CommandBarControlOption.BeginGroup);
            // The control is added and then hidden. AddEx returns the new control, which gives the
            // handle needed to change its properties.
            var item = popup.AddEx(XTPControlType.xtpControlButton,  759);
            item.Visible = false;
            popup.AddEx(XTPControlType.xtpControlButton,  754, CommandBarControlOption.BeginGroup);
            popup.AddEx(XTPControlType.xtpControlButton,  755);
            popup.AddEx(XTPControlType.xtpControlButton,  520, CommandBarControlOption.BeginGroup);
            // Go-to commands are requested for FK_GROUP rather than FK_MODEL, and the view
            // commands get false as their last argument. Dashboards pass true, and the other
            // branches leave that argument out.
            IdeMenusImpl.AddGoToCmds(popup, KeyRefType.FK_GROUP);
            IdeMenusImpl.AddViewCmds(popup, HandledViews, false);
            popup.AddEx(XTPControlType.xtpControlButton,  837);
            popup.AddEx(XTPControlType.xtpControlButton,  921);
            popup.AddEx(XTPControlType.xtpControlButton,  518, CommandBarControlOption.BeginGroup);
            popup.AddEx(XTPControlType.xtpControlButton,  833, CommandBarControlOption.BeginGroup);
            break;
        // Apart from the captioned control at the top, version nodes get the same sequence as the
        // folder kinds below.
        case KeyRefType.FK_VERSION:
            popup.AddEx(XTPControlType.xtpControlButton,  605, "New &Version");
            Explorer.AddContextActionCmds(popup, KeyRefType.FK_VERSION);
            popup.AddEx(XTPControlType.xtpControlButton,  758, CommandBarControlOption.BeginGroup);
            popup.AddEx(XTPControlType.xtpControlButton,  759);
            popup.AddEx(XTPControlType.xtpControlButton,  754, CommandBarControlOption.BeginGroup);
            popup.AddEx(XTPControlType.xtpControlButton,  755);
            IdeMenusImpl.AddViewCmds(popup, HandledViews);
            popup.AddEx(XTPControlType.xtpControlButton,  837);
            popup.AddEx(XTPControlType.xtpControlButton,  508, CommandBarControlOption.BeginGroup);
            popup.AddEx(XTPControlType.xtpControlButton,  509);
            popup.AddEx(XTPControlType.xtpControlButton,  833, CommandBarControlOption.BeginGroup);
            break;

        // The four folder kinds share one layout. key.RefType is passed through so that Explorer
        // receives the exact kind of the clicked node.
        case KeyRefType.FK_FOLDER:
        case KeyRefType.FK_USERFOLDER:
        case KeyRefType.FK_PUBLICFOLDER:
        case KeyRefType.FK_SHAREDFOLDER:
            Explorer.AddContextActionCmds(popup, key.RefType);
            popup.AddEx(XTPControlType.xtpControlButton,  758, CommandBarControlOption.BeginGroup);
            popup.AddEx(XTPControlType.xtpControlButton,  759);
            popup.AddEx(XTPControlType.xtpControlButton,  754, CommandBarControlOption.BeginGroup);
            popup.AddEx(XTPControlType.xtpControlButton,  755);
            IdeMenusImpl.AddViewCmds(popup, HandledViews);
            popup.AddEx(XTPControlType.xtpControlButton,  837);
            popup.AddEx(XTPControlType.xtpControlButton,  508, CommandBarControlOption.BeginGroup);
            popup.AddEx(XTPControlType.xtpControlButton,  509);
            popup.AddEx(XTPControlType.xtpControlButton,  833, CommandBarControlOption.BeginGroup);
            break;
        // Here 758 and 759 come before the Explorer commands rather than after them, and 758 needs
        // no BeginGroup because it is the first control. Shortcut nodes below use this same
        // sequence.
        case KeyRefType.FK_QUERY:
        case KeyRefType.FK_USERQUERY:
        case KeyRefType.FK_PUBLICQUERY:
        case KeyRefType.FK_SHAREDQUERY:
            popup.AddEx(XTPControlType.xtpControlButton,  758);
            popup.AddEx(XTPControlType.xtpControlButton,  759);
            Explorer.AddContextActionCmds(popup, key.RefType);
            popup.AddEx(XTPControlType.xtpControlButton,  754, CommandBarControlOption.BeginGroup);
            popup.AddEx(XTPControlType.xtpControlButton,  755);
            popup.AddEx(XTPControlType.xtpControlButton,  833, CommandBarControlOption.BeginGroup);
            break;
        // The workspace layout extends the query layout with view commands and a 508 group before
        // the closing 833 group.
        case KeyRefType.FK_WORKSPACE:
            popup.AddEx(XTPControlType.xtpControlButton,  758);
            popup.AddEx(XTPControlType.xtpControlButton,  759);
            Explorer.AddContextActionCmds(popup, KeyRefType.FK_WORKSPACE);
            popup.AddEx(XTPControlType.xtpControlButton,  754, CommandBarControlOption.BeginGroup);
            popup.AddEx(XTPControlType.xtpControlButton,  755);
            IdeMenusImpl.AddViewCmds(popup, HandledViews);
            popup.AddEx(XTPControlType.xtpControlButton,  508, CommandBarControlOption.BeginGroup);
            popup.AddEx(XTPControlType.xtpControlButton,  833, CommandBarControlOption.BeginGroup);
            break;
        // Dashboards follow the query layout plus view commands called with true.
        case KeyRefType.FK_DASHBOARD:
        case KeyRefType.FK_SHAREDDASHBOARD:
            popup.AddEx(XTPControlType.xtpControlButton,  758);
            popup.AddEx(XTPControlType.xtpControlButton,  759);
            Explorer.AddContextActionCmds(popup, key.RefType);
            popup.AddEx(XTPControlType.xtpControlButton,  754, CommandBarControlOption.BeginGroup);
            popup.AddEx(XTPControlType.xtpControlButton,  755);
            IdeMenusImpl.AddViewCmds(popup, HandledViews, true);
            popup.AddEx(XTPControlType.xtpControlButton,  833, CommandBarControlOption.BeginGroup);
            break;
        case KeyRefType.FK_SHORTCUT:
        case KeyRefType.FK_USERSHORTCUT:
        case KeyRefType.FK_PUBLICSHORTCUT:
        case KeyRefType.FK_SHAREDSHORTCUT:
            popup.AddEx(XTPControlType.xtpControlButton,  758);
            popup.AddEx(XTPControlType.xtpControlButton,  759);
            Explorer.AddContextActionCmds(popup, key.RefType);
            popup.AddEx(XTPControlType.xtpControlButton,  754, CommandBarControlOption.BeginGroup);
            popup.AddEx(XTPControlType.xtpControlButton,  755);
            popup.AddEx(XTPControlType.xtpControlButton,  833, CommandBarControlOption.BeginGroup);
            break;
        // Project-list nodes get New &Group but no Explorer commands and no closing 833 group,
        // unlike the single-project case below.
        case KeyRefType.FK_PROJECTS:
        case KeyRefType.FK_USERPROJECTS:
        case KeyRefType.FK_SHAREDPROJECTS:
            popup.AddEx(XTPControlType.xtpControlButton,  602, "New &Group");
            popup.AddEx(XTPControlType.xtpControlButton,  758, CommandBarControlOption.BeginGroup);
            popup.AddEx(XTPControlType.xtpControlButton,  759);
            popup.AddEx(XTPControlType.xtpControlButton,  754, CommandBarControlOption.BeginGroup);
            popup.AddEx(XTPControlType.xtpControlButton,  755);
            IdeMenusImpl.AddViewCmds(popup, HandledViews);
            popup.AddEx(XTPControlType.xtpControlButton,  508, CommandBarControlOption.BeginGroup);
            popup.AddEx(XTPControlType.xtpControlButton,  509);
            break;
        case KeyRefType.FK_PROJECT:
        case KeyRefType.FK_USERPROJECT:
        case KeyRefType.FK_SHAREDPROJECT:
            popup.AddEx(XTPControlType.xtpControlButton,  602, "New &Group");
            // Explorer commands are added only when Id is positive, and they are always requested
            // as FK_USERPROJECT, whichever of the three project kinds was clicked. A key with Id 0
            // gets the same menu without those commands.
            if(key.Id>0)
                Explorer.AddContextActionCmds(popup, KeyRefType.FK_USERPROJECT);
            popup.AddEx(XTPControlType.xtpControlButton,  758, CommandBarControlOption.BeginGroup);
            popup.AddEx(XTPControlType.xtpControlButton,  759);
            popup.AddEx(XTPControlType.xtpControlButton,  754, CommandBarControlOption.BeginGroup);
            popup.AddEx(XTPControlType.xtpControlButton,  755);
            IdeMenusImpl.AddViewCmds(popup, HandledViews);
            popup.AddEx(XTPControlType.xtpControlButton,  508, CommandBarControlOption.BeginGroup);
            popup.AddEx(XTPControlType.xtpControlButton,  509);
            popup.AddEx(XTPControlType.xtpControlButton,  833, CommandBarControlOption.BeginGroup);
            break;
        // Jobs, processes and access entries start with 754 and 755 without BeginGroup because
        // nothing comes before them, then append the Explorer commands. Process nodes also add 921
        // at the end.
        case KeyRefType.FK_JOB:
        case KeyRefType.FK_USERJOB:
            popup.AddEx(XTPControlType.xtpControlButton,  754);
            popup.AddEx(XTPControlType.xtpControlButton,  755);
            Explorer.AddContextActionCmds(popup, key.RefType);
            break;
        case KeyRefType.FK_PROCESS:
        case KeyRefType.FK_PROCESSLIST:
            popup.AddEx(XTPControlType.xtpControlButton,  754);
            popup.AddEx(XTPControlType.xtpControlButton,  755);
            Explorer.AddContextActionCmds(popup, key.RefType);
            popup.AddEx(XTPControlType.xtpControlButton,  921);
            break;
        case KeyRefType.FK_ACCESSRIGHT:
        case KeyRefType.FK_ACCESSGROUP:
            popup.AddEx(XTPControlType.xtpControlButton,  754);
            popup.AddEx(XTPControlType.xtpControlButton,  755);
            Explorer.AddContextActionCmds(popup, key.RefType);
            break;
        case KeyRefType.FK_USER:
            // A user key with Id at or below zero adds nothing, so the popup stays empty and the
            // handler returns without showing anything.
            if(key.Id>0)
            {
                popup.AddEx(XTPControlType.xtpControlButton,  754);
                popup.AddEx(XTPControlType.xtpControlButton,  755);
                Explorer.AddContextActionCmds(popup, key.RefType);
            }
            break;
        }
        // Unlisted reference types and non-positive user Ids both reach this point with an empty
        // popup. In that case e.Handled stays unset and no menu appears.
        if(!popup.HasControls())
            return;

        // The click is marked as consumed only here, once the popup is known to hold controls, and
        // the popup is then displayed.
        e.Handled = true;
        popup.ShowPopup();

    }
}
