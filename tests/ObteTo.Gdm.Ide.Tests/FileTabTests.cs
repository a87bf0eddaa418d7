using ObteTo.Gdm.API;
using ObteTo.Gdm.Ide;
using Xunit;

namespace ObteTo.Gdm.Ide.Tests
{
    /// <summary>
    /// Opening a file or a server transform in a file tab: the extension (any case) chooses the
    /// kind and schema, the tab shows the file's name and keeps the path; a transform takes the
    /// same choice from its file name, Xml when it has none; unknown files open nothing.
    /// </summary>
    public class FileTabTests
    {
        [Fact]
        public void AFilesExtensionChoosesTheTabsKindAndSchema()
        {
            var xsl = FileTabInfo.GetFileTabInfo(@"/tmp/rules/Report.XSLT");
            Assert.Equal(FileTabInfo.FileKind.Xml, xsl.Kind);
            Assert.Equal(SchemaResolverKind.Xsl, xsl.Schema);
            Assert.Equal("Report.XSLT", xsl.Name);
            Assert.Equal(@"/tmp/rules/Report.XSLT", xsl.Filename);
            Assert.Equal("2123", FileTabInfo.GetImageKey(xsl));

            var csv = FileTabInfo.GetFileTabInfo("prices.csv");
            Assert.Equal(FileTabInfo.FileKind.Text, csv.Kind);
            Assert.Equal("2131", FileTabInfo.GetImageKey(csv));

            Assert.Null(FileTabInfo.GetFileTabInfo("archive.zip"));
            Assert.Null(FileTabInfo.GetFileTabInfo("noextension"));
        }

        [Fact]
        public void ATransformOpensByItsFileNameElseAsXml()
        {
            var styled = FileTabInfo.GetFileTabInfo(new Transform { Name = "Monthly", Filename = "monthly.xsl" });
            Assert.True(styled.HasTransform);
            Assert.Equal("Monthly", styled.Name);
            Assert.Equal(SchemaResolverKind.Xsl, styled.Schema);

            var plain = FileTabInfo.GetFileTabInfo(new Transform { Name = "Loader" });
            Assert.Equal(SchemaResolverKind.Xml, plain.Schema);
            Assert.Null(FileTabInfo.GetFileTabInfo((Transform)null));
        }
    }
}
