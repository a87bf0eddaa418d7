/*
 * An internal, concrete app built on IdeAppExt with the default IdeAppOption. It makes Connect,
 * Disconnect and Initialize(GdmActions) public, and each one only forwards to the base.
 */
using ObteTo.Gdm.API;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Data;

namespace ObteTo.Gdm.Extensibility
{
	internal class IdeAppImpl : IdeAppExt
	{
        public new void Connect(ServerUri uri)
        {
            base.Connect(uri);
        }
        public new void Disconnect()
        {
            base.Disconnect();
        }
        public new void Initialize(GdmActions actions)
        {
            base.Initialize(actions);
        }

        public IdeAppImpl() : base(default(IdeAppOption)) {  }
	}
}
