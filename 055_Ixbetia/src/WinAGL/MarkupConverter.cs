/*
 * Converts text between RTF, HTML and XAML by handing it to separate converter classes. Each RTF
 * conversion starts a new thread in a single-threaded apartment and waits for it with Join. The
 * result comes back through a small data object that the worker fills in.
 */
using System.Threading;

namespace Ixbetia.WinAGL;

internal static class MarkupConverter
{
    public static string ConvertRtfToHtml(string rtfText)
    {
        var thread = new Thread(ConvertRtfToHtmlSTAThread);
        var data = new ConvertRtfThreadData { RtfText = rtfText };
        // SetApartmentState has to be called before Start, and Join blocks until the worker has
        // written HtmlText, so the return reads a finished value.
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start(data);
        thread.Join();
        return data.HtmlText;
    }

    public static string ConvertHtmlToRtf(string htmlText)
    {
        var thread = new Thread(ConvertHtmlToRtfSTAThread);
        var data = new ConvertRtfThreadData { HtmlText = htmlText };
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start(data);
        thread.Join();
        return data.RtfText;
    }

    private static void ConvertRtfToHtmlSTAThread(object data) => (data as ConvertRtfThreadData).HtmlText = RtfToHtmlConverter.ConvertRtfToHtml((data as ConvertRtfThreadData).RtfText);

    private static void ConvertHtmlToRtfSTAThread(object data) => (data as ConvertRtfThreadData).RtfText = HtmlToRtfConverter.ConvertHtmlToRtf((data as ConvertRtfThreadData).HtmlText);

    public static string ConvertXamlToHtml(string xamlText) => HtmlFromXamlConverter.ConvertXamlToHtml(xamlText, false);

    public static string ConvertHtmlToXaml(string htmlText) => HtmlToXamlConverter.ConvertHtmlToXaml(htmlText, true);

    #region Private Classes

    private class ConvertRtfThreadData
    {
        public string RtfText;
        public string HtmlText;
    }

    #endregion Private Classes
}
