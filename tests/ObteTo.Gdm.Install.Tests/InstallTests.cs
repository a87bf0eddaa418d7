/*
 * Runs the installer helper executable from the test's output folder as a separate process and
 * checks its exit code and help text. Run starts it through mono when the Mono runtime is detected
 * and runs it directly otherwise.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace ObteTo.Gdm.Install.Tests
{
    public class InstallTests
    {
        // Starts the installer helper as a person would, under Mono where the tests run on Mono.
        private static (int code, string output) Run(params string[] args)
        {
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ObteTo.Gdm.Install.exe");
            // The type Mono.Runtime exists only under Mono, so a non-null result means the tests
            // are running on Mono.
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
                // Output is read to the end before WaitForExit, so a full pipe cannot stall the
                // child process.
                var output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return (p.ExitCode, output);
            }
        }

        [Fact]
        public void NoArgumentsShowsHelpAndExitsZero()
        {
            var (code, output) = Run();
            Assert.Equal(0, code);
            Assert.Contains("Commands:", output);
            Assert.Contains("EnablePlugins", output);
        }
    }
}
