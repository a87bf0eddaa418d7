using System;
using System.Linq;
using System.Reflection;
using Xunit;

namespace ObteTo.Gdm.Extensibility.Tests
{
    // The search options' advanced query: its condition and operator lists, and the fragments
    // "condition operator value" they write, read back as the list shows them. Under Mono the
    // control's constructor stops at its ActiveX property grid before it fills the lists, so they
    // are read as it reads them.
    public class SearchCriteriaTests
    {
        private static readonly Type ResModule = typeof(SearchOptions).Assembly.GetType("ObteTo.Gdm.Extensibility.ResModule");

        private static string[] List(int id) =>
            ((string)ResModule.GetMethod("LoadResString", new[] { typeof(int) }).Invoke(null, new object[] { id })).Split('|');

        private static string[] Parse(string fragment)
        {
            var parse = typeof(SearchOptions).GetMethod("ParseFragment", BindingFlags.NonPublic | BindingFlags.Static, null,
                new[] { typeof(string), typeof(string).MakeByRefType(), typeof(string).MakeByRefType(), typeof(string).MakeByRefType() }, null);
            var args = new object[] { fragment, null, null, null };
            Assert.True((bool)parse.Invoke(null, args), fragment);
            return new[] { (string)args[1], (string)args[2], (string)args[3] };
        }

        [Fact]
        public void TheConditionsAndOperatorsOffered()
        {
            var conditions = List(100);
            var operators = List(101);

            Assert.Equal("AND", conditions[0]);
            Assert.Contains("OR", conditions);
            // Operators from index 7 take no value: the two AppendExp writes as "= NULL" / "<> NULL".
            Assert.Equal(new[] { "IS NULL", "IS NOT NULL" }, operators.Skip(7).ToArray());
            // Numeric fields take "=" and "<>", coded ones LIKE too.
            Assert.Equal(new[] { "=", "<>", "LIKE" }, operators.Take(7).Intersect(new[] { "=", "<>", "LIKE" }).ToArray());
        }

        [Fact]
        public void AStoredFragmentIsSplitIntoConditionOperatorAndValue()
        {
            Assert.Equal(new[] { "OR", "<=", "01/02/2020 10:00:00" }, Parse("OR <= 01/02/2020 10:00:00"));
            Assert.Equal(new[] { "AND", "<>", "NULL" }, Parse("AND <> NULL"));
        }
    }
}
