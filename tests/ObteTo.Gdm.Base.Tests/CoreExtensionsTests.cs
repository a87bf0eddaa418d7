/*
 * Each test calls a group of Gdm core extension methods on small in-memory inputs and checks exact
 * results: event dispatch, date intervals and week of month, chunking, XML node and attribute
 * helpers, DataTable filters, string helpers, date text and StringCollection search. The tests
 * share no state, and the one that changes the thread culture restores it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObteTo.Gdm.Core;
using Xunit;

namespace ObteTo.Gdm.Base.Tests
{
    // Event handlers are called in turn until one handles the event; batches of work are cut
    // into chunks of one size.
    public class CoreExtensionsTests
    {
        [Fact]
        public void HandlersStopOnceTheEventIsHandled()
        {
            var called = new List<int>();
            var e = new HandleableEventArgs();
            // Item 2 sets Handled inside its own call, so 2 is still recorded and 3 is never
            // called.
            new[] { 1, 2, 3 }.ForEach(e, i => { called.Add(i); if (i == 2) e.Handled = true; });
            Assert.Equal(new[] { 1, 2 }, called);
        }

        [Fact]
        public void TheUninstallIconIsLeftAloneWhenNotNetworkDeployed()
        {
            // The IDEs call this at start; without a ClickOnce deployment (or its runtime) it does nothing.
            Assert.Null(Record.Exception(() => ClickOnce.SetAddRemoveProgramsIcon("Ixdevia DataManager")));
        }

        [Fact]
        public void TheRelativeRuleLimitsAreTheIntervalsUpToTheLastDate()
        {
            Assert.Equal(39995, DateTime.MaxValue.GetTotalIntervals(DateInterval.Quarter));
            Assert.Equal(521722, DateTime.MaxValue.GetTotalIntervals(DateInterval.Week));
            // 1 Jan and 15 Mar 2024 are 74 days apart, ten weeks and four days, and the difference
            // counts 10.
            Assert.Equal(10, new DateTime(2024, 3, 15).GetTotalIntervals(DateInterval.Week) - new DateTime(2024, 1, 1).GetTotalIntervals(DateInterval.Week));
        }

        [Fact]
        public void ItemsSplitIntoChunksWithTheRestLast()
        {
            // Seven items in chunks of three give two full chunks and then 7 alone. Each chunk is
            // turned into an array before the comparison.
            var chunks = Enumerable.Range(1, 7).ToArray().Split(3).Select(c => c.ToArray()).ToArray();
            Assert.Equal(new[] { new[] { 1, 2, 3 }, new[] { 4, 5, 6 }, new[] { 7 } }, chunks);
            Assert.True(1.IsBetween(0d, 3));
            Assert.False(4.IsBetween(0d, 3));
        }
    
        [Fact]
        public void XmlNodesAndAttributesAreWrittenAsTheCalendarViewSavesThem()
        {
            var doc = new System.Xml.XmlDocument();
            var root = doc.AppendChild(doc.CreateElement("Calendars"));
            // With true the text goes in as CDATA, so a<b stays unescaped.
            var node = root.AddNode("Quoting", "a<b", true);
            node.AddAttribute("code", 5);
            // A null value adds no attribute: the expected XML carries only code.
            node.SetAttributeValue("skip", null);
            // CreateNode makes an element that is not attached, so it is missing from the output.
            var loose = root.CreateNode("Loose");
            Assert.Null(loose.ParentNode);
            Assert.Equal("<Calendars><Quoting code=\"5\"><![CDATA[a<b]]></Quoting></Calendars>", doc.OuterXml);
            Assert.Equal(5, node.GetAttributeValueAsInteger("code"));
        }
    
        [Fact]
        public void TableFiltersAndColumnValues()
        {
            var table = new System.Data.DataTable();
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Count", typeof(int));
            table.Rows.Add("a", 1);
            table.Rows.Add("b", 2);
            table.Rows.Add("a", 3);
            Assert.True(table.HasData());
            // Only the rows with Count 2 and 3 pass the filter.
            var view = table.SelectAsTable("Count > 1");
            Assert.Equal(2, view.Rows.Count);
            // With true, the names a, b, a come back as a and b in first-seen order. The HashSet
            // below collapses whatever the false call yields to two names.
            Assert.Equal(new[] { "a", "b" }, table.EnumValues("Name", true).ToArray());
            Assert.Equal(new[] { 2, 3 }, view.GetValues<int>("Count", false).ToArray());
            var set = new HashSet<string>();
            set.AddRange(table.EnumValues("Name", false));
            Assert.Equal(2, set.Count);
            // 05:00 on 2 Jan becomes midnight on 2 Jan.
            Assert.Equal(new[] { new System.DateTime(2026, 1, 2) }, new[] { new System.DateTime(2026, 1, 2, 5, 0, 0) }.ResetTime().ToArray());
        }
    
        [Fact]
        public void TextDateAndXmlForms()
        {
            Assert.Equal("DF01", "Daily Feed (DF01)".GetEnclosed('(', ')'));
            // A lone \r, a lone \n and \r\n each become \r\n.
            Assert.Equal("a\r\nb\r\nc\r\nd", "a\rb\nc\r\nd".NormalizeNewLine());
            Assert.NotEqual(CoreGlobals.ComputeId(1, "In"), CoreGlobals.ComputeId(2, "In"));
            Assert.True(5.EqualsNone(1, 2, 3));
            Assert.False(2.EqualsNone(1, 2, 3));
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture; // weeks start on Sunday
                // With weeks starting on Sunday and 1 Nov a Sunday, Saturday 7 Nov is in week 1
                // and Sunday 8 Nov starts week 2.
                Assert.Equal(1, new System.DateTime(2026, 11, 7).WeekOfMonth());  // Nov 1 2026 is a Sunday
                Assert.Equal(2, new System.DateTime(2026, 11, 8).WeekOfMonth());
            }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }

            var doc = new System.Xml.XmlDocument();
            var root = doc.AddNodeAtRoot("Types");
            // Called on the document element, this appends under it.
            root.AddNodeAtRoot("AccessTypes");
            // The second call finds the existing AccessTypes and adds none, as the single child in
            // the XML shows.
            Assert.Same(root.SelectSingleNode("AccessTypes"), root.AddNodeIfNotFound("AccessTypes"));
            Assert.Equal("<Types><AccessTypes /></Types>", doc.OuterXml);
            ((System.Xml.XmlElement)root).SetAttribute("on", "true");
            Assert.True(root.GetAttributeValueAsBoolean("on"));
            Assert.Equal("true", doc.GetInnerText("//Types/@on"));
            var detached = new System.Xml.XmlDocument().CreateElement("Gdm");   // as the report handlers' root, not yet in its document
            // Called on Units, the node still goes under Gdm, the topmost element, not under
            // Units.
            detached.AppendChild(detached.OwnerDocument.CreateElement("Units")).AddNodeAtRoot("Calendars");
            // The existing Units is returned instead of a second one being added.
            Assert.Same(detached.AddNodeAtRoot("Units"), detached.FirstChild);
            Assert.Equal("<Gdm><Units /><Calendars /></Gdm>", detached.OuterXml);
        }
    
        [Fact]
        public void DatesWithTimesReadBackFromTheirSpacedText()
        {
            var dates = new DateCollection(new[] { new DateTime(2024, 1, 2, 10, 30, 0), new DateTime(2024, 1, 3, 11, 0, 0) });
            // The times of day survive the round trip through text joined by spaces.
            Assert.Equal(dates, new DateCollection(dates.ToText(" ")));
        }

        [Fact]
        public void ServerNamesAreFoundAndRemovedIgnoringCase()
        {
            var list = new ObteTo.Gdm.Base.StringCollection(new[] { "Alpha", "Beta", "alpha" });
            // Matching ignores case and returns the first hit, "Alpha" at 0. With false, no exact
            // "ALPHA" exists.
            Assert.Equal(0, list.IndexOf("ALPHA", true));
            Assert.Equal(-1, list.IndexOf("ALPHA", false));
            Assert.True(list.Remove("BETA", true));
            Assert.False(list.Remove("Gamma", true));
            Assert.Equal(new[] { "Alpha", "alpha" }, list.ToArray());
        }
    
        [Fact]
        public void RepeatsDropAndNamesLowerTheirFirstLetter()
        {
            var list = new ObteTo.Gdm.Base.StringCollection(new[] { "a", "B", "A", "b", "c" });
            // Duplicates are compared ignoring case and the first of each is kept, so "A" and "b"
            // drop.
            list.RemoveDuplicates();
            Assert.Equal(new[] { "a", "B", "c" }, list.ToArray());
            Assert.Equal("curveInfo", "CurveInfo".ToFirstLower());
            var doc = new System.Xml.XmlDocument();
            doc.LoadXml("<f FromDate=\"2026-03-04\"/>");
            // The path is read relative to the element, here its FromDate attribute.
            Assert.Equal(new System.DateTime(2026, 3, 4), doc.DocumentElement.GetValueAsDateTime("@FromDate"));
        }
    }
}
