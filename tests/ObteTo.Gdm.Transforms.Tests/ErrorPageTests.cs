using System;
using ObteTo.Gdm.Transforms;
using Xunit;

namespace ObteTo.Gdm.Transforms.Tests
{
    public class ErrorPageTests
    {
        // The error page the screens show for an exception: the exception report's HTML, its message in the table.
        [Fact]
        public void ExceptionPageHoldsTheMessage()
        {
            Manager.New();
            var page = ReportHandler.ConvertToHtml(new InvalidOperationException("disk full"));
            Assert.Contains("<td>disk full</td>", page);
        }
    }
}
