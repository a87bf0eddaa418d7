using System;
using System.Diagnostics;
using System.Threading;
using Ixbetia.WinAPI;
using System.Runtime.InteropServices;
using System.Linq;
using System.Collections.Generic;

namespace Ixbetia.WinACL
{
    /// <summary>
    /// Application Recovery Manager class
    /// </summary>
    [CLSCompliant(false)]
    [DebuggerStepThrough]
    public static class ApplicationRecoveryManager
    {
        /// <summary>
        /// The delegate is held in a static field so the GC cannot collect it while native code
        /// holds a function pointer to it.
        /// </summary>
        private static readonly InternalRecoveryCallback _InternalCallback = InternalRecoveryHandler;
        /// <summary>
        /// Register application for automatic recovery when terminated unexpectedly.
        /// </summary>
        /// <param name="settings">Settings that specify arguments to RegisterApplicationRecoveryCallback()</param>
        public static void RegisterApplicationRecovery(ApplicationRecoverySettings settings)
        {
            if (settings == null)
                throw new ArgumentNullException(nameof(settings));

            // A normal handle keeps RecoveryData reachable even though only an IntPtr is stored
            // natively. That pointer comes back as the parameter of InternalRecoveryHandler, the
            // only place the handle is freed.
            GCHandle handle = GCHandle.Alloc(settings.RecoveryData);
            int hr = WinDeclarations.RegisterApplicationRecoveryCallback(_InternalCallback, (IntPtr)handle, settings.PingInterval, 0);
            // A negative HRESULT means failure; zero or positive results return normally.
            if (hr < 0)
            {
                // Only this HRESULT maps to ArgumentException; every other failure becomes
                // ApplicationRecoveryException.
                if (hr == -2147024809)
                {
                    throw new ArgumentException("Application was not registered for recovery due to bad parameters.", nameof(settings));
                }
                else
                {
                    throw new ApplicationRecoveryException("Application failed to register for recovery.");
                }
            }
        }

        /// <summary>
        /// Terminates the registered recovery callback if the code has not already executed.
        /// </summary>
        public static void UnregisterApplicationRecovery()
        {
            if (WinDeclarations.UnregisterApplicationRecoveryCallback() < 0)
                throw new ApplicationRecoveryException("Unregister for recovery failed.");
        }

        /// <summary>
        /// Cancels the registration of an application for recovery if after the 
        /// application has crashed and executed the recovery callback routine.
        /// </summary>
        public static void UnregisterApplicationRestart()
        {
            if (WinDeclarations.UnregisterApplicationRestart() < 0)
                throw new ApplicationRecoveryException("Unregister for restart failed.");
        }

        /// <summary>
        /// Run a function with a cross thead check operations status and executes ApplicationRecovery automatically
        /// </summary>
        /// <param name="func">callback</param>
        /// <param name="dueTime"></param>
        /// <param name="period"></param>
        /// <returns></returns>
        public static bool ApplicationRecoveryInProgress(Func<bool> func, int dueTime = 1000, int period = 1000)
        {
            bool operations = true;
            try
            {
                // After dueTime ms and then every period ms, a thread-pool thread sets operations
                // to the query result. Meanwhile func runs on the calling thread.
                using (new Timer(s =>
                {
                    operations = ApplicationRecoveryInProgress();
                }, null, dueTime, period))
                {
                    // operations is read before func runs, so if a tick has already cleared it,
                    // func is skipped and failure is reported. Leaving the using block disposes
                    // the timer and stops polling.
                    ApplicationRecoveryFinished(operations && func.Invoke());
                }                
            }
            catch
            {
                // An exception from func or the query is reported as a failed recovery instead of
                // propagating.
                ApplicationRecoveryFinished(false);
            }
            // The result reflects the last timer tick, or true if no tick ran.
            return operations;
        }

        /// <summary>
        /// Called by the applications's recovery callback routine to notify that the
        /// recovery operation is finished.
        /// </summary>
        /// <param name="success">The recovery succeeded or failed.</param>
        public static void ApplicationRecoveryFinished(bool success) => WinDeclarations.ApplicationRecoveryFinished(success);

        /// <summary>
        /// Called by a registered application's recover callback method to determine whether
        /// the user has requested application termination or canceled the recovery operations.
        /// </summary>
        /// <returns>true if the shutdown event is still active; false if the application is canceled.</returns>
        public static bool ApplicationRecoveryInProgress()
        {
            // A negative result is taken to mean the call was made outside the recovery callback.
            if (WinDeclarations.ApplicationRecoveryInProgress(out bool cancelled) < 0)
                throw new InvalidOperationException("This method must be called from the registered callback method.");
            return !cancelled;
        }

        /// <summary>
        /// Register the application for automatic restart.
        /// </summary>
        /// <param name="settings">Restart settings</param>
        public static void RegisterApplicationRestart(ApplicationRestartSettings settings)
        {
            if (settings == null)
                throw new ArgumentNullException(nameof(settings));

            int hr = WinDeclarations.RegisterApplicationRestart(settings.Command, (int)settings.Options);
            if (hr == -2147024809)
                throw new ArgumentException("Failed to register application for restart due to bad parameters.");
            else if (hr == -2147467259)
                throw new InvalidOperationException("Application failed to registered for restart.");
        }

        private static uint InternalRecoveryHandler(IntPtr parameter)
        {
            WinDeclarations.ApplicationRecoveryInProgress(out bool isRunning);

            // This turns the parameter back into the handle allocated at registration. The as-cast
            // makes a target of any other type a no-op.
            GCHandle handle = GCHandle.FromIntPtr(parameter);
            (handle.Target as ApplicationRecoveryData)?.Invoke();
            // The handle is freed only after Invoke returns, so the data stays reachable during
            // the callback. It must not be freed twice.
            handle.Free();
            // Zero is returned to the native caller whether or not a callback ran.
            return 0;
        }
    }

    /// <summary>
    /// Represents the application restart settings.
    /// </summary>
    [DebuggerStepThrough]
    public class ApplicationRestartSettings
    {
        /// <summary>
        /// Both fields are set once in the constructor, and the instance is not changed afterwards.
        /// </summary>
        private readonly string _Command;
        private readonly RestartOption _Options;
        
        /// <summary>
        /// Gets the command line that is used by the Restart Manager to restart the application.
        /// </summary>
        public string Command => _Command;

        /// <summary>
        /// Gets the restart options.
        /// </summary>
        public RestartOption Options => _Options;

        /// <summary>
        /// Get parameters as a string
        /// </summary>
        /// <returns></returns>
        public override string ToString() => $"command: {_Command} options: {_Options}";

        /// <summary>
        /// Set application command line parameters.
        /// </summary>
        /// <param name="args">Command line parameters.</param>
        /// <param name="values">To append.</param>
        /// <returns></returns>
        public static string SetParams(string[] args, params string[] values) => string.Join(" ", SetParamArray(args, values));

        /// <summary>
        /// Set application command line parameters.
        /// </summary>
        /// <param name="args">Command line parameters.</param>
        /// <param name="values">To append.</param>
        /// <returns></returns>
        public static string[] SetParamArray(string[] args, params string[] values) =>
             UnsetParamArray(args, values).Concat(values.Select(s => s.Contains(' ') ? "\"" + s + "\"" : s)).ToArray();

        /// <summary>
        /// Unset application command line parameters.
        /// </summary>
        /// <param name="args">Command line parameters.</param>
        /// <param name="values">To remove.</param>
        /// <returns></returns>
        public static string UnsetParams(string[] args, params string[] values) => string.Join(" ", UnsetParamArray(args, values));

        /// <summary>
        /// Unset application command line parameters.
        /// </summary>
        /// <param name="args">Command line parameters.</param>
        /// <param name="values">To remove.</param>
        /// <returns></returns>
        public static string[] UnsetParamArray(string[] args, params string[] values) =>
            (values == null ? args : args.Where(s => !HasParam(values, s))).Select(s => s.Contains(' ') ? "\"" + s + "\"" : s).ToArray();

        /// <summary>
        /// Search out command line options.
        /// </summary>
        /// <param name="values">Parameter values.</param>
        /// <param name="value">Value to be search.</param>
        /// <returns></returns>
        private static bool HasParam(string[] values, string value)
        {
            // A key prefix is taken up to and including the first ':', or the first '=' when there
            // is no ':'. For example, "a=b:c" yields "a=b:".
            string pv = null;
            int i = value.IndexOf(':');
            if (i == -1) i = value.IndexOf('=');
            if (i > -1) pv = value.Substring(0, i + 1);
            // An argument matches a value that equals it case-insensitively, or any value starting
            // with its prefix. Thus "/log:1" is removed by "/log:2", so SetParamArray replaces the
            // option rather than duplicating it.
            return values.Contains(value, StringComparer.OrdinalIgnoreCase) || (pv != null && values.Any(s => s.StartsWith(pv, StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>
        /// Initializes a new instance of the ApplicationRestartSettings class with the specified arguments.
        /// </summary>
        /// <param name="command">The command line to be used for restarting.</param>
        /// <param name="options"> Flags that can be combined with a bitwise OR operation.</param>
        public ApplicationRestartSettings(string command, RestartOption options)
        {
            // The command is stored as given. SetParams and SetParamArray already wrap each
            // argument containing a space in double quotes.
            _Command = command;
            _Options = options;
        }
    }

    /// <summary>
    /// Represents the application recovery data.
    /// </summary>
    [DebuggerStepThrough]
    public class ApplicationRecoveryData
    {
        /// <summary>
        /// A reference to the recovery method within the application that will save recover data and perform clean-up.
        /// </summary>
        public ApplicationRecoveryCallback Callback { get; set; }

        /// <summary>
        /// Application defined data that is saved when the application is recovered.
        /// </summary>
        public object State { get; set; }

        /// <summary>
        /// Invokes the callback of the recovery data.
        /// </summary>
        public void Invoke() => Callback?.Invoke(State);

        /// <summary>
        /// Initializes a new instance of the ApplicationRecoveryData class with the specified arguments.
        /// </summary>
        /// <param name="callback">Callback reference.</param>
        public ApplicationRecoveryData(ApplicationRecoveryCallback callback) : this(callback, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ApplicationRecoveryData class with the specified arguments.
        /// </summary>
        /// <param name="callback">Callback reference.</param>
        /// <param name="state">Custom data transfered to callback.</param>
        public ApplicationRecoveryData(ApplicationRecoveryCallback callback, object state)
        {
            Callback = callback;
            State = state;
        }
    }

    /// <summary>
    /// System.Runtime.InteropServices.ExternalException
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    public class ApplicationRecoveryException : ExternalException
    {
        /// <summary>
        /// Initializes a new instance of the System.Runtime.InteropServices.ExternalException class.
        /// </summary>
        public ApplicationRecoveryException() : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the System.Runtime.InteropServices.ExternalException class with
        /// the specified error message.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception</param>
        public ApplicationRecoveryException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the System.Runtime.InteropServices.ExternalException class with
        /// the specified message and inner exception.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        public ApplicationRecoveryException(string message, Exception innerException) : base(message, innerException)
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the System.Runtime.InteropServices.ExternalException class with
        /// a specified error message and the COM Hresult of the error.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="errorCode"></param>
        public ApplicationRecoveryException(string message, int errorCode) : base(message, errorCode)
        {
        }

        /// <summary>
        /// Initializes a new instance of the System.Runtime.InteropServices.ExternalException class with
        /// serialized data.
        /// </summary>
        /// <param name="info">The System.Runtime.Serialization.SerializationInfo that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The System.Runtime.Serialization.StreamingContext that contains contextual information about the source or destination.</param>
        protected ApplicationRecoveryException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
