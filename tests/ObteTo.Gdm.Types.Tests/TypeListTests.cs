/*
 * Fills the manager with three access types, two of them sharing one accessor. It reads them back
 * through its IPopulateLists<MetaType> list builder with different filters.
 */
using System.Collections.Generic;
using System.Linq;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using Xunit;

namespace ObteTo.Gdm.Types.Tests
{
    // The type pickers and combo boxes list the manager's access types: all of them, those of one
    // accessor kind, or those whose accessor is named (case-insensitive, trimmed).
    public class TypeListTests
    {
        [Fact]
        public void AccessTypesAreListedByKindOrByAccessorName()
        {
            using (var server = new Server())
            {
                var manager = server.NewManager();
                manager.AccessTypes = new AccessTypes(new[]
                {
                    new AccessType { Id = 1, Name = "Prices", Accessor = BaseGlobals.AT_FAME_ACCESSOR },
                    new AccessType { Id = 2, Name = "Formulas", Accessor = "something.else" },
                    new AccessType { Id = 3, Name = "History", Accessor = BaseGlobals.AT_FAME_ACCESSOR },
                });
                IPopulateLists<MetaType> lists = manager;

                // With a null filter every type is listed in the order given. Each pair holds the
                // name as Key and the Id as Value.
                Assert.Equal(new[] { 1, 2, 3 }, lists.EnumList(MetaType.AccessTypes, null).Select(p => p.Value));
                Assert.Equal(new[] { 1, 3 }, lists.EnumList(MetaType.AccessTypes, AccessorType.Fame).Select(p => p.Value));
                // The accessor name is padded and upper-cased yet still matches, and the names
                // come back in list order.
                Assert.Equal(new[] { "Prices", "History" }, lists.EnumList(MetaType.AccessTypes, " " + BaseGlobals.AT_FAME_ACCESSOR.ToUpperInvariant() + " ").Select(p => p.Key));
                Assert.Equal(new[] { 2 }, lists.EnumList(MetaType.AccessTypes, "SOMETHING.ELSE").Select(p => p.Value));
            }
        }
    }
}
