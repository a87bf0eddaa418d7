/*
 * Contract for calling remote operations by method name with an object array of arguments. A call
 * can run synchronously, asynchronously with a SendOrPostCallback and optional user state, or
 * through the Begin/End pair.
 */
using System;
using System.Xml.Serialization;
using System.Threading;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Represents an API that is used by CompositeClientProtocol
    /// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public interface ICompositeService
    {
        ServiceAPI CompositeAPI { get;}

        /// <summary>
        /// Check if this service
        /// </summary>
        bool HasCompositeAPI
        {
            get;
        }

        void ResetCompositeAPI();

        object[] Invoke(string methodName, object[] parameters);

        void InvokeAsync(string methodName, object[] parameters, SendOrPostCallback callback);
        void InvokeAsync(string methodName, object[] parameters, SendOrPostCallback callback, object userState);
        /// <summary>
        /// BeginInvoke returns the IAsyncResult that must be passed to EndInvoke to get the results
        /// as an object array.
        /// </summary>
        IAsyncResult BeginInvoke(string methodName, object[] parameters, System.AsyncCallback callback, object asyncState);
        object[] EndInvoke(IAsyncResult asyncResult);
		void Abort();
		void CancelAsync(object userState);
    }
}
