using Xunit;

// The tests create WinForms controls; under Mono they must not run on several threads at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ObteTo.Gdm.Editors.Tests
{
    internal static class TestSettings
    {
        // The find panel themes itself from the settings: they are set up once, empty, before any
        // test runs (SettingsManager takes the first set-up it is given).
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Initialize()
        {
            ObteTo.Gdm.Settings.SettingsManager.Initialize(new ObteTo.Gdm.Settings.CustomSettings("UnitTest", "<appsettings><settingnodes/></appsettings>"));
        }
    }
}

namespace System.Runtime.CompilerServices
{
    [System.AttributeUsage(System.AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : System.Attribute { }
}
