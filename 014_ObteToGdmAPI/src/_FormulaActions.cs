/*
 * COM-facing contract for formula storage over a server connection. It lists formula infos; gets,
 * creates, updates and deletes one formula by URI; lists and fetches versions; deletes versions;
 * and reverts a formula. Connection members are re-declared with new so COM sees them on this
 * interface. Create and Update take the formula by ref, so the callee can replace the caller's
 * object, and they return a bool.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API {
    [Guid("7002156C-04CE-4013-9530-CB1BA0DC10A8"), CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _FormulaActions : IServerConnection {
        #region Properties

        new ServerUri ServerUri { get; }

        new bool Connected { get; }

        new string LoginId { get; }

        new string Version { get; }

        new string TimeZone { get; }

        new string BuildVersion { get; }

        new DateTime BuildDate { get; }

        new bool HasException { get; }

        new ExceptionEventArgs Exception { get; }

        #endregion Properties

        #region Methods

        new void Reset();

        new bool TestConnection();

        new void ClearException();

        new void Abort();

        new void Disconnect();

        new void Connect(ServerUri serverUri);

        new void Reconnect(ServerUri serverUri);

        new void CancelAsync(object userState);

        new void Dispose();

        FormulaInfos GetAllFormulaInfos();

        Formula GetFormula(string uri);

        bool CreateFormula(ref Formula formula);

        bool UpdateFormula(ref Formula formula);

        bool DeleteFormula(string uri);

        /// <summary>
        /// This call takes a single URI, while the next two take a StringCollection of URIs.
        /// </summary>
        FormulaVersions GetFormulaVersionInfos(string uri);

        FormulaVersions GetFormulaVersions(StringCollection uris);

        bool DeleteFormulaVersions(StringCollection uris);

        bool RevertFormula(string uri);

        #endregion Methods
    }
}
