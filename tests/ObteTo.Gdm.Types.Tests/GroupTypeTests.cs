/*
 * Each test starts a local Server, builds a TypesManager on it and fills the manager's cached
 * lists by hand. It then queues one SOAP answer and only after that calls the action through
 * IManagedTypeActions. The answer's task hands back the request text once the call has reached the
 * server, so the asserts check both what was sent and what the cache holds afterwards.
 */
using System.Collections.Generic;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using Xunit;

namespace ObteTo.Gdm.Types.Tests
{
    // The types manager deletes a group type on the server first, then drops it from its cached
    // list and tells its listeners; an updated data supplier's cached copy takes the server's
    // contacts tied to it.
    public class GroupTypeTests
    {
        [Fact]
        public void DeletingAGroupTypeRemovesItOnceTheServerConfirms()
        {
            using (var server = new Server())
            {
                var manager = server.NewManager();
                var desks = new GroupType { Id = 7, Code = "DESK", Name = "Desks" };
                var books = new GroupType { Id = 8, Code = "BOOK", Name = "Books" };
                manager.GroupTypes = new GroupTypes(new[] { desks, books });
                var events = new List<ExecutionEventArgs>();
                manager.OnGroupType += (s, e) => events.Add(e);

                // The answer is queued before the call because Answer waits on a worker task for
                // the next request. The empty response body is the server's confirmation of the
                // delete.
                var call = server.Answer("<deleteGroupTypeResponse xmlns=\"http://www.lorvidex.com\"/>");
                Assert.True(((IManagedTypeActions)manager).DeleteGroupType(desks));

                Assert.True(call.Wait(10000));
                Assert.Contains("deleteGroupType", call.Result);
                // Desks' Id 7 appears as element text in the request.
                Assert.Contains(">7<", call.Result);
                Assert.Null(manager.GroupTypes.Find(7));
                Assert.NotNull(manager.GroupTypes.Find(8));
                Assert.Single(events);
                Assert.Equal(ExecutionMethod.Deleted, events[0].Method);
            }
        }

        [Fact]
        public void AnUpdatedSupplierCachedCopyHasItsContactsTiedToIt()
        {
            using (var server = new Server())
            {
                var manager = server.NewManager();
                manager.DataSuppliers = new DataSuppliers(new[] { new DataSupplier { Id = 1, Code = "EXCH", Name = "Exchange" } });
                // The contact in the reply carries no supplier id of its own.
                var call = server.Answer("<updateDataSupplierResponse xmlns=\"http://www.lorvidex.com\"><return xmlns:t=\"java:com.lorvidex.datacontent\">" +
                    "<t:Id>1</t:Id><t:Code>EXCH</t:Code><t:Name>Exchange</t:Name><t:Contacts><t:FirstName>Ann</t:FirstName></t:Contacts></return></updateDataSupplierResponse>");
                var supplier = new DataSupplier { Id = 1, Code = "EXCH", Name = "Exchange" };

                Assert.True(((IManagedTypeActions)manager).UpdateDataSupplier(ref supplier));

                Assert.True(call.Wait(10000));
                // This reads the cached copy, not the local supplier, and its contact now holds
                // supplier Id 1.
                Assert.Equal(1, manager.DataSuppliers.Find(1).Contacts[0].SupplierId);
            }
        }
    }
}
