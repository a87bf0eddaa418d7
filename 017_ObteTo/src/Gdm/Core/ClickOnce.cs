using System;
using System.Reflection;

namespace ObteTo.Gdm.Core
{
    public static class ClickOnce
    {
        public static void SetAddRemoveProgramsIcon(string displayName)
        {
            try
            {
                // The uninstall entry is only touched once, on the first run after a network
                // deployment. The deployment type is reached in methods of their own: where the
                // runtime lacks it (Mono), the type load fails when they are compiled, inside this try.
                if (!IsNetworkDeployed() || !IsFirstRun()) { return; }
                System.UriBuilder uriBuilder = new UriBuilder(System.Reflection.Assembly.GetEntryAssembly().CodeBase);
                string applicationPath = Uri.UnescapeDataString(uriBuilder.Path);
                // ClickOnce installs are listed per user, so only HKCU is searched.
                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Uninstall");
                if (key == null) { return; }

                foreach (string subKeyName in key.GetSubKeyNames())
                {
                    Microsoft.Win32.RegistryKey subKey = key.OpenSubKey(subKeyName, true);
                    if (subKey == null) { continue; }
                    object subValue = subKey.GetValue("DisplayName");
                    // The match is exact and case-sensitive on DisplayName. Only the first
                    // matching entry is updated.
                    if (subValue == null || subValue.ToString() != displayName) { continue; }
                    subKey.SetValue("DisplayIcon", applicationPath);
                    break;
                }
            }
            catch (Exception) { }

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool IsNetworkDeployed() => System.Deployment.Application.ApplicationDeployment.IsNetworkDeployed;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool IsFirstRun() => System.Deployment.Application.ApplicationDeployment.CurrentDeployment.IsFirstRun;
    }
}
