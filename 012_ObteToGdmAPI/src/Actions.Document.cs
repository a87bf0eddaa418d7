/*
 * Gives .NET and COM callers a way to get, delete and update documents through a remote document
 * service, turning service failures into return values. Each operation clears the inherited
 * exception state and forwards to the service object reached through Service. On any exception it
 * stores it in Exception and returns an empty collection, null or false instead of throwing. The
 * service object is built right away in Connect when the server address asks for early binding, or
 * otherwise on first use of Service from ServerUri. Disconnect disposes it so the next access
 * builds a fresh one.
 */
using ObteTo.Gdm.Core;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.API
{
    [Guid("29D4722F-4589-4d57-BBD9-3CBEBD710639")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_DocumentActions))]
    public class DocumentActions : ServiceActions, _DocumentActions
    {
        #region Services

        /// <summary>
        /// Null until Connect builds it right away or Service creates it on first use; set back to
        /// null on a late-binding Connect and on Disconnect.
        /// </summary>
        private DocumentActionsService _Service = null;

        #endregion

        #region IDocumentActions

        /// <summary>
        /// COM entry point taking the collection type; it forwards to the IEnumerable overload so
        /// both paths share one error handling.
        /// </summary>
        DocumentInfos _DocumentActions.GetDocuments(DocumentInfos documents)
        {
            return GetDocuments(documents);
        }

        public DocumentInfos GetDocuments(IEnumerable<DocumentInfo> documents)
        {
            // Reset first so that a failure left over from an earlier call is not read as a
            // failure of this call.
            ClearException();

            try
            {
                return new DocumentInfos(Service.GetDocuments(documents.AsArray()));
            }
            catch (Exception x)
            {
                // Failures are reported through Exception, not thrown. The empty DocumentInfos
                // lets callers iterate without a null check, so they must look at Exception to
                // tell an error from an empty result.
                Exception = new Base.ExceptionEventArgs(x);
                return new DocumentInfos();
            }
        }

        public DocumentInfo GetDocument(DocumentInfo document)
        {
            ClearException();

            try
            {
                return Service.GetDocument(document);
            }
            catch (Exception x)
            {
                Exception = new Base.ExceptionEventArgs(x);
                return null;
            }
        }

        bool _DocumentActions.DeleteDocuments(DocumentInfos documents)
        {
            return DeleteDocuments(documents);
        }

        public bool DeleteDocuments(IEnumerable<DocumentInfo> documents)
        {
            ClearException();

            try
            {
                Service.DeleteDocuments(documents.AsArray());
                return true;
            }
            catch (Exception x)
            {
                Exception = new Base.ExceptionEventArgs(x);
                return false;
            }
        }

        public bool DeleteDocument(DocumentInfo document)
        {
            ClearException();

            try
            {
                Service.DeleteDocument(document);
                return true;
            }
            catch (Exception x)
            {
                Exception = new Base.ExceptionEventArgs(x);
                return false;
            }
        }

        /// <summary>
        /// Save and update are the same operation here: every save overload ends in
        /// UpdateDocuments.
        /// </summary>
        bool _DocumentActions.SaveDocuments(DocumentInfos documents)
        {
            return UpdateDocuments(documents);
        }

        public bool SaveDocuments(IEnumerable<DocumentInfo> documents)
        {
            return UpdateDocuments(documents);
        }

        bool _DocumentActions.UpdateDocuments(DocumentInfos documents)
        {
            return UpdateDocuments(documents);
        }

        public bool UpdateDocuments(IEnumerable<DocumentInfo> documents)
        {
            ClearException();

            try
            {
                Service.UpdateDocuments(documents.AsArray());
                return true;
            }
            catch (Exception x)
            {
                Exception = new Base.ExceptionEventArgs(x);
                return false;
            }
        }

        public bool SaveDocument(DocumentInfo document)
        {
            return UpdateDocument(document);
        }

        public bool UpdateDocument(DocumentInfo document)
        {
            ClearException();

            try
            {
                // A single document is sent as a one-element array through the batch update call.
                Service.UpdateDocuments(new DocumentInfo[] { document });
                return true;
            }
            catch (Exception x)
            {
                Exception = new Base.ExceptionEventArgs(x);
                return false;
            }
        }
        #endregion

        #region Overrides

        public DocumentActions NewInstance()
        {
            return base.NewInstance<DocumentActions>();
        }

        public DocumentActions NewInstance(int timeout)
        {
            return base.NewInstance<DocumentActions>(timeout);
        }

        public DocumentActions NewInstance(string username, string password)
        {
            return base.NewInstance<DocumentActions>(username, password);
        }

        public DocumentActions NewInstance(ServerOption options)
        {
            return base.NewInstance<DocumentActions>(options);
        }

        public override ServiceInfo ServiceInfo => Service.ServiceInfo;

        /// <summary>
        /// Hides object.GetType instead of overriding it, so only calls made through a
        /// DocumentActions-typed reference reach this method.
        /// </summary>
        public new Type GetType()
        {
            return typeof(DocumentActions);
        }

        /// <summary>
        /// Creates the service from the current ServerUri on first access when Connect did not
        /// build one.
        /// </summary>
        public DocumentActionsService Service => _Service ?? (_Service = new DocumentActionsService(ServerUri));

        public override void Connect(ServerUri uri)
        {
            /// early binding is required

            /// for 32-bit com interops
            /// premptive execution to avoid com dispatcher to 
            /// bind the service and print old schema

            if (uri.EarlyBinding)
            {
                // Early binding builds the service at once. Late binding disposes any existing
                // service so that the next Service access builds one against the new address.
                _Service = new DocumentActionsService(uri);
            }
            else
            {
                _Service?.Dispose();
                _Service = null;
            }

            base.Connect(uri);
        }

        public override void Disconnect()
        {
            _Service?.Dispose();
            _Service = null;
            base.Disconnect();
        }

        public override void Abort()
        {
            // Uses the field, not Service, so aborting never creates a service only to abort it.
            _Service?.Abort();
            base.Abort();
        }

        public override void CancelAsync(object userState)
        {
            _Service?.CancelAsync(userState);
            base.CancelAsync(userState);
        }

        protected override void SetPassword(string password)
        {
            _Service?.SetPassword(password);
            base.SetPassword(password);
        }

        #endregion

        #region Ctor

        /// <summary>
        /// Defaults to a server on localhost port 80. Every constructor ends in the host overload,
        /// which calls Connect.
        /// </summary>
        public DocumentActions() : this("http://localhost:80/")
        {
        }

        public DocumentActions(string uri) : this(new ServerUri(uri))
        {
        }

        public DocumentActions(ServerUri uri) : this(null, uri)
        {
        }

        public DocumentActions(ServiceActions host, ServerUri uri) : base(host)
        {
            Connect(uri); //'EarlyBinding & LateBinding
        }

        #endregion
    }
}
