/*
 * Declares a server-connected service for futures contract queries. It exposes connection state
 * and build details, plus connect, reconnect, disconnect, abort and cancel calls, with exception
 * state from the IException contract. Each query takes FuturesContracts or CurveOnDates and
 * returns the same type. It extends IServerConnection, ObteTo.Gdm.Core.IException and IDisposable.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API {
    [Guid("2863C75D-6AF3-472D-B5D8-8306FD7E96F8")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _ContractActions : IServerConnection, ObteTo.Gdm.Core.IException, IDisposable {
        ServerUri ServerUri { get; }
        bool Connected { get; }
        string LoginId { get; }
        string Version { get; }
        string TimeZone { get; }
        string BuildVersion { get; }
        DateTime BuildDate { get; }
        bool TestConnection();
        /// <summary>
        /// Members marked new redeclare inherited ones so they belong to this interface itself. A
        /// COM client sees only an interface's own members, not those of its .NET base interfaces.
        /// </summary>
        new bool HasException { get; }
        new void ClearException();
        new ExceptionEventArgs Exception { get; }
        new void Reset();
        new void Abort();
        new void Disconnect();
        new void Connect(ServerUri serverUri);
        new void Reconnect(ServerUri serverUri);
        new void CancelAsync(object userState);
        new void Dispose();
        string ToString();
        int GetHashCode();
        bool Equals(object obj);
        FuturesContracts GetAvailableAbsoluteContracts(FuturesContracts contracts);
        /// <summary>
        /// This is the only query here that takes CurveOnDates, plus an int range, rather than
        /// FuturesContracts.
        /// </summary>
        CurveOnDates GetCurveDataForOnDates(CurveOnDates curveOnDates, int range);
        FuturesContracts GetExpiryDates(FuturesContracts contracts);
        FuturesContracts GetContractExpiryDates(FuturesContracts contracts);
        FuturesContracts GetAbsoluteContracts(FuturesContracts contracts);
    }
}
