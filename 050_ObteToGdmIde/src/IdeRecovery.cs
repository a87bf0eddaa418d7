/*
 * Exposes one lazily created recovery manager, built with a fixed name, whose Register, Unregister
 * and Reset pass through to the base class; Register and Unregister also write a log line first.
 */
using System;
using System.Windows.Forms;
using Ixbetia.WinACL;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;

namespace ObteTo.Gdm.Ide
{
    class IdeRecovery : RecoveryManager
    {
        static IdeRecovery _Current;
        internal static IdeRecovery Current
        {
            get
            {
                return _Current ?? (_Current = new IdeRecovery());
            }
        }

        public void Register(string[] args)
        {
            Logger.Add("Registering application recovery...");
            // The split yields a one-element array holding "-splash", which is passed to the base
            // Register together with the caller's arguments.
            base.Register(args, @"-splash".Split(';'));
        }

        public void Unregister()
        {
            Logger.Add("Unregistering application recovery...");
            base.Unregister();
        }

        public void Reset()
        {
            base.Reset();
        }

        IdeRecovery()
            : base("gdm")
        {
        }
    }
}
