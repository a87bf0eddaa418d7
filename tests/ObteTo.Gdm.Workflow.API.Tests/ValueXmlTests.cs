using System;
using System.Linq;
using System.Threading;
using ObteTo.Gdm.Workflow.JbpmXml;
using Xunit;

namespace ObteTo.Gdm.Workflow.API.Tests
{
    /// <summary>
    /// The typed values of a workflow definition's settings, read and written as the designer does.
    /// </summary>
    public class ValueXmlTests
    {
        static string Definition(string setting) =>
            "<workflow name=\"Daily\"><start name=\"start\"><transition to=\"load\" /></start>" +
            "<action name=\"load\" definition=\"LoadCurve\" deployment=\"Std\">" + setting +
            "<transition to=\"done\" /></action><end name=\"done\" type=\"success\" /></workflow>";

        [Fact]
        public void List_setting_reads_each_item_once()
        {
            Process process = null;
            var reading = new Thread(() => process = Process.Deserialize(Definition(
                "<in name=\"Days\"><list><int value=\"1\" /><int value=\"5\" /><double value=\"0.5\" /></list></in>")));
            reading.Start();
            var done = reading.Join(TimeSpan.FromSeconds(20));
            if (!done) reading.Abort();
            Assert.True(done, "the list setting was still being read");

            var list = process.Actions.Single().Inputs.Single().ListValue;
            Assert.Equal(new int?[] { 1, 5 }, list.IntegerValues.Select(v => v.Value).ToArray());
            Assert.Equal(0.5, list.DoubleValues.Single().Value);
        }
    }
}
