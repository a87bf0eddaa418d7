/*
 * Each test starts a local Server, builds an IntelligenceManager on it and queues the server's
 * answers before the manager call they serve, because that call waits for a reply. It then checks
 * the request text the answer task returns, the manager's cached package list and the
 * OnRulePackage events. FirstAnswer is used for a manager's first call, which is preceded by a
 * version query; later calls are served by Answer or Sequence.
 */
using System.Collections.Generic;
using System.Linq;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Intelligence.API;
using ObteTo.Gdm.Transforms;
using Xunit;

namespace ObteTo.Gdm.Intelligence.Tests
{
    // The manager keeps the server's rule package list: fetched once and sorted, dropped on
    // reset, pruned by id after a delete, and kept in step with saved packages.
    public class RulePackageTests
    {
        /// <summary>
        /// Lets a test build the manager through its constructor that takes an IDE application,
        /// with the actions object set by Initialize and no running IDE.
        /// </summary>
        private sealed class App : IdeAppExt
        {
            public App(GdmActions api) : base(IdeAppOption.None) => Initialize(api);
        }

        // Disposing a manager made from an actions object leaves the rule package format and
        // handler that the IDE's manager registered; disposing that manager removes them.
        [Fact]
        public void DisposeRemovesOnlyTheHandlersItsManagerRegistered()
        {
            using (var server = new Server())
            {
                var registered = new IntelligenceManager(new App(new GdmActions(server.Uri)));
                // A second manager made from an actions object is created and disposed at once;
                // the two checks after it show its Dispose left the handlers in place.
                server.NewManager().Dispose();
                Assert.True(ImportExportHandler.HasHandler(typeof(RulePackage)));
                Assert.True(ImportExportFormatHandler.HasHandler(TransformFormat.GDMXGD27));

                // Disposing the manager built from the application drops the RulePackage handler;
                // the format handler is not checked again.
                registered.Dispose();
                Assert.False(ImportExportHandler.HasHandler(typeof(RulePackage)));
            }
        }

        [Fact]
        public void PackagesAreFetchedOnceSortedAndRefetchedAfterReset()
        {
            using (var server = new Server())
            {
                var manager = server.NewManager();
                var events = new List<ExecutionMethod>();
                manager.OnRulePackage += (s, e) => events.Add(e.Method);

                // The server lists Beta (id 2) before Alpha (id 1); the manager's list comes out
                // as Alpha, Beta.
                var call = server.FirstAnswer(Server.Infos(Server.Info(2, "Beta"), Server.Info(1, "Alpha")));
                var packages = manager.RulePackages;
                Assert.Contains("getAllRulePackageInfos", call.Result);
                Assert.Equal(new[] { "Alpha", "Beta" }, packages.Select(p => p.Name));
                // A second read returns the same list object, and no answer is queued for it, so
                // the list is not fetched again.
                Assert.Same(packages, manager.RulePackages);

                manager.ResetRulePackages();
                // Plain Answer: the version was already asked on the first fetch, so the refetch
                // is the only call.
                call = server.Answer(Server.Infos(Server.Info(3, "Gamma")));
                Assert.Equal(new[] { "Gamma" }, manager.RulePackages.Select(p => p.Name));
                // One Cataloged per fetch, with Reset between them.
                Assert.Equal(new List<ExecutionMethod> { ExecutionMethod.Cataloged, ExecutionMethod.Reset, ExecutionMethod.Cataloged }, events);
            }
        }

        [Fact]
        public void DeleteDropsTheCachedPackagesOfTheIdsGiven()
        {
            using (var server = new Server())
            {
                var manager = server.NewManager();
                server.FirstAnswer(Server.Infos(Server.Info(1, "Alpha"), Server.Info(2, "Beta"), Server.Info(3, "Gamma")));
                Assert.Equal(3, manager.RulePackages.Count);
                var deleted = new List<string>();
                manager.OnRulePackage += (s, e) => deleted.Add(((RulePackageInfo)e.Item).Name);

                var call = server.Answer(Server.Response("deleteRulePackages", ""));
                // Ids 1, 3 and 9 are passed, but 9 has no cached entry; only Alpha and Gamma leave
                // the list, each raising one event.
                Assert.True(manager.DeleteRulePackages(new[] { "rule://Alpha", "rule://Gamma", "rule://Missing" }, new[] { 1, 3, 9 }));
                Assert.Contains("rule://Gamma", call.Result);
                Assert.Equal(new[] { "Beta" }, manager.RulePackages.Select(p => p.Name));
                Assert.Equal(new[] { "Alpha", "Gamma" }, deleted);
            }
        }

        // A saved package in the Development state keeps the deploy state the list held; any
        // other state is copied over.
        [Fact]
        public void SyncKeepsTheCachedStateForDevelopmentPackages()
        {
            using (var server = new Server())
            {
                var manager = server.NewManager();
                // The deploy state is sent as its number, so the cached entry starts in
                // Production.
                server.FirstAnswer(Server.Infos(Server.Info(1, "Alpha", (int)DeployState.Production)));
                var cached = manager.RulePackages.Find("Alpha");

                // Id 1 matches the cached entry: the description is copied, but a Development
                // state leaves the cached state as it was.
                manager.SyncRulePackage(new RulePackage("Alpha") { Id = 1, Description = "new", VersionState = DeployState.Development });
                Assert.Equal("new", cached.Description);
                Assert.Equal(DeployState.Production, cached.VersionState);

                // Test is not Development, so the cached entry takes it.
                manager.SyncRulePackage(new RulePackage("Alpha") { Id = 1, VersionState = DeployState.Test });
                Assert.Equal(DeployState.Test, cached.VersionState);
            }
        }

        // The rule picker lists the package's rules; OK hands the chosen one to the manager.
        [Fact]
        public void SelectRuleKeepsThePickedRule()
        {
            using (var server = new Server())
            {
                var manager = server.NewManager();
                // The package is built locally and the picker makes no server call, so no answer
                // is queued.
                var package = new RulePackage("Alpha") { Rules = new Rules(new[] { new Rule("Low"), new Rule("High") }) };
                using (var form = new frmSelectRule(manager, package))
                {
                    form.Show();
                    var list = form.Controls.OfType<System.Windows.Forms.ListView>().Single();
                    Assert.Equal(new[] { "Low", "High" }, list.Items.Cast<System.Windows.Forms.ListViewItem>().Select(i => i.Text));
                    // Selecting the second item and clicking the form's accept button must leave
                    // High as the manager's selected rule.
                    list.Items[1].Selected = true;
                    ((System.Windows.Forms.Button)form.AcceptButton).PerformClick();
                    Assert.Equal("High", manager.SelRule.Name);
                }
            }
        }

        // The package picker lists the manager's packages; OK hands the chosen one to the manager.
        [Fact]
        public void SelectPackageKeepsThePickedPackage()
        {
            using (var server = new Server())
            {
                var manager = server.NewManager();
                server.FirstAnswer(Server.Infos(Server.Info(1, "Alpha"), Server.Info(2, "Beta")));
                using (var form = new frmSelectPkr(manager, PackageContentType.None, SelectOption.None))
                {
                    form.Show();
                    // The packages sit under one root node, sorted, so its second child is Beta.
                    form.tvSelect.SelectedNode = form.tvSelect.Nodes[0].Nodes[1];
                    form.btnOK.PerformClick();
                    Assert.Equal("Beta", manager.SelRulePackage.Name);
                }
            }
        }

        // Saving a package refreshes it from the server's latest copy and updates the cached
        // entry; a package saved in the Development state keeps the deploy state the list held.
        [Fact]
        public void SaveRefreshesThePackageAndKeepsTheCachedDeployState()
        {
            using (var server = new Server())
            {
                var manager = server.NewManager();
                server.FirstAnswer(Server.Infos(Server.Info(1, "Alpha", (int)DeployState.Production)));
                var cached = manager.RulePackages.Find("Alpha");
                var events = new List<ExecutionMethod>();
                manager.OnRulePackage += (s, e) => events.Add(e.Method);

                // The version was asked at the fetch above, so Sequence answers only the save and
                // then the reread of the latest copy, in that order.
                var calls = server.Sequence(
                    Server.Package("updateRulePackage", 1, "Alpha", (int)DeployState.Development, "saved"),
                    Server.Package("getLatestRulePackage", 1, "Alpha", (int)DeployState.Development, "saved"));
                var package = new RulePackage("Alpha") { Id = 1, Description = "edited", VersionState = DeployState.Development };
                // The package is passed by ref and replaced by the server's latest copy, which is
                // why its description becomes "saved".
                Assert.True(manager.UpdateRulePackage(ref package));

                Assert.Contains("updateRulePackage", calls.Result[0]);
                Assert.Contains("getLatestRulePackage", calls.Result[1]);
                Assert.Equal("saved", package.Description);
                Assert.Equal("saved", cached.Description);
                Assert.Equal(DeployState.Production, cached.VersionState);
                // One Updated event for the save and one for the refresh of the cached entry.
                Assert.Equal(new List<ExecutionMethod> { ExecutionMethod.Updated, ExecutionMethod.Updated }, events);
            }
        }

        // A new package saved while no list is cached is found in the list that the fetch after
        // the save loads, and is not added a second time.
        [Fact]
        public void SavingANewPackageWithNoCachedListKeepsOneEntry()
        {
            using (var server = new Server())
            {
                var manager = server.NewManager();
                // Answered in the order the manager calls: the save (returning id 0), the reread
                // (returning id 4), then the version query and the list fetch.
                server.Sequence(
                    Server.Package("updateRulePackage", 0, "Delta", 0, "saved"),
                    Server.Package("getLatestRulePackage", 4, "Delta", 0, "saved"),
                    Server.Response("getBuildVersion", "<return>6.0.0</return>"),
                    Server.Infos(Server.Info(4, "Delta")));
                var package = new RulePackage("Delta");
                Assert.True(manager.UpdateRulePackage(ref package));
                // The fetched list already holds Delta with id 4, so the list keeps one entry for
                // it.
                Assert.Equal(new[] { "Delta" }, manager.RulePackages.Select(p => p.Name));
            }
        }
    }
}
