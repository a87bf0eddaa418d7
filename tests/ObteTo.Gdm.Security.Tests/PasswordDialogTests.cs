using System;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using ObteTo.Gdm.API;
using Xunit;

namespace ObteTo.Gdm.Security.Tests
{
    // The password dialog accepts a new password only when both entries match, and hands it back
    // with the change-at-next-logon choice for the caller to save.
    public class PasswordDialogTests
    {
        [Fact]
        public void ANewPasswordIsHandedBackWithTheChangeAtNextLogonChoice()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            var port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            var manager = new SecurityManager(new GdmBaseActions(new ServerUri("127.0.0.1", port)));
            var info = new PasswordInfo(new User { Username = "jsmith", FirstName = "John", LastName = "Smith" });
            var ok = typeof(frmPassword).GetMethod("btnOK_Click", BindingFlags.Instance | BindingFlags.NonPublic);
            using (var form = new frmPassword(manager, info, PasswordDialogKind.NewPassword))
            {
                form.txtNewPwd.Text = "Quartz9!x";
                form.txtRetypePwd.Text = "Quartz9!x";
                form.chkChangePwd.Checked = true;
                ok.Invoke(form, new object[] { form, EventArgs.Empty });
                Assert.Equal(System.Windows.Forms.DialogResult.OK, form.DialogResult);
            }
            // PasswordInfo is a value: the dialog hands back its own copy.
            var chosen = manager.SelPassword;
            Assert.Equal("jsmith", chosen.LoginId);
            Assert.Equal("Quartz9!x", chosen.NewPassword);
            Assert.True(chosen.Options.HasFlag(LoginOption.ChangePasswordAtNextLogon));
        }
    }
}
