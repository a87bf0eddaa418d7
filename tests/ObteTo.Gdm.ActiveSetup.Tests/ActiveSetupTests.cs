/*
 * Runs the set-up executable as a child process and checks its help output and exit code.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace ObteTo.Gdm.ActiveSetup.Tests
{
    public class ActiveSetupTests
    {
        // Starts the set-up helper as a person would, under Mono where the tests run on Mono.
        private static (int code, string output) Run(params string[] args)
        {
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ObteTo.Gdm.ActiveSetup.exe");
            // Under Mono the runtime is started with the quoted exe path as its first argument.
            var onMono = Type.GetType("Mono.Runtime") != null;
            var psi = new ProcessStartInfo(onMono ? "mono" : exe,
                (onMono ? "\"" + exe + "\" " : "") + string.Join(" ", args))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            using (var p = Process.Start(psi))
            {
                // Output is read to the end before waiting, so the child never blocks on a full
                // output pipe.
                var output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return (p.ExitCode, output);
            }
        }

        [Fact]
        public void HelpSwitchShowsHelpAndExitsZero()
        {
            // Help prints the command list and exits with 0.
            var (code, output) = Run("Help");
            Assert.Equal(0, code);
            Assert.Contains("Commands:", output);
            Assert.Contains("ConfigXLOpen", output);
        }
    }
}
