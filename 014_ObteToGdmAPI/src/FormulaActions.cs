using ObteTo.Gdm.Core;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// The API for management and retrieval of formula metadata.
    /// </summary>
    /// 
    [GuidAttribute("6A245387-357A-4A98-B52A-0CE464CE300B")]
    [ComDefaultInterface(typeof(_FormulaActions))]
    [ClassInterface(ClassInterfaceType.None)]
    [SuppressMessage("Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly", Justification = "No setter for primary service")]
    public class FormulaActions : ServiceActions, _FormulaActions
    {
        /// <summary>
        /// Holds the proxy; it stays null until first use or an early-bound Connect, and Disconnect
        /// resets it to null.
        /// </summary>
        private FormulaActionsService _Service;

        #region API

        /// <summary>
        /// Gets version information for the specified formula.
        /// </summary>
        /// <param name="uri">The URI of the formula.</param>
        /// <returns>The version information for the formula.</returns>
        public FormulaVersions GetFormulaVersionInfos(String uri)
        {
            // Every API call clears the stored exception first, so Exception afterwards only ever
            // reflects the outcome of the most recent call.
            ClearException();
            try
            {
                return new FormulaVersions(Service.GetFormulaVersionInfos(uri));
            }
            catch (Exception ex)
            {
                // Failures are kept on the object instead of thrown; callers must check Exception,
                // because the empty collection returned next cannot be told apart from a formula
                // with no versions.
                Exception = new ObteTo.Gdm.Base.ExceptionEventArgs(ex);
                return new FormulaVersions();
            }
        }

        /// <summary>
        /// The COM interface takes the library's StringCollection and forwards it to the
        /// IEnumerable overload, so COM clients and .NET callers share one code path.
        /// </summary>
        FormulaVersions _FormulaActions.GetFormulaVersions(ObteTo.Gdm.Base.StringCollection uris) { return GetFormulaVersions(uris); }

        /// <summary>
        /// Gets all versions of the specified formula objects.
        /// </summary>
        /// <param name="uris">The URIs of the objects to retrieve all versions.</param>
        /// <returns>All versions of the specified formulas.</returns>
        public FormulaVersions GetFormulaVersions(IEnumerable<String> uris)
        {
            ClearException();
            try
            {
                // AsArray runs inside the try, so a null or failing sequence is recorded in
                // Exception and an empty result is returned rather than an exception.
                return new FormulaVersions(Service.GetFormulaVersions(uris.AsArray()));
            }
            catch (Exception ex)
            {
                Exception = new ObteTo.Gdm.Base.ExceptionEventArgs(ex);
                return new FormulaVersions();
            }
        }

        /// <summary>
        /// Explicit interface forwarder for COM clients, like the one for GetFormulaVersions.
        /// </summary>
        bool _FormulaActions.DeleteFormulaVersions(ObteTo.Gdm.Base.StringCollection uris)
        { return DeleteFormulaVersions(uris); }

        /// <summary>
        /// Deletes the specified formula revisions from the system.
        /// </summary>
        /// <param name="uris">The URIs of the objects to delete.</param>
        /// <returns>Whether the formula versions were deleted.</returns>
        public bool DeleteFormulaVersions(IEnumerable<String> uris)
        {
            ClearException();
            try
            {
                // The result is true only when the service call returns without an exception; no
                // further check is made on what was deleted.
                Service.DeleteFormulaVersions(uris.AsArray());
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ObteTo.Gdm.Base.ExceptionEventArgs(ex);
                return false;
            }
        }

        /// <summary>
        /// Reverts a formula to its previous revision.
        /// </summary>
        /// <param name="uri">The URI of the object to revert.</param>
        /// <returns>Whether the formula was reverted.</returns>
        public bool RevertFormula(String uri)
        {
            ClearException();
            try
            {
                // Only success or failure is reported; the reverted formula is not returned, so
                // callers that need its new state must fetch it again.
                Service.RevertFormula(uri);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ObteTo.Gdm.Base.ExceptionEventArgs(ex);
                return false;
            }
        }

        /// <summary>
        /// Gets the compact information for all formula objects in the system.
        /// </summary>
        /// <returns>The information for all formulas</returns>
        public FormulaInfos GetAllFormulaInfos()
        {
            ClearException();
            try
            {
                // On failure an empty FormulaInfos is returned, the same as a system with no
                // formulas, so Exception must be checked.
                return new FormulaInfos(Service.GetAllFormulaInfos());
            }
            catch (Exception ex)
            {
                Exception = new ObteTo.Gdm.Base.ExceptionEventArgs(ex);
                return new FormulaInfos();
            }
        }

        /// <summary>
        /// Gets the the specified formula metadata.
        /// </summary>
        /// <param name="uri">The URI of the formula.</param>
        /// <returns>The formula; or <c>null</c></returns>
        public Formula GetFormula(String uri)
        {
            ClearException();
            try
            {
                // A null return means either the service returned null or the call failed;
                // Exception tells the two apart.
                return Service.GetFormula(uri);
            }
            catch (Exception ex)
            {
                Exception = new ObteTo.Gdm.Base.ExceptionEventArgs(ex);
                // Returning null keeps the contract of returning the formula or null.
                return null;
            }
        }

        /// <summary>
        /// Deletes the specified formula from the system.
        /// </summary>
        /// <param name="uri">The URI of the formula to delete.</param>
        /// <returns>Whether the formula was deleted.</returns>
        public bool DeleteFormula(String uri)
        {
            ClearException();
            try
            {
                Service.DeleteFormula(uri);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ObteTo.Gdm.Base.ExceptionEventArgs(ex);
                return false;
            }
        }

        /// <summary>
        /// Create a new formula with the specified values.
        /// </summary>
        /// <param name="formula">
        /// The formula information to assign to the object when creating it.
        /// When the method returns, the formula will contain the created object.
        /// </param>
        /// <returns>Whether the formula was created</returns>
        /// <remarks>
        /// The values are assigned to a new formula object.
        /// </remarks>
        public bool CreateFormula(ref Formula formula) { return UpdateFormula(ref formula); }

        /// <summary>
        /// Updates an existing formula with new values.
        /// </summary>
        /// <param name="formula">
        /// The formula information to assign to the object when updating it.
        /// When the method returns, the formula will contain the updated object.
        /// </param>
        /// <returns>Whether the formula was updated.</returns>
        public bool UpdateFormula(ref Formula formula)
        {
            ClearException();
            try
            {
                // The caller's reference is replaced only on success; on failure it keeps the
                // object that was passed in.
                formula = Service.UpdateFormula(formula);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ObteTo.Gdm.Base.ExceptionEventArgs(ex);
                return false;
            }
        }

        #endregion

        #region Binding

        /// <summary>
        /// Creates a new instance of this type to the same server.
        /// </summary>
        /// <returns>A new instance of this type on the same server.</returns>
        /// <remarks>
        /// This method must be called when performing asynchronous operations at the same time to
        /// prevent issues when the generic interface invokes the method synchronously.
        /// </remarks>
        public FormulaActions NewInstance() { return this.NewInstance<FormulaActions>(); }
        /// <summary>
        /// Creates a new instance of this type to the same server.
        /// </summary>
        /// <param name="timeout">The time, in milliseconds, after which a method call times out.</param>
        /// <returns>A new instance of this type on the same server.</returns>
        /// <remarks>
        /// This method must be called when performing asynchronous operations at the same time to
        /// prevent issues when the generic interface invokes the method synchronously.
        /// </remarks>
        public FormulaActions NewInstance(int timeout) { return this.NewInstance<FormulaActions>(timeout); }
        /// <summary>
        /// Creates a new instance of this type to the same server.
        /// </summary>
        /// <param name="username">The username to use for the new connection.</param>
        /// <param name="password">The password to use for the new connection.</param>
        /// <returns>A new instance of this type on the same server.</returns>
        /// <remarks>
        /// This method must be called when performing asynchronous operations at the same time to
        /// prevent issues when the generic interface invokes the method synchronously.
        /// </remarks>
        public FormulaActions NewInstance(String username, String password)
            { return this.NewInstance<FormulaActions>(username, password); }
        /// <summary>
        /// Creates a new instance of this type to the same server.
        /// </summary>
        /// <param name="options">The options for the server connection.</param>
        /// <returns>A new instance of this type on the same server.</returns>
        /// <remarks>
        /// This method must be called when performing asynchronous operations at the same time to
        /// prevent issues when the generic interface invokes the method synchronously.
        /// </remarks>
        public FormulaActions NewInstance(ServerOption options) { return this.NewInstance<FormulaActions>(options); }

        /// <summary>
        /// Gets information about the operation of this service.
        /// </summary>
        public override ServiceInfo ServiceInfo { get { return Service.ServiceInfo; } }

        /// <summary>
        /// Gets the type of this instance.
        /// </summary>
        /// <returns>The type of this instance.</returns>
        public Type GetType() { return typeof(FormulaActions); }

        #endregion

        #region Service

        /// <summary>
        /// Gets the Web service associated with this object.
        /// </summary>
        public FormulaActionsService Service
        {
            // Created lazily from the current ServerUri on first use, so a connection that is not
            // early-bound opens no proxy until a call needs it. Disconnect sets the field back to
            // null, so the next access builds a fresh proxy.
            get { return _Service ?? (_Service = new FormulaActionsService(ServerUri)); }
        }

        /// <summary>
        /// Connects this object to the specified server.
        /// </summary>
        /// <param name="uri">The URI of the server to connect to.</param>
        public override void Connect(ServerUri uri)
        {
            // An early-bound URI replaces the proxy right away; otherwise any proxy already held
            // is cleared, so the next use of Service builds one for the new server.
            if (uri.EarlyBinding)
            {
                _Service = new FormulaActionsService(uri);
            }
            else
            {
                _Service = null;
            }
            base.Connect(uri);
        }

        /// <summary>
        /// Disconnects this object from the server.
        /// </summary>
        public override void Disconnect()
        {
            // The proxy is disposed and cleared before the base disconnect, so a later use of
            // Service builds a new proxy rather than reusing a disposed one.
            _Service?.Dispose();
            _Service = null;
            base.Disconnect();
        }

        /// <summary>
        /// Aborts any asynchronous calls made on this object.
        /// </summary>
        /// <remarks>
        /// When this method is invoked, any asynchronous operation is aborted. Any
        /// callback passed to an asynchronous method is never invoked and all pending asynchronous
        /// operations end. Connection information (proxy object and user authentication) is not
        /// changed by this method.
        /// </remarks>
        public override void Abort()
        {
            // The null check keeps Abort from creating a proxy just to abort it; with no proxy
            // built there can be no pending call on it.
            _Service?.Abort();
            base.Abort();
        }

        /// <summary>
        /// Cancels a call made asynchronously.
        /// </summary>
        /// <param name="userState">The user state value from the asynchronous call.</param>
        public override void CancelAsync(Object userState)
        {
            // As with Abort, only a proxy that already exists can hold the call for this user
            // state, so none is created here.
            _Service?.CancelAsync(userState);
            base.CancelAsync(userState);
        }

        /// <summary>
        /// Sets the password for this object to the specified value.
        /// </summary>
        /// <param name="password">The new password for this object.</param>
        [SuppressMessage("Microsoft.Security", "CA2119:SealMethodsThatSatisfyPrivateInterfaces", Justification = "Subclass hook")]
        protected override void SetPassword(String password)
        {
            // The new password is passed to an existing proxy first; a proxy created later gets
            // its credentials from the connection state kept by the base class.
            _Service?.SetPassword(password);
            base.SetPassword(password);
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="FormulaActions" /> class to the default server.
        /// </summary>
        public FormulaActions()
            : this("http://localhost:80/")
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="FormulaActions" /> class to the specified server.
        /// </summary>
        /// <param name="uri">The URI of the target server.</param>
        public FormulaActions(String uri)
            : this(new ServerUri(uri))
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="FormulaActions" /> class to the specified server.
        /// </summary>
        /// <param name="uri">The URI of the target server.</param>
        public FormulaActions(ServerUri uri)
            : this(null, uri)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="FormulaActions" /> class to the specified server.
        /// </summary>
        /// <param name="host">The service object hosting this one.</param>
        /// <param name="uri">The URI of the target server.</param>
        public FormulaActions(ServiceActions host, ServerUri uri)
            : base(host)
        {
            // Connect is virtual and runs from the constructor, so the override here runs before
            // any field initializers or constructor body of a subclass of this type.
            Connect(uri);
        }
    }
}
