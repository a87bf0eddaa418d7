using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using ObteTo.Gdm.API;

using ObteTo.Gcb.API;

namespace ObteTo.Gcb.Extensibility
{
    // Used by GcbManager.RunCurves, which awaits a curve run request, asks the user
    // to confirm a warning and then follows the request: the run request goes to the Gcb server
    // actions' BuildCurves for the on-date; a failure is left in the actions' Exception as for
    // every other call. BuildCurves asks no confirmation, so a request ends as Success or Error.

    /// <summary>How a curve run request ended.</summary>
    internal enum BatchResultType
    {
        RESULTTYPE_SUCCESS = 0,
        RESULTTYPE_CONFIRM = 1,
        RESULTTYPE_ERROR = 2,
    }

    /// <summary>The answer to a curve run request.</summary>
    internal class CurveBatchResponse
    {
        public CurveBatchResponse(IEnumerable<string> curves, DateTime ondate)
        {
            Curves = curves.ToArray();
            OnDate = ondate;
            ClientSourceInstanceId = Guid.NewGuid().ToString("N");
        }

        /// <summary>The id of this request, shown in the titles of its messages.</summary>
        public string ClientSourceInstanceId { get; }

        public string[] Curves { get; }

        public DateTime OnDate { get; }

        public BatchResultType ResultType { get; internal set; }

        /// <summary>A warning the user must accept before the run goes ahead (confirm results only).</summary>
        public string Warning { get; internal set; }

        /// <summary>
        /// Follows the request until it is finished; the build request has returned by the time the
        /// response exists, so there is nothing left to follow.
        /// </summary>
        public Task MonitorStatus(IWin32Window owner, bool show) => Task.FromResult(ResultType);
    }

    /// <summary>
    /// A request answered with a warning, passed back with the repeated request as the user's
    /// confirmation.
    /// </summary>
    internal class RequestException : Exception
    {
        public RequestException(APIErrors error, string message, string method) : base(message)
        {
            Error = error;
            Method = method;
        }

        public APIErrors Error { get; }

        public string Method { get; }

        /// <summary>The answer the warning came with.</summary>
        public ObteTo.Gdm.Remoting.IResponse Response { get; set; }
    }

    internal static class CurveBatchExtensions
    {
        /// <summary>
        /// Requests a run of the curves for the on-date (today when none is given), on a worker
        /// thread.
        /// </summary>
        public static Task<CurveBatchResponse> ExecuteCurvesAPI(this GcbActions actions, IEnumerable<string> curves, DateTime ondate, RequestException confirmation = null)
        {
            var response = new CurveBatchResponse(curves, ondate == default(DateTime) ? DateTime.Today : ondate);
            return Task.Run(() =>
            {
                response.ResultType = actions.BuildCurves(response.Curves, response.OnDate, confirmation?.Message ?? string.Empty)
                    ? BatchResultType.RESULTTYPE_SUCCESS
                    : BatchResultType.RESULTTYPE_ERROR;
                return response;
            });
        }
    }
}

namespace ObteTo.Gdm.Remoting
{
    /// <summary>
    /// The answer a confirmed request carries back to GcbManager.RunCurves.
    /// </summary>
    public class IResponse
    {
        public IResponse(string helpLink, object response)
        {
            HelpLink = helpLink;
            Response = response;
        }

        public string HelpLink { get; }

        public object Response { get; }
    }
}
