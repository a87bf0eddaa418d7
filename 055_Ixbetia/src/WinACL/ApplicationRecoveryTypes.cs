using System;
using System.Diagnostics;

namespace Ixbetia.WinACL
{
	/// <summary>
	/// Called on a recovery; state is the ApplicationRecoveryData's State.
	/// </summary>
	public delegate void ApplicationRecoveryCallback(object state);

	/// <summary>
	/// When Windows restarts the application (RESTART_NO_* flags).
	/// </summary>
	[Flags]
	public enum RestartOption
	{
		None = 0,
		NoRestartOnCrash = 0x1,
		NoRestartOnHang = 0x2,
		NoRestartOnPatch = 0x4,
		NoRestartOnReboot = 0x8,
	}

	/// <summary>
	/// What to run on a recovery and how often (milliseconds) the recovery must report progress.
	/// </summary>
	[DebuggerStepThrough]
	[CLSCompliant(false)]
	public class ApplicationRecoverySettings
	{
		public ApplicationRecoveryData RecoveryData { get; }
		public uint PingInterval { get; }

		public ApplicationRecoverySettings(ApplicationRecoveryData data, uint interval)
		{
			RecoveryData = data;
			PingInterval = interval;
		}

		public override string ToString() => $"delegate: {RecoveryData?.Callback?.Method}, interval: {PingInterval}";
	}
}
