/*
 * Declares what a script sees on the application object: the script objects (tools, data, types,
 * dialogs, globals and others), the connection state, command-line queries, and logging. Only the
 * contract is declared here; the behaviour belongs to the implementing class.
 */
using System;
using System.ComponentModel;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Vba
{
	/// <summary>
	///  VbaApp interface definition.
	/// </summary>
	[CLSCompliant(false), EditorBrowsable(EditorBrowsableState.Never)]
	public interface _VbaApp
	{
		VbaTools Tools { get; }
		VbaData Data { get; }
		VbaTypes Types { get; }
		GdmActions API { get; }
		string Version { get; }
		bool Connected { get; }
		VbaDialogs Dialogs { get; }
		VbaGlobals Globals { get; }
		VbaConstants Constants { get; }
		VbaInstances Instances { get; }
		VbaRegistry Registry { get; }
		VbaFileIO FileIO { get; }
		VbaConvertor Convertor { get; }
		VbaFtpClient FtpClient { get; }
		VbaZipClient ZipClient { get; }
		VbaMailMessage MailMessage { get; }
		VbaLogger Logger { get; }
		VbaLogger CreateLogger(string name, string location);
		bool IsCommandLineArgOff(string param);
		bool IsCommandLineArgOn(string param);
		bool IsCommandLineArgSpecified(string param, bool partial = false);
		string GetCommandLineArgValue(string param, bool partial = false);
		bool HasCommandLineServer();
		ServerUri GetCommandLineServer();
		StringCollection CommandLineArgs { get; }
		void SetCommandLineArgs(string args);
		void SetCommandLineParams(params string[] @params);
		void RemoveCommandLineArg(int index);
		ServerUri ServerUri { get; }
		bool HasException { get; }
		ExceptionEventArgs Exception { get; }
		/// <summary>
		/// The uri is typed as object with a null default, so a script may call Connect with no
		/// argument or pass any value. How that value is read is up to the implementation.
		/// </summary>
		void Connect(object uri = null);
		void Disconnect();
	}
}
