using System;
using System.Collections.Generic;
using System.Linq;

using ObteTo.Gcb.API;

namespace ObteTo.Gcb.Extensibility
{
    // The rule debugger and the rule picker list a package's formulas
    // apart from its rules; the debugger creates a formula as a rule of the "formula" dialect.
    internal static class RuleExtensions
    {
        private const string FormulaDialect = "formula";

        public static bool IsFormula(this Rule rule) => string.Equals(rule.Dialect, FormulaDialect, StringComparison.OrdinalIgnoreCase);

        /// <summary>The rules of the "formula" dialect.</summary>
        public static IEnumerable<Rule> GetFormulas(this Rules rules) => rules.Where(rule => rule.IsFormula());

        /// <summary>The rules of any other dialect.</summary>
        public static IEnumerable<Rule> GetRules(this Rules rules) => rules.Where(rule => !rule.IsFormula());
    }
}
