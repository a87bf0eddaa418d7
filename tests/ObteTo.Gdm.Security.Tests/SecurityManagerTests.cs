using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using Xunit;

namespace ObteTo.Gdm.Security.Tests
{
    // The security manager's operations go to the server first and change its cached lists and
    // tell its listeners only when the server has confirmed them.
    public class SecurityManagerTests
    {
        /// <summary>
        /// Port 0 makes the system pick a free port, which is read and then released for the
        /// HttpListener. Another process could take it in between.
        /// </summary>
        private static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            var port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        // Answers one SOAP call with the given body and hands back the request text.
        private static Task<string> Serve(HttpListener listener, string responseBody)
        {
            // GetContext blocks until the manager's call arrives, so it runs on another task while
            // the test makes the call.
            return Task.Run(() =>
            {
                // Only one request is answered, so a test can make just one server call per Serve.
                var context = listener.GetContext();
                string request;
                using (var reader = new StreamReader(context.Request.InputStream))
                    request = reader.ReadToEnd();
                // The reply body is wrapped in a SOAP 1.1 envelope, as the client expects.
                var body = Encoding.UTF8.GetBytes(
                    "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" + responseBody + "</soap:Body></soap:Envelope>");
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.OutputStream.Write(body, 0, body.Length);
                // Close sends the response and ends the exchange, which lets the client's call
                // return.
                context.Response.Close();
                return request;
            });
        }

        /// <summary>
        /// Builds a workgroup with the given policy groups and an empty description, in company
        /// ACME.
        /// </summary>
        private static Workgroup NewWorkgroup(int id, string name, params PolicyGroup[] groups) =>
            new Workgroup(name, new PolicyGroups(groups), "") { Id = id, CompanyCode = "ACME" };

        [Fact]
        public void DeletingAWorkgroupRemovesItOnceTheServerConfirms()
        {
            var port = FreePort();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            try
            {
                var server = Serve(listener, "<deleteWorkgroupResponse xmlns=\"http://services.example\"/>");
                var manager = new SecurityManager(new GdmBaseActions(new ServerUri("127.0.0.1", port) { Context = "gdm", Username = "alice", Password = "secret" }));
                var traders = NewWorkgroup(7, "Traders");
                var risk = NewWorkgroup(8, "Risk");
                manager.Workgroups = new Workgroups(new[] { traders, risk });
                var events = new List<ExecutionEventArgs>();
                manager.OnWorkgroup += (s, e) => events.Add(e);

                // The call returns after the server replies, so the cache and events can be
                // checked straight after it.
                Assert.True(manager.DeleteWorkgroup(traders));

                // The task gets up to ten seconds to finish. A false result means no request
                // arrived.
                Assert.True(server.Wait(10000));
                Assert.Contains("deleteWorkgroup", server.Result);
                Assert.Contains(">7<", server.Result);
                Assert.Null(manager.Workgroups.Find(7));
                Assert.NotNull(manager.Workgroups.Find(8));
                // Exactly one Deleted event is raised, carrying the removed workgroup object
                // itself.
                Assert.Single(events);
                Assert.Equal(ExecutionMethod.Deleted, events[0].Method);
                Assert.Same(traders, events[0].Item);
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void AWorkgroupsDefaultPolicyGroupIsFoundByNameMappingOrUriElseMadeNew()
        {
            // Nothing listens on this port. GetDefaultPolicyGroup works from the cached lists
            // only.
            var manager = new SecurityManager(new GdmBaseActions(new ServerUri("127.0.0.1", FreePort())));
            var traders = new PolicyGroup { Id = 1, Name = "Traders", CompanyCode = "ACME" };
            var readers = new PolicyGroup { Id = 2, Name = "Readers", CompanyCode = "ACME" };
            var risk = new PolicyGroup { Id = 3, Name = "Risk", CompanyCode = "ACME" };
            manager.PolicyGroups = new PolicyGroups(new[] { traders, readers, risk });
            // This workgroup maps risk, so risk counts as used by another workgroup.
            var mappedToRisk = NewWorkgroup(10, "Other", risk);
            manager.Workgroups = new Workgroups(new[] { mappedToRisk });

            // The mapped group named like the workgroup wins over the first mapped one.
            Assert.Same(traders, manager.GetDefaultPolicyGroup(NewWorkgroup(11, "Traders", readers, traders)));
            // No mapped group is named Desk, so the first mapped one, readers, is taken.
            Assert.Same(readers, manager.GetDefaultPolicyGroup(NewWorkgroup(12, "Desk", readers, traders)));
            // Unmapped: the group with the workgroup's uri is reused unless another workgroup maps it.
            var unmappedRisk = NewWorkgroup(13, "Risk");
            // Reuse is found through the workgroup's uri with the policygroup prefix, which equals
            // risk's uri.
            Assert.Equal(unmappedRisk.Uri.ReplacePrefix("policygroup"), risk.Uri);
            // Risk is mapped by workgroup 10, so a different group is returned.
            Assert.NotSame(risk, manager.GetDefaultPolicyGroup(unmappedRisk));
            manager.Workgroups = new Workgroups();
            // With no workgroups cached, risk is free and is reused.
            Assert.Same(risk, manager.GetDefaultPolicyGroup(unmappedRisk));
            // Nothing to reuse: a new, unsaved group copying the workgroup's name, company and description.
            var fresh = manager.GetDefaultPolicyGroup(new Workgroup("Ops", "Operations desk") { CompanyCode = "ACME" });
            Assert.Equal(0, fresh.Id);
            Assert.Equal("Ops", fresh.Name);
            Assert.Equal("ACME", fresh.CompanyCode);
            Assert.Equal("Operations desk", fresh.Description);
        }

        [Fact]
        public void AWorkgroupIsMappedOnlyWithBothUsersAndPolicyGroups()
        {
            var user = new User { Id = 5, Username = "bob" };
            var group = new PolicyGroup { Id = 3, Name = "Risk" };
            // IsMapped needs both users and policy groups in the workgroup.
            var both = new Workgroup("Risk", new PolicyGroups(new[] { group }), new Users(new[] { user }), "") { Id = 1 };
            var usersOnly = new Workgroup("Desk", new Users(new[] { user }), "") { Id = 2 };
            var groupsOnly = new Workgroup("Desk2", new PolicyGroups(new[] { group }), "") { Id = 3 };

            Assert.True(both.IsMapped());
            Assert.False(usersOnly.IsMapped());
            Assert.False(groupsOnly.IsMapped());
            // A user or group is mapped only if some workgroup holding it is itself mapped.
            Assert.True(new Workgroups(new[] { usersOnly, both }).IsMapped(user));
            Assert.False(new Workgroups(new[] { usersOnly }).IsMapped(user));
            Assert.True(new Workgroups(new[] { groupsOnly, both }).IsMapped(group));
            Assert.False(new Workgroups(new[] { groupsOnly }).IsMapped(group));
        }
        [Fact]
        public void ThePolicyGroupScreenSavesANewGroupWithItsPolicies()
        {
            var port = FreePort();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            try
            {
                // The reply carries id 9, which the manager takes as the saved group's id.
                var server = Serve(listener, "<updatePolicyGroupResponse xmlns=\"http://services.example\"><return xmlns:s=\"java:com.lorvidex.security\">" +
                    "<s:Id>9</s:Id><s:Name>Traders</s:Name><s:Description>Front office</s:Description></return></updatePolicyGroupResponse>");
                var manager = new SecurityManager(new GdmBaseActions(new ServerUri("127.0.0.1", port) { Context = "gdm", Username = "alice", Password = "secret" }));
                manager.PolicyGroups = new PolicyGroups();
                var events = new List<ExecutionEventArgs>();
                manager.OnPolicyGroup += (s, e) => events.Add(e);
                // A null group opens the screen for a new group.
                using (var form = new frmPolicyGrp(manager, (PolicyGroup)null, null))
                {
                    // The name is trimmed before sending, so the request holds ">Traders<".
                    form.txtName.Text = " Traders ";
                    form.txtDescription.Text = "Front office";
                    form.lstPolicies.Items.Add(new Policy("model://trades/*", Permission.Read));
                    // btnOK_Click is private, so it is reached by reflection.
                    typeof(frmPolicyGrp).GetMethod("btnOK_Click", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(form, new object[] { form.btnOK, System.EventArgs.Empty });
                    Assert.Equal(System.Windows.Forms.DialogResult.OK, form.DialogResult);
                }

                Assert.True(server.Wait(10000));
                Assert.Contains("updatePolicyGroup", server.Result);
                Assert.Contains(">Traders<", server.Result);
                Assert.Contains("model://trades/*", server.Result);
                // The selected group is the server's copy with id 9, not the local one with id 0.
                Assert.Equal(9, manager.SelPolicyGroup.Id);
                Assert.NotNull(manager.PolicyGroups.Find(9));
                Assert.Single(events);
                // The group was new, so the event is Created rather than Updated.
                Assert.Equal(ExecutionMethod.Created, events[0].Method);
            }
            finally
            {
                listener.Stop();
            }
        }
        [Fact]
        public void TheNewCompanyScreenCreatesTheCompanyWithItsAdministratorsWorkgroup()
        {
            var port = FreePort();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            try
            {
                var server = Serve(listener, "<createCompanyAdminResponse xmlns=\"http://services.example\"><return xmlns:s=\"java:com.lorvidex.security\">" +
                    "<s:Code>ACME</s:Code><s:Name>Acme Ltd</s:Name><s:City>Leeds</s:City></return></createCompanyAdminResponse>");
                var manager = new SecurityManager(new GdmBaseActions(new ServerUri("127.0.0.1", port) { Context = "gdm", Username = "alice", Password = "secret" }));
                manager.Companies = new CompanyInfos();
                using (var form = new frmCompanyWiz(manager))
                {
                    form.txtCode.Text = "ACME";
                    // The company name is trimmed, giving ">Acme Ltd<" in the request.
                    form.txtName.Text = " Acme Ltd ";
                    form.txtCity.Text = "Leeds";
                    form.txtWorkgroup.Text = "Admins";
                    typeof(frmCompanyWiz).GetMethod("btnOK_Click", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(form, new object[] { form.btnOK, System.EventArgs.Empty });
                    Assert.Equal(System.Windows.Forms.DialogResult.OK, form.DialogResult);
                }

                Assert.True(server.Wait(10000));
                Assert.Contains("createCompanyAdmin", server.Result);
                Assert.Contains(">Acme Ltd<", server.Result);
                // The administrators workgroup name goes in the same createCompanyAdmin request.
                Assert.Contains(">Admins<", server.Result);
                Assert.Equal("ACME", manager.SelCompany.Code);
                Assert.NotNull(manager.Companies.Find("ACME", FindByMethod.Code));
                // The manager's DialogResult is set as well as the form's.
                Assert.Equal(System.Windows.Forms.DialogResult.OK, manager.DialogResult);
            }
            finally
            {
                listener.Stop();
            }
        }
        [Fact]
        public void AChangedPasswordIsKeptOnlyOnceTheServerAcceptsIt()
        {
            var port = FreePort();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            try
            {
                var server = Serve(listener, "<changeUserPasswordResponse xmlns=\"http://services.example\"><return>true</return></changeUserPasswordResponse>");
                var manager = new SecurityManager(new GdmBaseActions(new ServerUri("127.0.0.1", port) { Context = "gdm", Username = "alice", Password = "secret" }));

                // PasswordInfo takes the old password first, then the new one, and both are sent.
                Assert.True(manager.ChangeUserPassword(new PasswordInfo("secret", "Quartz9!x")));

                Assert.True(server.Wait(10000));
                Assert.Contains("changeUserPassword", server.Result);
                Assert.Contains(">secret<", server.Result);
                Assert.Contains(">Quartz9!x<", server.Result);
                // Once the server returns true, the connection's stored password is the new one.
                Assert.Equal("Quartz9!x", manager.ServerUri.Password);
            }
            finally
            {
                listener.Stop();
            }
        }
        [Fact]
        public void AMappedUserIsAddedToAndTakenFromTheCachedWorkgroupsOnlyWhereNeeded()
        {
            var manager = new SecurityManager(new GdmBaseActions(new ServerUri("127.0.0.1", FreePort())));
            var bob = new User { Id = 5, Username = "bob" };
            var traders = NewWorkgroup(7, "Traders");
            var risk = new Workgroup("Risk", new Users(new[] { bob }), "") { Id = 8 };
            var ops = new Workgroup("Ops", new Users(new[] { bob }), "") { Id = 9 };

            // Nothing cached yet: no local change and no server load.
            Assert.False(manager.SyncUserMappings(new[] { 7 }, new int[0], bob));

            // The first argument lists workgroup ids to map the user into, and the second the ids
            // to unmap.
            manager.Workgroups = new Workgroups(new[] { traders, risk, ops });
            // Id 99 is in no cached workgroup and is skipped; ops already holds bob.
            Assert.True(manager.SyncUserMappings(new[] { 7, 9, 99 }, new[] { 8 }, bob));
            // bob is added to traders, removed from risk, and not added again to ops, which stays
            // at one user.
            Assert.True(traders.Users.Contains(5));
            Assert.False(risk.Users.Contains(5));
            Assert.Equal(1, ops.Users.Count);
            // Unmapping from a workgroup the user is not in changes nothing.
            Assert.False(manager.SyncUserMappings(new int[0], new[] { 8 }, bob));
        }
    }
}
