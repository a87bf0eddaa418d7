/*
 * Declares server operations on identities, together with the connection and exception members
 * that the other action interfaces also declare. Every identity call takes an OriginKind. Create,
 * update and read take a refId, or a collection of them for GetIdentitiesForRefIds, while the
 * deletes take identity ids. Each create, update and delete returns bool.
 */
namespace ObteTo.Gdm.API {
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using ObteTo.Gdm.Base;
    using ObteTo.Gdm.Core;

    /// <summary>
    /// The interface inherits IServerConnection, IException and IDisposable and also declares those
    /// kinds of members itself, so they appear in its own member list.
    /// </summary>
    [Guid("72DE2511-E2AD-4AED-8322-9946C9F68202")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _IdentityActions : IServerConnection, IException, IDisposable {
        ServerUri ServerUri {
            get;
        }

        bool Connected {
            get;
        }

        string LoginId {
            get;
        }

        string Version {
            get;
        }

        string TimeZone {
            get;
        }

        string BuildVersion {
            get;
        }

        DateTime BuildDate {
            get;
        }

        bool TestConnection();

        bool HasException {
            get;
        }

        void ClearException();

        ExceptionEventArgs Exception {
            get;
        }

        void Reset();

        void Abort();

        void Disconnect();

        void Connect(ServerUri serverUri);

        void Reconnect(ServerUri serverUri);

        void CancelAsync(Object userState);

        void Dispose();

        string ToString();

        int GetHashCode();

        bool Equals(Object obj);

        /// <summary>
        /// The Identity or Identities argument is passed by ref, so afterwards the caller's
        /// variable may refer to a different object. Read it again after the call.
        /// </summary>
        bool CreateIdentity(int refId, ref Identity identity, OriginKind kind);

        bool CreateIdentities(int refId, ref Identities identities, OriginKind kind);

        bool UpdateIdentity(int refId, ref Identity identity, OriginKind kind);

        bool UpdateIdentities(int refId, ref Identities identities, OriginKind kind);

        /// <summary>
        /// DeleteIdentity and DeleteIdentities take the identities' own id or ids, not a refId.
        /// </summary>
        bool DeleteIdentity(int id, OriginKind kind);

        bool DeleteIdentities(Int32Collection ids, OriginKind kind);

        Identities GetIdentities(int refId, OriginKind kind);

        /// <summary>
        /// GetIdentitiesForRefIds takes an Int32Collection of refIds and returns one Identities
        /// collection for all of them.
        /// </summary>
        Identities GetIdentitiesForRefIds(Int32Collection refIds, OriginKind kind);
    }
}
