#region

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Transforms;
using ITimeZone = ObteTo.Gdm.Base.TimeZone;

#endregion

namespace ObteTo.Gdm.Types
{
  /// <summary>
  /// Types management manager.
  /// </summary>
  public partial class TypesManager : DialogsManager, IGdmAPI, IGdmBaseAPI, ITransformContext, ISecurityContext, IToolsContext, ITypeLists, IQuickLists, IManagedTypeActions, IPopulateLists<QuickType>, IPopulateLists<MetaType> {

    #region Desktop UI

    #region Time Zones

    /// <summary>
    /// Updates the time zone entry.
    /// </summary>
    /// <param name="type">The time zone.</param>
    /// <returns><c>true</c> if the operation is successful, <c>false</c> otherwise.</returns>
    protected internal bool UpdateTimeZoneType(ref TimeZoneType type)
    {
      // The ref argument is replaced by the server's result, so the cache copy below uses what the
      // server stored, not what the dialog sent.
      using (new WaitCursor()) {
        if (API.UpdateTimeZoneType(ref type)) {
          // A time zone missing from the cached list still counts as success. The sync, the cache
          // reset and the event are skipped in that case.
          TimeZoneType found = TimeZoneTypes.Find(type.Id);
          if (found == null) {
            return true;
          }
          found.CopyFrom(type);
          // Push the refreshed list into the shared time zone table and drop the derived
          // _TimeZones cache, so it is rebuilt on next use.
          SyncTimeZone(type);
          RaiseOnTimeZoneType(this, new ExecutionEventArgs(found, ExecutionMethod.Updated));
          return true;
        }
      }

      // Error handling runs only after the wait cursor scope has closed, so the error dialog is
      // not shown under a busy cursor.
      if (API.HasException) {
        switch (API.Exception.GetAPIError()) {
          case APIErrors.UNSUPPORTED_OPERATION:
            ErrorDialog.Show(GenericError.UpdateDenied, API.Exception);
            // An extensibility failure discards the cached time zone types, so the next read
            // reloads them from the server.
            ResetTypes(MetaType.TimeZoneTypes);
            break;

          case APIErrors.ACCESS_ERROR:
            ErrorDialog.Show(GenericError.UpdateDenied, API.Exception);
            break;

          default:
            ErrorDialog.Show(GenericError.Unknown, API.Exception);
            break;
        }
      }
      return false;
    }

    bool IManagedTypeActions.CreateTimeZoneType(ref TimeZoneType type)
    {
      return CreateTimeZoneType(ref type);
    }

    /// <summary>
    /// Creates a new time zone.
    /// </summary>
    /// <param name="type">The time zone.</param>
    /// <returns><c>true</c> if the operation is successful, <c>false</c> otherwise.</returns>
    protected internal bool CreateTimeZoneType(ref TimeZoneType type)
    {
      using (new WaitCursor()) {
        // The new entry is added to the cache and synced before listeners are told, so handlers
        // read a list that already contains it.
        if (API.CreateTimeZoneType(ref type)) {
          TimeZoneTypes.Add(type);
          SyncTimeZone(type);
          RaiseOnTimeZoneType(this, new ExecutionEventArgs(type, ExecutionMethod.Created));
          return true;
        }
      }

      if (API.HasException) {
        switch (API.Exception.GetAPIError()) {
          case APIErrors.UNSUPPORTED_OPERATION:
            ErrorDialog.Show(GenericError.CreateDenied, API.Exception);
            ResetTypes(MetaType.TimeZoneTypes);
            break;

          case APIErrors.ACCESS_ERROR:
            ErrorDialog.Show(GenericError.CreateDenied, API.Exception);
            break;

          default:
            ErrorDialog.Show(GenericError.Unknown, API.Exception);
            break;
        }
      }
      return false;
    }

    /// <summary>
    /// Synchronizes against TimeZoneType.
    /// </summary>
    /// <param name="type">The type.</param>
    private void SyncTimeZone(TimeZoneType type)
    {
      // The shared table is only resynced when the type list has already been loaded. The derived
      // _TimeZones cache is cleared in every case.
      if (type != null && _TimeZoneTypes != null) {
        ITimeZone.SyncTimeZones(_TimeZoneTypes.ToTimeZones());
      }
      // force reset
      _TimeZones = null;
    }

    /// <summary>
    /// Adds a new <see cref="TimeZoneType"/> change listener.
    /// </summary>
    public event ExecutionEventHandler OnTimeZoneType
    {
      // Handlers are stored in a list that is created on the first subscription. Adding the same
      // handler twice means it is called twice.
      add {
        (e_OnTimeZoneType ?? (e_OnTimeZoneType = new List<ExecutionEventHandler>()))
          .Add(value);
      }
      // Removing a handler before any subscription is a no-op.
      remove { e_OnTimeZoneType?.Remove(value); }
    }

    /// <summary>
    /// Raises the event.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="ExecutionEventArgs"/> instance containing the event data.</param>
    protected internal void RaiseOnTimeZoneType(object sender, ExecutionEventArgs e)
    {
      // Handlers run in subscription order on the calling thread. An exception in one handler
      // stops the handlers after it.
      e_OnTimeZoneType?.ForEach(h => h?.Invoke(sender, e));
    }

    #endregion


    #region Unit types

    /// <summary>
    /// Shows the add <see cref="Unit"/> Type dialog.
    /// </summary>
    /// <param name="owner">The owner.</param>
    /// <returns><see cref="DialogResult"/></returns>
    public DialogResult ShowAddUnit(IWin32Window owner = null)
    {
      // A null type means create mode. Only create mode is checked against the policy before the
      // dialog opens.
      return ShowEditUnit(null, owner);
    }

    /// <summary>
    /// Shows the edit <see cref="Unit"/> Type dialog.
    /// </summary>
    /// <param name="type">The unit type (Fahrenheit).</param>
    /// <param name="owner">The owner.</param>
    /// <returns><see cref="DialogResult"/></returns>
    public DialogResult ShowEditUnit(Unit type, IWin32Window owner = null)
    {
      // check policy
      if (type == null && !PolicyControl.CanCreate(MetaType.Units)) {
        // Permission is checked before any dialog or wait cursor is shown. The Abort result tells
        // callers nothing was attempted.
        ErrorDialog.Show(GenericError.CreateDenied);
        return DialogResult = DialogResult.Abort;
      }

      // display wait cursor
      WaitCursor.Show();

      _SelCalendarType = null;

      // With no owner given, the dialog is parented to the active form, which may itself be null.
      if (owner == null) {
        owner = Form.ActiveForm;
      }

      // show form
      using (var frm = new frmUnit(this, type)) {
        // The result is also kept in DialogResult, so callers can read it after the form has been
        // disposed.
        return DialogResult = frm.ShowDialog(owner);
      }
    }

    #endregion
    /// <summary>
    /// Gets or sets a list of all <see cref="ObteTo.Gdm.API.Unit"/> entries.
    /// </summary>
    Units ITypeLists.Units
    {
      // The explicit interface members only forward to the class properties, so the interface and
      // the class share the same cache and load behaviour.
      get { return Units; }
      set { Units = value; }
    }

    /// <summary>
    /// Gets a list of all <see cref="Unit"/> entries.
    /// </summary>
    public Units Units {
      get {
        // The list is loaded lazily once and cached. Setting it to null forces a fresh server load
        // on the next read.
        if (_Units != null) {
          return _Units;
        }

        // display wait cursor
        using (new WaitCursor()) {
          // get all types
          _Units = API.GetAllUnits();

          // sort list
          _Units.Sort();
        }

        // raise event
        RaiseOnUnitType(this, new ExecutionEventArgs(ExecutionMethod.Cataloged));

        return _Units;
      }
      // Assigning null here clears the cache, and the next read reloads the list and raises Load.
      protected internal set { _Units = value; }
    }

    /// <summary>
    /// Gets a list of all <see cref="ObteTo.Gdm.API.Unit"/> system entries.
    /// </summary>
    Units ITypeLists.SystemUnits
    {
      get { return SystemUnits; }
      set { SystemUnits = value; }
    }

    /// <summary>
    /// Gets a list of all <see cref="Unit"/> system entries.
    /// </summary>
    internal Units SystemUnits {
      get {
        if (_SystemUnits != null) {
          return _SystemUnits;
        }

        // display wait cursor
        using (new WaitCursor()) {
          // get all types
          _SystemUnits = API.GetSystemUnits();

          // sort list
          _SystemUnits.Sort();
        }

        // raise event
        RaiseOnUnitType(this, new ExecutionEventArgs(null, true, ExecutionMethod.Cataloged));

        return _SystemUnits;
      }
      set { _SystemUnits = value; }
    }

    /// <summary>
    /// Gets the selected <see cref="Unit"/> type.
    /// </summary>
    /// <value>The selected Unit type.</value>
    public Unit SelUnit {
      get { return _SelUnit; }
      protected internal set { _SelUnit = value; }
    }

    /// <summary>
    /// Deletes a collection of unit types.
    /// </summary>
    /// <param name="ids">A collection of Unit type identifiers.</param>
    /// <returns><c>true</c> if the operation is successful, <c>false</c> otherwise.</returns>
    bool IManagedTypeActions.DeleteUnits(IEnumerable<int> ids)
    {
      return DeleteUnits(ids);
    }

    /// <summary>
    /// Deletes a collection of unit types.
    /// </summary>
    /// <param name="ids">A collection of Unit type identifiers.</param>
    /// <returns><c>true</c> if the operation is successful, <c>false</c> otherwise.</returns>
    protected internal bool DeleteUnits(IEnumerable<int> ids)
    {
      using (new WaitCursor()) {
        // Materialise the ids once, so the same set is sent to the server and then walked to trim
        // the cache.
        int[] _ids = ids.AsArray();
        if (API.DeleteUnits(_ids)) {
          // Only ids already in the cached list raise a Delete event. Ids unknown to the cache are
          // deleted on the server without any notification.
          foreach (int id in _ids) {
            // Reading Units here may load the whole list from the server first if the cache was
            // reset, and that load raises its own Load event.
            Unit type = Units.Find(id);
            if (type != null) {
              Units.Remove(id);
              // raise event
              RaiseOnUnitType(this, new ExecutionEventArgs(type, ExecutionMethod.Deleted));
            }
          }
          return true;
        }
      }

      // When the call fails without an exception, no dialog is shown and the caller only gets
      // false.
      if (API.HasException) {
        if (API.Exception.GetAPIError() == APIErrors.ACCESS_ERROR) {
          ErrorDialog.Show(GenericError.DeleteDenied, API.Exception);
        } else {
          ErrorDialog.Show(GenericError.Unknown, API.Exception);
        }
      }
      return false;
    }

    /// <summary>
    /// Deletes a Unit.
    /// </summary>
    /// <param name="type">The Unit type.</param>
    /// <returns><c>true</c> if the operation is successful, <c>false</c> otherwise.</returns>
    bool IManagedTypeActions.DeleteUnit(Unit type)
    {
      return DeleteUnit(type);
    }

    /// <summary>
    /// Deletes a Unit.
    /// </summary>
    /// <param name="type">The Unit type.</param>
    /// <returns><c>true</c> if the operation is successful, <c>false</c> otherwise.</returns>
    protected internal bool DeleteUnit(Unit type)
    {
      // Single-unit changes go through SystemUnits, while the batch delete goes through Units.
      // ResetUnits is then called so the next read of Units reloads from the server and picks up
      // the change.
      using (new WaitCursor()) {
        if (API.DeleteUnit(type.Id)) {
          SystemUnits.Remove(type.Id);
          ResetUnits();
          RaiseOnUnitType(this, new ExecutionEventArgs(type, true, ExecutionMethod.Deleted));
          return true;
        }
      }

      if (API.HasException) {
        switch (API.Exception.GetAPIError()) {
          case APIErrors.UNSUPPORTED_OPERATION:
            ErrorDialog.Show(GenericError.DeleteDenied, type.Name, API.Exception);
            break;

          case APIErrors.ACCESS_ERROR:
            ErrorDialog.Show(GenericError.DeleteDenied, API.Exception);
            break;

          default:
            ErrorDialog.Show(GenericError.Unknown, API.Exception);
            break;
        }
      }
      return false;
    }

    /// <summary>
    /// Updates an existing unit type.
    /// </summary>
    /// <param name="type">The unit type.</param>
    /// <returns><c>true</c> if the operation is successful, <c>false</c> otherwise.</returns>
    bool IManagedTypeActions.UpdateUnit(ref Unit type)
    {
      return UpdateUnit(ref type);
    }

    /// <summary>
    /// Updates an existing unit type.
    /// </summary>
    /// <param name="type">The unit type.</param>
    /// <returns><c>true</c> if the operation is successful, <c>false</c> otherwise.</returns>
    protected internal bool UpdateUnit(ref Unit type)
    {
      // An update that succeeds on the server always returns true, even when the unit is not in
      // the cached SystemUnits. In that case no change event is raised.
      using (new WaitCursor()) {
        if (API.UpdateUnit(ref type)) {
          // Look up the cached entry before ResetUnits, so a found system unit can still be
          // refreshed in place with CopyFrom.
          Unit found = SystemUnits.Find(type.Id);
          ResetUnits();
          if (found == null) {
            return true;
          }
          // The cached instance is updated in place rather than replaced, so listeners and lists
          // that hold a reference to it see the new values.
          found.CopyFrom(type);
          RaiseOnUnitType(this, new ExecutionEventArgs(found, true, ExecutionMethod.Updated));
          return true;
        }
      }

      if (API.HasException) {
        switch (API.Exception.GetAPIError()) {
          case APIErrors.UNSUPPORTED_OPERATION:
            ErrorDialog.Show(GenericError.UpdateDenied, API.Exception);
            ResetTypes(MetaType.Units);
            break;

          case APIErrors.ACCESS_ERROR:
            ErrorDialog.Show(GenericError.UpdateDenied, API.Exception);
            break;

          default:
            ErrorDialog.Show(GenericError.Unknown, API.Exception);
            break;
        }
      }
      return false;
    }

    /// <summary>
    /// Creates a new Unit type.
    /// </summary>
    /// <param name="type">The Unit type.</param>
    /// <returns><c>true</c> if the operation is successful, <c>false</c> otherwise.</returns>
    bool IManagedTypeActions.CreateUnit(ref Unit type)
    {
      return CreateUnit(ref type);
    }

    /// <summary>
    /// Creates a new Unit type.
    /// </summary>
    /// <param name="type">The Unit type.</param>
    /// <returns><c>true</c> if the operation is successful, <c>false</c> otherwise.</returns>
    protected internal bool CreateUnit(ref Unit type)
    {
      // After a successful create, the ref argument holds the server's copy of the unit, and that
      // copy is what gets cached and announced.
      using (new WaitCursor()) {
        if (API.CreateUnit(ref type)) {
          SystemUnits.Add(type);
          ResetUnits();
          RaiseOnUnitType(this, new ExecutionEventArgs(type, true, ExecutionMethod.Created));
          return true;
        }
      }

      if (API.HasException) {
        switch (API.Exception.GetAPIError()) {
          case APIErrors.UNSUPPORTED_OPERATION:
            ErrorDialog.Show(GenericError.CreateDenied, API.Exception);
            ResetTypes(MetaType.Units);
            break;

          case APIErrors.ACCESS_ERROR:
            ErrorDialog.Show(GenericError.CreateDenied, API.Exception);
            break;

          default:
            ErrorDialog.Show(GenericError.Unknown, API.Exception);
            break;
        }
      }
      return false;
    }

    /// <summary>
    /// Adds a new <see cref="Unit"/> change listener.
    /// </summary>
    public event ExecutionEventHandler OnUnitType
    {
      add {
        (e_OnUnitType ?? (e_OnUnitType = new List<ExecutionEventHandler>()))
          .Add(value);
      }
      remove { e_OnUnitType?.Remove(value); }
    }

    /// <summary>
    /// Raises the event.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="ExecutionEventArgs"/> instance containing the event data.</param>
    protected internal void RaiseOnUnitType(object sender, ExecutionEventArgs e)
    {
      e_OnUnitType?.ForEach(h => h?.Invoke(sender, e));
    }

    #endregion
    #region Reason types

    /// <summary>
    /// Shows the add <see cref="ReasonType"/> dialog.
    /// </summary>
    /// <param name="owner">The owner.</param>
    /// <returns><see cref="DialogResult"/></returns>
    public DialogResult ShowAddReasonType(IWin32Window owner = null)
    {
      // Passes a null type, which puts the shared dialog path into create mode with its policy
      // check.
      return ShowEditReasonType(null, owner);
    }

    /// <summary>
    /// Shows the add <see cref="ReasonType"/> dialog.
    /// </summary>
    /// <param name="category">The reason category.</param>
    /// <param name="owner">The owner.</param>
    /// <returns><see cref="DialogResult"/></returns>
    public DialogResult ShowAddReasonType(ReasonCategory category, IWin32Window owner = null)
    {
      return ShowEditReasonType(null, category, owner);
    }

    /// <summary>
    /// Shows the edit <see cref="ReasonType"/> dialog.
    /// </summary>
    /// <param name="type">The Reason Type (Lunch).</param>
    /// <param name="owner">The owner.</param>
    /// <returns><see cref="DialogResult"/></returns>
    public DialogResult ShowEditReasonType(ReasonType type, IWin32Window owner = null)
    {
      // The edit overload forwards a fixed converted category value, so only the add-with-category
      // overload picks the category.
      return ShowEditReasonType(type, Enum<ReasonCategory>.Convert(-1), owner);
    }

    /// <summary>
    /// Shows the edit <see cref="ReasonType"/> dialog.
    /// </summary>
    /// <param name="type">The Reason Type (Lunch).</param>
    /// <param name="category">The reason category.</param>
    /// <param name="owner">The owner.</param>
    /// <returns><see cref="DialogResult"/></returns>
    private DialogResult ShowEditReasonType(ReasonType type, ReasonCategory category, IWin32Window owner = null)
    {
      // check policy
      if (type == null && !PolicyControl.CanCreate(MetaType.ReasonTypes)) {
        // This mirrors the unit dialog: creating without permission shows an error and returns
        // Abort without opening the form.
        ErrorDialog.Show(GenericError.CreateDenied);
        return DialogResult = DialogResult.Abort;
      }

      // display wait cursor
      WaitCursor.Show();

      _SelReasonType = null;

      if (owner == null) {
        owner = Form.ActiveForm;
      }

      // show form
      using (var frm = new frmReasonType(this, type, category)) {
        return DialogResult = frm.ShowDialog(owner);
      }
    }

    #endregion

    /// <summary>
    /// Gets or sets a list of all <see cref="ObteTo.Gdm.API.ReasonType"/> entries.
    /// </summary>
    ReasonTypes ITypeLists.ReasonTypes
    {
      get { return ReasonTypes; }
      set { ReasonTypes = value; }
    }

    /// <summary>
    /// Gets a list of all <see cref="ReasonType"/> entries.
    /// </summary>
    public ReasonTypes ReasonTypes {
      get {
        // Reason types are cached the same way as units.
        if (_ReasonTypes != null) {
          return _ReasonTypes;
        }

        // display wait cursor
        using (new WaitCursor()) {
          // get all types
          if (VersionInfo.IsGreaterThanEqualTo("4.4.2")) {
            _ReasonTypes = API.GetAllReasonTypes();

            // sort list
            _ReasonTypes.Sort();
          } else {
            // An empty list is still followed by a Load event, so listeners are told even when
            // nothing was fetched.
            _ReasonTypes = new ReasonTypes();
          }
        }

        // raise event
        RaiseOnReasonType(this, new ExecutionEventArgs(ExecutionMethod.Cataloged));

        return _ReasonTypes;
      }
      protected internal set { _ReasonTypes = value; }
    }

    /// <summary>
    /// Gets the selected <see cref="ReasonType"/> type.
    /// </summary>
    /// <value>The selected Reason type.</value>
    public ReasonType SelReasonType {
      get { return _SelReasonType; }
      protected internal set { _SelReasonType = value; }
    }

    /// <summary>
    /// Deletes a collection of reason types.
    /// </summary>
    /// <param name="ids">A collection of Reason type identifiers.</param>
    /// <returns><c>true</c> if the operation is successful, <c>false</c> otherwise.</returns>
    bool IManagedTypeActions.DeleteReasonTypes(IEnumerable<int> ids)
    {
      return DeleteReasonTypes(ids);
    }

    /// <summary>
    /// Deletes a collection of reason types.
    /// </summary>
    /// <param name="ids">A collection of Reason type identifiers.</param>
    /// <returns><c>true</c> if the operation is successful, <c>false</c> otherwise.</returns>
    protected internal bool DeleteReasonTypes(IEnumerable<int> ids)
    {
      using (new WaitCursor()) {
        // Same pattern as DeleteUnits: ids are materialised once, and only entries found in the
        // cache raise a Delete event.
        int[] _ids = ids.AsArray();
        if (API.DeleteReasonTypes(_ids)) {
          foreach (int id in _ids) {
            ReasonType type = ReasonTypes.Find(id);
            if (type != null) {
              ReasonTypes.Remove(id);
              // raise event
              RaiseOnReasonType(this, new ExecutionEventArgs(type, ExecutionMethod.Deleted));
            }
          }
          return true;
        }
      }

      if (API.HasException) {
        if (API.Exception.GetAPIError() == APIErrors.ACCESS_ERROR) {
          ErrorDialog.Show(GenericError.DeleteDenied, API.Exception);
        } else {
          ErrorDialog.Show(GenericError.Unknown, API.Exception);
        }
      }
      return false;
    }

    /// <summary>
    /// Deletes a Reason.
    /// </summary>
    /// <param name="type">The Reason type.</param>
    /// <returns><c>true</c> if the operation is successful, <c>false</c> otherwise.</returns>
    bool IManagedTypeActions.DeleteReasonType(ReasonType type)
    {
      return DeleteReasonType(type);
    }

    /// <summary>
    /// Deletes a Reason.
    /// </summary>
    /// <param name="type">The Reason type.</param>
    /// <returns><c>true</c> if the operation is successful, <c>false</c> otherwise.</returns>
    protected internal bool DeleteReasonType(ReasonType type)
    {
      using (new WaitCursor()) {
        // On success, the entry is removed from the cache by id, and the event carries the
        // instance the caller passed in.
        if (API.DeleteReasonType(type.Id)) {
          ReasonTypes.Remove(type.Id);
          RaiseOnReasonType(this, new ExecutionEventArgs(type, ExecutionMethod.Deleted));
          return true;
        }
      }

      if (API.HasException) {
        switch (API.Exception.GetAPIError()) {
          case APIErrors.UNSUPPORTED_OPERATION:
            // The extensibility message for reason types is built from the Code, whereas units use
            // Name.
            ErrorDialog.Show(GenericError.DeleteDenied, type.Code, API.Exception);
            break;

          case APIErrors.ACCESS_ERROR:
            ErrorDialog.Show(GenericError.DeleteDenied, API.Exception);
            break;

          default:
            ErrorDialog.Show(GenericError.Unknown, API.Exception);
            break;
        }
      }
      return false;
    }

    /// <summary>
    /// Updates an existing reason type.
    /// </summary>
    /// <param name="type">The reason type.</param>
    /// <returns><c>true</c> if the operation is successful, <c>false</c> otherwise.</returns>
    bool IManagedTypeActions.UpdateReasonType(ref ReasonType type)
    {
      return UpdateReasonType(ref type);
    }

    /// <summary>
    /// Updates an existing reason type.
    /// </summary>
    /// <param name="type">The reason type.</param>
    /// <returns><c>true</c> if the operation is successful, <c>false</c> otherwise.</returns>
    protected internal bool UpdateReasonType(ref ReasonType type)
    {
      using (new WaitCursor()) {
        if (API.UpdateReasonType(ref type)) {
          // A reason type missing from the cache still counts as success, with no event raised.
          ReasonType found = ReasonTypes.Find(type.Id);
          if (found == null) {
            return true;
          }
          found.CopyFrom(type);
          RaiseOnReasonType(this, new ExecutionEventArgs(found, ExecutionMethod.Updated));
          return true;
        }
      }

      if (API.HasException) {
        switch (API.Exception.GetAPIError()) {
          case APIErrors.UNSUPPORTED_OPERATION:
            ErrorDialog.Show(GenericError.UpdateDenied, API.Exception);
            ResetTypes(MetaType.LinkTypes);
            break;

          case APIErrors.ACCESS_ERROR:
            ErrorDialog.Show(GenericError.UpdateDenied, API.Exception);
            break;

          default:
            ErrorDialog.Show(GenericError.Unknown, API.Exception);
            break;
        }
      }
      return false;
    }

    /// <summary>
    /// Creates a new Reason type.
    /// </summary>
    /// <param name="type">The Reason type.</param>
    /// <returns><c>true</c> if the operation is successful, <c>false</c> otherwise.</returns>
    bool IManagedTypeActions.CreateReasonType(ref ReasonType type)
    {
      return CreateReasonType(ref type);
    }

    /// <summary>
    /// Creates a new Reason type.
    /// </summary>
    /// <param name="type">The Reason type.</param>
    /// <returns><c>true</c> if the operation is successful, <c>false</c> otherwise.</returns>
    protected internal bool CreateReasonType(ref ReasonType type)
    {
      using (new WaitCursor()) {
        // The reason type the server returned through ref is added to the cache, then announced.
        if (API.CreateReasonType(ref type)) {
          ReasonTypes.Add(type);
          RaiseOnReasonType(this, new ExecutionEventArgs(type, ExecutionMethod.Created));
          return true;
        }
      }

      if (API.HasException) {
        switch (API.Exception.GetAPIError()) {
          case APIErrors.UNSUPPORTED_OPERATION:
            ErrorDialog.Show(GenericError.CreateDenied, API.Exception);
            ResetTypes(MetaType.LinkTypes);
            break;

          case APIErrors.ACCESS_ERROR:
            ErrorDialog.Show(GenericError.CreateDenied, API.Exception);
            break;

          default:
            ErrorDialog.Show(GenericError.Unknown, API.Exception);
            break;
        }
      }
      return false;
    }

    /// <summary>
    /// Adds a new <see cref="ReasonType"/> change listener.
    /// </summary>
    public event ExecutionEventHandler OnReasonType
    {
      // Works the same as the other change events: a lazily created list in which duplicate
      // subscriptions are each called.
      add {
        (e_OnReasonType ?? (e_OnReasonType = new List<ExecutionEventHandler>()))
          .Add(value);
      }
      remove { e_OnReasonType?.Remove(value); }
    }

    /// <summary>
    /// Raises the event.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="ExecutionEventArgs"/> instance containing the event data.</param>
    protected internal void RaiseOnReasonType(object sender, ExecutionEventArgs e)
    {
      e_OnReasonType?.ForEach(h => h?.Invoke(sender, e));
    }

    #region Link types

    /// <summary>
    /// Shows the add <see cref="LinkType"/> dialog.
    /// </summary>
    /// <param name="owner">The owner.</param>
    /// <returns><see cref="DialogResult"/></returns>
    public DialogResult ShowAddLinkType(IWin32Window owner = null)
    {
      // A null type means create mode, which is checked against the LinkType create policy.
      return ShowEditLinkType(null, owner);
    }

    /// <summary>
    /// Shows the edit <see cref="LinkType"/> dialog.
    /// </summary>
    /// <param name="type">The link type.</param>
    /// <param name="owner">The owner.</param>
    /// <returns><see cref="DialogResult"/></returns>
    public DialogResult ShowEditLinkType(LinkType type, IWin32Window owner = null)
    {
      // check policy
      if (type == null && !PolicyControl.CanCreate(MetaType.LinkTypes)) {
        // The permission failure is reported before the wait cursor is shown or the form is built.
        ErrorDialog.Show(GenericError.CreateDenied);
        return DialogResult = DialogResult.Abort;
      }

      // display wait cursor
      WaitCursor.Show();

      _SelLinkType = null;

      if (owner == null) {
        owner = Form.ActiveForm;
      }

      // show form
      using (var frm = new frmLinkType(this, type)) {
        // The form is disposed when the using block ends, and its result stays available through
        // DialogResult.
        return DialogResult = frm.ShowDialog(owner);
      }
    }

    #endregion

    /// <summary>
    /// Gets or sets a list of all <see cref="ObteTo.Gdm.API.LinkType"/> entries.
    /// </summary>
    LinkTypes ITypeLists.LinkTypes
    {
      get { return LinkTypes; }
      set { LinkTypes = value; }
    }
  }
}
