/*
 * Opens the curve designer on one definition and sends it IdeMsg messages through IMsgProcessor.
 * Its title and Definition should follow an update only when the message is a definition update
 * for the same code.
 */
using ObteTo.Gcb.API;
using ObteTo.Gdm.Extensibility;
using Xunit;

namespace ObteTo.Gcb.Extensibility.Tests
{
    /// <summary>The curve designer tab takes the definition the plug-in sends after a save.</summary>
    public class DesignerTests
    {
        private static CurveDefinition Definition(string code, string name) => new CurveDefinition { Category = "Power", Code = code, Name = name };

        [Fact]
        public void UpdateOfItsDefinitionIsShown()
        {
            using (var designer = new frmCurveDesigner(Definition("DE", "German power")))
            {
                // The window title is the definition's name.
                Assert.Equal("German power", designer.Text);

                ((IMsgProcessor)designer).ProcessMessage(this, new IdeMsgEventArgs(IdeMsg.CurveDefinitionUpdate, Definition("DE", "German baseload")));

                Assert.Equal("German baseload", designer.Text);
                Assert.Equal("German baseload", designer.Definition.Name);
            }
        }

        [Fact]
        public void UpdateOfAnotherDefinitionOrAnotherMessageIsIgnored()
        {
            using (var designer = new frmCurveDesigner(Definition("DE", "German power")))
            {
                ((IMsgProcessor)designer).ProcessMessage(this, new IdeMsgEventArgs(IdeMsg.CurveDefinitionUpdate, Definition("FR", "French power")));
                ((IMsgProcessor)designer).ProcessMessage(this, new IdeMsgEventArgs(IdeMsg.RuleDebuggerDeactivated, Definition("DE", "Other")));

                // Neither a definition with another code nor a message of another type changes the
                // title.
                Assert.Equal("German power", designer.Text);
            }
        }
    }
}
