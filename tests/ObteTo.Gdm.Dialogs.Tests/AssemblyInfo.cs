using Xunit;

// The dialog tests create WinForms windows; Mono's WinForms runs them safely on one thread only.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ObteTo.Gdm.Dialogs.Tests
{
    internal static class TestSettings
    {
        // The dialogs keep their size, place and lists in the settings: these are set up once,
        // empty, before any test runs (SettingsManager takes the first set-up it is given).
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Initialize()
        {
            ObteTo.Gdm.Settings.SettingsManager.Initialize(new ObteTo.Gdm.Settings.CustomSettings("UnitTest", "<appsettings><settingnodes/></appsettings>"));
        }
    }
}

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute { }
}
