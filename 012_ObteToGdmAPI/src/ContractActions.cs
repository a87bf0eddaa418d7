/*
 * Exposes contract and curve lookups to COM clients through the _ContractActions interface,
 * forwarding each call to a ContractActionsService. Each operation clears the stored exception,
 * turns its input into an array, calls the service and wraps the result. On failure it records the
 * exception in Exception and returns an empty collection instead of throwing. The service is built
 * when first used, or right away by Connect when the URI asks for early binding. Connect and
 * Disconnect dispose the current service, while Abort, CancelAsync and SetPassword reach it only
 * if it already exists.
 */
using System;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// With ClassInterfaceType.None no class interface is generated, so COM clients bind to
    /// _ContractActions as the default interface under this fixed CLSID.
    /// </summary>
    [Guid("60C3604C-1924-4246-877C-FE2DDF542E3E")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof (_ContractActions))]
    public class ContractActions : ServiceActions, _ContractActions
    {
        /// <summary>
        /// Stays null until Service is first read or Connect runs with early binding; Connect and
        /// Disconnect set it back to null.
        /// </summary>
        ContractActionsService _Service;

        /// <summary>
        /// COM callers pass the concrete collection type; this explicit implementation forwards to
        /// the public overload that accepts any IEnumerable&lt;FuturesContract&gt;.
        /// </summary>
        FuturesContracts _ContractActions.GetAvailableAbsoluteContracts(FuturesContracts contracts)
        {
          return GetAvailableAbsoluteContracts(contracts);
        }

    public FuturesContracts GetAvailableAbsoluteContracts(System.Collections.Generic.IEnumerable<FuturesContract> contracts)
    {
      // Cleared first so that Exception afterwards describes only this call; an empty result alone
      // cannot tell "nothing found" from a failure.
      ClearException();
      // Reading Service inside the try means a failure while lazily creating the service is also
      // caught and recorded.
      try{ return new FuturesContracts(Service.GetAvailableAbsoluteContracts(contracts.AsArray())); }
      catch (Exception e) { Exception = new ExceptionEventArgs(e); return new FuturesContracts(); }
    }


        CurveOnDates _ContractActions.GetCurveDataForOnDates(CurveOnDates curveOnDates, int range)
        {
          return GetCurveDataForOnDates(curveOnDates, range);
        }

    public CurveOnDates GetCurveDataForOnDates(System.Collections.Generic.IEnumerable<CurveOnDate> curveOnDates, int range)
    {
      ClearException();
      // The range value is passed to the service unchanged.
      try{ return new CurveOnDates(Service.GetCurveDataForOnDates(curveOnDates.AsArray(), range)); }
      catch (Exception e) { Exception = new ExceptionEventArgs(e); return new CurveOnDates(); }
    }


        FuturesContracts _ContractActions.GetExpiryDates(FuturesContracts contracts)
        {
          return GetExpiryDates(contracts);
        }

    public FuturesContracts GetExpiryDates(System.Collections.Generic.IEnumerable<FuturesContract> contracts)
    {
      ClearException();
      try{ return new FuturesContracts(Service.GetExpiryDates(contracts.AsArray())); }
      catch (Exception e) { Exception = new ExceptionEventArgs(e); return new FuturesContracts(); }
    }


        FuturesContracts _ContractActions.GetContractExpiryDates(FuturesContracts contracts)
        {
          return GetContractExpiryDates(contracts);
        }

    public FuturesContracts GetContractExpiryDates(System.Collections.Generic.IEnumerable<FuturesContract> contracts)
    {
      ClearException();
      try{ return new FuturesContracts(Service.GetContractExpiryDates(contracts.AsArray())); }
      catch (Exception e) { Exception = new ExceptionEventArgs(e); return new FuturesContracts(); }
    }

        FuturesContracts _ContractActions.GetAbsoluteContracts(FuturesContracts contracts)
        {
          return GetAbsoluteContracts(contracts);
        }

    public FuturesContracts GetAbsoluteContracts(System.Collections.Generic.IEnumerable<FuturesContract> contracts)
    {
      ClearException();
      try{ return new FuturesContracts(Service.GetAbsoluteContracts(contracts.AsArray())); }
      catch (Exception e) { Exception = new ExceptionEventArgs(e); return new FuturesContracts(); }
    }

    #region factory methods
    /// <summary>
    /// Factory method to generate new instance w/ shared authentication header
    /// </summary>
    /// <returns>new instance w/ shared authentication header</returns>
    public ContractActions NewInstance() { return NewInstance<ContractActions>(); }

    /// <summary>
    /// Factory method to generate new instance w/ shared authentication header
    /// </summary>
    /// <param name="timeout"></param>
    /// <returns>new instance w/ shared authentication header</returns>
    public ContractActions NewInstance(int timeout) { return NewInstance<ContractActions>(timeout); }

    /// <summary>
    /// Factory method to generate new instance w/ shared authentication header
    /// </summary>
    /// <param name="username"></param>
    /// <param name="password"></param>
    /// <returns>new instance w/ shared authentication header</returns>
    public ContractActions NewInstance(string username, string password) { return NewInstance<ContractActions>(username, password); }

    /// <summary>
    /// Factory method to generate new instance w/ shared authentication header
    /// </summary>
    /// <param name="options"></param>
    /// <returns>new instance w/ shared authentication header</returns>
    public ContractActions NewInstance(ServerOption options) { return NewInstance<ContractActions>(options); }
    #endregion
        /// <summary>
        /// Reading this property goes through Service, so it creates the service if none exists
        /// yet.
        /// </summary>
        public override ServiceInfo ServiceInfo { get { return Service.ServiceInfo; } }

        #region Properties
        /// <summary>
        /// Hides object.GetType, so a call through a ContractActions reference reports
        /// ContractActions while a call through object reports the real type.
        /// </summary>
        public new Type GetType() { return typeof(ContractActions); }
    /// <summary>
    /// Lazily builds the service from the current ServerUri the first time it is needed.
    /// </summary>
    public ContractActionsService Service {get { return _Service ?? (_Service = new ContractActionsService(ServerUri)); }}
        #endregion

        #region Methods
        public override void Connect(ServerUri uri)
        {
            // The old service is disposed and cleared before the new URI is applied, so a
            // late-bound instance is rebuilt from the new ServerUri on next use.
            _Service?.Dispose();
            _Service = null;
            // With early binding the service is created now; otherwise creation waits for the
            // first Service access.
            if (uri.EarlyBinding) _Service = new ContractActionsService(uri);
            base.Connect(uri);
        }

        public override void Disconnect()
        {
            // Clearing the field after disposal makes a later Service read build a fresh instance.
            _Service?.Dispose();
            _Service = null;
            base.Disconnect();
        }

        public override void Abort()
        {
            // If no service was ever created there is nothing to abort, but the base abort still
            // runs.
            _Service?.Abort();
            base.Abort();
        }

        public override void CancelAsync(object userState)
        {
            // Forwarded only to an existing service; the base class is always told as well.
            _Service?.CancelAsync(userState);
            base.CancelAsync(userState);
        }

        protected override void SetPassword(string password)
        {
            // Only a service that already exists receives the new password here.
            _Service?.SetPassword(password);
            base.SetPassword(password);
        }

        #endregion

        #region Constructor and destructor
        /// <summary>
        /// Without an argument the instance connects to localhost on port 80.
        /// </summary>
        public ContractActions() : this("http://localhost:80/") { }

        public ContractActions(string uri) : this(new ServerUri(uri)) { }

        public ContractActions(ServerUri uri) : this(null, uri) { }

        public ContractActions(ServiceActions host, ServerUri uri)
            : base(host)
        {
            // Connect runs during construction, so early binding creates the service before the
            // constructor returns.
            Connect(uri);
        }
        #endregion
    }
}
