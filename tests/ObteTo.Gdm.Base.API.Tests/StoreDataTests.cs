using System;
using System.Linq;
using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using Xunit;

namespace ObteTo.Gdm.Base.API.Tests
{
    public class StoreDataTests
    {
        /// <summary>
        /// Store data saved and loaded again through its XML import: the plain values stored as
        /// objects read back, a stored object of any other type is not made.
        /// </summary>
        [Fact]
        public void ImportedItemValuesMakeOnlyPlainValues()
        {
            var data = new StoreData("Layout", null);
            data.SetObject("Count", 42);
            data.SetObject("Names", new[] { "Brent", "WTI" });
            data.SetObject("Saved", new DateTime(2024, 5, 1));
            data.SetObject("Version", new Version(1, 2));

            var imported = new StoreData();
            imported.FromXml(data.ToXml());

            Assert.Equal(42, imported.GetObject("Count"));
            Assert.Equal(new[] { "Brent", "WTI" }, imported.GetObject<string[]>("Names"));
            Assert.Equal(new DateTime(2024, 5, 1), imported.GetObject("Saved"));
            Assert.NotNull(imported.GetText("Version"));
            Assert.Null(imported.GetObject("Version"));
        }

        /// <summary>
        /// Store data read from a store folder by a pattern: only the records it selects.
        /// </summary>
        [Fact]
        public void StoreDatasReadOnlyTheRecordsThePatternSelects()
        {
            var folder = "StoreDataTests" + Guid.NewGuid().ToString("N");
            using (var store = new StoreBase(folder))
            {
                try
                {
                    Assert.True(store.WriteData("Brent.xml", new StoreData("Brent", null)));
                    Assert.True(store.WriteData("WTI.xml", new StoreData("WTI", null)));
                    Assert.Equal(new[] { "Brent" }, store.GetStoreDatas("B*").Select(d => d.Name));
                }
                finally
                {
                    StoreBase.ClearStore(folder, "*");
                    using (var root = new StoreBase()) root.DeleteDirectory(folder);
                }
            }
        }
    }
}
