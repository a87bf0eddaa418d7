/*
 * Runs the data manager's group, model and curve actions against an in-process HttpListener on a
 * free loopback port. The listener records each request body and answers with a SOAP envelope
 * chosen by the test's current answer function. The constructor starts the listener and its
 * serving loop before it builds the manager. Each test then sets _Answer, calls the manager, and
 * checks the manager's results, its OnGroup events and the recorded calls. Calls that open an
 * input dialog are driven by a WinForms timer, which fills the form and accepts it while the call
 * is still waiting.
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
using ObteTo.Gdm.Data;
using Xunit;

namespace ObteTo.Gdm.Extensibility.Tests
{
    // The data manager's group and model actions against a stand-in server that answers by the
    // SOAP call's name (a fault when the answer is null).
    public class DataManagerTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own listener, port and
        /// call log.
        /// </summary>
        private readonly HttpListener _Listener = new HttpListener();
        /// <summary>
        /// Holds each request body in arrival order. Serve adds to it from its pool thread under a
        /// lock, and tests search it for call names and argument text.
        /// </summary>
        private readonly List<string> _Calls = new List<string>();
        /// <summary>
        /// Serve reads this for every request, and a null answer is sent as an HTTP 500 SOAP fault.
        /// With this default, every call fails until a test assigns its own function. A test may
        /// reassign it partway through to change how later calls are answered.
        /// </summary>
        private Func<string, string> _Answer = request => null;
        private readonly DataManager _Manager;

        public DataManagerTests()
        {
            // Binding to port 0 lets the OS pick a free loopback port. The probe is stopped at
            // once so the HTTP listener can take the same port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _Listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            _Listener.Start();
            // Serve blocks in GetContext on a pool thread, so requests are answered while the test
            // thread waits on the manager's calls.
            Task.Run(Serve);
            // The tests read a refused call through a false result (see the MoveGroup and
            // DeleteModel checks), not through a thrown exception.
            _Manager = new DataManager(new ServerUri("127.0.0.1", port) { Context = "gdm", Username = "alice", Password = "secret", SuppressExceptions = true });
        }

        /// <summary>
        /// Stopping the listener makes a pending GetContext throw, and Serve catches that and
        /// returns, so the loop ends with the test.
        /// </summary>
        public void Dispose() => _Listener.Stop();

        [Fact]
        public void AGroupIsFoundInWhicheverTreeHoldsIt()
        {
            // Requests are answered by call name. A getRootGroups request whose body holds
            // ">Global<" gets group 5 "DESK", any other root read gets group 1 "MINE", and shared
            // reads get group 8 "TEAM". Every other request gets the version answer.
            _Answer = request =>
                request.Contains("getSharedGroups") ? Groups("getSharedGroupsResponse", (8, "TEAM", "Team")) :
                request.Contains("getRootGroups") && request.Contains(">Global<") ? Groups("getRootGroupsResponse", (5, "DESK", "Desks")) :
                request.Contains("getRootGroups") ? Groups("getRootGroupsResponse", (1, "MINE", "Mine")) : Version();

            // Group 8 exists only in the shared tree, 5 only in the global one and 1 only in the
            // private one. The kind checks show that each group is found in its own tree.
            var team = _Manager.GetGroup(8);
            Assert.Equal("TEAM", team.Code);
            Assert.Equal(GroupKind.Shared, _Manager.GetGroupKind(team));
            Assert.Equal(GroupKind.Global, _Manager.GetGroupKind(_Manager.GetGroup(5)));
            Assert.Equal(GroupKind.Private, _Manager.GetGroupKind(_Manager.GetGroup(1)));
            Assert.Equal("Desks", _Manager.GetGroupFullPath(GroupKind.Global, _Manager.GetGroup(5)));
            // Id 99 is in no tree, so the lookup gives null and the kind gives None.
            Assert.Null(_Manager.GetGroup(99));
            Assert.Equal(GroupKind.None, _Manager.GetGroupKind(new Group { Id = 99 }));
        }

        [Fact]
        public void AGroupMovedToTheTopOfTheGlobalTreeIsToldAndTheTreesReadAgain()
        {
            // Collects OnGroup events so the test can count how often a move was announced.
            var moved = new List<ExecutionEventArgs>();
            _Manager.OnGroup += (s, e) => moved.Add(e);
            // Any body containing "Move" or "move" gets an empty move response, and root-tree
            // reads get group 5.
            _Answer = request =>
                request.Contains("getRootGroups") ? Groups("getRootGroupsResponse", (5, "DESK", "Desks")) :
                request.Contains("Move") || request.Contains("move") ? "<moveRootGroupResponse xmlns=\"http://www.lorvidex.com\"/>" : Version();
            // Kept so that NotSame can show the global tree was replaced by a fresh read after the
            // move.
            var before = _Manager.GlobalGroups;

            // A null parent with GroupKind.Global moves group 1 to the top of the global tree. The
            // recorded call must then carry ">Global<" in its body.
            Assert.True(_Manager.MoveGroup(new Group { Id = 1 }, null, GroupKind.Global));
            Assert.Contains(_Calls, c => (c.Contains("Move") || c.Contains("move")) && c.Contains(">Global<"));
            Assert.Equal(ExecutionMethod.Updated, Assert.Single(moved).Method);
            Assert.NotSame(before, _Manager.GlobalGroups);

            // A move the server refuses is not told.
            _Answer = request => request.Contains("getRootGroups") ? Groups("getRootGroupsResponse") : null;
            // Now every call except root-tree reads is faulted, so the move returns false and
            // moved still holds only the first event.
            Assert.False(_Manager.MoveGroup(new Group { Id = 1 }, new Group { Id = 5 }, GroupKind.Global));
            Assert.Single(moved);
        }

        [Fact]
        public void ADeletedModelLeavesTheWorkspaceListOnlyWhenTheServerDeletedIt()
        {
            var kept = new Model { Id = 3, Name = "Kept" };
            var gone = new Model { Id = 4, Name = "Gone" };
            // Two models share one workspace list, so each check can tell whether only the named
            // model left it.
            var models = new Models { kept, gone };

            _Answer = request => null;
            // With every request faulted, the delete returns false and the list keeps both models.
            Assert.False(_Manager.DeleteModel(models, kept));
            Assert.Equal(2, models.Count);

            // After a deleteModel answer, only "gone" is removed, and "kept" stays as the single
            // entry, the same instance.
            _Answer = request => request.Contains("deleteModel") ? "<deleteModelResponse xmlns=\"http://www.lorvidex.com\"/>" : Version();
            Assert.True(_Manager.DeleteModel(models, gone));
            Assert.Same(kept, Assert.Single(models));
        }

        [Fact]
        public void AMovedCurveIsCopiedUnderTheGivenNameThenDeletedACopiedOneIsKept()
        {
            // copyCurve and deleteCurve get empty responses. The name typed into the input dialog
            // is then found in the recorded copy body.
            _Answer = request =>
                request.Contains("copyCurve") ? "<copyCurveResponse xmlns=\"http://www.lorvidex.com\"/>" :
                request.Contains("deleteCurve") ? "<deleteCurveResponse xmlns=\"http://www.lorvidex.com\"/>" : Version();
            var curve = new Curve { Id = 21, Name = "Spot" };
            var target = new Model { Id = 30, Name = "Target" };

            // A copy sends copyCurve with the typed name and no deleteCurve, which is why the
            // first deleteCurve in _Calls can only come from the move below.
            Assert.Equal(DialogResult.OK, Answered("Spot copy", () => _Manager.ShowCopyCurve(null, curve, target)));
            Assert.Contains(_Calls, c => c.Contains("copyCurve") && c.Contains("Spot copy"));
            Assert.DoesNotContain(_Calls, c => c.Contains("deleteCurve"));

            Assert.Equal(DialogResult.OK, Answered("Spot moved", () => _Manager.ShowMoveCurve(null, curve, target)));
            // Index positions in _Calls give the call order. A copy at index 2 with its delete at
            // 3 passes; a delete before the copy, or no delete at all (-1), fails.
            var copy = _Calls.FindIndex(c => c.Contains("copyCurve") && c.Contains("Spot moved"));
            var delete = _Calls.FindIndex(c => c.Contains("deleteCurve"));
            Assert.True(copy >= 0 && delete > copy);
        }

        [Fact]
        public void APickedGroupBringsItsTreeAndHowModelsGoIn()
        {
            // The same three trees as in the lookup test, so "Team" in the picker is group 8 from
            // the shared tree.
            _Answer = request =>
                request.Contains("getSharedGroups") ? Groups("getSharedGroupsResponse", (8, "TEAM", "Team")) :
                request.Contains("getRootGroups") && request.Contains(">Global<") ? Groups("getRootGroupsResponse", (5, "DESK", "Desks")) :
                request.Contains("getRootGroups") ? Groups("getRootGroupsResponse", (1, "MINE", "Mine")) : Version();

            // The fill picks the "Team" entry in the first combo and index 1 in the second. The
            // asserts show that index 1 stands for Constituents.
            var result = Answered(input =>
            {
                var combos = Combos(input).ToList();
                // FindStringExact returns -1 when no item matches, which would leave the combo
                // with no selection.
                combos[0].SelectedIndex = combos[0].FindStringExact("Team");
                combos[1].SelectedIndex = 1;
            }, () => _Manager.ShowSelectGroup(GroupKind.All, SelectOption.AllowAdd));

            Assert.Equal(DialogResult.OK, result);
            Assert.Equal("TEAM", _Manager.SelGroup.Code);
            Assert.Equal(GroupKind.Shared, _Manager.SelGroupKind);
            Assert.Equal(GroupModelKind.Constituents, _Manager.SelGroupModelKind);

            // Without AllowAdd there is no choice of how models go in.
            Assert.Equal(DialogResult.OK, Answered(input => { }, () => _Manager.ShowSelectGroup(GroupKind.Global)));
            // The fill does nothing, so the dialog's default pick is accepted. Without AllowAdd,
            // the model kind stays None.
            Assert.Equal(GroupKind.Global, _Manager.SelGroupKind);
            Assert.Equal(GroupModelKind.None, _Manager.SelGroupModelKind);
        }

        [Fact]
        public void ANewGroupOfModelsIsMadeInThePickedTreeAndTold()
        {
            var made = new List<ExecutionEventArgs>();
            _Manager.OnGroup += (s, e) => made.Add(e);
            // createRootGroup returns the new group 12. The private root read holds it, while the
            // global and shared reads return empty trees, so 12 can be found only in the private
            // tree.
            _Answer = request =>
                request.Contains("createRootGroup") ? Groups("createRootGroupResponse", (12, "DESKA", "Desk A")) :
                request.Contains("getRootGroups") && !request.Contains(">Global<") ? Groups("getRootGroupsResponse", (12, "DESKA", "Desk A")) :
                request.Contains("getRootGroups") ? Groups("getRootGroupsResponse") :
                request.Contains("getSharedGroups") ? Groups("getSharedGroupsResponse") : Version();

            // The ids 31 and 32 are passed in, and the single create call must hold the typed name
            // and both ids as element text.
            Assert.Equal(DialogResult.OK, Answered("Desk A", () => _Manager.ShowAddGroup(new[] { 31, 32 })));

            var create = _Calls.Single(c => c.Contains("createRootGroup"));
            Assert.Contains("Desk A", create);
            Assert.Contains(">31<", create);
            Assert.Contains(">32<", create);
            // After creation the manager selects the new group as private and raises OnGroup once,
            // with Created.
            Assert.Equal(12, _Manager.SelGroup.Id);
            Assert.Equal(GroupKind.Private, _Manager.SelGroupKind);
            Assert.Equal(ExecutionMethod.Created, Assert.Single(made).Method);
        }

        /// <summary>
        /// Collects combo boxes depth first in Controls order and does not look inside a ComboBox.
        /// That order decides which box is combos[0].
        /// </summary>
        private static IEnumerable<ComboBox> Combos(Control control) =>
            control.Controls.Cast<Control>().SelectMany(c => c is ComboBox box ? new[] { box } : Combos(c));

        // Runs the dialog call, typing the text into the input dialog it opens and pressing OK.
        private static DialogResult Answered(string text, Func<DialogResult> show) => Answered(input => Boxes(input).Last().Text = text, show);

        // Runs the dialog call, filling the input dialog it opens and pressing OK.
        private static DialogResult Answered(Action<Form> fill, Func<DialogResult> show)
        {
            // A WinForms timer ticks on this thread's message loop, so the tick can fill the input
            // form while show() is still waiting for it.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // The form is matched by type name and visibility, taking the last open one, so a
                // form not yet shown is skipped until a later tick.
                var input = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name == "frmInput" && f.Visible);
                if (input == null) return;
                // Stopping before filling keeps a later tick from filling and clicking the same
                // form again while it closes.
                timer.Stop();
                fill(input);
                input.AcceptButton.PerformClick();
            };
            timer.Start();
            // Disposing in finally stops the timer even when the call throws or never opens a
            // dialog.
            try { return show(); }
            finally { timer.Dispose(); }
        }

        /// <summary>
        /// Collects text boxes depth first. The caller types into Last(), the final one in control
        /// order.
        /// </summary>
        private static IEnumerable<TextBox> Boxes(Control control) =>
            control.Controls.Cast<Control>().SelectMany(c => c is TextBox box ? new[] { box } : Boxes(c));

        /// <summary>
        /// The answer for any call a test does not name, such as the build-version query.
        /// </summary>
        private static string Version() => "<getBuildVersionResponse xmlns=\"http://www.lorvidex.com\"><return>Version 6.1.0</return></getBuildVersionResponse>";

        /// <summary>
        /// Wraps one return element per tuple, each with Id, Code and Name. For example,
        /// ("getRootGroupsResponse", (5, "DESK", "Desks")) gives one return with Id 5, and a call
        /// with no tuples gives an empty response, read as an empty tree.
        /// </summary>
        private static string Groups(string response, params (int id, string code, string name)[] groups)
        {
            var text = new StringBuilder("<" + response + " xmlns=\"http://www.lorvidex.com\">");
            foreach (var (id, code, name) in groups)
                text.Append("<return><Id xmlns=\"java:com.lorvidex.gdm.group\">" + id + "</Id><Code xmlns=\"java:com.lorvidex.gdm.group\">" + code +
                    "</Code><Name xmlns=\"java:com.lorvidex.gdm.group\">" + name + "</Name></return>");
            return text.Append("</" + response + ">").ToString();
        }

        private void Serve()
        {
            while (_Listener.IsListening)
            {
                HttpListenerContext context;
                // GetContext throws once the listener is stopped, which ends the loop.
                try { context = _Listener.GetContext(); } catch { return; }
                string request;
                using (var reader = new StreamReader(context.Request.InputStream))
                    request = reader.ReadToEnd();
                // The request is recorded before it is answered, so faulted calls also appear in
                // the log.
                lock (_Calls) _Calls.Add(request);
                var answer = _Answer(request);
                // A null answer becomes status 500 with a SOAP fault body, the SOAP 1.1 form of a
                // server error.
                if (answer == null)
                {
                    context.Response.StatusCode = 500;
                    answer = "<soap:Fault><faultcode>soap:Server</faultcode><faultstring>refused</faultstring></soap:Fault>";
                }
                // Every answer, fault or not, is wrapped in the same SOAP 1.1 envelope and body.
                var body = Encoding.UTF8.GetBytes("<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" + answer + "</soap:Body></soap:Envelope>");
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.OutputStream.Write(body, 0, body.Length);
                // Close sends the response and ends this request before the loop waits for the
                // next one.
                context.Response.Close();
            }
        }
    }
}
