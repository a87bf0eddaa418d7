/*
 * Fills a record grid with one kind of item at a time: formulas, notifications, audit entries,
 * templates or template views. Each Add method first calls ShowColumns when the current view mode
 * differs from the one it needs, then adds one record per item. It adds the cells in a fixed order
 * and stores the item itself in the record's Tag. It ends with Control.Populate and
 * RaiseOnPopulate. Show methods clear the grid before adding, and criteria overloads hand the
 * search to ShowResults instead. Selection, update and select-by-id methods act only while
 * _ViewMode matches their item kind, so they depend on which Show or Add method ran last.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Types;
using sString = ObteTo.Gdm.Core.Strings;


namespace ObteTo.Gdm.Extensibility
{
    [System.CLSCompliant(false)]
    public partial class IdeBrowserExt : IdeBrowser, IAppExt, IApp, IGdmAPI, IGdmBaseAPI
    {
        private BackgroundWorker ExecThread;
        private IdeAppExt _IdeApp;
        private IdeComExt _IdeCom;
        private bool _Initialized;
        /// <summary>
        /// Compared against the needed mode by every Add, Update, Select and GetSel method. Add
        /// methods call ShowColumns when it differs; the others return early or give an empty
        /// result.
        /// </summary>
        private IdeViewMode _ViewMode;
        private string _CustomKey;
        private SearchCriteria _Criteria;
        private int _Page;
        private int _ExecPage;
        private const int STOCK_TEMPLATEMODELCOLS = 13;

        // Cell indexes of a template row and of a formula row, in the order the rows add them.
        private enum TemplateRow { Icon, Permission, Id, Code, Name, ModelType, UriName, Description, ModifiedDate, CreatedBy }
        /// <summary>
        /// Formula rows have seven cells. Model indexes the cell filled from the formula's
        /// Category. Permission has the same index, 1, as TemplateRow.Permission.
        /// </summary>
        private enum FormulaRow { Icon, Permission, Id, Name, Model, UriName, Description }

        /// <summary>
        /// Only a deletion whose item is a single ModelInfo or a sequence of them is handled here,
        /// by removing the matching ModelInfo records by id. Every other item type and every other
        /// method goes to the base implementation.
        /// </summary>
        public override void Synchronize(ExecutionEventArgs e)
        {
            if (e.Method == ExecutionMethod.Deleted)
            {
                if (e.Item is ModelInfo)
                {
                    RemoveRecord(e.GetItemAs<ModelInfo>().Id, typeof(ModelInfo));
                }
                else if (e.Item is IEnumerable<ModelInfo>)
                {
                    RemoveRecords(e.GetItemAs<IEnumerable<ModelInfo>>().GetIds(), typeof(ModelInfo));
                }
                else
                {
                    base.Synchronize(e);
                }
            }
            else
            {
                base.Synchronize(e);
            }
        }

        #region Formulas

        /// <summary>
        /// Clear runs first, so the grid afterwards holds only these formulas. With null the grid
        /// stays empty but still has formula columns, because AddFormulas switches columns before
        /// its null check.
        /// </summary>
        public void ShowFormulas(FormulaInfos formulas)
        {
            Clear();
            AddFormulas(formulas);
        }

        public void AddFormulas(FormulaInfos formulas)
        {
            // The column switch comes before the null check, so a null list still leaves formula
            // columns showing.
            if (_ViewMode != IdeViewMode.Formulas)
            {
                ShowColumns(IdeViewMode.Formulas);
            }

            if (formulas is null)
            {
                return;
            }

            // Becomes true once any formula's shield cell gets true from SetColumnShield. It
            // decides whether the permission column is visible, so if no formula sets it, the
            // column is hidden.
            bool permissions = false;

            foreach (FormulaInfo formula in formulas)
            {
                var rr = Control.Records.Add();

                // Cells are added in FormulaRow order, and UpdateFormula writes back by those
                // indexes. Adding, removing or reordering a cell here must be matched there.
                rr.AddItem(string.Empty).Icon = CmdIds.Formulas;

                if (rr.AddItem(string.Empty).SetColumnShield(formula.Permission))
                {
                    permissions = true;
                }

                rr.AddItem(formula.Id);
                rr.AddItem(sString.Trim(formula.Name));
                rr.AddItem(sString.Trim(formula.Category));
                rr.AddItem(sString.Trim(formula.Uri));
                rr.AddItem(sString.Trim(formula.Description));

                // SelFormula, SelectFormula and GetSelFormulas all read the formula back from this
                // tag.
                rr.Tag = formula;
            }

            // Index 1 from TemplateRow is the same column as FormulaRow.Permission, so this
            // toggles the formula permission column.
            Columns.Find((int)TemplateRow.Permission).Visible = permissions;

            // RaiseOnPopulate fires only after Control.Populate has taken in every new row.
            Control.Populate();

            RaiseOnPopulate();
        }

        public void AddFormula(FormulaInfo formula)
        {
            AddFormula(formula, false);
        }

        public void AddFormula(FormulaInfo formula, bool selected)
        {
            if (_ViewMode != IdeViewMode.Formulas)
            {
                ShowColumns(IdeViewMode.Formulas);
            }

            if (formula is null)
            {
                return;
            }

            var rr = Control.Records.Add();

            rr.AddItem(string.Empty).Icon = CmdIds.Formulas;
            // The permission cell is left empty with no shield, and the column's visibility is not
            // changed. The Id cell still lands at index 2, so the FormulaRow indexes keep lining
            // up.
            rr.AddItem(string.Empty);
            rr.AddItem(formula.Id);
            rr.AddItem(sString.Trim(formula.Name));
            rr.AddItem(sString.Trim(formula.Category));
            rr.AddItem(sString.Trim(formula.Uri));
            rr.AddItem(sString.Trim(formula.Description));

            rr.Tag = formula;

            Control.Populate();

            // Selection comes after Control.Populate, so SelectRow gets a record that is already
            // part of the populated grid.
            if (selected)
            {
                SelectRow(rr);
            }

            RaiseOnPopulate();
        }

        public void UpdateFormula(FormulaInfo formula)
        {
            // Updates apply only in formula view. A null formula, or an id with no matching
            // record, leaves the grid unchanged.
            if (_ViewMode != IdeViewMode.Formulas || formula is null)
            {
                return;
            }

            var rr = Control.FindRecord(formula.Id);

            if (rr is null)
            {
                return;
            }

            // Only the icon, name, category, uri and description cells are rewritten; the id and
            // permission cells keep their values. Category goes into cell 4, the FormulaRow.Model
            // index.
            rr[(int)FormulaRow.Icon].Icon = CmdIds.Formulas;
            rr[(int)FormulaRow.Name].Value = sString.Trim(formula.Name);
            rr[(int)FormulaRow.Model].Value = sString.Trim(formula.Category);
            rr[(int)FormulaRow.UriName].Value = sString.Trim(formula.Uri);
            rr[(int)FormulaRow.Description].Value = sString.Trim(formula.Description);

            rr.Tag = formula;

            // Calls the inherited Populate, not Control.Populate, and raises no populate event.
            Populate();
        }

        public void SelectFormula(int id)
        {
            if (_ViewMode != IdeViewMode.Formulas)
            {
                return;
            }

            // Group rows are skipped, so only data rows tagged with a FormulaInfo of this id can
            // match.
            SelectRow((p) => !p.GroupRow && p.Record.Tag is FormulaInfo f && f.Id == id);
        }

        public void SelectFormula(string uri)
        {
            if (_ViewMode != IdeViewMode.Formulas)
            {
                return;
            }

            // The uri match is ordinal and ignores case, so "abc" selects a formula whose Uri is
            // "ABC".
            SelectRow((p) => !p.GroupRow && p.Record.Tag is FormulaInfo f && String.Compare(f.Uri, uri, StringComparison.OrdinalIgnoreCase) == 0);
        }

        public void SelectFormula(FormulaInfo formula)
        {
            if (!(formula is null))
            {
                SelectFormula(formula.Id);
            }
        }

        public FormulaInfo SelFormula
        {
            // Null outside formula view, when nothing is selected, or when the selected record's
            // tag is not a FormulaInfo.
            get { return _ViewMode == IdeViewMode.Formulas ? GetSelRecord()?.Tag as FormulaInfo : null; }
        }

        public IEnumerable<int> GetSelFormulaIds(TriState selected = TriState.Default)
        {
            // Projects ids from GetSelFormulas, so the result is empty outside formula view as
            // well.
            return GetSelFormulas(selected).GetIds();
        }

        public IEnumerable<string> GetSelFormulaUris(TriState selected = TriState.Default)
        {
            return GetSelFormulas(selected).GetUris();
        }

        public IEnumerable<FormulaInfo> GetSelFormulas(TriState selected = TriState.Default)
        {
            // Outside formula view an empty array is returned, not null, so callers can enumerate
            // without a check. The TriState argument goes unchanged to GetSelItems.
            return _ViewMode != IdeViewMode.Formulas ? new FormulaInfo[0] : GetSelItems<FormulaInfo>(selected);
        }

        #endregion

        #region Notifications

        public void ShowNotifications(Notifications notifications)
        {
            Clear();
            AddNotifications(notifications);
        }

        public void ShowNotifications(NotificationSearchCriteria criteria)
        {
            if (!(criteria is null))
            {
                // A null criteria does nothing and leaves the grid as it was. Otherwise the
                // criteria is wrapped in a SearchCriteria and loaded through ShowResults rather
                // than here.
                ShowResults(new SearchCriteria(criteria));
            }
        }

        public void AddNotifications(Notifications notifications)
        {
            if (_ViewMode != IdeViewMode.Notifications)
            {
                ShowColumns(IdeViewMode.Notifications);
            }

            if (notifications is null)
            {
                return;
            }

            // The user list is read once before the loop. It turns each trimmed username into a
            // display name.
            var users = Security.Users;

            foreach (Notification notification in notifications)
            {
                var rr = Control.Records.Add();

                // Notification rows have nine cells and no permission cell, so no column
                // visibility is toggled here.
                rr.AddItem(string.Empty).Icon = CmdIds.Auditing;
                rr.AddItem(sString.Trim(notification.Action));
                rr.AddItem(sString.Trim(notification.Entity));
                rr.AddItem(sString.Trim(notification.Uri));
                rr.AddItem(users.GetDisplayName(sString.Trim(notification.Username)));
                // The time cell uses the global short date-time format. The null and "Time"
                // arguments pass to AddItem as they stand.
                rr.AddItem(notification.Time, GlobalSettings.ShortDateTimeFormat, null, "Time");
                rr.AddItem(sString.Trim(notification.Details));
                rr.AddItem(sString.Trim(notification.StatusText));
                rr.AddItem(sString.Trim(notification.ClientName));

                rr.Tag = notification;
            }

            Control.Populate();

            RaiseOnPopulate();
        }

        public IEnumerable<int> GetSelNotificationIds(TriState selected = TriState.Default)
        {
            return GetSelNotifications(selected).GetIds();
        }

        public IEnumerable<string> GetSelNotificationUris(TriState selected = TriState.Default)
        {
            return GetSelNotifications(selected).GetUris();
        }

        public IEnumerable<Notification> GetSelNotifications(TriState selected = TriState.Default)
        {
            // Empty outside notification view, like the formula and template selection getters.
            return _ViewMode != IdeViewMode.Notifications ? new Notification[0] : GetSelItems<Notification>(selected);
        }

        #endregion

        #region Audits

        public void ShowAuditInfos(string uri)
        {
            // A bare uri is wrapped in an AuditSearchCriteria, so this overload also ends up in
            // ShowResults.
            var criteria = new AuditSearchCriteria()
            {
                Uri = uri
            };

            ShowAuditInfos(criteria);
        }

        public void ShowAuditInfos(AuditInfos audits)
        {
            Clear();
            AddAuditInfos(audits);
        }

        public void ShowAuditInfos(AuditSearchCriteria criteria)
        {
            if (!(criteria is null))
            {
                ShowResults(new SearchCriteria(criteria));
            }
        }

        public void AddAuditInfos(AuditInfos audits)
        {
            // Audits use the History view mode, which GetSelAuditInfos checks as well.
            if (_ViewMode != IdeViewMode.History)
            {
                ShowColumns(IdeViewMode.History);
            }

            if (audits is null)
            {
                return;
            }

            var users = Security.Users;

            foreach (AuditInfo audit in audits)
            {
                var rr = Control.Records.Add();

                // Audit rows have seven cells and no permission cell.
                rr.AddItem(string.Empty).Icon = CmdIds.History;
                rr.AddItem(sString.Trim(audit.Uri));
                rr.AddItem(sString.Trim(audit.Action));
                rr.AddItem(users.GetDisplayName(sString.Trim(audit.User)));
                rr.AddItem(sString.Trim(audit.Host));
                rr.AddItem(audit.LoggedOn, GlobalSettings.ShortDateTimeFormat, null, "Logged On");
                rr.AddItem(sString.Trim(audit.ClientName));

                rr.Tag = audit;
            }

            Control.Populate();

            RaiseOnPopulate();
        }

        public IEnumerable<int> GetSelAuditInfoIds(TriState selected = TriState.Default)
        {
            return GetSelAuditInfos(selected).GetIds();
        }

        public IEnumerable<string> GetSelAuditInfoUris(TriState selected = TriState.Default)
        {
            return GetSelAuditInfos(selected).GetUris();
        }

        public IEnumerable<AuditInfo> GetSelAuditInfos(TriState selected = TriState.Default)
        {
            return _ViewMode != IdeViewMode.History ? new AuditInfo[0] : GetSelItems<AuditInfo>(selected);
        }

        #endregion

        #region Templates

        public void ShowTemplates(TemplateInfos templates)
        {
            Clear();
            AddTemplates(templates);
        }

        public void ShowTemplates(Templates templates)
        {
            // Converts with ToTemplateInfos, then clears and refills through the TemplateInfos
            // overload.
            ShowTemplates(templates.ToTemplateInfos());
        }

        public void ShowTemplates(TemplateSearchCriteria criteria)
        {
            if (!(criteria is null))
            {
                ShowResults(new SearchCriteria(criteria));
            }
        }

        public void AddTemplates(TemplateInfos templates)
        {
            if (_ViewMode != IdeViewMode.Templates)
            {
                ShowColumns(IdeViewMode.Templates);
            }

            if (templates is null)
            {
                return;
            }

            // Model-type and user lookups are read once per call rather than once per row.
            var mTypes = Types.ModelTypes;
            var users = Security.Users;
            bool permissions = false;

            foreach (TemplateInfo template in templates)
            {
                var rr = Control.Records.Add();

                // Cells follow TemplateRow order, Icon at 0 through CreatedBy at 9, ten in all.
                // UpdateTemplate writes back by those indexes.
                rr.AddItem(string.Empty).Icon = CmdIds.Templates;

                if (rr.AddItem(string.Empty).SetColumnShield(template.Permission))
                {
                    permissions = true;
                }

                rr.AddItem(template.Id);
                rr.AddItem(sString.Trim(template.Code));
                rr.AddItem(sString.Trim(template.Name));
                rr.AddItem(sString.Trim(mTypes.GetDisplayName(template.ModelTypeId, string.Empty)));
                rr.AddItem(sString.Trim(template.Uri));
                rr.AddItem(sString.Trim(template.Description));
                // Dates use the global short date-time format, the same one UpdateTemplate uses,
                // so added and updated rows look alike.
                rr.AddItem(template.ModifiedDate, GlobalSettings.ShortDateTimeFormat, null, "Modified Date");
                rr.AddItem(sString.Trim(users.GetDisplayName(template.CreatedBy)));

                rr.Tag = template;
            }

            // Shown only when at least one template's shield was set. A list where none is set
            // hides the column, even if an earlier list showed it.
            Columns.Find((int)TemplateRow.Permission).Visible = permissions;

            Control.Populate();

            RaiseOnPopulate();
        }

        public void AddTemplate(TemplateInfo template)
        {
            AddTemplate(template, false);
        }

        public void AddTemplate(TemplateInfo template, bool selected)
        {
            if (_ViewMode != IdeViewMode.Templates)
            {
                ShowColumns(IdeViewMode.Templates);
            }

            if (template is null)
            {
                return;
            }

            var rr = Control.Records.Add();

            rr.AddItem(string.Empty).Icon = CmdIds.Templates;
            // The permission cell is added empty without a shield, and the column's visibility is
            // left unchanged.
            rr.AddItem(string.Empty);
            rr.AddItem(template.Id);
            rr.AddItem(sString.Trim(template.Code));
            rr.AddItem(sString.Trim(template.Name));
            rr.AddItem(sString.Trim(Types.ModelTypes.GetDisplayName(template.ModelTypeId, string.Empty)));
            rr.AddItem(sString.Trim(template.Uri));
            rr.AddItem(sString.Trim(template.Description));
            rr.AddItem(template.ModifiedDate, GlobalSettings.ShortDateTimeFormat, null, "Modified Date");
            rr.AddItem(sString.Trim(Security.Users.GetDisplayName(template.CreatedBy)));

            rr.Tag = template;

            Control.Populate();

            // Selection follows Control.Populate, and RaiseOnPopulate fires after it either way.
            if (selected)
            {
                SelectRow(rr);
            }

            RaiseOnPopulate();
        }

        public void UpdateTemplate(TemplateInfo template)
        {
            if (_ViewMode != IdeViewMode.Templates || template is null)
            {
                return;
            }

            // As with formulas, a template update rewrites the row matching the template's id; it
            // returns without change if no such row is in the grid or the found row is not a
            // template.
            var rr = Control.FindRecord(template.Id);

            if (!(rr?.Tag is TemplateInfo))
            {
                return;
            }

            // Cells 3 through 9 are rewritten; icon, permission and id keep their values. The date
            // uses SetValue with the same format arguments AddItem took.
            rr[(int)TemplateRow.Code].Value = sString.Trim(template.Code);
            rr[(int)TemplateRow.Name].Value = sString.Trim(template.Name);
            rr[(int)TemplateRow.ModelType].Value = sString.Trim(Types.ModelTypes.GetDisplayName(template.ModelTypeId, string.Empty));
            rr[(int)TemplateRow.UriName].Value = sString.Trim(template.Uri);
            rr[(int)TemplateRow.Description].Value = sString.Trim(template.Description);
            rr[(int)TemplateRow.ModifiedDate].SetValue(template.ModifiedDate, GlobalSettings.ShortDateTimeFormat, null, "Modified Date");
            rr[(int)TemplateRow.CreatedBy].Value = sString.Trim(Security.Users.GetDisplayName(template.CreatedBy));

            rr.Tag = template;

            // Uses the inherited Populate, as UpdateFormula does.
            Populate();
        }

        public void SelectTemplate(int id)
        {
            if (_ViewMode != IdeViewMode.Templates)
            {
                return;
            }

            // Group rows are skipped; only a row tagged with a TemplateInfo whose Id equals id is
            // selected.
            SelectRow((p) => !p.GroupRow && p.Record.Tag is TemplateInfo i && i.Id == id);
        }

        public void SelectTemplate(string uri)
        {
            if (_ViewMode != IdeViewMode.Templates)
            {
                return;
            }

            // Ordinal, case-insensitive uri match, as in SelectFormula.
            SelectRow((p) => !p.GroupRow && p.Record.Tag is TemplateInfo i && String.Compare(i.Uri, uri, StringComparison.OrdinalIgnoreCase) == 0);
        }

        /// <summary>
        /// A TemplateView is matched by its Id against TemplateInfo tags. Like the other overloads,
        /// it selects nothing outside template view.
        /// </summary>
        public void SelectTemplate(TemplateView template)
        {
            if (!(template is null))
            {
                SelectTemplate(template.Id);
            }
        }

        public void SelectTemplate(TemplateInfo template)
        {
            if (!(template is null))
            {
                SelectTemplate(template.Id);
            }
        }

        public TemplateInfo SelTemplate
        {
            // Null outside template view, with no selection, or when the selected tag is not a
            // TemplateInfo.
            get { return _ViewMode == IdeViewMode.Templates ? GetSelRecord()?.Tag as TemplateInfo : null; }
        }

        public IEnumerable<int> GetSelTemplateIds(TriState selected = TriState.Default)
        {
            return GetSelTemplates(selected).GetIds();
        }

        public IEnumerable<string> GetSelTemplateUris(TriState selected = TriState.Default)
        {
            return GetSelTemplates(selected).GetUris();
        }

        public IEnumerable<TemplateInfo> GetSelTemplates(TriState selected = TriState.Default)
        {
            // Outside template view an empty array is returned, so the id and uri getters are
            // empty too.
            return _ViewMode != IdeViewMode.Templates ? new TemplateInfo[0] : GetSelItems<TemplateInfo>(selected);
        }

        #endregion

        #region Template Views

        public void ShowTemplateViews(TemplateViews views)
        {
            // Views are converted to TemplateInfo rows, so the TemplateRow cell layout applies to
            // them too.
            ShowTemplateViews(views.ToTemplateInfos());
        }

        public void ShowTemplateViews(IEnumerable<TemplateInfo> views)
        {
            Clear();
            AddTemplateViews(views);
        }

        public void AddTemplateViews(IEnumerable<TemplateInfo> views)
        {
            // Template views have their own view mode. The template update, select and getter
            // methods check for IdeViewMode.Templates, so they do not act while this mode is
            // current.
            if (_ViewMode != IdeViewMode.TemplateViews)
            {
                ShowColumns(IdeViewMode.TemplateViews);
            }

            if (views is null)
            {
                return;
            }

            var mTypes = Types.ModelTypes;
            var users = Security.Users;
            bool permissions = false;

            foreach (TemplateInfo template in views)
            {
                var rr = Control.Records.Add();

                // Rows match AddTemplates cell for cell except for the TemplateViews icon.
                rr.AddItem(string.Empty).Icon = CmdIds.TemplateViews;

                if (rr.AddItem(string.Empty).SetColumnShield(template.Permission))
                {
                    permissions = true;
                }

                rr.AddItem(template.Id);
                rr.AddItem(sString.Trim(template.Code));
                rr.AddItem(sString.Trim(template.Name));
                rr.AddItem(sString.Trim(mTypes.GetDisplayName(template.ModelTypeId, string.Empty)));
                rr.AddItem(sString.Trim(template.Uri));
                rr.AddItem(sString.Trim(template.Description));
                rr.AddItem(template.ModifiedDate, GlobalSettings.ShortDateTimeFormat, null, "Modified Date");
                rr.AddItem(sString.Trim(users.GetDisplayName(template.CreatedBy)));

                rr.Tag = template;
            }

            // TemplateRow.Permission is index 1 here as well, shown only if some view set its
            // shield.
            Columns.Find((int)TemplateRow.Permission).Visible = permissions;

            Control.Populate();

            RaiseOnPopulate();
        }

        public void AddTemplateView(TemplateInfo view)
        {
            // Adds the view without selecting it.
            AddTemplateView(view, false);
        }
        #endregion
    }
}
