/*
 * Builds one tab per kind of type the flags ask for, each a details list read from a manager
 * getter with Add, Edit and Delete buttons under it. A button calls the manager's dialog or delete
 * action and refills the list from the getter when that succeeds, so the tab shows the manager's
 * current set. The tabs share only the manager and this form, which is passed to the dialogs as
 * their owner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;

using ObteTo.Gcb.API;

namespace ObteTo.Gcb.Extensibility
{
    // Shown by GcbManager.ShowTypesManager, modal or as one modeless window: the
    // calendar types, units and finaliser profiles the type asks for, one tab each, with add, edit
    // and delete through the manager.

    /// <summary>
    /// The types manager: calendar types, units and finaliser profiles.
    /// </summary>
    internal class frmTypes : Form
    {
        private readonly GcbManager _Manager;
        private readonly TabControl tabTypes;

        public frmTypes(GcbManager manager, MetaType type)
        {
            _Manager = manager;
            Text = "Types Manager";
            StartPosition = FormStartPosition.CenterParent;
            Width = 620;
            Height = 480;

            tabTypes = new TabControl { Dock = DockStyle.Fill };
            Controls.Add(tabTypes);

            // Tabs are added in this order, each only when its flag is set.
            if (type.HasFlag(MetaType.CalendarTypes))
                AddTab("Calendar Types", () => _Manager.CalendarTypes, t => new[] { t.Name, t.Description },
                       () => _Manager.ShowAddCalendarType(this), t => _Manager.ShowEditCalendarType(t, this),
                       t => ((IManagedActions)_Manager).DeleteCalendarType(t));
            if (type.HasFlag(MetaType.Units))
                AddTab("Units", () => _Manager.Units, u => new[] { u.Code, u.Name },
                       () => _Manager.ShowAddUnit(this), u => _Manager.ShowEditUnit(u, this),
                       u => ((IManagedActions)_Manager).DeleteUnit(u));
            if (type.HasFlag(GcbMetaType.FinaliserProfile))
                AddTab("Finaliser Profiles", () => _Manager.FinaliserProfiles, p => new[] { p.Code, p.Name, p.Description },
                       () => _Manager.ShowAddFinaliserProfile(this), p => _Manager.ShowEditFinaliserProfile(p, this),
                       p => ((IManagedActions)_Manager).DeleteFinaliserProfile(p));
        }

        /// <summary>
        /// Every tab keeps the delegates it is given: items is called anew on each reload, cells
        /// gives one row's cells in column order, add and edit count only DialogResult.OK as done,
        /// and delete reports success as a bool.
        /// </summary>
        private void AddTab<T>(string title, Func<IEnumerable<T>> items, Func<T, string[]> cells,
            Func<DialogResult> add, Func<T, DialogResult> edit, Func<T, bool> delete) where T : class
        {
            var list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false, MultiSelect = false };
            list.Columns.Add("Code / Name", 180);
            list.Columns.Add("Name / Description", 300);
            // The unnamed column is filled only by finaliser profiles, whose rows have three
            // cells; the other kinds give two.
            list.Columns.Add("", 120);

            void Reload()
            {
                list.BeginUpdate();
                list.Items.Clear();
                // A null list from the manager leaves the tab empty.
                foreach (T item in items() ?? Enumerable.Empty<T>())
                    list.Items.Add(new ListViewItem(cells(item)) { Tag = item });
                list.EndUpdate();
            }
            // MultiSelect is off, so at most one row is selected; with none, Edit and Delete do
            // nothing.
            T Selected() => list.SelectedItems.Count > 0 ? (T)list.SelectedItems[0].Tag : null;

            var bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            var btnDelete = new Button { Text = "Delete" };
            var btnEdit = new Button { Text = "Edit..." };
            var btnAdd = new Button { Text = "Add..." };
            // The right-to-left flow puts the first control at the right, so the buttons read Add,
            // Edit, Delete from left to right.
            bar.Controls.AddRange(new Control[] { btnDelete, btnEdit, btnAdd });

            btnAdd.Click += (sender, e) => { if (add() == DialogResult.OK) Reload(); };
            btnEdit.Click += (sender, e) => { T item = Selected(); if (item != null && edit(item) == DialogResult.OK) Reload(); };
            list.DoubleClick += (sender, e) => btnEdit.PerformClick();
            btnDelete.Click += (sender, e) => { T item = Selected(); if (item != null && delete(item)) Reload(); };

            var page = new TabPage(title);
            // The Fill list goes in before the Bottom bar, so the bar is docked first and the list
            // takes only the space left above it.
            page.Controls.Add(list);
            page.Controls.Add(bar);
            tabTypes.TabPages.Add(page);
            Reload();
        }
    }
}
