/*
 * Checks how a Rule reads its clause text and writes itself out: which PROPERTIES keys the clauses
 * use, the description taken from a leading comment, the type guessed from a property name, and
 * the rule file text. The second class checks that each status value maps to the flag of the same
 * name, and that values with no such flag map to None.
 */
using System;
using System.Linq;
using ObteTo.Gcb.API;
using ObteTo.Gdm.Base;
using Xunit;

namespace ObteTo.Gcb.API.Tests
{
    public class RuleTests
    {
        [Fact]
        public void GetParameters_TakesDistinctKeys_ConsequencesFirst()
        {
            var rule = new Rule("r")
            {
                Conditions = "x > PROPERTIES.get(\"min_x\") && y < PROPERTIES.get(\"max_y\")",
                Consequences = "set(PROPERTIES.get(\"max_y\")); set(PROPERTIES.get(\"max_y\"))",
            };
            // Consequences are scanned before conditions and each key is kept once, so max_y comes
            // first and appears only once even though it is repeated.
            Assert.Equal(new[] { "max_y", "min_x" }, rule.GetParameters().Cast<string>().ToArray());
        }

        [Fact]
        public void GetParameters_KeepsKeysFoundBeforeAMalformedOne()
        {
            var rule = new Rule("r") { Conditions = "PROPERTIES.get(\"a\") PROPERTIES.get(\"b" };
            // A key with no closing quote ends the scan, but the keys found before it are kept.
            Assert.Equal(new[] { "a" }, rule.GetParameters().Cast<string>().ToArray());
        }

        [Theory]
        [InlineData("// checks the spread\nx > 1", "checks the spread")]
        [InlineData("x > 1", null)]
        public void GetDescription_IsTheLeadingCommentLine(string conditions, string expected)
        {
            // Only a first line that starts with // gives a description, with the marker and the
            // space removed; otherwise the result is null.
            Assert.Equal(expected, new Rule("r") { Conditions = conditions }.GetDescription());
        }

        [Theory]
        [InlineData("spreadThreshold", BaseType.Numeric)]
        [InlineData("AllowedGap", BaseType.Numeric)]
        [InlineData("maxcalendar", BaseType.Numeric)]
        [InlineData("holidayCalendar", BaseType.String)]
        [InlineData("region", BaseType.String)]
        public void GetPropertyType_FollowsTheNamingConvention(string name, BaseType expected)
        {
            // maxcalendar is Numeric while holidayCalendar is String, so a calendar ending alone
            // does not set the type.
            Assert.Equal(expected, Rule.GetPropertyType(name));
        }

        [Fact]
        public void GetContent_WritesSetAttributesAndIndentsClauses()
        {
            var rule = new Rule("spread") { Salience = 5, NoLoop = true, Conditions = "a\r\nb", Consequences = "c" };
            var lines = rule.GetContent().Replace("\r\n", "\n").Split('\n');
            // Only attributes that were set are written, and they come before the rule line.
            // Clause lines are indented six spaces inside three-space when and then blocks, a CRLF
            // in the conditions gives two lines, and the text ends with a line break, which is why
            // the last element is empty.
            Assert.Equal(new[] { "@salience 5", "@no-loop true", "rule \"spread\"", "{", "   when[{", "      a", "      b", "   }]", "   then[{", "      c", "   }]", "}", "" }, lines);
        }

        [Fact]
        public void GetContent_NewRuleCarriesItsValidityDates()
        {
            var content = new Rule { Name = "r" }.GetContent();
            // A rule made with no arguments still gets effective and expiry dates that GetContent
            // writes out.
            Assert.Contains("@date-effective \"01-Jan-1970\"", content);
            Assert.Contains("@date-expires \"31-Dec-2999\"", content);
        }
    }

    public class StatusFlagTests
    {
        [Theory]
        [InlineData(QualityStatus.Unchecked, QualityStatusFlags.Unchecked)]
        [InlineData(QualityStatus.Valid, QualityStatusFlags.Valid)]
        [InlineData(QualityStatus.Plausible, QualityStatusFlags.Plausible)]
        [InlineData(QualityStatus.Failed, QualityStatusFlags.Failed)]
        [InlineData((QualityStatus)9, QualityStatusFlags.None)]
        public void QualityStatus_MapsToItsFlag(QualityStatus status, QualityStatusFlags expected)
        {
            // A value outside the enum, such as 9, gives None rather than throwing.
            Assert.Equal(expected, status.AsStatusFlag());
        }

        [Theory]
        [InlineData(CurveStatus.Success, CurveStatusFlags.Success)]
        [InlineData(CurveStatus.Failed, CurveStatusFlags.Failed)]
        [InlineData(CurveStatus.Holiday, CurveStatusFlags.Holiday)]
        [InlineData(CurveStatus.NoData, CurveStatusFlags.NoData)]
        [InlineData(CurveStatus.Warnings, CurveStatusFlags.Warnings)]
        [InlineData(CurveStatus.Waiting, CurveStatusFlags.Waiting)]
        [InlineData(CurveStatus.Stale, CurveStatusFlags.Stale)]
        [InlineData(CurveStatus.Timeout, CurveStatusFlags.None)]
        [InlineData(CurveStatus.Unknown, CurveStatusFlags.None)]
        public void CurveStatus_MapsToItsFlag(CurveStatus status, CurveStatusFlags expected)
        {
            // Timeout and Unknown have no flag of their own and map to None.
            Assert.Equal(expected, status.AsStatusFlag());
        }
    }
}
