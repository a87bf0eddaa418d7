/*
 * A crash's save writes the static RecoveryData, plus whatever OnSave handlers add, for the app
 * named; the next start under that name loads it into the static RestoreData and takes the file,
 * so a later start restores nothing, and Reset before a crash drops what was set.
 */
using System;
using Xunit;

namespace ObteTo.Gdm.Extensibility.Tests
{
    public class RecoveryTests
    {
        /// <summary>A program's recovery, as the IDEs' IdeRecovery derives it.</summary>
        private sealed class AppRecovery : RecoveryManager
        {
            /// <summary>
            /// Each construction is one start of the named program.
            /// </summary>
            public AppRecovery(string app) : base(app) { }
            public bool Crash() => SaveRecoveryData();
            public new void Reset() => base.Reset();
        }

        [Fact]
        public void WhatACrashSavesIsRestoredOnceAtTheNextStart()
        {
            // A fresh name per test keeps each test's saved file apart.
            string app = "test-" + Guid.NewGuid().ToString("N");
            var run = new AppRecovery(app);
            RecoveryManager.RecoveryData.SetSerialized("Server", "gdm-ws");
            EventHandler save = (s, e) => RecoveryManager.RecoveryData.SetSerialized("IdeWorkspace", new StoreData("ws", "last"));
            // OnSave is static, so the handler is removed in finally, or later saves would add the
            // workspace entry too.
            RecoveryManager.OnSave += save;
            try { Assert.True(run.Crash()); }
            finally { RecoveryManager.OnSave -= save; }

            new AppRecovery(app);
            Assert.Equal("gdm-ws", RecoveryManager.RestoreData.RemoveSerialized<string>("Server"));
            Assert.Equal("ws", RecoveryManager.RestoreData.RemoveSerialized<StoreData>("IdeWorkspace").Name);

            // the file is taken by that start; a start after it restores nothing
            new AppRecovery(app);
            Assert.False(RecoveryManager.RestoreData.ContainsKey("Server"));
        }

        [Fact]
        public void AfterAResetACrashSavesNoServer()
        {
            string app = "test-" + Guid.NewGuid().ToString("N");
            var run = new AppRecovery(app);
            RecoveryManager.RecoveryData.SetSerialized("Server", "gdm-ws");
            run.Reset();
            run.Crash();
            new AppRecovery(app);
            Assert.False(RecoveryManager.RestoreData.ContainsKey("Server"));
        }
    }
}
