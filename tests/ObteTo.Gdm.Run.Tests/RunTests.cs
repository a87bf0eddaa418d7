using System;
using System.Diagnostics;
using System.IO;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Transforms;
using Xunit;

namespace ObteTo.Gdm.Run.Tests
{
    public class RunTests
    {
        // Starts the Run program as the shell's Run verb does ("/run file"), under Mono when the tests run on Mono.
        private static int Run(params string[] args)
        {
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ObteTo.Gdm.Run.exe");
            var onMono = Type.GetType("Mono.Runtime") != null;
            var quoted = string.Join(" ", Array.ConvertAll(args, a => "\"" + a + "\""));
            var psi = new ProcessStartInfo(onMono ? "mono" : exe, (onMono ? "\"" + exe + "\" " : "") + quoted)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            using (var p = Process.Start(psi))
            {
                p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return p.ExitCode;
            }
        }

        private static string ScriptFile(string ext, ScriptLanguage language, string code)
        {
            var file = Path.Combine(Path.GetTempPath(), "gdmrun_" + Guid.NewGuid().ToString("N") + ext);
            File.WriteAllText(file, new VeldeliaScript(language, code).ToXml());
            return file;
        }

        [Fact]
        public void RunsCSharpScriptAndReturnsSuccess()
        {
            var marker = Path.Combine(Path.GetTempPath(), "gdmrun_" + Guid.NewGuid().ToString("N") + ".txt");
            var file = ScriptFile(".gdmcs", ScriptLanguage.CSharp,
                "public static class Program { public static void Main() { System.IO.File.WriteAllText(@\"" + marker + "\", \"ran\"); } }");
            Assert.Equal(0, Run("/run", file));
            Assert.Equal("ran", File.ReadAllText(marker));
        }
        // A script that compiles with only a warning (an unused variable) still runs.
        [Fact]
        public void ScriptWithOnlyWarningsRuns()
        {
            var marker = Path.Combine(Path.GetTempPath(), "gdmrun_" + Guid.NewGuid().ToString("N") + ".txt");
            var file = ScriptFile(".gdmcs", ScriptLanguage.CSharp,
                "public static class Program { public static void Main() { int unused = 1; System.IO.File.WriteAllText(@\"" + marker + "\", \"ran\"); } }");
            Assert.Equal(0, Run("/run", file));
            Assert.Equal("ran", File.ReadAllText(marker));
        }
        // Each stage of /run gives its own exit code so a caller can tell which stage failed.
        [Fact]
        public void ScriptStagesGiveTheirExitCodes()
        {
            Assert.Equal(5, Run("/run", ScriptFile(".gdmcs", ScriptLanguage.CSharp, "public static class Program { public static void Main() { int x = ; } }")));
            Assert.Equal(6, Run("/run", ScriptFile(".gdmcs", ScriptLanguage.CSharp, "public static class Program { public static void Main() { throw new System.InvalidOperationException(); } }")));

            var unreadable = Path.Combine(Path.GetTempPath(), "gdmrun_" + Guid.NewGuid().ToString("N") + ".gdmcs");
            File.WriteAllText(unreadable, "not a script");
            Assert.Equal(2, Run("/run", unreadable));
        }

        // Files that are not there, and extensions the program does not know (the test is
        // case-sensitive), end quietly with 0 and run nothing.
        [Fact]
        public void MissingOrUnknownFilesRunNothing()
        {
            var marker = Path.Combine(Path.GetTempPath(), "gdmrun_" + Guid.NewGuid().ToString("N") + ".txt");
            var code = "public static class Program { public static void Main() { System.IO.File.WriteAllText(@\"" + marker + "\", \"ran\"); } }";
            Assert.Equal(0, Run("/run", ScriptFile(".GDMCS", ScriptLanguage.CSharp, code)));
            Assert.Equal(0, Run("/run", Path.Combine(Path.GetTempPath(), "gdmrun_missing.gdmcs")));
            Assert.False(File.Exists(marker));
        }

        // An export job whose server cannot be reached returns 3; a job that does not parse returns 1.
        [Fact]
        public void ExportJobWithoutServerConnection()
        {
            var output = Path.Combine(Path.GetTempPath(), "gdmrun_" + Guid.NewGuid().ToString("N") + ".csv");
            var task = new ExportTask("gdm://curve/test") { Server = new ServerUri("http://127.0.0.1:9/"), OutputFile = output, Format = TransformFormat.GDMXGD21 };
            var job = Path.Combine(Path.GetTempPath(), "gdmrun_" + Guid.NewGuid().ToString("N") + ".gdmej");
            File.WriteAllText(job, task.ToXml());
            Assert.Equal(3, Run("/run", job));

            var bad = Path.Combine(Path.GetTempPath(), "gdmrun_" + Guid.NewGuid().ToString("N") + ".gdmij");
            File.WriteAllText(bad, "<nothing/>");
            Assert.Equal(1, Run("/run", bad));
        }
        // /register writes the script file types (Mono keeps the registry under the home folder);
        // /unregister takes the C# and VB types away again but leaves the .gdmscript entries.
        [Fact]
        public void RegisterAndUnregisterScriptFileTypes()
        {
            Assert.Equal(0, Run("/register"));
            using (var cmd = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"ObteTo.Gdm.Run.Gdmcs\Shell\Run\Command"))
                Assert.Contains("/run \"%1\"", (string)cmd.GetValue(null));
            using (var ext = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(".gdmvb"))
                Assert.Equal("ObteTo.Gdm.Run.Gdmvb", (string)ext.GetValue(null));

            Assert.Equal(0, Run("/unreg"));
            Assert.Null(Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(".gdmcs"));
            Assert.Null(Microsoft.Win32.Registry.ClassesRoot.OpenSubKey("ObteTo.Gdm.Run.Gdmvb"));
            Assert.NotNull(Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(".gdmscript"));
        }
    }
}
