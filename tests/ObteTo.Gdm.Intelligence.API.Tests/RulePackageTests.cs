/*
 * Exercises the RulePackages lookups and a RulePackage's id reset and rendered content, all on
 * objects built in memory with no server.
 */
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Intelligence.API;
using Xunit;

namespace ObteTo.Gdm.Intelligence.API.Tests
{
    public class RulePackageTests
    {
        /// <summary>
        /// Ids 7 and 42 never look like either name, so each lookup below shows which field
        /// matched.
        /// </summary>
        private static RulePackages Packages() =>
            new RulePackages(new[] { new RulePackage("Alpha") { Id = 7 }, new RulePackage("Beta") { Id = 42 } });

        [Fact]
        public void NameLookupIgnoresCaseAndSkipsTheExcludedPackage()
        {
            var packages = Packages();

            Assert.Equal(7, packages.Find("ALPHA").Id);
            // The package wizard tests a new name against every other package.
            Assert.Null(packages.Find("alpha", FindByMethod.Name, 7));
            // An unknown name yields null rather than an exception.
            Assert.Null(packages.Find("Gamma"));
        }

        [Fact]
        // Any other method (here Code) picks Id for a number and Name for text.
        public void OtherLookupsSearchNumbersByIdAndTextByName()
        {
            var packages = Packages();

            // The text "42" parses as a number and resolves by Id to Beta, while "alpha" does not,
            // so it matches Alpha by name regardless of case.
            Assert.Equal("Beta", packages.Find("42", FindByMethod.Code).Name);
            Assert.Equal("Alpha", packages.Find("alpha", FindByMethod.Code).Name);
            // Contains takes an id: 42 is present and 8 is not.
            Assert.True(packages.Contains(42));
            Assert.False(packages.Contains(8));
        }

        [Fact]
        public void ResetIdsZeroesRulesImportsAndFunctions()
        {
            // Each child gets a nonzero id, so a zero afterwards can only come from ResetIds.
            var package = new RulePackage("p");
            package.Rules.Add(new Rule("r") { Id = 3 });
            package.RuleImports.Add(new RuleImport("a.B") { Id = 4 });
            package.RuleFunctions.Add(new RuleFunction("f") { Id = 5 });

            package.ResetIds();

            Assert.Equal(0, package.Rules[0].Id);
            Assert.Equal(0, package.RuleImports[0].Id);
            Assert.Equal(0, package.RuleFunctions[0].Id);
        }

        [Fact]
        public void ContentListsImportsThenFunctionsThenRulesEachSorted()
        {
            var package = new RulePackage("p");
            // An empty package renders as the empty string, with no header or braces.
            Assert.Equal("", package.GetContent());

            package.RuleImports.Add(new RuleImport("z.Z"));
            package.RuleImports.Add(new RuleImport("a.A"));
            package.RuleFunctions.Add(new RuleFunction("Sum") { ReturnType = "int", Body = "return 1;" });
            package.Rules.Add(new Rule("b") { Conditions = "B()" });
            package.Rules.Add(new Rule("a") { Conditions = "A()" });

            var content = package.GetContent();

            // Imports come out sorted although z.Z was added first, and all imports precede the
            // function, which precedes the rules.
            Assert.True(content.IndexOf("import a.A;") < content.IndexOf("import z.Z;"));
            Assert.True(content.IndexOf("import z.Z;") < content.IndexOf("int Sum"));
            Assert.True(content.IndexOf("int Sum") < content.IndexOf("rule \"a\""));
            Assert.True(content.IndexOf("rule \"a\"") < content.IndexOf("rule \"b\""));
            // Sorting affects only the output: the Rules list keeps insertion order, with b first.
            Assert.Equal("b", package.Rules[0].Name);
        }
    }
}
