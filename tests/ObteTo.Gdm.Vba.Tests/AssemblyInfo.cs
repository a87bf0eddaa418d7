using Xunit;

// The screens' tests create WinForms windows; Mono's WinForms runs them safely on one thread only.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ObteTo.Gdm.Vba.Tests
{
    internal static class TestSettings
    {
        // The screens apply the theme and keep their state in the settings: these are set up
        // once, empty, before any test runs.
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
