/*
 * Wraps the shared RecoveryManager for this app under the name "gcb" as one lazily created
 * instance, and logs each register and unregister. Register passes the caller's command-line
 * arguments, together with an extra array holding "-splash", to the base class.
 */
#region using

using System.Windows.Forms;
using ObteTo.Gdm;

#endregion

namespace ObteTo.Gcb.Ide
{
    internal class IdeRecovery : RecoveryManager
    {
        private static IdeRecovery _Current;

        internal static IdeRecovery Current
        {
            get { return _Current ?? (_Current = new IdeRecovery()); }
        }

        public void Register(string[] args)
        {
            Logger.Add("Registering application recovery...");
            base.Register(args, new[] { "-splash" });
        }

        public void Unregister()
        {
            Logger.Add("Unregistering application recovery...");
            base.Unregister();
        }

        public new void Reset()
        {
            base.Reset();
        }

        private IdeRecovery() : base("gcb")
        {
        }
    }
}
