/*
 * Drives the group type screen through its private OK handler against the local Server, which
 * answers one SOAP update call. It then checks both the request the screen sent and the manager's
 * state after the reply.
 */
using System.Reflection;
using System.Windows.Forms;
using ObteTo.Gdm.API;
using Xunit;

namespace ObteTo.Gdm.Types.Tests
{
    // The group type screen the manager opens for "add group type" saves the new type on the
    // server and selects what the server returns.
    public class GroupTypeScreenTests
    {
        [Fact]
        public void ANewGroupTypeIsSavedAndSelected()
        {
            using (var server = new Server())
            {
                var manager = server.NewManager(administrator: true);
                manager.GroupTypes = new GroupTypes();
                // Answer's task takes the next request the listener receives, replies with this
                // body inside a SOAP envelope and yields the request text.
                var call = server.Answer("<updateGroupTypeResponse xmlns=\"http://www.lorvidex.com\"><return xmlns:t=\"java:com.lorvidex.types.type\">" +
                    "<t:Id>4</t:Id><t:Code>DESK</t:Code><t:Name>Desks</t:Name></return></updateGroupTypeResponse>");

                using (var form = new frmGroupType(manager, null))
                {
                    form.Show();
                    form.txtCode.Text = "DESK";
                    form.txtName.Text = " Desks ";
                    // The OK handler is private on the base screen class, so it is looked up on
                    // that type and invoked by reflection with a null sender.
                    typeof(frmCodeNameType).GetMethod("btnOK_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, System.EventArgs.Empty });
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                }

                Assert.True(call.Wait(10000));
                Assert.Contains("updateGroupType", call.Result);
                Assert.Contains(">DESK<", call.Result);
                Assert.Contains(">Desks<", call.Result);
                Assert.Equal(4, manager.SelGroupType.Id);
                Assert.NotNull(manager.GroupTypes.Find(4));
            }
        }
    }
}
