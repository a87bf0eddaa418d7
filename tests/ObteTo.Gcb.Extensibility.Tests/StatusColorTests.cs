/*
 * Checks that each build status maps to one named colour that its colour, brush and pen all share,
 * and that each quality status maps to its named colour.
 */
using System.Drawing;
using ObteTo.Gcb.API;
using Xunit;

namespace ObteTo.Gcb.Extensibility.Tests
{
    /// <summary>The build and quality status colours of the curve lists and charts.</summary>
    public class StatusColorTests
    {
        [Theory]
        [InlineData(CurveStatusFlags.Failed, "Red")]
        [InlineData(CurveStatusFlags.Stale, "Thistle")]
        [InlineData(CurveStatusFlags.Waiting, "Orange")]
        [InlineData(CurveStatusFlags.None, "LightGray")]
        public void BuildStatusColorBrushAndPenAgree(CurveStatusFlags status, string color)
        {
            // Color equality also compares the name, so the colour must come back as the named
            // colour, not just the same ARGB value.
            Assert.Equal(Color.FromName(color), status.GetColor());
            // The cast fails unless the brush is a SolidBrush.
            Assert.Equal(Color.FromName(color), ((SolidBrush)status.GetBrush()).Color);
            Assert.Equal(Color.FromName(color), status.GetPen().Color);
        }

        [Theory]
        [InlineData(QualityStatusFlags.Valid, "LightGreen")]
        [InlineData(QualityStatusFlags.Plausible, "PaleGoldenrod")]
        [InlineData(QualityStatusFlags.Failed, "Red")]
        [InlineData(QualityStatusFlags.Unchecked, "LightGray")]
        public void QualityStatusColors(QualityStatusFlags status, string color)
        {
            Assert.Equal(Color.FromName(color), status.GetColor());
        }
    }
}
