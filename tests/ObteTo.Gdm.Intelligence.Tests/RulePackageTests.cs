using System.Collections.Generic;
using System.Linq;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Intelligence.API;
using Xunit;

namespace ObteTo.Gdm.Intelligence.Tests
{
    // The manager keeps the server's rule package list: fetched once and sorted, dropped on
    // reset, pruned by id after a delete, and kept in step with saved packages.
    public class RulePackageTests
    {
        [Fact]
        public void PackagesAreFetchedOnceSortedAndRefetchedAfterReset()
        {
            using (var server = new Server())
            {
                var manager = server.NewManager();
                var events = new List<ExecutionMethod>();
                manager.OnRulePackage += (s, e) => events.Add(e.Method);

                var call = server.FirstAnswer(Server.Infos(Server.Info(2, "Beta"), Server.Info(1, "Alpha")));
                var packages = manager.RulePackages;
                Assert.Contains("getAllRulePackageInfos", call.Result);
                Assert.Equal(new[] { "Alpha", "Beta" }, packages.Select(p => p.Name));
                Assert.Same(packages, manager.RulePackages);

                manager.ResetRulePackages();
                call = server.Answer(Server.Infos(Server.Info(3, "Gamma")));
                Assert.Equal(new[] { "Gamma" }, manager.RulePackages.Select(p => p.Name));
                Assert.Equal(new List<ExecutionMethod> { ExecutionMethod.Cataloged, ExecutionMethod.Reset, ExecutionMethod.Cataloged }, events);
            }
        }
    }
}
