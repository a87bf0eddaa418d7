/*
 * Each test queues one server answer, fills the link type screen's boxes, presses OK by
 * reflection, then checks what the manager sent and what it now holds. The first test starts from
 * an empty list and counts the manager's link type events. The second starts from a list holding
 * the type being edited.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using Xunit;

namespace ObteTo.Gdm.Types.Tests
{
    // The link type screen creates a new type through the manager (the server returns the saved
    // type) and selects it; its name and description edits go to the server for an existing one.
    public class LinkTypeScreenTests
    {
        /// <summary>
        /// The lookup starts at the form's runtime type, unlike the group type test, which names
        /// the base screen class.
        /// </summary>
        private static void ClickOK(Form form) =>
            form.GetType().GetMethod("btnOK_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, System.EventArgs.Empty });

        [Fact]
        public void ANewLinkTypeIsCreatedOnTheServerAndSelected()
        {
            using (var server = new Server())
            {
                var manager = server.NewManager(administrator: true);
                manager.LinkTypes = new LinkTypes();
                var events = new List<ExecutionEventArgs>();
                // Collects every link type event so the test can check that the save raised
                // exactly one, a Created.
                manager.OnLinkType += (s, e) => events.Add(e);
                var call = server.Answer("<updateLinkTypeResponse xmlns=\"http://www.lorvidex.com\"><return xmlns:t=\"java:com.lorvidex.types.type\">" +
                    "<t:Id>12</t:Id><t:Code>PARENT</t:Code><t:Name>Parent of</t:Name></return></updateLinkTypeResponse>");

                using (var form = new frmLinkType(manager, null))
                {
                    // The code is padded with spaces, and the request is expected to carry
                    // >PARENT< with them trimmed.
                    form.txtCode.Text = " PARENT ";
                    form.txtName.Text = "Parent of";
                    form.txtDescription.Text = "Links a model to its parent";
                    ClickOK(form);
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                }

                Assert.True(call.Wait(10000));
                Assert.Contains("updateLinkType", call.Result);
                Assert.Contains(">PARENT<", call.Result);
                Assert.Contains(">Links a model to its parent<", call.Result);
                Assert.Equal(12, manager.SelLinkType.Id);
                Assert.NotNull(manager.LinkTypes.Find(12));
                Assert.Single(events);
                Assert.Equal(ExecutionMethod.Created, events[0].Method);
            }
        }

        [Fact]
        public void AnExistingLinkTypeKeepsItsCodeAndSendsTheEditedNameAndDescription()
        {
            using (var server = new Server())
            {
                var manager = server.NewManager(administrator: true);
                // The same instance sits in the manager's list and is handed to the screen, which
                // makes the screen edit an existing type.
                var parent = new LinkType { Id = 12, Code = "PARENT", Name = "Parent of", Description = "old" };
                manager.LinkTypes = new LinkTypes(new[] { parent });
                var call = server.Answer("<updateLinkTypeResponse xmlns=\"http://www.lorvidex.com\"><return xmlns:t=\"java:com.lorvidex.types.type\">" +
                    "<t:Id>12</t:Id><t:Code>PARENT</t:Code><t:Name>Parent model</t:Name></return></updateLinkTypeResponse>");

                using (var form = new frmLinkType(manager, parent))
                {
                    form.Show();
                    // For an existing type the code box is read-only. The text set next still
                    // changes its Text, yet the request must not carry it.
                    Assert.True(form.txtCode.ReadOnly);
                    form.txtCode.Text = "OTHER";
                    form.txtName.Text = " Parent model ";
                    form.txtDescription.Text = "The model above";
                    ClickOK(form);
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                }

                Assert.True(call.Wait(10000));
                Assert.Contains(">PARENT<", call.Result);
                Assert.DoesNotContain(">OTHER<", call.Result);
                Assert.Contains(">Parent model<", call.Result);
                Assert.Contains(">The model above<", call.Result);
                // The cached entry now holds the name from the server's reply.
                Assert.Equal("Parent model", manager.LinkTypes.Find(12).Name);
                Assert.Equal(12, manager.SelLinkType.Id);
            }
        }
    }
}
