using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Ixbetia.WinACL;

namespace ObteTo.Gcb.Extensibility
{
  /// <summary>Represents a sub class of DialogsBase class which contains all the extended methods and events for application server management.</summary>
  /// <remarks>When the application is started, this sub-class instance will be automatically created to load all the sub-plug-ins.</remarks>
  /// <seealso cref="DialogsBase">More details about built-in class's methods and events.</seealso>
  public partial class GcbManager : Ixbetia.WinACL.Dialogs, IPopulateLists<QuickType>, IPopulateLists<MetaType>, IStoreBase, IAppExt, Gdm.Extensibility.IApp, Gcb.API.IGcbAPI, Gdm.API.IGdmBaseAPI, IManagedActions, IDisposable
  {

    #region Service Extension
    /// <summary>Displays 'Configure Services Dialog' in order to let user view/modify the specified service.</summary>
    /// <param name="services">to specify the service to manage.</param>
    /// <param name="options">Either Select (default) or ReadOnly (not editable).</param>
    /// <param name="owner">to specify owner window.</param>
    /// <returns>'OK' if the operation succeeded.</returns>
    /// <remarks>If the dialog is closed with success, it will save a collection of the specified services.</remarks>
    /// <remarks>You can use the <paramref name="options"/> argument to switch the dialog to readonly mode.</remarks>
    public DialogResult ShowConfigureServices(Gcb.API.ServiceItems services, SelectOption options = SelectOption.None, IWin32Window owner = null)
    {
      return ShowConfigureServices(services, null, options, owner);
    }

    /// <summary>Displays 'Configure Services Dialog' in order to let user view/modify the specified service.</summary>
    /// <param name="services">to specify the services to manage.</param>
    /// <param name="profile">to specify the services selected from this profile.</param>
    /// <param name="options">Either Select (default) or ReadOnly (not editable).</param>
    /// <param name="owner">to specify owner window.</param>
    /// <returns>'OK' if the operation succeeded.</returns>
    /// <remarks>If the dialog is closed with success, it will save a collection of the specified services.</remarks>
    /// <remarks>You can use the <paramref name="options"/> argument to switch the dialog to readonly mode.</remarks>
    public DialogResult ShowConfigureServices(Gcb.API.ServiceItems services, Gcb.API.FinaliserProfile profile, SelectOption options = SelectOption.None, IWin32Window owner = null)
    {
      WaitCursor.Show();
      _SelServiceItems = null;
      if (owner == null)
        owner = Form.ActiveForm;
      using (frmServices frm = new frmServices(this, services, profile, options))
        return DialogResult = frm.ShowDialog(owner);
    }

    /// <summary>Displays 'Service Manager Dialog'.</summary>
    /// <param name="owner">to specify owner window.</param>
    /// <returns>'OK' if the operation succeeded.</returns>
    /// <remarks>If the dialog is closed with success, it will have the loaded object in selected collection.</remarks>
    public DialogResult ShowSelectService(IWin32Window owner = null)
    {
      return ShowSelectService((Gcb.API.FinaliserType)(-1), SelectOption.None, owner);
    }

    /// <summary>Displays 'Service Manager Dialog'.</summary>
    /// <param name="options">Either Select (default), Multiselect or ReadOnly.</param>
    /// <param name="owner">to specify owner window.</param>
    /// <returns>'OK' if the operation succeeded.</returns>
    /// <remarks>If the dialog is closed with success, it will have the loaded object in selected collection.</remarks>
    /// <remarks>You can use the <paramref name="options"/> argument to switch the dialog to readonly or multi-select mode.</remarks>
    public DialogResult ShowSelectService(SelectOption options, IWin32Window owner = null)
    {
      return ShowSelectService((Gcb.API.FinaliserType)(-1), options, owner);
    }

    /// <summary>Displays 'Service Manager Dialog'.</summary>
    /// <param name="type">Either Reviser, Reader or Writer to specify the finaliser type.</param>
    /// <param name="options">Either Select (default), Multiselect or ReadOnly.</param>
    /// <param name="owner">to specify owner window.</param>
    /// <returns>'OK' if the operation succeeded.</returns>
    /// <remarks>If the dialog is closed with success, it will have the loaded object in selected collection.</remarks>
    /// <remarks>You can use the <paramref name="options"/> argument to switch the dialog to readonly or multi-select mode.</remarks>
    public DialogResult ShowSelectService(Gcb.API.FinaliserType type, SelectOption options, IWin32Window owner = null)
    {
      WaitCursor.Show();
      _SelServices = null;
      if (owner == null)
        owner = Form.ActiveForm;
      using (frmServicePkr frm = new frmServicePkr(this, type, options))
        return DialogResult = frm.ShowDialog(owner);
    }

    /// <summary>Reference to all shared services.</summary>
    /// <exception cref="NullReferenceException">Unable to retrieve any services.</exception>
    public Gcb.API.ServiceInfos Services
    {
      get
      {
        if (_Services != null)
          return _Services;
        using (new WaitCursor())
        {
          _Services = GcbAPI.GetAllServices();
          _Services.Sort(); //sort by name
        }
        return _Services;
      }
      protected set { _Services = value; }
    }

    /// <summary>Gets the collection of services user-selected from Services Manager. Empty if not user-selected.</summary>
    public Gcb.API.ServiceInfos SelServices
    {
      get { return _SelServices; }
      protected internal set { _SelServices = value; }
    }

    /// <summary>Gets the services user-selected services.</summary>
    /// <remarks>The value is set by the plugins at design time.</remarks>
    public Gcb.API.ServiceItems SelServiceItems
    {
      get { return _SelServiceItems; }
      protected internal set { _SelServiceItems = value; }
    }
    #endregion

    #region Profile Management
    bool IManagedActions.DeleteFinaliserProfile(Gcb.API.FinaliserProfile profile)
    {
      return DeleteFinaliserProfile(profile);
    }

    protected internal bool DeleteFinaliserProfile(Gcb.API.FinaliserProfile profile)
    {
      using (new WaitCursor())
      {
        if (GcbAPI.DeleteFinaliserProfile(profile.Code))
        {
          FinaliserProfiles.Remove(profile.Code);
          RaiseOnFinaliserProfile(this, new ExecutionEventArgs(profile, ExecutionMethod.Deleted));
          return true;
        }
      }

      if (!((ServiceActions)GcbAPI).HasException)
        return false;

      var error = ServerExtensions.GetAPIError(((ServiceActions)GcbAPI).Exception);
      switch (error)
      {
        case Gdm.API.APIErrors.ACCESS_LOCKED:
          ErrorDialog.Show(GenericError.DeleteLocked, ((ServiceActions)GcbAPI).Exception);
          break;
        default:
          ErrorDialog.Show(GenericError.Unknown, ((ServiceActions)GcbAPI).Exception);
          break;
      }
      return false;
    }

    bool IManagedActions.UpdateFinaliserProfile(ref Gcb.API.FinaliserProfile profile)
    {
      return UpdateFinaliserProfile(ref profile);
    }

    protected internal bool UpdateFinaliserProfile(ref Gcb.API.FinaliserProfile profile)
    {
      using (new WaitCursor())
      {
        if (GcbAPI.UpdateFinaliserProfile(ref profile))
        {
          Gcb.API.FinaliserProfile current = FinaliserProfiles.Find(profile.Code);
          if (current == null)
            return true;
          current.CopyFrom(profile);
          RaiseOnFinaliserProfile(this, new ExecutionEventArgs(current, ExecutionMethod.Updated));
          return true;
        }
      }

      if (!((ServiceActions)GcbAPI).HasException)
        return false;

      var error = ServerExtensions.GetAPIError(((ServiceActions)GcbAPI).Exception);
      switch (error)
      {
        case Gdm.API.APIErrors.ACCESS_LOCKED:
          ErrorDialog.Show(GenericError.UpdateLocked, ((ServiceActions)GcbAPI).Exception);
          break;
        default:
          ErrorDialog.Show(GenericError.Unknown, ((ServiceActions)GcbAPI).Exception);
          break;
      }
      return false;
    }

    bool IManagedActions.CreateFinaliserProfile(ref Gcb.API.FinaliserProfile profile)
    {
      return CreateFinaliserProfile(ref profile);
    }

    protected internal bool CreateFinaliserProfile(ref Gcb.API.FinaliserProfile profile)
    {
      using (new WaitCursor())
      {
        if (GcbAPI.CreateFinaliserProfile(ref profile))
        {
          FinaliserProfiles.Add(profile);
          RaiseOnFinaliserProfile(this, new ExecutionEventArgs(profile, ExecutionMethod.Created));
          return true;
        }
      }

      if (!((ServiceActions)GcbAPI).HasException)
        return false;

      var error = ServerExtensions.GetAPIError(((ServiceActions)GcbAPI).Exception);
      switch (error)
      {
        case Gdm.API.APIErrors.ACCESS_LOCKED:
          ErrorDialog.Show(GenericError.UpdateLocked, ((ServiceActions)GcbAPI).Exception);
          break;
        default:
          ErrorDialog.Show(GenericError.Unknown, ((ServiceActions)GcbAPI).Exception);
          break;
      }
      return false;
    }
    #endregion
  }

  public partial class GcbManager
  {
    /// <summary>Raised when an service profile is created/deleted/changed.</summary>
    /// <remarks>This event can be validated according to the ExecutionMethod property's value of the ExecutionEventArgs instance.</remarks>
    public event ExecutionEventHandler OnFinaliserProfile
    {
      add
      {
        if (e_OnFinaliserProfile == null)
          e_OnFinaliserProfile = new List<ExecutionEventHandler>();
        e_OnFinaliserProfile.Add(value);
      }
      remove
      {
        if (e_OnFinaliserProfile == null)
          return;
        e_OnFinaliserProfile.Remove(value);
      }
    }

    /// <summary>Fires off the OnChanged event to each of the registered methods.</summary>
    /// <param name="sender">The object that just fired the event.</param>
    /// <param name="e">An ExecutionEventArgs object that reflects the sent arguments.</param>
    protected internal void RaiseOnFinaliserProfile(object sender, ExecutionEventArgs e)
    {
      e_OnFinaliserProfile?.ForEach(h => h?.Invoke(sender, e));
    }

    #region Gcb Profile
    /// <summary>Gets a collection of finaliser profiles found in application's default work folder.</summary>
    /// <exception cref="NullReferenceException">Unable to retrieve any finaliser profiles.</exception>
    public Gcb.API.FinaliserProfiles FinaliserProfiles
    {
      get
      {
        if (_FinaliserProfiles != null)
          return _FinaliserProfiles;
        using (new WaitCursor())
        {
          _FinaliserProfiles = GcbAPI.GetAllFinaliserProfiles();
          _FinaliserProfiles.Sort();  //sort by name
        }
        return _FinaliserProfiles;
      }
      protected set { _FinaliserProfiles = value; }
    }

    /// <summary>Gets finaliser profile selected by user from profile type selection dialog.</summary>
    /// <remarks>This property is automatically set when the "ProfileSelectionCompleted" event is raised. Usually the plugins set this property automatically at design time.</remarks>
    public Gcb.API.FinaliserProfile SelFinaliserProfile
    {
      get { return _SelFinaliserProfile; }
      protected internal set { _SelFinaliserProfile = value; }
    }

    /// <summary>Displays the add finaliser profile dialog.</summary>
    /// <param name="owner">to specify owner window.</param>
    /// <returns>'OK' if the operation succeeded.</returns>
    /// <remarks>When the dialog is closed with success, it will add the created profile to finaliser profiles collection.</remarks>
    /// <seealso cref="FinaliserProfiles"/>
    public DialogResult ShowAddFinaliserProfile(IWin32Window owner = null)
    {
      return ShowEditFinaliserProfile(null, owner);
    }

    /// <summary>Displays the edit finaliser profile dialog when the specified profile is not null, or the add finaliser profile dialog when profile is undefined.</summary>
    /// <param name="profile">to specify finaliser profile to edit, set this argument to null for add new profile.</param>
    /// <param name="owner">to specify owner window.</param>
    /// <returns>'OK' if the operation succeeded.</returns>
    /// <remarks>When the dialog is closed with success, it will edit the specified profile and return the modified profile.</remarks>
    public DialogResult ShowEditFinaliserProfile(Gcb.API.FinaliserProfile profile, IWin32Window owner = null)
    {
      WaitCursor.Show();
      _SelFinaliserProfile = null;
      if (owner == null)
        owner = Form.ActiveForm;
      using (frmProfileType frm = new frmProfileType(this, profile))
        return DialogResult = frm.ShowDialog(owner);
    }
    #endregion
  }

  public partial class GcbManager
  {
    #region Select Type
    /// <summary>Displays calendar/unit/profile selection dialog.</summary>
    /// <param name="type">Either Calendar, Unit or Profile.</param>
    /// <param name="owner">to specify owner window.</param>
    /// <returns>'OK' if the operation succeeded.</returns>
    /// <remarks>If the dialog is closed with success, <see cref="SelCalendarType"/> or <see cref="SelUnit"/> or <see cref="SelFinaliserProfile"/> will have the loaded object selected.</remarks>
    public DialogResult ShowSelectType(MetaType type, IWin32Window owner = null) { return ShowSelectType(type, null, owner); }

    /// <summary>Displays calendar/unit/profile selection dialog.</summary>
    /// <param name="type">Either Calendar, Unit or Profile.</param>
    /// <param name="filter">to specify the inspection, only return if it matches.</param>
    /// <param name="owner">to specify owner window.</param>
    /// <returns>'OK' if the operation succeeded.</returns>
    /// <remarks>If the dialog is closed with success, <see cref="SelCalendarType"/> or <see cref="SelUnit"/> or <see cref="SelFinaliserProfile"/> will have the loaded object selected.</remarks>
    public DialogResult ShowSelectType(MetaType type, object filter, IWin32Window owner = null)
    {
      if (((type &= ~(GcbMetaType.FinaliserReader | GcbMetaType.FinaliserRevise)) & GcbMetaType.All) > MetaType.None)
      {
        WaitCursor.Show();
        if (owner == null)
          owner = Form.ActiveForm;

        using (frmTypePkr frm = new frmTypePkr(this, type, filter))
          DialogResult = frm.ShowDialog(owner);
      }
      else
        DialogResult = DialogResult.Cancel;

      return DialogResult;
    }

    private IEnumerable<KeyValuePair<string, int>> EnumTypeList(MetaType type, object filter)
    {
      switch (type)
      {
        case MetaType.CalendarTypes:
          if (filter != null && (filter is CalendarBaseType || Gdm.Core.Information.IsNumeric(filter)))
          {
            var bt = (CalendarBaseType)filter; // calendar's type
            foreach (var cal in CalendarTypes.Where(ct => !ct.IsDummy() && (((int)bt == -1 && ct.BaseType.IsQuoting()) || (bt == CalendarBaseType.Rollover && ct.BaseType.IsRollover()) || ct.BaseType == bt)))
              yield return new KeyValuePair<string, int>(cal.DisplayName, cal.Id);
            yield break;
          }
          foreach (var cal in CalendarTypes.Where(ct => !ct.IsDummy()))
            yield return new KeyValuePair<string, int>(cal.DisplayName, cal.Id);
          yield break;
        case MetaType.Units:
          IEnumerable<Gdm.API.Unit> listOfUnit = Units;
          if (filter != null)
          {
            if (filter is UnitDimension)
              listOfUnit = listOfUnit.Where(p => p.Dimension == (UnitDimension)filter);
            else if (Gdm.Core.Information.IsNumeric(filter) && Enum.IsDefined(typeof(UnitDimension), (int)filter))
              listOfUnit = listOfUnit.Where(p => p.Dimension == (UnitDimension)(int)filter);
          }
          foreach (var u in listOfUnit)
            yield return new KeyValuePair<string, int>(u.DisplayName, u.Id);
          yield break;
        case GcbMetaType.FinaliserProfile:
          foreach (var p in FinaliserProfiles)
            yield return new KeyValuePair<string, int>(p.DisplayName, p.Id);
          yield break;
      }
    }

    /// <summary>Populates calendar type list to the specified ComboBox control.</summary>
    /// <param name="control">to specify the combo box control which will be populated.</param>
    /// <param name="type">to specify the item type.</param>
    /// <param name="options">Either None, Sort, SaveIndex or AutoSelect.</param>
    public void PopulateTypeList(ComboBox control, MetaType type, PopulateOption options = PopulateOption.None)
    {
      PopulateTypeList(control, type, null, options);
    }

    /// <summary>Populates calendar type list to the specified ComboBox control.</summary>
    /// <param name="control">to specify the combo box control which will be populated.</param>
    /// <param name="type">to specify the item type.</param>
    /// <param name="filter">to spceify the item filter.</param>
    /// <param name="options">Either None, Sort, SaveIndex or AutoSelect.</param>
    public void PopulateTypeList(ComboBox control, MetaType type, object filter, PopulateOption options = PopulateOption.None)
    {
      control.Populate(EnumTypeList(type, filter), p => new ItemData(p.Key, p.Value), options);
    }

    /// <summary>Populates calendar type list to the specified ListBox control.</summary>
    /// <param name="control">to specify the list box control which will be populated.</param>
    /// <param name="type">to specify the item type.</param>
    /// <param name="options">Either None, Sort, SaveIndex or AutoSelect.</param>
    public void PopulateTypeList(ListBox control, MetaType type, PopulateOption options = PopulateOption.None)
    {
      PopulateTypeList(control, type, null, options);
    }

    /// <summary>Populates calendar type list to the specified ListBox control.</summary>
    /// <param name="control">to specify the list box control which will be populated.</param>
    /// <param name="type">to specify the item type.</param>
    /// <param name="filter">to spceify the item filter.</param>
    /// <param name="options">Either None, Sort, SaveIndex or AutoSelect.</param>
    public void PopulateTypeList(ListBox control, MetaType type, object filter, PopulateOption options = PopulateOption.None)
    {
      control.Populate(EnumTypeList(type, filter), p => new ItemData(p.Key, p.Value), options);
    }

    /// <summary>Populates calendar type list to the specified AutoCompleteStringCollection instance.</summary>
    /// <param name="control">to specify the auto complete string collection object which will be populated.</param>
    /// <param name="type">to specify the item type.</param>
    public void PopulateTypeList(AutoCompleteStringCollection control, MetaType type)
    {
      PopulateTypeList(control, type, null);
    }

    /// <summary>Populates calendar type list to the specified AutoCompleteStringCollection instance.</summary>
    /// <param name="control">to specify the auto complete string collection object which will be populated.</param>
    /// <param name="type">to specify the item type.</param>
    /// <param name="filter">to spceify the item filter.</param>
    public void PopulateTypeList(AutoCompleteStringCollection control, MetaType type, object filter)
    {
      control.Populate(EnumTypeList(type, filter), p => p.Key);
    }

#if !XAMARIN_ANDROID
    /// <summary>Populates calendar type list to the specified property grid item option.</summary>
    /// <param name="control">to specify the property grid item option which will be populated.</param>
    /// <param name="type">to specify the item type.</param>
    /// <param name="options">Either None, Sort, SaveIndex or AutoSelect.</param>
    [CLSCompliant(false)]
    public void PopulateTypeList(XtremePropertyGrid.PropertyGridItem control, MetaType type, PopulateOption options = PopulateOption.None)
    {
      PopulateTypeList(control, type, null, options);
    }

    /// <summary>Populates calendar type list to the specified property grid item option.</summary>
    /// <param name="control">to specify the property grid item option which will be populated.</param>
    /// <param name="type">to specify the item type.</param>
    /// <param name="filter">to spceify the item filter.</param>
    /// <param name="options">Either None, Sort, SaveIndex or AutoSelect.</param>
    [CLSCompliant(false)]
    public void PopulateTypeList(XtremePropertyGrid.PropertyGridItem control, MetaType type, object filter, PopulateOption options = PopulateOption.None)
    {
      control.Populate(EnumTypeList(type, filter), options);
    }

    /// <summary>Populates calendar type list to the specified report column option.</summary>
    /// <param name="control">to specify the report column control which will be populated.</param>
    /// <param name="type">to specify the item type.</param>
    /// <param name="options">Either None, Sort, SaveIndex or AutoSelect.</param>
    [CLSCompliant(false)]
    public void PopulateTypeList(XtremeReportControl.ReportColumn control, MetaType type, PopulateOption options = PopulateOption.None)
    {
      PopulateTypeList(control, type, null, options);
    }

    /// <summary>Populates calendar type list to the specified report column option.</summary>
    /// <param name="control">to specify the report column control which will be populated.</param>
    /// <param name="type">to specify the item type.</param>
    /// <param name="filter">to spceify the item filter.</param>
    /// <param name="options">Either None, Sort, SaveIndex or AutoSelect.</param>
    [CLSCompliant(false)]
    public void PopulateTypeList(XtremeReportControl.ReportColumn control, MetaType type, object filter, PopulateOption options = PopulateOption.None)
    {
      PopulateTypeList(control.EditOptions, type, filter, options);
    }

    /// <summary>Populates calendar type list to the specified report record item option.</summary>
    /// <param name="control">to specify the report record item control which will be populated.</param>
    /// <param name="type">to specify the item type.</param>
    /// <param name="options">Either None, Sort, SaveIndex or AutoSelect.</param>
    [CLSCompliant(false)]
    public void PopulateTypeList(XtremeReportControl.ReportRecordItem control, MetaType type, PopulateOption options = PopulateOption.None)
    {
      PopulateTypeList(control, type, null, options);
    }

    /// <summary>Populates calendar type list to the specified report record item option.</summary>
    /// <param name="control">to specify the report record item control which will be populated.</param>
    /// <param name="type">to specify the item type.</param>
    /// <param name="filter">to spceify the item filter.</param>
    /// <param name="options">Either None, Sort, SaveIndex or AutoSelect.</param>
    [CLSCompliant(false)]
    public void PopulateTypeList(XtremeReportControl.ReportRecordItem control, MetaType type, object filter, PopulateOption options = PopulateOption.None)
    {
      control.Populate(EnumTypeList(type, filter), options);
    }

    /// <summary>Populates calendar type list to the specified report record item edit options.</summary>
    /// <param name="control">to specify the report record item edit options which will be populated.</param>
    /// <param name="type">to specify the item type.</param>
    /// <param name="options">Either None, Sort, SaveIndex or AutoSelect.</param>
    [CLSCompliant(false)]
    public void PopulateTypeList(XtremeReportControl.ReportRecordItemEditOptions control, MetaType type, PopulateOption options = PopulateOption.None)
    {
      PopulateTypeList(control, type, null, options);
    }

    /// <summary>Populates calendar type list to the specified report record item edit options.</summary>
    /// <param name="control">to specify the report record item edit options which will be populated.</param>
    /// <param name="type">to specify the item type.</param>
    /// <param name="filter">to spceify the item filter.</param>
    /// <param name="options">Either None, Sort, SaveIndex or AutoSelect.</param>
    [CLSCompliant(false)]
    public void PopulateTypeList(XtremeReportControl.ReportRecordItemEditOptions control, MetaType type, object filter, PopulateOption options = PopulateOption.None)
    {
      control.Populate(EnumTypeList(type, filter), options);
    }
#endif

    void IPopulateLists<MetaType>.PopulateList(ComboBox control, MetaType type, PopulateOption options)
    {
      PopulateTypeList(control, type, options);
    }

    void IPopulateLists<MetaType>.PopulateList(ComboBox control, MetaType type, object filter, PopulateOption options)
    {
      PopulateTypeList(control, type, filter, options);
    }

    void IPopulateLists<MetaType>.PopulateList(ListBox control, MetaType type, PopulateOption options)
    {
      PopulateTypeList(control, type, options);
    }

    void IPopulateLists<MetaType>.PopulateList(ListBox control, MetaType type, object filter, PopulateOption options)
    {
      PopulateTypeList(control, type, filter, options);
    }

    void IPopulateLists<MetaType>.PopulateList(AutoCompleteStringCollection control, MetaType type)
    {
      PopulateTypeList(control, type);
    }

    void IPopulateLists<MetaType>.PopulateList(AutoCompleteStringCollection control, MetaType type, object filter)
    {
      PopulateTypeList(control, type, filter);
    }

#if !XAMARIN_ANDROID
    [CLSCompliant(false)]
    void IPopulateLists<MetaType>.PopulateList(XtremePropertyGrid.PropertyGridItem control, MetaType type, PopulateOption options)
    {
      PopulateTypeList(control, type, options);
    }

    [CLSCompliant(false)]
    void IPopulateLists<MetaType>.PopulateList(XtremePropertyGrid.PropertyGridItem control, MetaType type, object filter, PopulateOption options)
    {
      PopulateTypeList(control, type, filter, options);
    }

    [CLSCompliant(false)]
    void IPopulateLists<MetaType>.PopulateList(XtremeReportControl.ReportColumn control, MetaType type, PopulateOption options)
    {
      PopulateTypeList(control, type, options);
    }

    [CLSCompliant(false)]
    void IPopulateLists<MetaType>.PopulateList(XtremeReportControl.ReportColumn control, MetaType type, object filter, PopulateOption options)
    {
      PopulateTypeList(control, type, filter, options);
    }

    [CLSCompliant(false)]
    void IPopulateLists<MetaType>.PopulateList(XtremeReportControl.ReportRecordItem control, MetaType type, PopulateOption options)
    {
      PopulateTypeList(control, type, options);
    }

    [CLSCompliant(false)]
    void IPopulateLists<MetaType>.PopulateList(XtremeReportControl.ReportRecordItem control, MetaType type, object filter, PopulateOption options)
    {
      PopulateTypeList(control, type, filter, options);
    }

    [CLSCompliant(false)]
    void IPopulateLists<MetaType>.PopulateList(XtremeReportControl.ReportRecordItemEditOptions control, MetaType type, PopulateOption options)
    {
      PopulateTypeList(control, type, options);
    }

    [CLSCompliant(false)]
    void IPopulateLists<MetaType>.PopulateList(XtremeReportControl.ReportRecordItemEditOptions control, MetaType type, object filter, PopulateOption options)
    {
      PopulateTypeList(control, type, filter, options);
    }
#endif

    IEnumerable<KeyValuePair<string, int>> IPopulateLists<MetaType>.EnumList(MetaType type, object filter)
    {
      return EnumTypeList(type, filter);
    }

    IFindable<IMetaType> IPopulateLists<MetaType>.GetList(MetaType type)
    {
      switch (type)
      {
        case MetaType.CalendarTypes: return CalendarTypes;
        case MetaType.Units: return Units;
        case GcbMetaType.FinaliserProfile: return FinaliserProfiles;
      }
      return null;
    }
    #endregion

    #region Select Type Manager Dialog
    /// <summary>Displays calendar/unit/profile type manager dialog.</summary>
    /// <param name="type">Either Calendar, Unit or Profile.</param>
    /// <param name="owner">to specify owner window.</param>
    /// <param name="modeless">to specify if it is a non-modal dialog.</param>
    /// <returns>'OK' if the operation succeeded.</returns>
    /// <remarks>If the dialog is closed with success, it will create a new type in specified types collection by the type selection dialog's type as following.
    /// <see cref="FinaliserProfiles"/>, <see cref="Units"/> or <see cref="CalendarTypes"/>.</remarks>
    public DialogResult ShowTypesManager(MetaType type = MetaType.All, IWin32Window owner = null, bool modeless = false)
    {
      if (GroupPolicies.DisableTypesManager || !FeatureControl.TypesManager)
      {
        ErrorDialog.Show(GenericError.FeatureDenied);
        return DialogResult = DialogResult.Abort;
      }

      DialogResult = DialogResult.Cancel;
      if (((type &= ~(GcbMetaType.FinaliserReader | GcbMetaType.FinaliserRevise)) & GcbMetaType.All) <= MetaType.None)
        return DialogResult.Cancel;
      WaitCursor.Show();
      DialogResult = DialogResult.None;

      if (owner == null)
        owner = modeless ? null : Form.ActiveForm;

      if (modeless)
      {
        var frm = Application.OpenForms.Find<frmTypes>();
        if (frm == null)
        {
          frm = new frmTypes(this, type);
          frm.SetShowOptions(FormShowOption.Readonly);
          frm.Show();
        }
        else
          frm.Restore(true);
      }
      else
      {
        using (frmTypes frm = new frmTypes(this, type))
        {
          frm.SetShowOptions(FormShowOption.Reoriented);
          frm.ShowDialog(owner);
        }
      }
      return DialogResult = DialogResult.OK;// assume ok
    }
    #endregion
  }
}
