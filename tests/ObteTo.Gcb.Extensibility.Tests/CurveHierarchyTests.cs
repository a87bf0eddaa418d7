/*
 * Builds small sets of curve definitions whose inputs name other curves, passes them to
 * BuildCurveHierarchy, and queries the returned XML with XPath. The tests check that a loop is
 * flagged and cut off, that curves used as inputs do not appear at the top, and that an edited
 * definition is used in place of its stored copy.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using ObteTo.Gcb.API;
using Xunit;

namespace ObteTo.Gcb.Extensibility.Tests
{
    /// <summary>The curve hierarchy the manager builds for the relationships view and the cyclic-input check.</summary>
    public class CurveHierarchyTests
    {
        private static CurveDefinitionInfo Curve(string category, string code, params string[] inputs)
        {
            var info = new CurveDefinitionInfo { Category = category, Code = code, Name = code };
            foreach (var input in inputs)
                info.Inputs.Add(new CurveInput { Source = "curves", Product = input, Role = "Base" });
            return info;
        }

        [Fact]
        public void LoopOfInputsIsMarkedCyclicAndStopsThere()
        {
            var infos = new CurveDefinitionInfos { Curve("Power", "A", "Power/B"), Curve("Power", "B", "Power/A") };

            XmlNode root = GcbManager.BuildCurveHierarchy(infos, null, out Dictionary<string, CurveDefinitionInfo> list);

            // The out dictionary holds each curve once, two here, even though the loop reaches
            // them more than once.
            Assert.Equal(2, list.Count);
            var cyclic = root.SelectNodes("descendant::curve[@cyclic]").Cast<XmlNode>().ToList();
            Assert.NotEmpty(cyclic);
            // The repeated curve is a leaf: the recursion stops at it.
            Assert.All(cyclic, node => Assert.Empty(node.SelectNodes("curve").Cast<XmlNode>()));
        }

        [Fact]
        public void ChainWithoutLoopHasNoCyclicNodeAndOnlyTheTopCurveAtTheRoot()
        {
            var infos = new CurveDefinitionInfos { Curve("Power", "A", "Power/B"), Curve("Power", "B", "Power/C"), Curve("Power", "C") };

            XmlNode root = GcbManager.BuildCurveHierarchy(infos, null, out _);

            Assert.Empty(root.SelectNodes("descendant::curve[@cyclic]").Cast<XmlNode>());
            // B and C are inputs of another curve, so only A stays at the top.
            var top = root.SelectNodes("curve").Cast<XmlNode>().Select(n => n.Attributes["uri"].Value).ToList();
            Assert.Single(top);
            Assert.Contains("A", top[0]);
            // Three curve nodes in all, A with B under it and C under B; taking away the one at
            // the top leaves the two nested nodes.
            Assert.Equal(2, root.SelectNodes("descendant::curve").Count - 1);
        }

        [Fact]
        public void EditedContextReplacesItsStoredCopyWithoutChangingTheList()
        {
            var infos = new CurveDefinitionInfos { Curve("Power", "A"), Curve("Power", "B") };
            var edited = Curve("Power", "A", "Power/B");

            XmlNode root = GcbManager.BuildCurveHierarchy(infos, edited, out _);

            Assert.Single(root.SelectNodes("curve[contains(@uri,'/A')]/curve").Cast<XmlNode>());
            // The edited A supplies the B input in the tree, but the stored A in the list still
            // has no inputs.
            Assert.Empty(infos.First(i => i.Code == "A").Inputs);
        }
    }
}
