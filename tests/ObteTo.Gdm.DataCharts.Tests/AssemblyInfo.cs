using Xunit;

// The tests create WinForms controls; under Mono they must not run on several threads at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ObteTo.Gdm.DataCharts.Tests
{
    internal static class TestSettings
    {
        // New series take their null treatment from the ChartFillStyle setting: it is set up once
        // before any test runs; each test sets the value it needs (SettingsManager takes the first set-up it is given).
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Initialize()
        {
            ObteTo.Gdm.Settings.SettingsManager.Initialize(new ObteTo.Gdm.Settings.CustomSettings("UnitTest",
                "<appsettings><settingnodes><settingnode key='Settings.Charts' title='Charts' flags='1'>" +
                "<settingitem key='ChartFillStyle' title='Fill' type='4' defaultvalue='2' min='0' max='2' flags='1'/>" +
                "</settingnode></settingnodes></appsettings>"));
        }
    }
}

namespace System.Runtime.CompilerServices
{
    [System.AttributeUsage(System.AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : System.Attribute { }
}
