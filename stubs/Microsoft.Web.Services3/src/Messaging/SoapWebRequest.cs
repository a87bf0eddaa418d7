// Stand-in for Microsoft.Web.Services3.Messaging (WSE 3.0): the HTTP request of a client proxy. It
// wraps the framework's web request; the message written to it is held until the writer closes it,
// loaded as a SoapEnvelope, passed to the output pipeline, and then sent on the real request.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Xml;

namespace Microsoft.Web.Services3.Messaging
{
    public class SoapWebRequest : WebRequest
    {
        private readonly WebRequest _Request;
        private readonly Action<SoapEnvelope> _Pipeline;

        public SoapWebRequest(WebRequest request, Action<SoapEnvelope> pipeline)
        {
            _Request = request;
            _Pipeline = pipeline;
        }

        /// <summary>
        /// The framework's request that carries the message.
        /// </summary>
        public WebRequest Request
        {
            get { return _Request; }
        }

        public override string Method { get { return _Request.Method; } set { _Request.Method = value; } }
        public override Uri RequestUri { get { return _Request.RequestUri; } }
        public override WebHeaderCollection Headers { get { return _Request.Headers; } set { _Request.Headers = value; } }
        public override string ContentType { get { return _Request.ContentType; } set { _Request.ContentType = value; } }
        public override long ContentLength { get { return _Request.ContentLength; } set { } }
        public override ICredentials Credentials { get { return _Request.Credentials; } set { _Request.Credentials = value; } }
        public override bool UseDefaultCredentials { get { return _Request.UseDefaultCredentials; } set { _Request.UseDefaultCredentials = value; } }
        public override bool PreAuthenticate { get { return _Request.PreAuthenticate; } set { _Request.PreAuthenticate = value; } }
        public override IWebProxy Proxy { get { return _Request.Proxy; } set { _Request.Proxy = value; } }
        public override int Timeout { get { return _Request.Timeout; } set { _Request.Timeout = value; } }
        public override string ConnectionGroupName { get { return _Request.ConnectionGroupName; } set { _Request.ConnectionGroupName = value; } }

        public override Stream GetRequestStream()
        {
            return new EnvelopeStream(this);
        }

        public override IAsyncResult BeginGetRequestStream(AsyncCallback callback, object state)
        {
            var source = new TaskCompletionSource<Stream>(state);
            source.SetResult(GetRequestStream());
            callback?.Invoke(source.Task);
            return source.Task;
        }

        public override Stream EndGetRequestStream(IAsyncResult asyncResult)
        {
            return ((Task<Stream>)asyncResult).Result;
        }

        public override WebResponse GetResponse()
        {
            return _Request.GetResponse();
        }

        public override IAsyncResult BeginGetResponse(AsyncCallback callback, object state)
        {
            return _Request.BeginGetResponse(callback, state);
        }

        public override WebResponse EndGetResponse(IAsyncResult asyncResult)
        {
            return _Request.EndGetResponse(asyncResult);
        }

        public override void Abort()
        {
            _Request.Abort();
        }

        /// <summary>
        /// Passes the written message through the pipeline and writes it to the real request.
        /// </summary>
        private void Send(byte[] message)
        {
            if (_Pipeline != null && message.Length > 0)
            {
                var envelope = new SoapEnvelope { PreserveWhitespace = true };
                envelope.Load(new MemoryStream(message));
                _Pipeline(envelope);
                var buffer = new MemoryStream();
                using (XmlWriter writer = XmlWriter.Create(buffer, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
                    envelope.Save(writer);
                message = buffer.ToArray();
            }
            using (Stream stream = _Request.GetRequestStream())
                stream.Write(message, 0, message.Length);
        }

        private sealed class EnvelopeStream : MemoryStream
        {
            private SoapWebRequest _Owner;

            public EnvelopeStream(SoapWebRequest owner)
            {
                _Owner = owner;
            }

            protected override void Dispose(bool disposing)
            {
                SoapWebRequest owner = _Owner;
                _Owner = null;
                if (disposing && owner != null)
                    owner.Send(ToArray());
                base.Dispose(disposing);
            }
        }
    }
}
