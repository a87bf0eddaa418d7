using ObteTo.Gdm.Transforms;
using Xunit;

namespace ObteTo.Gdm.Transforms.Tests
{
    public class ConvertTests
    {
        // The manager's convertor turns rich text from HTML to RTF and back.
        [Fact]
        public void HtmlRoundTripsThroughRtf()
        {
            var manager = Manager.New();
            var rtf = manager.Convertor.ConvertHtmlToRtf("<p><b>Bold</b> plain</p>");
            Assert.StartsWith(@"{\rtf1", rtf);
            Assert.Contains(@"{\b Bold}", rtf);
            var html = manager.Convertor.ConvertRtfToHtml(rtf);
            Assert.Contains("Bold", html);
            Assert.Contains("plain", html);
        }

        // The suspects tool tip: bars in proportion to the observations, a small count still 1px wide.
        [Fact]
        public void SuspectTipScalesItsBars()
        {
            var manager = Manager.New();
            Assert.Equal(string.Empty, manager.Formatter.GetHtmlTip(1, 0, 0, 0, 0));
            var tip = manager.Formatter.GetHtmlTip(1, 1000, 500, 0, 5);
            Assert.Contains("width:1px;background-color:rgb(255,127,39)", tip);
            Assert.Contains("width:0px;background-color:rgb(0,162,232)", tip);
            Assert.Contains("width:99px;background-color:rgb(237,28,36)", tip);
        }
    }
}
