using System;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Dialogs;
using Xunit;

namespace ObteTo.Gdm.Dialogs.Tests
{
    // The calendar page (the IDE's calendar viewer, 031's and 009's calendar views) is made from
    // the year's calendar XML with the CALENDARVIEW stylesheet: a table per month, today marked.
    public class CalendarPageTests
    {
        private sealed class Page : CalendarView
        {
            public string Html(RangeUri quoting) => GetHtmlContent(quoting, null);
        }

        [Fact]
        public void CalendarPageIsMade()
        {
            var thisYear = new RangeUri(FrequencyMethod.Daily, ScaleMethod.None, RangeMethod.ThisYear);
            using (var view = new Page())
            {
                view.Initialize(new CommonDialogs());
                Assert.True(view.Navigate(thisYear));

                string html = view.Html(thisYear);
                Assert.Contains("<h2>" + DateTime.Today.Year + "</h2>", html);
                Assert.Contains("<caption>January</caption>", html);
                Assert.Contains("<td class=\"q t\">" + DateTime.Today.Day + "</td>", html);
            }
        }
    }
}
