using ObteTo.Gdm.Extensibility;
using Xunit;

namespace ObteTo.Gdm.Extensibility.Tests
{
    /// <summary>
    /// The IDE's extension (monitor) list: sorted by name ignoring case, found by id, key, name,
    /// class or assembly name in any case, and removed by key.
    /// </summary>
    public class ExtensionInfosTests
    {
        [Fact]
        public void ListIsSortedAndFoundByAnyOfItsNames()
        {
            var list = new MonitorInfos<MonitorInfo>();
            var typed = new MonitorInfo("m2", "K2", "zeta", "typed", null, typeof(ExtensionInfosTests));
            var plain = new MonitorInfo("m1", "K1", "Alpha", "plain", null);
            list.Add(typed);
            list.Add(plain);
            list.Sort();

            Assert.Same(plain, list[0]);
            Assert.Same(typed, list.Find("k2"));
            Assert.Same(typed, list.Find("EXTENSIONINFOSTESTS"));
            Assert.Same(typed, list.Find(typeof(ExtensionInfosTests).Assembly.GetName().Name));
            Assert.Same(plain, list["k1"]);
            Assert.Null(list.Find("nothing"));

            list.RemoveByKey("K1");
            Assert.Single(list);
            Assert.False(list.ContainsName("alpha"));
        }
    }
}
