using ObteTo.Gdm.API;
using ObteTo.Gdm.Extensibility;
using System.ComponentModel;

namespace ObteTo.Gdm.Run
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal class IdeAppImpl : IdeAppExt
    {
        public void Connect(ServerUri serverUri)
        {
            // The three server options this class added (DisableGroupUsing, DisableMetadataCasing,
            // Raw32BitData) have no counterpart in 014's ServerOption; the caller's options stand.
            base.Connect(serverUri);
        }

        public void Disconnect()
        {
            // The connection is closed before state is reset, so a reset never runs against a
            // session that is still open.
            base.Disconnect();
            base.Reset();
        }

        public void Initialize()
        {
            // The base was built with RequireInitializeContext, so this must run once before the
            // instance is used.
            base.Initialize(new IdeAppContextExt(new GdmActions()));
        }

        public IdeAppImpl() : base(IdeAppOption.RequireInitializeContext)
        {
        }
    }
}
