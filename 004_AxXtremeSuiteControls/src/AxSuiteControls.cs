/*
 * Creates COM objects from a class ID, routing each instantiation through a wrapper delegate that
 * the static constructor picks once. If the control library file and its manifest are present
 * beside the interop assembly, activation runs inside a manifest context set up by AxContext;
 * otherwise the factory is called directly. The static constructor then creates a global settings
 * object and assigns its License string before any creation call can run.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Diagnostics;
using AxInterop;
using XtremeSuiteControls;
namespace AxXtremeSuiteControls
{
	[DesignerCategory("Generic"), DebuggerStepThrough]
	public class AxSuiteControls
	{
		private static readonly Func<Func<object>, object> _Wrapper;
		public static T CreateComObject<T>(Guid guid)
		{
			return (T)CreateComObject(guid);
		}
		public static object CreateComObject(Guid guid)
		{
			Type type = Type.GetTypeFromCLSID(guid);
			// Only the instantiation runs inside the wrapper, so a manifest context, when one is
			// set, covers activation.
			return _Wrapper(() => Activator.CreateInstance(type));
		}
		
		static AxSuiteControls()
		{
			_Wrapper = ((Func<object> function) => function());

			{
				string directoryName = Path.GetDirectoryName(typeof(SuiteControlsGlobalSettings).Assembly.Location);
				// The file name gains "x64." only in a 64-bit process, where IntPtr.Size is 8.
				string ocxPath = Path.Combine(directoryName, "Codejock.Controls." + (IntPtr.Size == 8 ? "x64." : string.Empty) + "v19.1.0.ocx");
				string manifestPath = Path.Combine(directoryName, "Codejock.Controls." + (IntPtr.Size == 8 ? "x64." : string.Empty) + "v19.1.0.manifest");
				if (File.Exists(ocxPath) && File.Exists(manifestPath))
				{
					_Wrapper = ((Func<object> function) =>
					{
						object wrapperInstance = null;
						// The created object is captured through the closure into wrapperInstance
						// and returned afterwards.
						AxContext.InitializeManifest(manifestPath, () => wrapperInstance = function());
						return wrapperInstance;
					});
				}
			}
			// Any failure while creating or licensing the settings object is swallowed, so type
			// initialization still completes.
			try
			{
				var _AxSuiteControlsLicencer = CreateComObject<SuiteControlsGlobalSettings>(typeof(SuiteControlsGlobalSettingsClass).GUID);
				_AxSuiteControlsLicencer.License = "Suite Controls Copyright (c) 1998-2019 Codejock Software\r\nPRODUCT-ID: Codejock.Controls.ActiveX.v19.1\r\nVALIDATE-CODE: XXX-XXX-XXX-XXX";
			}
			catch
			{
			}
		}
	}
}
