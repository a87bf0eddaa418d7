/*
 * Tests ADXRTDTopic's 28 string slots and its Clone. Slot StringNN is reached by indexer index
 * NN-1, and a null write reads back as an empty string. A clone joins the original's Container and
 * carries over Tag, DefaultValue, Enabled and every slot.
 */
using System;
using System.ComponentModel;
using ObroVik.RTD;
using Xunit;

namespace ObroVik.RTD.Tests
{
    public class TopicTests
    {
        [Fact]
        public void TheTwentyEightSlotsHoldNoNullAndRefuseOtherIndexes()
        {
            var topic = new ADXRTDTopic();

            topic.String02 = "gcb://curve/EUR";
            // Index 2 is String03, so this null write is what the String03 check below reads back
            // as empty.
            topic[2] = null;

            Assert.Equal("gcb://curve/EUR", topic[1]);
            Assert.Equal("", topic[2]);
            Assert.Equal("", topic.String03);
            // 28 is one past the last slot (String28 is index 27). xUnit's
            // Assert.Throws<Exception> passes only when exactly System.Exception is thrown, not a
            // subclass.
            Assert.Throws<Exception>(() => topic[28]);
            Assert.Throws<Exception>(() => topic[-1] = "x");
        }

        [Fact]
        public void ACloneCopiesTheSlotsAndSettingsIntoTheSameContainer()
        {
            var container = new Container();
            var topic = new ADXRTDTopic(container) { Tag = "data", DefaultValue = "n/a", Enabled = false, String01 = "GcbData", String28 = "last" };

            var clone = (ADXRTDTopic)topic.Clone();

            // The original and its clone are both held by the container.
            Assert.Equal(2, container.Components.Count);
            Assert.Equal(new object[] { "data", "n/a", false, "GcbData", "last" },
                new object[] { clone.Tag, clone.DefaultValue, clone.Enabled, clone.String01, clone.String28 });
            // Text runs the slots together with no separator: String01 "GcbData" then String28
            // "last", and the 26 empty slots between them add nothing.
            Assert.Equal("GcbDatalast", clone.Text);
        }
    }
}
