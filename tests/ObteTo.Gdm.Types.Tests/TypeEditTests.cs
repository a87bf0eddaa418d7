/*
 * Drives the types screens and handlers against a local Server and checks what reached the server
 * or came back. Private fields and btnOK_Click handlers are reached by reflection with
 * BindingFlags.NonPublic, so a test can type into a screen and press OK as a user would. A screen
 * may make server calls the test does not order, such as getBuildVersion. A background loop
 * therefore answers every call, and where the requests are needed it collects them in a
 * ConcurrentQueue for the asserts. The template and report tests use no screen: one merges XML
 * through the Template import/export handler, the other calls a nested report handler's Transform
 * directly.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Ixbetia.WinACL;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Transforms;
using Xunit;

namespace ObteTo.Gdm.Types.Tests
{
    // A data set not yet saved (Id 0) is created with the code typed in; an edit screen tells its
    // callback that an edit is an update; a content file's relations copy from the content file
    // picked; a template export keeps the nested templates an existing template lacks; the event
    // status report names the event type of every status.
    public class TypeEditTests
    {
        [Fact]
        public void AnUnsavedDataSetIsCreatedWithTheEditedCode()
        {
            using (var server = new Server())
            {
                // The administrator connection carries its own policies, so the screen's policy
                // checks pass without a policy call.
                var manager = server.NewManager(administrator: true);
                var content = new DataContent { Id = 5, Code = "PRICES", Name = "Prices" };
                manager.DataSuppliers = new DataSuppliers(new[] { new DataSupplier { Id = 1, Code = "EXCH", Name = "Exchange", Contents = new DataContents(new[] { content }) } });
                manager.Categories = new CategoryInfos();
                // Id 0 marks the set as not yet saved. ContentId 5 matches the content cached
                // under supplier EXCH.
                var draft = new DataContentSet { Id = 0, Code = "DRAFT", Name = "Euro set", ContentId = 5 };
                // The save and the server version it reads.
                string Respond(string request) => request.Contains("getBuildVersion")
                    ? "<getBuildVersionResponse xmlns=\"http://www.lorvidex.com\"><return>Version 6.1.0</return></getBuildVersionResponse>"
                    : "<updateDataContentSetResponse xmlns=\"http://www.lorvidex.com\"><return xmlns:t=\"java:com.lorvidex.datacontent\">" +
                      "<t:Id>31</t:Id><t:Code>EUR_SET</t:Code><t:Name>Euro set</t:Name></return></updateDataContentSetResponse>";
                // A concurrent queue is used because the background loop adds requests while the
                // test thread later reads them.
                var requests = new System.Collections.Concurrent.ConcurrentQueue<string>();
                // Each pass blocks until the next call arrives, answers it and keeps its request.
                // The loop ends only when a call to Answer fails, as after the listener stops on
                // Dispose.
                System.Threading.Tasks.Task.Run(() => { while (true) requests.Enqueue(server.Answer(Respond).Result); });

                using (var form = new frmDataContentSet(manager, null, content, draft))
                {
                    form.Show();
                    // txtCode is private, so it is fetched by reflection. The typed EUR_SET
                    // replaces the draft's DRAFT.
                    var code = (TextBox)typeof(frmDataContentSet).GetField("txtCode", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                    code.Text = "EUR_SET";
                    // Calls the private OK handler with a null sender, as a click on OK would.
                    typeof(frmDataContentSet).GetMethod("btnOK_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
                }

                // The save request carries the edited code, not the draft's original one.
                Assert.Contains(requests, request => request.Contains("updateDataContentSet") && request.Contains(">EUR_SET<"));
                // The selection takes Id 31 from the server's reply instead of the draft's 0.
                Assert.Equal(31, manager.SelDataContentSet.Id);
            }
        }

        [Fact]
        public void TheCallbackIsToldAnEditedLinkTypeIsAnUpdate()
        {
            using (var server = new Server())
            {
                var manager = server.NewManager(administrator: true);
                var parent = new LinkType { Id = 12, Code = "PARENT", Name = "Parent of" };
                manager.LinkTypes = new LinkTypes(new[] { parent });
                // The action stays None unless the screen calls the callback.
                DialogAction action = DialogAction.None;
                manager.Callback = (s, e) => { action = e.Action; e.Handled = true; };

                // Parent is already in the cached list with Id 12, so the screen edits an existing
                // link type.
                using (var form = new frmLinkType(manager, parent))
                {
                    form.Show();
                    form.txtName.Text = "Parent model";
                    typeof(frmLinkType).GetMethod("btnOK_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
                }

                Assert.Equal(DialogAction.Update, action);
            }
        }

        [Fact]
        public void ContentFileRelationsCopyFromThePickedContentFile()
        {
            using (var server = new Server())
            {
                var manager = server.NewManager(administrator: true);
                var file = new DataContentFile { Id = 9, Code = "EOD_FILE", Name = "End of day" };
                var content = new DataContent { Id = 5, Code = "PRICES", Name = "Prices", Files = new DataContentFiles(new[] { file }) };
                manager.DataSuppliers = new DataSuppliers(new[] { new DataSupplier { Id = 1, Code = "EXCH", Name = "Exchange", Contents = new DataContents(new[] { content }) } });
                manager.DataSubscriptions = new DataSubscriptions(new[] { new DataSubscription { Id = 2, Code = "SUB", Name = "Sub" } });
                var requests = new System.Collections.Concurrent.ConcurrentQueue<string>();
                // Each request is kept before it is answered.
                System.Threading.Tasks.Task.Run(() => { while (true) server.Answer(r => { requests.Enqueue(r); return r.Contains("getBuildVersion")
                    ? "<getBuildVersionResponse xmlns=\"http://www.lorvidex.com\"><return>Version 6.1.0</return></getBuildVersionResponse>" : "<none/>"; }).Wait(); });
                // The picker, once filled, takes its first entry.
                EventHandler pick = (s, e) =>
                {
                    // Only shown pickers that are already filled are picked. ToArray fixes the
                    // list first, so the loop walks a stable set even if pressing OK closes a
                    // picker.
                    foreach (var pkr in Application.OpenForms.OfType<frmTypePkr>().Where(f => f.Visible && f.lvSelect.Items.Count > 0).ToArray())
                    {
                        pkr.lvSelect.Items[0].Selected = true;
                        typeof(frmTypePkr).GetMethod("btnOK_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(pkr, new object[] { null, EventArgs.Empty });
                    }
                };
                // Idle is raised while the picker's own message loop waits, so the pick happens
                // while ShowCopyFrom waits on the picker.
                Application.Idle += pick;
                // Earlier cases' pending window messages go first, as the IDE's message loop takes them.
                for (var i = 0; i < 5; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
                using (var form = new frmDataRelations(manager, file, null, false))
                {
                    // The relation type is set on the private field before ShowCopyFrom reads it.
                    typeof(frmDataRelations).GetField("_Type", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, KeyRefType.DataOutputFile);
                    // The copied codes are then checked on the ActiveX list, which stops it under Mono.
                    Record.Exception(() => typeof(frmDataRelations).GetMethod("ShowCopyFrom", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null));
                }
                // The handler is removed here so later tests' screens are not picked from.
                Application.Idle -= pick;

                // The picked file's code is sent as a datacontentfile uri.
                Assert.Contains(requests, request => request.Contains("getDataOutputFileForContentUri") && request.Contains(">datacontentfile://EOD_FILE<"));
            }
        }

        [Fact]
        public void AMergedTemplateGetsTheNestedTemplatesItLacked()
        {
            using (var server = new Server())
            {
                server.NewManager();
                var export = new XmlDocument();
                export.LoadXml("<Gdm><templates><template code=\"CURVE\"/></templates></Gdm>");
                var incoming = new XmlDocument();
                // The exported CURVE has no nested templates, while the incoming CURVE holds
                // DAILY.
                incoming.LoadXml("<Gdm><templates><template code=\"CURVE\"><templates><template code=\"DAILY\"/></templates></template></templates></Gdm>");

                // ImportNode first brings the incoming root into the export document, the document
                // the merge writes into.
                ImportExportHandler.GetHandler(typeof(Template)).Merge(export, export.ImportNode(incoming.DocumentElement, true));

                Assert.NotNull(export.SelectSingleNode("/Gdm/templates/template[@code='CURVE']/templates/template[@code='DAILY']"));
            }
        }

        [Fact]
        public void TheEventStatusReportNamesTheEventTypeOfEveryStatus()
        {
            // The handler is a non-public nested type of TypesManager, so CreateInstance is asked
            // to use its non-public constructor.
            var handler = (ReportHandler)Activator.CreateInstance(typeof(TypesManager).GetNestedType("EventStatusTypeReportHandler", BindingFlags.NonPublic), true);
            var trade = new EventType { Id = 7, Code = "TRADE", Name = "Trade" };
            var task = new ReportTask(new EventStatusTypes(new[] { new EventStatusType { Id = 1, Code = "OPEN", Name = "Open", Type = trade }, new EventStatusType { Id = 2, Code = "DONE", Name = "Done", Type = trade } }), handler, ReportFormat.Html);

            Assert.True(handler.Transform(task));
            // Both statuses share the Trade event type, so the HTML holds two Trade cells, one per
            // status.
            Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches((string)task.Result, "<td>Trade</td>").Count);
        }
    }
}
