/*
 * These tests check that reloading eight permission-bearing entities from XML or JSON keeps a
 * narrowed right. They also check that moving action objects from one local server address to
 * another carries their service URLs along. The rest cover finds by name, uri and id on several
 * lists, and whether untouched suspect criteria are empty. Each test builds its own objects and
 * servers, so none relies on state left by another.
 */
using System;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using Xunit;

namespace ObteTo.Gdm.Server.Tests
{
    // Reloading an entity, reconnecting the late-bound actions, finds and empty criteria.
    public class ReloadReconnectFindTests
    {
        // Reloading from XML or JSON keeps the rights the client narrowed: they are not in the text.
        [Fact]
        public void FromXmlAndJson_KeepTheNarrowedPermission()
        {
            var template = new Template { Code = "T", IsSystem = true };
            // The template is held in its own variable so its IsSystem flag can still be checked
            // after the loop.
            IPermission[] entities = { new AccessType { Name = "Prices" }, new CategoryInfo { Code = "OIL" }, new DataSupplierInfo { Code = "ICE" }, new GroupInfo { Code = "G" }, new DatasetPackage { Code = "P" }, new DataOutputFileInfo { Code = "F" }, new VersionInfo { Name = "V" }, template };
            foreach (IPermission entity in entities)
            {
                entity.Permission = Permission.Read;
                // Every listed entity must also implement IReplicable, or this cast throws
                // InvalidCastException.
                var reloaded = (IReplicable)entity;
                // The rights were narrowed to Read just above, and the reload must leave them that
                // way.
                reloaded.FromXml(reloaded.ToXml());
                Assert.Equal(Permission.Read, entity.Permission);
                reloaded.FromJson(reloaded.ToJson());
                Assert.Equal(Permission.Read, entity.Permission);
            }
            // Both reloads also leave the template's IsSystem flag set.
            Assert.True(template.IsSystem);
        }

        // Connect to another server moves the later calls of a late-bound actions object there.
        [Fact]
        public void Connect_ToAnotherServerMovesTheLateBoundService()
        {
            var first = new ServerUri("http://127.0.0.1:8001/");
            var second = new ServerUri("http://127.0.0.1:8002/");
            var documents = new DocumentActions(first);
            var events = new EventActions(first);
            var contracts = new ContractActions(first);
            var contents = new DataContentActions(first);
            var quality = new DataQualityActions(first);
            // The lambdas read Service at call time, so the value after Connect is seen; urls[i]
            // must match actions[i] by position.
            Func<string>[] urls = { () => documents.Service.Url, () => events.Service.Url, () => contracts.Service.Url, () => contents.Service.Url, () => quality.Service.Url };
            ServiceActions[] actions = { documents, events, contracts, contents, quality };
            for (int i = 0; i < actions.Length; i++)
            {
                // Only the port differs between the two servers, so it alone tells which one the
                // proxy points at.
                Assert.Contains(":8001/", urls[i]());
                actions[i].Connect(second);
                Assert.Contains(":8002/", urls[i]());
            }
        }

        // ImportExportActions keeps its main proxy in its own field: a reconnect moves it too.
        [Fact]
        public void Connect_ToAnotherServerMovesTheImportExportService()
        {
            var actions = new ImportExportActions(new ServerUri("http://127.0.0.1:8001/"));
            Assert.Contains(":8001/", actions.Service.Url);
            actions.Connect(new ServerUri("http://127.0.0.1:8002/"));
            Assert.Contains(":8002/", actions.Service.Url);
        }

        [Fact]
        public void FindByOnDate_TakesTheDateAsText()
        {
            // The date is matched as text: "2024-03-01" finds the entry for 1 March 2024, whose Id
            // is 5.
            var dates = new CurveDates(new[] { new CurveDate(new DateTime(2024, 3, 1), false) { Id = 5 } });
            Assert.Equal(5, dates.Find("2024-03-01", FindByMethod.Name)?.Id);
        }

        [Fact]
        public void Find_MatchesOnTheMethodAsked()
        {
            var documents = new DocumentInfos(new[] { new DocumentInfo { Id = "d1", Filename = "notes.txt" } });
            Assert.Equal("d1", documents.Find("notes.txt", FindByMethod.Name)?.Id);
            var events = new Events(new[] { new Event { Id = 3, Uri = "event://3" } });
            Assert.Equal(3, events.Find("event://3", FindByMethod.Uri)?.Id);
            // With the third argument equal to the id sought, the find returns null, so that
            // argument excludes a match.
            Assert.Null(events.Find(3, FindByMethod.Id, 3));
            var outputs = new DataOutputFileInfos(new[] { new DataOutputFileInfo { Id = 4, Code = "OUT", ContentUri = "content://x" } });
            Assert.Equal(4, outputs.Find("dataoutputfile://OUT", FindByMethod.Uri)?.Id);
        }

        [Fact]
        public void UntouchedSuspectCriteria_AreEmpty()
        {
            Assert.True(new DataSuspectCriteria().IsEmpty());
        }
    }
}
