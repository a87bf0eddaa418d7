/*
 * Each test wraps one setting in a small workflow definition, reads it with Process.Deserialize
 * and checks the typed value that comes out on the single action's inputs or outputs. Some tests
 * also write it back with ToXml. The decimal and date tests switch the thread's culture to one
 * whose separators differ from the stored text, and restore it in finally so later tests keep
 * their culture. The list test reads on its own thread with a time limit, so a read that never
 * ends fails the test instead of stopping the run.
 */
using System;
using System.Globalization;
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
        /// <summary>
        /// The setting goes inside the only action, "load", between a start that leads to it and a
        /// success end, so Actions.Single() always finds it.
        /// </summary>
        static string Definition(string setting) =>
            "<workflow name=\"Daily\"><start name=\"start\"><transition to=\"load\" /></start>" +
            "<action name=\"load\" definition=\"LoadCurve\" deployment=\"Std\">" + setting +
            "<transition to=\"done\" /></action><end name=\"done\" type=\"success\" /></workflow>";

        [Fact]
        public void List_setting_reads_each_item_once()
        {
            Process process = null;
            // The read runs on a separate thread so that Join can give up after 20 seconds; on the
            // test thread a read that kept going would block every later test.
            var reading = new Thread(() => process = Process.Deserialize(Definition(
                "<in name=\"Days\"><list><int value=\"1\" /><int value=\"5\" /><double value=\"0.5\" /></list></in>")));
            reading.Start();
            var done = reading.Join(TimeSpan.FromSeconds(20));
            if (!done) reading.Abort();
            Assert.True(done, "the list setting was still being read");

            // The list mixes two ints and one double: the ints must come out once each and in
            // order (1, 5), and the double on its own in DoubleValues.
            var list = process.Actions.Single().Inputs.Single().ListValue;
            Assert.Equal(new int?[] { 1, 5 }, list.IntegerValues.Select(v => v.Value).ToArray());
            Assert.Equal(0.5, list.DoubleValues.Single().Value);
        }

        [Fact]
        public void Decimal_settings_read_and_write_with_a_dot_under_a_comma_culture()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            // de-DE writes decimals with a comma, so "2.5" must be parsed and written without the
            // current culture for these checks to pass.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var process = Process.Deserialize(Definition(
                    "<in name=\"Rate\"><float value=\"2.5\" /></in><in name=\"Factor\"><double value=\"0.75\" /></in>"));
                var inputs = process.Actions.Single().Inputs;
                Assert.Equal(2.5f, inputs[0].FloatValue.Value);
                Assert.Equal(0.75, inputs[1].DoubleValue.Value);

                // Writing back must give the same dotted text that was read, not "2,5" or "0,75".
                var xml = process.ToXml();
                Assert.Contains("value=\"2.5\"", xml);
                Assert.Contains("value=\"0.75\"", xml);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void Date_setting_reads_back_under_a_dot_time_culture()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            // fi-FI separates hours, minutes and seconds with dots, so the date text must not
            // depend on the current culture's time format.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("fi-FI");
            try
            {
                var copy = new DateValue();
                // Round trip: one DateValue's XML is read into a fresh DateValue, and the time
                // down to the second must survive.
                copy.FromXml(new DateValue(new DateTime(2024, 3, 5, 10, 15, 30)).ToXml());
                Assert.Equal(new DateTime(2024, 3, 5, 10, 15, 30), copy.Value);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void String_output_without_a_value_loads_empty()
        {
            // The out element carries no value element at all.
            var output = Process.Deserialize(Definition("<out name=\"Curve\" />")).Actions.Single().Outputs.Single();
            var value = new Value(ValueKind.String);
            // Loading from that empty output keeps the String kind and leaves the string null, not
            // empty.
            value.SetValue(output);
            Assert.Equal(ValueKind.String, value.Kind);
            Assert.Null(value.StringValue);
        }
    }
}
