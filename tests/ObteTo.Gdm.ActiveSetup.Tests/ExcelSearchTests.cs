using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace ObteTo.Gdm.ActiveSetup.Tests
{
    public class ExcelSearchTests
    {
        // The per-user run Active Setup starts (its StubPath), with errors shown, on a machine
        // without Office: no Excel is found, and that is no error.
        [Fact]
        public void ManageXLOpenWithoutOfficeFindsNoExcelAndNoError()
        {
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ObteTo.Gdm.ActiveSetup.exe");
            var args = "ManageXLOpen:\"" + Path.Combine(Path.GetTempPath(), "Addin.dll") + "\" set +nologo +err";
            var onMono = Type.GetType("Mono.Runtime") != null;
            var psi = new ProcessStartInfo(onMono ? "mono" : exe, (onMono ? "\"" + exe + "\" " : "") + args)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            using (var p = Process.Start(psi))
            {
                var output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                Assert.Equal(0, p.ExitCode);
                // With errors shown, nothing is printed.
                Assert.Equal("", output.Trim());
            }
        }
    }
}
