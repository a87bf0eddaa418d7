using System;
using System.IO;
using Ixbetia.WinACL;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm
{
    /// <summary>
    /// Crash recovery of a client program (one instance per process, see the IDEs' IdeRecovery).
    /// Register asks Windows to restart the program after a crash and to call back before it ends;
    /// the callback raises OnSave, so the program can put its state into RecoveryData, and writes
    /// RecoveryData to a file of the program. The next start reads that file into RestoreData.
    /// </summary>
    public class RecoveryManager
    {
        /// <summary>How often (ms) the recovery callback must report progress (Windows' default).</summary>
        private const uint PingInterval = 5000;

        private static StoreData _RestoreData;
        private static StoreData _RecoveryData;
        private readonly string _FileName;

        /// <summary>Raised by the recovery callback before RecoveryData is written.</summary>
        public static event EventHandler OnSave;

        /// <summary>What the crashed run before this one saved; empty after a normal end.</summary>
        public static StoreData RestoreData => _RestoreData ?? (_RestoreData = new StoreData());

        /// <summary>What this run saves if it crashes.</summary>
        public static StoreData RecoveryData => _RecoveryData ?? (_RecoveryData = new StoreData());

        protected RecoveryManager(string appName)
        {
            _FileName = Path.Combine(GdmGlobals.GetUsersAppData(), appName + ".recovery.xml");
            // The saved data is taken once: the file goes, so a later normal start restores nothing.
            _RestoreData = new StoreData();
            if (File.Exists(_FileName))
            {
                try
                {
                    _RestoreData.FromXml(File.ReadAllText(_FileName));
                }
                catch (Exception ex)
                {
                    Logger.Add(LoggingLevel.Warning, ex, "Reading recovery data");
                }
                File.Delete(_FileName);
            }
        }

        /// <summary>
        /// Registers the restart (with args less restartExcluded) and the recovery callback.
        /// Where Windows' restart manager is missing, the program runs on without recovery.
        /// </summary>
        protected void Register(string[] args, string[] restartExcluded)
        {
            try
            {
                string command = ApplicationRestartSettings.UnsetParams(args ?? new string[0], restartExcluded);
                ApplicationRecoveryManager.RegisterApplicationRestart(new ApplicationRestartSettings(command, RestartOption.None));
                ApplicationRecoveryManager.RegisterApplicationRecovery(new ApplicationRecoverySettings(new ApplicationRecoveryData(state => ApplicationRecoveryManager.ApplicationRecoveryInProgress(SaveRecoveryData)), PingInterval));
            }
            catch (Exception ex)
            {
                Logger.Add(LoggingLevel.Warning, ex, "Registering application recovery");
            }
        }

        /// <summary>Ends the registrations at a normal shutdown.</summary>
        protected void Unregister()
        {
            try
            {
                ApplicationRecoveryManager.UnregisterApplicationRecovery();
                ApplicationRecoveryManager.UnregisterApplicationRestart();
            }
            catch (Exception ex)
            {
                Logger.Add(LoggingLevel.Warning, ex, "Unregistering application recovery");
            }
        }

        /// <summary>Forgets what this run would save (e.g. the server after a disconnect).</summary>
        protected void Reset()
        {
            _RecoveryData = null;
        }

        /// <summary>The recovery callback's work: OnSave, then RecoveryData to the program's file.</summary>
        protected bool SaveRecoveryData()
        {
            OnSave?.Invoke(this, EventArgs.Empty);
            File.WriteAllText(_FileName, RecoveryData.ToXml());
            return true;
        }
    }
}
