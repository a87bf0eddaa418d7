/*
 * Checks the curve builder plug-in from three sides, each with objects built in place. GdmPlugin's
 * GdmExtension attribute must name the CurveBuilder product and a fixed id. The rule designer must
 * keep the very package it was given after two RuleDebuggerDeactivated messages. A SocketStatus
 * message must raise IdeSocketStatus but not IdeServerStatus.
 */
using System;
using System.Linq;
using ObteTo.Gcb.API;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Extensibility;
using Xunit;

namespace ObteTo.Gcb.Extensibility.Tests
{
    /// <summary>The plug-in's licence and the rule designer tab's handling of the debugger's message.</summary>
    public class PluginTests
    {
        [Fact]
        public void PluginNeedsTheCurveBuilderLicence()
        {
            var extension = (GdmExtensionAttribute)Attribute.GetCustomAttribute(typeof(GdmPlugin), typeof(GdmExtensionAttribute));

            Assert.NotNull(extension);
            Assert.Equal(ProductKind.CurveBuilder, extension.Product);
            // The id is compared ignoring case, so the attribute may carry it in either case.
            Assert.Equal("7CD5BE28-87C4-45B8-9245-F9134E5474D9", extension.Id, StringComparer.OrdinalIgnoreCase);
        }

        [Fact]
        public void RuleDesignerKeepsItsPackageWhenTheDebuggerChangedNothingOrAnotherPackage()
        {
            // The message's id argument is built from package.Id, so package.Id + 1 stands for
            // another package.
            var package = new RulePackage { Name = "Validation", Category = "Power" };
            using (var designer = new frmRuleDesigner(package))
            {
                Assert.Equal("Validation", designer.Text);

                // Unchanged package: nothing is read again (there is no server here).
                ((IMsgProcessor)designer).ProcessMessage(this, new IdeMsgEventArgs(IdeMsg.RuleDebuggerDeactivated, IdeMsgOption.None, package.Id, false));
                // Another package's debugger.
                ((IMsgProcessor)designer).ProcessMessage(this, new IdeMsgEventArgs(IdeMsg.RuleDebuggerDeactivated, IdeMsgOption.None, package.Id + 1, true));

                // Same rather than Equal: neither message swapped in a new package object.
                Assert.Same(package, designer.Package);
            }
        }

        [Fact]
        public void SocketStatusRaisesTheSocketStatusEvent()
        {
            using (var plugin = new GdmPlugin())
            {
                // Each counter counts the raisings of one event, so the test can tell the two
                // events apart.
                int sockets = 0, servers = 0;
                plugin.IdeSocketStatus += (s, e) => sockets++;
                plugin.IdeServerStatus += (s, e) => servers++;

                ((IMsgProcessor)plugin).ProcessMessage(this, new IdeMsgEventArgs(IdeMsg.SocketStatus, new ConnectionStatusEventArgs(ConnectionStatus.Online)));

                // One SocketStatus message gives exactly one socket event and no server event.
                Assert.Equal(1, sockets);
                Assert.Equal(0, servers);
            }
        }
    }
}
