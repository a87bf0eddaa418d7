using System;
using System.Diagnostics;
using System.IO;
using ObteTo.Gdm.Extensibility;
using Xunit;

namespace ObteTo.Gdm.Run.Tests
{
    public class ScriptTemplateTests
    {
        // A new C# script as the IDE's script tab starts it (the editors' template), saved as a
        // .gdmcs file and run with "/run file" (under Mono when the tests run on Mono): it builds,
        // its entry point is found and run, and the program ends with 0.
        [Fact]
        public void NewCSharpScriptFromTheTemplateBuildsAndRuns()
        {
            var file = Path.Combine(Path.GetTempPath(), "gdmrun_" + Guid.NewGuid().ToString("N") + ".gdmcs");
            File.WriteAllText(file, new VeldeliaScript(ScriptLanguage.CSharp, ScriptEditorContext.GetDefaultTemplate(ScriptLanguage.CSharp)).ToXml());

            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ObteTo.Gdm.Run.exe");
            var onMono = Type.GetType("Mono.Runtime") != null;
            var args = "/run \"" + file + "\"";
            using (var p = Process.Start(new ProcessStartInfo(onMono ? "mono" : exe, onMono ? "\"" + exe + "\" " + args : args) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                Assert.Equal(0, p.ExitCode);
            }
        }
    }
}
