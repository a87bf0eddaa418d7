using System.Drawing;
using System.Windows.Forms;
using Ixbetia.WinADL;
using Xunit;

namespace ObteTo.Gdm.Base.Tests
{
    // Colour conversions and the charts the IDE draws in its grids.
    public class IxbetiaDrawingTests
    {
        [Fact]
        public void WhiteComesBackFromXyzAsWhite()
        {
            Assert.Equal(255, ColorSpace.XyzToRgb(ColorSpace.RgbToXyz(255, 255, 255)).Green);
        }

        [Fact]
        public void SparkLinePlotsZeroStepTimes()
        {
            // As the formula tab draws its step times: the zero step sits on the bottom padding.
            using (var bitmap = new Bitmap(100, 40))
            using (var g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                g.DrawChart(new SparkLineChart(0, 0, 100, 40, new DataPoints(new double[] { 4, 0, 4 }))
                {
                    ChartOptions = ChartOption.Best, Padding = new Padding(2, 2, 3, 3), Color = Color.Blue, LineWidth = 2.0F
                });
                var bottomMiddle = bitmap.GetPixel(49, 37);
                Assert.True(bottomMiddle.B > 150 && bottomMiddle.R < 150, bottomMiddle.ToString());
            }
        }
    }
}
