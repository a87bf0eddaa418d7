/*
 * Checks a Rule's rendered text, the property keys found in its clauses, the type given to a
 * property name, and the description taken from its conditions.
 */
using System;
using System.Linq;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Intelligence.API;
using Xunit;

namespace ObteTo.Gdm.Intelligence.API.Tests
{
    public class RuleTests
    {
        [Fact]
        public void ContentHasOnlyTheSetAttributesAndIndentedClauses()
        {
            // The dates are the DateTime extremes, and the expected text has no date attribute, so
            // those bounds count as unset.
            var rule = new Rule("Spike") { Salience = 5, NoLoop = true, AgendaGroup = "checks", DateEffective = DateTime.MinValue, DateExpires = DateTime.MaxValue };
            rule.Conditions = "a : Tick()\r\nb : Tick()";
            rule.Consequences = "alert(a);";

            // Set attributes precede the rule line; each clause line is indented six spaces inside
            // a three-space when[{ or then[{ block.
            var expected = "@salience 5\n@no-loop true\n@agenda-group \"checks\"\nrule \"Spike\"\n{\n   when[{\n      a : Tick()\n      b : Tick()\n   }]\n   then[{\n      alert(a);\n   }]\n}\n";
            // Line endings are normalised before comparing, and the CRLF inside the conditions
            // still splits them into two indented lines.
            Assert.Equal(expected, rule.GetContent().Replace("\r\n", "\n"));
        }

        [Fact]
        public void PropertiesAreDistinctConsequenceKeysFirstAndAMalformedOneStopsItsScan()
        {
            var rule = new Rule("r")
            {
                Conditions = "x > PROPERTIES.get(\"min_x\") && y < PROPERTIES.get(\"max_y\")",
                Consequences = "f(PROPERTIES.get(\"max_y\"), PROPERTIES.get(\"min_x\")); PROPERTIES.get(\"broken"
            };

            // max_y and min_x occur in both clauses yet appear once each, in consequence order,
            // and the unterminated "broken key adds nothing.
            Assert.Equal(new[] { "max_y", "min_x" }, rule.GetProperties().Cast<string>());
        }

        [Fact]
        public void PropertyTypesFollowTheNames()
        {
            Assert.Equal(BaseType.Numeric, Rule.GetPropertyType("spreadThreshold"));
            Assert.Equal(BaseType.Numeric, Rule.GetPropertyType("allowedGaps"));
            // Case matters here: MaxCalendar is numeric, while holidayCalendar, with the same
            // Calendar ending, is a string.
            Assert.Equal(BaseType.Numeric, Rule.GetPropertyType("MaxCalendar"));
            Assert.Equal(BaseType.String, Rule.GetPropertyType("holidayCalendar"));
        }

        [Fact]
        public void ALeadingCommentLineIsTheDescription()
        {
            // The leading // and the space after it are stripped; with no comment line the
            // description is null, not empty.
            Assert.Equal("checks spikes", new Rule("r") { Conditions = "// checks spikes\nTick()" }.GetDescription());
            Assert.Null(new Rule("r") { Conditions = "Tick()" }.GetDescription());
        }

        [Fact]
        public void AOneLineCommentIsTheWholeDescription()
        {
            // The comment does not need a following newline to be taken.
            Assert.Equal("checks spikes", new Rule("r") { Conditions = "// checks spikes" }.GetDescription());
        }
    }
}
