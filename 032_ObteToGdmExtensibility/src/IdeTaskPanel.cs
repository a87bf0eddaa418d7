/*
 * Wraps an ActiveX task panel so extensions can build groups of command links plus a "Details"
 * group of text lines, and get command events. The constructor attaches the control and subscribes
 * to its item clicks, which reach IdeTaskExecute handlers as IdeTaskCmdEventArgs. AddCommand
 * stores each item's IdeCmdActionState as an int in Tag, which UpdateActions and ResetActions read
 * back to enable or show items, with IdeTaskUpdate handlers deciding first in UpdateActions. Most
 * members need the control attached.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ObteTo.Gdm.Core;
using XtremeTaskPanel;
using AxXtremeTaskPanel;
using static ObteTo.Gdm.Core.Strings;

namespace ObteTo.Gdm.Extensibility
{
    [System.CLSCompliant(false)]
    public abstract class IdeTaskPanel : ITaskPanel
    {
        /// <summary>
        /// Group id that GetDetailsGroup finds or creates for the AddDetail lines.
        /// </summary>
        private const int DETAILS_GROUP = -501;

        private string _Key = string.Empty;
        private string _Owner = string.Empty;

        private AxTaskPanel _TaskPanel = null;

        private bool _Initialized = false;

        private bool _IsBusy = false;


        // ******************************************************************
        //  Key
        // 
        /// <summary>
        /// Determines if the current key is set to the supplied one.
        /// If not then it assigns it and return true. Otherwise, false. 
        /// </summary>
        // ******************************************************************

        public bool NewKey(KeyRefType key) { return NewKey(key.ToString()); }
        /// <summary>
        /// Returns false when the stored key already equals the Trim result of key; otherwise
        /// stores that result and returns true, so two calls with the same key give true, then
        /// false.
        /// </summary>
        public bool NewKey(string key)
        {
            if (_Key.Equals(Trim(key))) { return false; }

            _Key = Trim(key);
            return true;
        }

        /// <summary>
        /// Both accessors apply Trim, on write and again on read.
        /// </summary>
        public string Key { get { return Trim(_Key); } set { _Key = Trim(value); } }
        public string Owner { get { return Trim(_Owner); } set { _Owner = Trim(value); } }

        public bool Initialized { get { return _Initialized; } }
        public bool Focused { get { return _TaskPanel.Focused; } }
        /// <summary>
        /// Inverse of LockRedraw: setting Redraw to false stops painting until it is set back to
        /// true.
        /// </summary>
        public bool Redraw
        {
            get { return !(_TaskPanel.LockRedraw); }
            set { _TaskPanel.LockRedraw = !value; }
        }


        protected IdeTaskPanel(AxTaskPanel taskPanel) { Initialize(taskPanel); }


        // ==================================================================================
        // NOTE: INTIALIZING / UN-INITIALIZING
        // ==================================================================================

        protected internal AxTaskPanel TaskPanel { get { return _TaskPanel; } }

        /// <summary>
        /// Ignores a null control and any call while one is attached, so swapping controls needs
        /// Uninitialize first.
        /// </summary>
        protected void Initialize(AxTaskPanel taskPanel)
        {
            if (taskPanel == null || _TaskPanel != null) { return; }

            _TaskPanel = taskPanel;
            _TaskPanel.ItemClick += TskMngr_ItemClick;

            _Initialized = true;
        }

        /// <summary>
        /// Unsubscribes before dropping the reference so the old control stops calling
        /// TskMngr_ItemClick.
        /// </summary>
        protected void Uninitialize()
        {
            if (_TaskPanel != null)
            {
                _TaskPanel.ItemClick -= TskMngr_ItemClick;
                _TaskPanel = null;
            }

            _Initialized = false;
        }


        // ==================================================================================
        // NOTE: GROUPS & ITEMS
        // ==================================================================================

        public TaskPanelGroups Groups { get { return _TaskPanel.Groups; } }


        public void AddGroup(int id, string caption)
        {
            _TaskPanel.Groups.Add(id, caption);
        }

        /// <summary>
        /// Returns silently if no group has groupId. Enabled and Visible follow the matching bits
        /// of state, and state is kept in Tag as an int for UpdateActions and ResetActions.
        /// </summary>
        public void AddCommand(int groupId, int id, string caption, int iconIndex = 0, IdeCmdActionState state = IdeCmdActionState.Default)
        {
            var gp = Groups.Find(groupId);
            if (gp == null) { return; }

            var item = gp.Items.Add(id, caption, XTPTaskPanelItemType.xtpTaskItemTypeLink, iconIndex);

            item.Enabled = state.HasFlag(IdeCmdActionState.Enabled);
            item.Visible = state.HasFlag(IdeCmdActionState.Visible);
            item.Tag = Convert.ToInt32(state);                              
        }
    
        /// <summary>
        /// Also removes the Details group; the next AddDetail recreates it.
        /// </summary>
        public void Clear()
        {
            _TaskPanel.Groups.Clear();
        }


        // ==================================================================================
        // NOTE: DETAILS GROUP
        // ==================================================================================    

        public void ClearDetails()
        {
            // Empties the Details group but keeps it, calling Remove(1) until Count is zero;
            // errors are logged, not thrown.
            try
            {
                TaskPanelGroup gp = _TaskPanel.Groups.Find(DETAILS_GROUP);
                if (gp == null) { return; }

                while (gp.Items.Count != 0)
                {
                    gp.Items.Remove(1);
                }
            }
            catch (Exception e) { Logger.Add(e, "IdeTaskPanel_ClearDetails"); }
        }

        public void AddDetail(string caption)
        {
            this.AddDetail(caption, Color.Transparent);
        }

        /// <summary>
        /// Adds a bold heading line, creating the Details group if needed; id 0 keeps detail lines
        /// out of UpdateActions and ResetActions.
        /// </summary>
        public void AddDetail(string caption, Color color)
        {
            TaskPanelGroup gp = this.GetDetailsGroup();
            if (gp == null) { return; }

            TaskPanelGroupItem item;
            // Only the first line has no top margin; later ones get 3 above them.
            if (gp.Items.Count == 0)
            {
                item = gp.Items.Add(0, caption, XTPTaskPanelItemType.xtpTaskItemTypeText, Type.Missing);
                item.SetMargins(0, 0, 0, -3);
            }
            else
            {
                item = gp.Items.Add(0, caption, XTPTaskPanelItemType.xtpTaskItemTypeText, Type.Missing);
                item.SetMargins(0, 3, 0, -3);
            }

            item.Bold = true;
            // ToWin32 yields a BGR COLORREF, so Color.Red becomes 255; a FromArgb color with zero
            // alpha is not equal to Color.Transparent and still sets TextColor.
            if (!color.Equals(Color.Transparent)) { item.TextColor = Convert.ToUInt32(ColorTranslator.ToWin32(color)); }
        }

        /// <summary>
        /// Adds "name: value", or value alone when name trims to empty; name "Size" and value "12
        /// KB" give "Size: 12 KB". An empty value adds nothing, though the Details group has
        /// already been created.
        /// </summary>
        public void AddDetail(string name, string value)
        {
            TaskPanelGroup gp = this.GetDetailsGroup();
            if (gp == null || string.IsNullOrEmpty(Trim(value))) { return; }

            if (string.IsNullOrEmpty(Trim(name)))
            {
                gp.Items.Add(0, value, XTPTaskPanelItemType.xtpTaskItemTypeText, Type.Missing).SetMargins(0, 0, 0, -3);
            }
            else
            {
                gp.Items.Add(0, name + ": " + value, XTPTaskPanelItemType.xtpTaskItemTypeText, Type.Missing).SetMargins(0, 0, 0, -3);
            }
        }

        /// <summary>
        /// Any exception, including the one raised when no control is attached, is logged and
        /// returns null, on which callers add nothing.
        /// </summary>
        private TaskPanelGroup GetDetailsGroup()
        {
            try
            {
                return (_TaskPanel.Groups.Find(DETAILS_GROUP) ?? _TaskPanel.Groups.Add(DETAILS_GROUP, "Details"));
            }
            catch (Exception e) { Logger.Add(e, "IdeTaskPanel_GetDetailsGroup"); }

            return null;
        }
    
    
        // ==================================================================================
        // NOTE: EVENT UPDATE
        // ==================================================================================    
    
        public event IdeTaskCmdEventHandler IdeTaskUpdate
        {
            // Handlers live in a list made on first add; a handler added twice runs twice, and
            // each remove drops one entry.
            add { this.e_OnUpdate = (e_OnUpdate ?? new List<IdeTaskCmdEventHandler>()); this.e_OnUpdate.Add(value); }
            remove { e_OnUpdate?.Remove(value); }
        }

        List<IdeTaskCmdEventHandler> e_OnUpdate;
    
        protected internal void RaiseOnUpdate(object sender, IdeTaskCmdEventArgs e)
        {
            e_OnUpdate?.ForEach(e, (h) => { if (h != null) { h(sender, e); } });
        }

        /// <summary>
        /// Returns at once with no control or while a previous call is still running, such as one
        /// made from an update handler.
        /// </summary>
        protected internal void UpdateActions(IdeCmdActionState flags)
        {
            if (_IsBusy || _TaskPanel == null) { return; }
            _IsBusy = true;

            // Command items only: nonzero id and an int Tag above 1, so detail lines and states of
            // 1 or below are skipped.
            var items = _TaskPanel.Groups.Cast<TaskPanelGroup>().Select((gp) => { return gp.Items.Cast<TaskPanelGroupItem>().Where((item) => { return item.Id != 0 && item.Tag is int && ((int)item.Tag > 1); }); }).SelectMany(x => x);
            foreach (TaskPanelGroupItem item in items)
            {
                try
                {
                    var e = new IdeTaskCmdEventArgs(item, flags);
                    // A handler that sets Handled keeps its decision and skips the default rule
                    // below.
                    if (!e.Handled) { this.RaiseOnUpdate(this, e); }
                    if (e.Handled) { continue; }

                    var fl = e.State;
                    if ((fl & IdeCmdActionState.AllDelimiters) <= 0) { continue; }

                    // Drops the three low bits, then enables the item only if flags holds every
                    // remaining bit: remaining 0x18 with flags 0x38 enables, with 0x08 disables;
                    // nothing remaining always enables.
                    fl &= ~((IdeCmdActionState)0x7);
                    e.Item.Enabled = (((int)(flags & fl) == (int)fl));

                    e.Handled = true;
                }
                catch (Exception e) { Logger.Add(e, string.Format("IdeTaskPanel_UpdateActions...{0}, {1}", item.Id, item.Caption)); }
            }

            _IsBusy = false;
        }

        /// <summary>
        /// Resets Enabled and Visible from the state of each item whose state holds every bit of
        /// flags; a zero flags value matches every command item. Unlike UpdateActions it has no
        /// re-entry guard.
        /// </summary>
        protected internal void ResetActions(IdeCmdActionState flags)
        {
            if (_TaskPanel == null) { return; }

            var items = _TaskPanel.Groups.Cast<TaskPanelGroup>().Select((gp) => { return gp.Items.Cast<TaskPanelGroupItem>().Where((item) => { return item.Id != 0 && item.Tag is int && ((int)item.Tag > 1); }); }).SelectMany(x => x);
            foreach (TaskPanelGroupItem item in items)
            {
                try
                {
                    var e = new IdeTaskCmdEventArgs(item, flags);
                    if ((e.State & flags) != flags) { continue; }

                    e.Item.Enabled = e.State.HasFlag(IdeCmdActionState.Enabled);
                    e.Item.Visible = e.State.HasFlag(IdeCmdActionState.Visible);
                }
                catch (Exception e) { Logger.Add(e, string.Format("IdeTaskPanel_UpdateActions...{0}, {1}", item.Id, item.Caption)); }
            }
       
        }


        // ==================================================================================
        // NOTE: EVENT EXECUTE
        // ==================================================================================    
    
        public event IdeTaskCmdEventHandler IdeTaskExecute
        {
            add { this.e_OnExecute = (e_OnExecute ?? new List<IdeTaskCmdEventHandler>()); this.e_OnExecute.Add(value); }
            remove { e_OnExecute?.Remove(value); }
        }
    
        List<IdeTaskCmdEventHandler> e_OnExecute;

        protected internal void RaiseOnExecute(object sender, IdeTaskCmdEventArgs e)
        {
            e_OnExecute?.ForEach(e, (h) => { if (h != null) { h(sender, e); } });
        }

        /// <summary>
        /// Drops a click that arrives while handlers for a previous one are still running; handler
        /// exceptions are swallowed, so the flag always clears.
        /// </summary>
        bool _Executing;
        private void TskMngr_ItemClick(object sender, _DTaskPanelEvents_ItemClickEvent e)
        {
            if (_Executing) { return; }

            try
            {
                _Executing = true;
                this.RaiseOnExecute(this, new IdeTaskCmdEventArgs(e.item, IdeCmdActionState.None));
            }
            catch { }

            _Executing = false;
        }
    }

}
