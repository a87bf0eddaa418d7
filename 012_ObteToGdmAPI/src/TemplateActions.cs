/*
 * A client wraps template and template-view calls for COM and .NET callers by forwarding each one
 * to a TemplateActionsService. That service is created lazily from the current ServerUri. Each
 * call first clears the stored exception, then calls the service. On failure it records the error
 * in the Exception property and returns an empty collection, null or false instead of throwing, so
 * callers must check Exception to tell an error from an empty result. The connection members
 * manage the service's lifetime and pass Abort, CancelAsync and SetPassword to it before the base
 * class.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;


namespace ObteTo.Gdm.API
{
  /// <summary>
  /// With ClassInterfaceType.None, COM clients see only the members of _TemplateActions, so COM
  /// calls arrive through the explicit interface members below.
  /// </summary>
  [GuidAttribute("EA638E44-0613-4c7a-83A0-E082ACB61788")]
  [ComDefaultInterface(typeof(_TemplateActions))]
  [ClassInterface(ClassInterfaceType.None)]
  public class TemplateActions :
    ServiceActions, _TemplateActions
  {
    #region Fields

    /// <summary>
    /// This stays null until the Service getter or an early-binding Connect builds it, and it is
    /// reset to null by Disconnect and by a late-binding Connect.
    /// </summary>
    private TemplateActionsService _Service;

    #endregion

    #region Constructors

    /// <summary>
    /// The default constructor targets a local server address on port 80.
    /// </summary>
    public TemplateActions() : this("http://localhost:80/") { }

    public TemplateActions(string uri) : this(new ServerUri(uri)) { }

    public TemplateActions(ServerUri uri) : this(null, uri) { }

    /// <summary>
    /// The base constructor runs with host before Connect, and host may be null as the overloads
    /// above pass it.
    /// </summary>
    public TemplateActions(ServiceActions host, ServerUri uri) : base(host) { Connect(uri); }

    #endregion

    #region Methods (template communications)

    /// <summary>
    /// This explicit member exists because the interface signature differs from the public one, and
    /// it simply forwards to the public method.
    /// </summary>
    StringCollection _TemplateActions.SearchTemplateUris(TemplateSearchCriteria criteria, Int32 page, Int32 pageSize) { return SearchTemplateUris(criteria, page, pageSize); }
    public StringCollection SearchTemplateUris(TemplateSearchCriteria criteria, Int32 page, Int32 pageSize)
    {
      // Clearing first makes Exception describe only this call.
      ClearException();
      // An empty collection is returned on failure, so "no matches" and "error" look the same
      // unless Exception is checked.
      try { return new StringCollection(Service.SearchTemplateUris(criteria, page, pageSize)); }
      catch (Exception e) { Exception = new ExceptionEventArgs(e); return new StringCollection(); }
    }

    public TemplateInfos SearchTemplates(TemplateSearchCriteria criteria, Int32 page, Int32 pageSize)
    {
      ClearException();
      try { return new TemplateInfos(Service.SearchTemplates(criteria, page, pageSize)); }
      catch (Exception e) { Exception = new ExceptionEventArgs(e); return new TemplateInfos(); }
    }

    public Templates GetAllTemplates()
    {
      ClearException();
      // When the server version is at or above the one compared here, templates are fetched as
      // JSON, deserialized, and passed through PerformAfterInvoke with the method name and empty
      // arguments. Otherwise the typed service call is used.
      try { return (VersionInfo.IsGreaterThanEqualTo("5.3")) ? new Templates(Service.PerformAfterInvoke<Template[]>("GetAllTemplates", new Object[] { }, BaseGlobals.ConvertFromJson<Template[]>(Service.GetAllTemplatesAsJson()))) : new Templates(Service.GetAllTemplates()); }
      catch (Exception e) { Exception = new ExceptionEventArgs(e); return new Templates(); }
    }

    NodeItems _TemplateActions.GetTemplatePropertiesValuesForUri(string uri, StringCollection propertyNames) { return GetTemplatePropertiesValues(uri, propertyNames); }
    public NodeItems GetTemplatePropertiesValues(string uri, IEnumerable<string> propertyNames)
    {
      ClearException();
      // The conversion to an array happens inside the try, so any exception it raises is also
      // captured in Exception.
      try { return new NodeItems(Service.GetTemplatePropertiesValuesForUri(uri, propertyNames.AsArray<string>())); }
      catch (Exception e) { Exception = new ExceptionEventArgs(e); return new NodeItems(); }
    }

    /// <summary>
    /// template.Id is read before the guarded overload runs, so a null template throws here rather
    /// than being recorded.
    /// </summary>
    public NodeItems GetTemplatePropertiesValues(TemplateInfo template, IEnumerable<string> propertyNames) { return GetTemplatePropertiesValues(template.Id, propertyNames); }
    NodeItems _TemplateActions.GetTemplatePropertiesValues(Int32 templateId, StringCollection propertyNames) { return GetTemplatePropertiesValues(templateId, propertyNames); }
    public NodeItems GetTemplatePropertiesValues(Int32 templateId, IEnumerable<string> propertyNames)
    {
      ClearException();
      try { return new NodeItems(Service.GetTemplatePropertiesValues(templateId, propertyNames.AsArray<string>())); }
      catch (Exception e) { Exception = new ExceptionEventArgs(e); return new NodeItems(); }
    }

    public StringCollection GetTemplatePropertyValues(TemplateInfo template, String propertyName) { return GetTemplatePropertyValues(template.Id, propertyName); }
    public StringCollection GetTemplatePropertyValues(Int32 templateId, String propertyName)
    {
      ClearException();
      try { return new StringCollection(Service.GetTemplatePropertyValues(templateId, propertyName), true); }
      catch (Exception e) { Exception = new ExceptionEventArgs(e); return new StringCollection(); }
    }

    public Template GetTemplate(Int32 id)
    {
      ClearException();
      // Returns null on failure, so a null result means Exception should be checked.
      try { return Service.GetTemplate(id); }
      catch (Exception e) { Exception = new ExceptionEventArgs(e); return null; }
    }

    Template _TemplateActions.GetTemplateForUri(string uri) { return GetTemplate(uri); }
    public Template GetTemplate(string uri)
    {
      ClearException();
      try { return Service.GetTemplateForUri(uri); }
      catch (Exception e) { Exception = new ExceptionEventArgs(e); return null; }
    }

    public Boolean DeleteTemplate(TemplateInfo template) { return DeleteTemplate(template.Id); }
    public Boolean DeleteTemplate(Int32 id)
    {
      ClearException();
      // The service call returns nothing, so reaching the next statement is what counts as
      // success.
      try { Service.DeleteTemplate(id); return true; }
      catch (Exception e) { Exception = new ExceptionEventArgs(e); return false; }
    }

    /// <summary>
    /// Creation uses the same service call as update.
    /// </summary>
    public Boolean CreateTemplate(ref Template template) { return UpdateTemplate(ref template); }
    public Boolean UpdateTemplate(ref Template template)
    {
      ClearException();
      // The ref argument is replaced by whatever the service returns. On failure the assignment
      // never happens, so the caller keeps its original object.
      try { template = Service.UpdateTemplate(template); return true; }
      catch (Exception e) { Exception = new ExceptionEventArgs(e); return false; }
    }

    public TemplateViews GetAllTemplateViews()
    {
      ClearException();
      // This uses the same version-dependent JSON path as GetAllTemplates, but for template views.
      try { return (VersionInfo.IsGreaterThanEqualTo("5.3")) ? new TemplateViews(Service.PerformAfterInvoke<TemplateView[]>("GetAllTemplateViews", new Object[] { }, BaseGlobals.ConvertFromJson<TemplateView[]>(Service.GetAllTemplateViewsAsJson()))) : new TemplateViews(Service.GetAllTemplateViews()); }
      catch (Exception e) { Exception = new ExceptionEventArgs(e); return new TemplateViews(); }
    }

    public TemplateView GetTemplateView(Int32 id)
    {
      ClearException();
      try { return Service.GetTemplateView(id); }
      catch (Exception e) { Exception = new ExceptionEventArgs(e); return null; }
    }

    TemplateView _TemplateActions.GetTemplateViewForUri(string uri) { return GetTemplateView(uri); }
    public TemplateView GetTemplateView(string uri)
    {
      ClearException();
      try { return Service.GetTemplateViewForUri(uri); }
      catch (Exception e) { Exception = new ExceptionEventArgs(e); return null; }
    }

    public Boolean DeleteTemplateView(TemplateView view) { return DeleteTemplateView(view.Id); }
    public Boolean DeleteTemplateView(Int32 id)
    {
      ClearException();
      try { Service.DeleteTemplateView(id); return true; }
      catch (Exception e) { Exception = new ExceptionEventArgs(e); return false; }
    }

    public Boolean CreateTemplateView(ref TemplateView view) { return UpdateTemplateView(ref view); }
    public Boolean UpdateTemplateView(ref TemplateView view)
    {
      ClearException();
      try { view = Service.UpdateTemplateView(view); return true; }
      catch (Exception e) { Exception = new ExceptionEventArgs(e); return false; }
    }

    #endregion

    #region Methods: connection

    /// <summary>
    /// Each NewInstance overload delegates to the base generic helper, typed as TemplateActions.
    /// </summary>
    public TemplateActions NewInstance() { return NewInstance<TemplateActions>(); }

    public TemplateActions NewInstance(Int32 timeout) { return NewInstance<TemplateActions>(timeout); }

    public TemplateActions NewInstance(String username, String password) { return NewInstance<TemplateActions>(username, password); }

    public TemplateActions NewInstance(ServerOption options) { return NewInstance<TemplateActions>(options); }

    /// <summary>
    /// Reading this goes through Service, so it builds the service if none exists yet.
    /// </summary>
    public override ServiceInfo ServiceInfo { get { return Service.ServiceInfo; } }

    /// <summary>
    /// Because it is declared with new, this hides object.GetType only for calls made through a
    /// TemplateActions-typed reference.
    /// </summary>
    public new Type GetType() { return typeof(TemplateActions); }

    /// <summary>
    /// The service is built on first access from whatever ServerUri holds at that moment.
    /// </summary>
    public TemplateActionsService Service { get { return _Service ?? (_Service = new TemplateActionsService(ServerUri)); } }

    public override void Connect(ServerUri uri)
    {
      // With early binding the service is built now for this uri. Otherwise any earlier service
      // is released and the Service getter builds it on first use.
      if (uri.EarlyBinding)
      {
        // Early binding builds the service right away for the given uri instead of waiting for
        // first use.
        _Service = new TemplateActionsService(uri);
      }
      else
      {
        _Service?.Dispose();
        _Service = null;
      }

      // The base connection runs after the service field has been set up or cleared.
      base.Connect(uri);
    }

    public override void Disconnect()
    {
      // After disposing and nulling the field, the next use of Service builds a fresh instance.
      _Service?.Dispose();
      _Service = null;
      base.Disconnect();
    }

    public override void Abort()
    {
      // The null-conditional call skips the abort when the service was never built.
      _Service?.Abort();
      base.Abort();
    }

    public override void CancelAsync(object userState)
    {
      // Cancellation reaches the service only if it already exists, and the base class is always
      // notified afterwards.
      _Service?.CancelAsync(userState);
      base.CancelAsync(userState);
    }

    protected override void SetPassword(string password)
    {
      // The password reaches only an already built service before the base class stores it.
      _Service?.SetPassword(password);
      base.SetPassword(password);
    }

    #endregion
  }
}
