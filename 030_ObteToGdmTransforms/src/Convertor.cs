/*
 * Converts text between RTF, HTML and XAML through WinGlobals, and keeps an error slot through the
 * IException members. RTF conversions in either direction run on a new single-threaded-apartment
 * thread. The caller blocks on that thread with Join, and input and output pass through one shared
 * ConvertRtfThreadData object. XAML conversions call WinGlobals directly on the calling thread.
 */
using System;
using System.Runtime.InteropServices;
using Ixbetia.WinAGL;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System.Threading;

namespace ObteTo.Gdm.Transforms
{
    public class Convertor : IException
    {
        protected internal Convertor() { }

        private ExceptionEventArgs _Exception = null;

        /// <summary>
        /// The worker writes HtmlText into the same data object that carries the input. Join makes
        /// the caller wait until that write is done before it reads the field.
        /// </summary>
        public string ConvertRtfToHtml(string rtfText)
        {
            Thread thread = new Thread(ConvertRtfToHtmlSTAThread);
            ConvertRtfThreadData data = new ConvertRtfThreadData() { RtfText = rtfText };
            // Apartment state can only be set before Start, so this call has to come first.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start(data);
            thread.Join();
            return data.HtmlText;
        }

        public string ConvertHtmlToRtf(string htmlText)
        {
            Thread thread = new Thread(ConvertHtmlToRtfSTAThread);
            ConvertRtfThreadData data = new ConvertRtfThreadData() { HtmlText = htmlText };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start(data);
            thread.Join();
            return data.RtfText;
        }

        private static void ConvertRtfToHtmlSTAThread(object data)
        {
            (data as ConvertRtfThreadData).HtmlText = WinGlobals.ConvertRtfToHtml((data as ConvertRtfThreadData).RtfText);
        }

        private static void ConvertHtmlToRtfSTAThread(object data)
        {
            (data as ConvertRtfThreadData).RtfText = WinGlobals.ConvertHtmlToRtf((data as ConvertRtfThreadData).HtmlText);
        }

        /// <summary>
        /// Holds one direction's input and, once the worker has run, its output. The field not
        /// given as input stays null until the worker writes it.
        /// </summary>
        private class ConvertRtfThreadData
        {
            public string RtfText;
            public string HtmlText;
        }

        public string ConvertXamlToHtml(string xamlText)
        {
            return WinGlobals.ConvertXamlToHtml(xamlText);
        }

        public string ConvertHtmlToXaml(string htmlText)
        {
            return WinGlobals.ConvertHtmlToXaml(htmlText);
        }

        #region IException Members

        public virtual bool HasException
        {
            get { return _Exception != null; }
        }

        public virtual void ClearException()
        {
            _Exception = null;
        }

        public virtual ExceptionEventArgs Exception
        {
            get { return _Exception; }
            protected internal set { _Exception = value; }
        }

        /// <summary>
        /// On set, a plain Exception is wrapped in a new ExceptionEventArgs, and an
        /// ExceptionEventArgs is stored as it is, so the slot always holds the richer type.
        /// </summary>
        Exception IException.Exception
        {
            get { return this.Exception; }
            set { this.Exception = (value is ExceptionEventArgs) ? (ExceptionEventArgs)value : new ExceptionEventArgs(value); }
        }

        #endregion IException Members
    }
}
