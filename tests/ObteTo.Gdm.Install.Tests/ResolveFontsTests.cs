/*
 * Seeds two SharedDLLs values under HKLM, runs the installer executable from the test output
 * folder with the ResolveFonts command, then checks which values remain. The registry key is the
 * state shared between the test and the child process. Values are written and flushed before the
 * process starts and read after it exits. They are deleted in finally whether the asserts pass or
 * not.
 */
using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace ObteTo.Gdm.Install.Tests
{
    /// <summary>
    /// ResolveFonts, run as the installer's command, removes the SharedDLLs entries of the fonts
    /// its resources list (S400) and leaves the others.
    /// </summary>
    public class ResolveFontsTests
    {
        private const string SharedDlls = @"Software\Microsoft\Windows\CurrentVersion\SharedDLLs";
        private const string Font = @"C:\Windows\Fonts\DejaVuSans.ttf";
        private const string Other = @"C:\Program Files\Veldelia\ObteTo.Gdm.UI.dll";

        [Fact]
        public void ResolveFontsRemovesTheListedFontOnly()
        {
            using (var key = Registry.LocalMachine.CreateSubKey(SharedDlls))
            {
                key.SetValue(Font, 1);
                key.SetValue(Other, 1);
                key.Flush();
            }
            try
            {
                var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ObteTo.Gdm.Install.exe");
                var onMono = Type.GetType("Mono.Runtime") != null;
                // Under Mono the executable cannot be started directly, so mono is the program and
                // the quoted exe path becomes its first argument, ahead of the command and its
                // +Errors flag.
                var psi = new ProcessStartInfo(onMono ? "mono" : exe, (onMono ? "\"" + exe + "\" " : "") + "ResolveFonts +Errors")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                };
                using (var p = Process.Start(psi))
                {
                    // Output is read to its end before WaitForExit, because waiting first could
                    // block if the child fills the redirected pipe.
                    var output = p.StandardOutput.ReadToEnd();
                    p.WaitForExit();
                    Assert.Equal(0, p.ExitCode);
                    Assert.Contains("Resolving Fonts issue...", output);
                }

                using (var key = Registry.LocalMachine.OpenSubKey(SharedDlls))
                {
                    Assert.Null(key.GetValue(Font));
                    Assert.NotNull(key.GetValue(Other));
                }
            }
            finally
            {
                using (var key = Registry.LocalMachine.OpenSubKey(SharedDlls, true))
                {
                    // Passing false suppresses the exception for a value that is already gone,
                    // such as the font entry the tool removed.
                    key.DeleteValue(Font, false);
                    key.DeleteValue(Other, false);
                }
            }
        }
    }
}
