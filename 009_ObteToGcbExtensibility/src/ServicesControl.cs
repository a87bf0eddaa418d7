/*
 * Shows a set of services as categories in a property grid, with each service's parameters as
 * editable child rows, and reads the edited values back. Initialize supplies the manager, which
 * every add path uses to look up services. The InitializeServices overloads and the Add button
 * feed services through AddService and AddParameters into AddParameter, which tags each row with
 * its FinaliserParameter. Edits in the grid are written back into that tagged object.
 * GetParameters and GetServices then rebuild collections by walking the grid, and OnChange fires
 * after each add, remove or edit.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;

using ObteTo.Gdm;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;

using ObteTo.Gcb.API;
using Ixbetia.WinACL;

using XtremePropertyGrid;
using System.Drawing;
using Ixbetia.WinADL;

using GCB = ObteTo.Gcb.API;

namespace ObteTo.Gcb.Extensibility
{
    public partial class ServicesControl : UserControl
    {
        // MEMBERS
        private GcbManager _MngRef;
        private FinaliserProfile _Profile;
        private bool _Initialized;
        private bool _Changed;
        private bool _Customizable;                 
        private bool _ReadOnly;
        private List<EventHandler> e_OnChange;

        /// <summary>
        /// Parameter rows give the services that have parameters. Services without parameters are
        /// then put at the front: they are categories whose single child, reached as Childs[1], has
        /// no Tag, which is the placeholder row AddService creates.
        /// </summary>
        public ServiceItems GetServices()
        {
            ServiceItems services = GetParameters().AsServiceItems();

            // 1. ADD CATEGORIES WITH 0 PARAMETERS
            services.InsertRange(0, pgParams.Categories.Cast<PropertyGridItem>()
                .Where(p => p.Childs.Count == 1 && p.Childs[1].Tag == null)
                .Select(p => ((ServiceInfo)p.Tag).AsServiceItem()));

            return services;
        }
        /// <summary>
        /// Collects the Tag of every child row that holds a FinaliserParameter, in grid order, so
        /// placeholder rows with a null Tag are skipped.
        /// </summary>
        public FinaliserParameters GetParameters()
        {
            // 0. GET PARAMETERS
            return new FinaliserParameters(pgParams.Categories.Cast<PropertyGridItem>()
                    .SelectMany(p => p.Childs.Cast<PropertyGridItem>())
                    .Where(p => p.Tag is FinaliserParameter)
                    .Select(p => (FinaliserParameter)p.Tag));
        }

        // ADD
        private void AddService()
        {
            // Does nothing when Initialize got no manager or the selection dialog was not
            // confirmed with OK.
            if (!_Initialized || _MngRef.ShowSelectService(SelectOption.ClientWs) != DialogResult.OK)
                return;

            bool added = false;
            // AddService returns false for services already shown or unknown, so OnChange fires
            // only if at least one category or parameter was really added.
            foreach (ServiceInfo service in _MngRef.SelServices)
                if (AddService(service.AsServiceItem())) added = true;

            if (added) RaiseOnChange(this, EventArgs.Empty);
        }

        // REMOVE
        private void RemoveService()
        {
            if (pgParams.Selected == null)
                return;

            // 1. GET SELECTED SERVICE
            PropertyGridItem item = pgParams.Selected;
            // A selected parameter row is replaced by its category, so removal always takes the
            // whole service.
            if (item.Type != PropertyItemType.PropertyItemCategory)
                item = item.Parent;

            ServiceInfo service = item.Tag as ServiceInfo;

            // 2. ASK END-USER FOR CONFIRMATION
            if (TaskDialog.Show(ResModule.LoadResString(732, service.Name), TaskDialogIcon.Warning, TaskDialogButton.Yes | TaskDialogButton.No) != TaskDialogButton.Yes)
                return;

            // 3. SELECT AND REMOVE SERVICE
            PropertyGridItem next = pgParams.GetNextItem(item);
            // The neighbour is found before Remove, while the item is still in the grid. The
            // previous item is used when the removed category was the last one, so a selection
            // remains where one exists.
            if (next == null) next = pgParams.GetPreviousItem(item);

            item.Remove();
            if (next != null) next.Selected = true;
            pgParams.Focus();

            RaiseOnChange(this, EventArgs.Empty);
        }

        /// <summary>
        /// Services carrying parameters go through AddParameters. Others are looked up in the
        /// manager by name and type, and false is returned if the service is unknown or its
        /// category is already shown.
        /// </summary>
        private bool AddService(ServiceItem service)
        {
            if (service.HasParameters)
                return AddParameters(service.AsParameters());

            ServiceInfo info = _MngRef.Services.Find(service.Name, service.Type);
            if (info == null)
                return false;

            PropertyGridItem item = pgParams.FindItem(info.Name, PropertyItemType.PropertyItemCategory);
            if (item != null)
                return false;

            item = pgParams.AddCategory(info.Name);
            item.Description = info.Description;
            item.Value = info.Type.ToString();
            item.Expanded = true;
            item.Tag = info;

            if (_Customizable)
                item.AddInplaceButton(1717, 1717, "Remove").ShowAlways = true;

            // A read-only italic row with no Tag marks a service without parameters. GetParameters
            // ignores it and GetServices uses it to find these services.
            PropertyGridItem cItem = item.AddChildItem(PropertyItemType.PropertyItemString, String.Empty, "There are no parameters");
            cItem.Flags = 0;
            cItem.ReadOnly = true;
            cItem.ValueMetrics.Font.Italic = true;

            return true;
        }
        /// <summary>
        /// Parameters are first synced through the manager. A parameter whose service the manager
        /// cannot find is skipped, and a parameter already present by name in its category is left
        /// as it is. Returns true if any category or parameter row was added.
        /// </summary>
        private bool AddParameters(GCB.FinaliserParameters parameters)
        {
            parameters = _MngRef.Services.SyncParameters(parameters);
            // With no profile, an empty collection is searched, so saved profile values are not
            // used.
            FinaliserParameters ep = _Profile?.Services.AsParameters() ?? new FinaliserParameters();
            bool finalizerAdded = false;
            
            foreach (FinaliserParameter parameter in parameters)
            {
                ServiceInfo service = _MngRef.Services.Find(parameter.FinaliserName, parameter.FinaliserType);
                if (service == null)
                    continue;

                // 1. VERIFY CATEGORY
                PropertyGridItem category = pgParams.FindItem(parameter.FinaliserName, PropertyItemType.PropertyItemCategory);
                if (category == null)
                {
                    category = pgParams.AddCategory(parameter.FinaliserName);
                    category.Description = service.Description;
                    category.Value = parameter.FinaliserType.ToString();
                    category.Expanded = true;
                    category.Tag = service;
                    finalizerAdded = true;

                    if (_Customizable)
                        category.AddInplaceButton(1717, 1717, "Remove").ShowAlways = true;
                }

                // 2. ADD NEW PARAMETER
                if (category.FindItem(parameter.Name) == null)
                {
                    finalizerAdded = true;
                    // A value saved in the profile is put in the parameter's Tag, and AddParameter
                    // shows it as the default.
                    FinaliserParameter ep_parameter = ep.Find(parameter.Name, parameter.FinaliserName, parameter.FinaliserType);
                    if (ep_parameter != null)
                        parameter.Tag = ep_parameter.Value;

                    AddParameter(category, parameter);
                }
            }

            return finalizerAdded;
        }
        /// <summary>
        /// Maps the parameter type to a grid row kind, fills in default, value and description, and
        /// shows a value equal to the default in a lighter colour.
        /// </summary>
        private PropertyGridItem AddParameter(PropertyGridItem parent, FinaliserParameter parameter)
        {
            PropertyGridItem item;

            switch (parameter.Type)
            {
                case ParameterType.Boolean: item = parent.AddChildItem(PropertyItemType.PropertyItemBool, parameter.Name); break;
                case ParameterType.Decimal: item = parent.AddChildItem(PropertyItemType.PropertyItemDouble, parameter.Name); break;
                case ParameterType.Integer: item = parent.AddChildItem(PropertyItemType.PropertyItemNumber, parameter.Name); break;
                case ParameterType.Date: item = parent.AddChildItem(PropertyItemType.PropertyItemDate, parameter.Name); break;
                case ParameterType.Enumeration:
                    item = parent.AddChildItem(PropertyItemType.PropertyItemString, parameter.Name);
                    item.Flags = PropertyItemFlags.PropertyItemHasEdit | PropertyItemFlags.PropertyItemHasComboButton;
                    item.ConstraintEdit = true;
                            
                    // Options are split on commas and semicolons with empty pieces dropped; for
                    // example "A,B;;C" gives the choices A, B and C.
                    foreach (String value in parameter.Options.Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
                        item.Constraints.Add(value);

                    break;

                default:
                    item = parent.AddChildItem(PropertyItemType.PropertyItemString, parameter.Name);
                    if (parameter.Category == ValueCategory.Password)
                        item.PasswordMask = true;

                    break;
            }

            // The profile value held in Tag takes precedence over the parameter's own default.
            item.DefaultValue = parameter.Tag as String ?? parameter.DefaultValue;
            item.Value = parameter.Value;
            item.Description = parameter.Description;
            item.ReadOnly = _ReadOnly;
            item.Tag = parameter;

            // An empty parameter shows its default as the value.
            if (parameter.IsEmpty())
                item.Value = item.DefaultValue;

            // The match ignores case, so "True" and "true" count as the default and are drawn
            // lighter.
            if (String.Compare(item.Value.ToString(), item.DefaultValue, StringComparison.OrdinalIgnoreCase) == 0)
                item.ValueMetrics.ForeColor = (uint)ColorTranslator.ToWin32(SystemColors.WindowText.Lighten(0.6f));

            return item;
        }

        public void ClearAll()
        {
            // Only the grid rows and the Changed flag are reset; the manager and profile stay as
            // they were.
            pgParams.Categories.Clear();
            _Changed = false;
        }
        
        private void tsCmds_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem.Equals(tbAdd)) AddService();
            else if (e.ClickedItem.Equals(tbRemove)) RemoveService();
        }
        private void pgParams_InplaceButtonDown(object sender, AxXtremePropertyGrid._DPropertyGridEvents_InplaceButtonDownEvent e)
        {
            // Icon 1717 is the Remove button that categories get when the control is customizable.
            if (e.button.IconIndex == 1717 /* Remove */)
                RemoveService();
        }

        /// <summary>
        /// Writes the edited value back into the FinaliserParameter tagged on the row. Booleans
        /// become lowercase "true" or "false", numbers use ToString, and dates use a day-month-year
        /// form with dashes.
        /// </summary>
        private void pgParams_ValueChanged(object sender, AxXtremePropertyGrid._DPropertyGridEvents_ValueChangedEvent e)
        {
            FinaliserParameter parameter = e.item.Tag as FinaliserParameter;
            parameter.Value = 
                parameter.Type == ParameterType.Boolean ? ((Boolean)e.item.Value).ToString().ToLower() :
                parameter.Type == ParameterType.Decimal ? ((Double)e.item.Value).ToString() :
                parameter.Type == ParameterType.Integer ? ((Int32)e.item.Value).ToString() :
                parameter.Type == ParameterType.Date ? ((DateTime)e.item.Value).ToString("dd-MM-yyyy") :
                e.item.Value.ToString();

            // Clearing a value puts the default back into the row.
            if (parameter.IsEmpty())
                e.item.Value = e.item.DefaultValue;

            // The colour is set in both branches, so a value edited back to its default turns
            // lighter again.
            e.item.ValueMetrics.ForeColor = (uint)(String.Compare(e.item.Value.ToString(), e.item.DefaultValue, StringComparison.OrdinalIgnoreCase) == 0 ? 
                ColorTranslator.ToWin32(SystemColors.WindowText.Lighten(0.6f)) : ColorTranslator.ToWin32(SystemColors.WindowText));

            // Changed is set only by edits here, not by adding or removing services.
            _Changed = true;
            RaiseOnChange(this, EventArgs.Empty);
        }

        [DefaultValue(false)]
        public bool Customizable
        {
            // The toolbar is shown only when customizable. Remove buttons are added only to
            // categories created after this is set.
            set { _Customizable = value; tsCmds.Visible = _Customizable; }
            get { return _Customizable; }
        }

        public bool Changed
        {
            get { return _Changed; }
        }

        public void Commit()
        {
            pgParams.Commit();
        }

        [DefaultValue(false)]
        public bool ReadOnly
        {
            get { return _ReadOnly; }
            set 
            { 
                // The new value goes to every existing child row and is kept for rows AddParameter
                // creates later.
                _ReadOnly = value; 
                pgParams.Categories.Cast<PropertyGridItem>()
                    .SelectMany(pg => pg.Childs.Cast<PropertyGridItem>())
                    .ForEach(ch => ch.ReadOnly = value);
            }
        }

        #region EVENTS
        /// <summary>
        /// Handlers are kept in a list, so a handler added twice runs twice, and each remove takes
        /// out one occurrence.
        /// </summary>
        public event EventHandler OnChange
        {
            add { 
                if (e_OnChange == null) 
                    e_OnChange = new List<EventHandler>(); 
                e_OnChange.Add(value); 
            }
            remove 
            {
                if (e_OnChange != null)
                    e_OnChange.Remove(value); 
            }
        }

        protected internal void RaiseOnChange(object sender, EventArgs e)
        {
            // Handlers run in the order they were added, and null entries are skipped.
            if (e_OnChange != null)
                e_OnChange.ForEach(h => { if (h != null) h(sender, e); });
        }

        #endregion

        // INITIALIZE
        public void InitializeServices(FinaliserProfile profile)
        {
            // A null profile gives null services, so nothing is added and the stored profile is
            // cleared.
            InitializeServices(profile?.Services, profile);
        }
        public void InitializeServices(ServiceItems services, FinaliserProfile profile = null)
        {
            // The profile is stored before adding, because AddParameters reads it for saved
            // values.
            _Profile = profile;
            if (services != null)
                foreach (ServiceItem service in services)
                    AddService(service);
        }
        public void InitializeServices(ServiceInfos services, FinaliserProfile profile = null)
        {
            _Profile = profile;
            foreach (ServiceInfo service in services)
                AddService(service.AsServiceItem());
        }
        public void InitializeServices(FinaliserParameters parameters, FinaliserProfile profile = null)
        {
            _Profile = profile;
            AddParameters(parameters);
        }
        public void Initialize(GcbManager manager)
        {
            // _Initialized is true only when a manager was given, and it gates the Add button.
            // Icon 1717 is registered with the grid so the Remove in-place buttons can show it.
            _MngRef = manager;
            _Initialized = _MngRef != null;
            tbAdd.Image = GlobalResources.LoadGlbResImage(608, ImageSize.Large);
            tbRemove.Image = GlobalResources.LoadGlbResImage(1547, ImageSize.Large);
            GlobalResources.AddGlbResIcons(pgParams.Icons, new[] { 1717 });
            pgParams.NavigateCaptions = false;
            pgParams.NavigateItems = true;
        }

        // CONSTRUCTORS
        public ServicesControl()
        {
            // Builds the designer layout; the toolbar starts hidden until Customizable is set.
            InitializeComponent();
        }
    }
}
