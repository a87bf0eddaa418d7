/*
 * Builds a workspace on a real TreeView with a models node and an application whose data manager
 * talks to a local HttpListener. Each test checks that edits made through the data manager change
 * the tree's nodes. The small subclasses only wire the parts together: Folders names the models
 * node, Com holds the folders, and Workspace initializes with com and app. Tests add a model to
 * the workspace, act through app.Data with a timer filling the input dialog, then look nodes up by
 * the keys KeyInfo gives.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using Xunit;

namespace ObteTo.Gdm.Extensibility.Tests
{
    // The IDE's models tree (a workspace's IdeModels on the folder tree) kept in step by the data
    // manager's item events, against a stand-in server that answers by the SOAP call's name.
    public class ModelsTreeTests : IDisposable
    {
        private readonly HttpListener _Listener = new HttpListener();
        private readonly ServerUri _Uri;

        private sealed class App : IdeAppExt
        {
            /// <summary>
            /// Initializes with the actions object, so app.Data talks to the listener's address.
            /// </summary>
            public App(GdmActions api) : base(IdeAppOption.None) => Initialize(api);
        }

        private sealed class Folders : IdeFoldersExt
        {
            /// <summary>
            /// The workspace is given this node as the parent under which models are added.
            /// </summary>
            public Folders(TreeView tree, TreeNode models) : base(tree) => ModelsNode = models;
        }

        private sealed class Com : IdeComExt
        {
            public Com(IdeFoldersExt folders) => Folders = folders;
        }

        private sealed class Workspace : IdeWorkspace
        {
            public Workspace(IdeComExt com, IdeAppExt app) => Initialize(com, app);
        }

        public ModelsTreeTests()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _Listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            _Listener.Start();
            Task.Run(Serve);
            _Uri = new ServerUri("127.0.0.1", port) { Context = "gdm", Username = "alice", Password = "secret", SuppressExceptions = true };
        }

        public void Dispose() => _Listener.Stop();

        [Fact]
        public void ACurveTheDataManagerAddsShowsUnderItsModelAndADeletedOneGoes()
        {
            using (var tree = new TreeView())
            {
                // A root node in an otherwise empty tree becomes the models node for the folders.
                var modelsNode = tree.Nodes.Add("Models", "Models");
                var app = new App(new GdmActions(_Uri));
                var workspace = new Workspace(new Com(new Folders(tree, modelsNode)), app);
                var model = new Model { Id = 7, Name = "Power" };
                workspace.AddModel(model);
                // AddModel puts the model's node under the models node, keyed by KeyInfo for model
                // 7.
                var modelNode = modelsNode.Nodes[KeyInfo.GetKey(KeyRefType.Model, 7)];
                // Curve id 21 is the Id the createCurveForURI answer returns.
                var curveKey = KeyInfo.GetKey(KeyRefType.Curve, 21);

                // The typed name "Spot" goes to createCurveForURI, whose answer carries Id 21 and
                // ModelId 7. The new node therefore appears under model 7's node with the curve
                // key.
                Assert.Equal(DialogResult.OK, Answered("Spot", () => app.Data.ShowAddCurve(model)));
                Assert.NotNull(modelNode.Nodes[curveKey]);

                // SelCurve is the curve just created. Once deleteCurve succeeds, its node is
                // removed from the model's node.
                Assert.True(app.Data.DeleteCurve(model, app.Data.SelCurve));
                Assert.Null(modelNode.Nodes[curveKey]);
            }
        }

        [Fact]
        public void AVersionRenamedAwayFromTheDefaultIsNoLongerShownAsTheDefault()
        {
            using (var tree = new TreeView())
            {
                var modelsNode = tree.Nodes.Add("Models", "Models");
                var app = new App(new GdmActions(_Uri));
                var workspace = new Workspace(new Com(new Folders(tree, modelsNode)), app);
                var version = new API.Version { Id = 31, Name = "Base", ProfileId = 5 };
                // DefaultVersion "Base" matches version 31's name, so the version starts out shown
                // as the default, and its ImageKey is recorded.
                var profile = new Profile { Id = 5, Name = "Daily", ModelId = 7, DefaultVersion = "Base", Versions = new Versions { version } };
                var model = new Model { Id = 7, Name = "Power", Profiles = new Profiles { profile } };
                workspace.AddModel(model);
                // With the flag set to true, FindNode searches every level below the models node.
                var versionNode = modelsNode.FindNode(KeyInfo.GetKey(KeyRefType.Version, 31), true);
                var shownAsDefault = versionNode.ImageKey;

                // The updateVersion answer names the version "Old", which no longer matches
                // DefaultVersion "Base". Both the text and the image must therefore change.
                Assert.Equal(DialogResult.OK, Answered("Old", () => app.Data.ShowEditVersion(model, profile, version)));
                Assert.Equal("Old", versionNode.Text);
                Assert.NotEqual(shownAsDefault, versionNode.ImageKey);
            }
        }

        // Runs the dialog call, typing the text into the input dialog it opens and pressing OK.
        private static DialogResult Answered(string text, Func<DialogResult> show)
        {
            // A WinForms timer ticks on this thread's message loop, so it can fill the input form
            // while show() is still waiting.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var input = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name == "frmInput" && f.Visible);
                if (input == null) return;
                // Stopping first keeps a later tick from typing into and clicking the same form
                // again.
                timer.Stop();
                Boxes(input).Last().Text = text;
                input.AcceptButton.PerformClick();
            };
            timer.Start();
            try { return show(); }
            finally { timer.Dispose(); }
        }

        private static IEnumerable<TextBox> Boxes(Control control) =>
            control.Controls.Cast<Control>().SelectMany(c => c is TextBox box ? new[] { box } : Boxes(c));

        /// <summary>
        /// Each call name gets a fixed answer whose ids match the tests' objects: curve 21 under
        /// model 7, and version 31 under profile 5. Any other call gets null, which becomes a
        /// fault.
        /// </summary>
        private static string Answer(string request) =>
            request.Contains("createCurveForURI") ? "<createCurveForURIResponse xmlns=\"http://www.lorvidex.com\"><return>" +
                "<Id xmlns=\"java:com.lorvidex.gdm.model\">21</Id><Name xmlns=\"java:com.lorvidex.gdm.model\">Spot</Name>" +
                "<ModelId xmlns=\"java:com.lorvidex.gdm.model\">7</ModelId></return></createCurveForURIResponse>" :
            request.Contains("updateVersion") ? "<updateVersionResponse xmlns=\"http://www.lorvidex.com\"><return>" +
                "<Id xmlns=\"java:com.lorvidex.gdm.model\">31</Id><Name xmlns=\"java:com.lorvidex.gdm.model\">Old</Name>" +
                "<ProfileId xmlns=\"java:com.lorvidex.gdm.model\">5</ProfileId></return></updateVersionResponse>" :
            request.Contains("deleteCurve") ? "<deleteCurveResponse xmlns=\"http://www.lorvidex.com\"/>" :
            request.Contains("getBuildVersion") ? "<getBuildVersionResponse xmlns=\"http://www.lorvidex.com\"><return>Version 6.1.0</return></getBuildVersionResponse>" : null;

        private void Serve()
        {
            while (_Listener.IsListening)
            {
                HttpListenerContext context;
                // GetContext throws once Dispose stops the listener, which ends the loop.
                try { context = _Listener.GetContext(); } catch { return; }
                string request;
                using (var reader = new StreamReader(context.Request.InputStream))
                    request = reader.ReadToEnd();
                var answer = Answer(request);
                // A null answer is sent as status 500 with a SOAP fault body.
                if (answer == null)
                {
                    context.Response.StatusCode = 500;
                    answer = "<soap:Fault><faultcode>soap:Server</faultcode><faultstring>refused</faultstring></soap:Fault>";
                }
                var body = Encoding.UTF8.GetBytes("<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" + answer + "</soap:Body></soap:Envelope>");
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.OutputStream.Write(body, 0, body.Length);
                // Close sends the response before the loop waits for the next request.
                context.Response.Close();
            }
        }
    }
}
