/*
 * Keeps the add-in's shared curve cache in step with server notifications. Subscribe turns a curve
 * address into a notification key, looks up the curve (swapping "FINAL" for "LIVE" in its uri),
 * stores it in MyApp.Curves and registers the key in MyApp.Changes; Unsubscribe removes that key
 * again. OnNotification skips payloads whose hash matches the last one stored in MyApp.Changes,
 * deserializes the curve, then either copies status fields onto the cached instance or caches it
 * new, and queues it in MyApp.CurvesQueue. The remaining members forward to the base class, pass
 * connection status to the add-in module and read the disconnect and shutdown flags from MyApp.
 */
using System;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gcb.API;
using ObteTo.Gcb.Extensibility;
using ObteTo.Gdm.Core;
using Ixbetia.WinACL;
using Curve = ObteTo.Gcb.API.Curve;
using IdeAppExt = ObteTo.Gcb.Extensibility.IdeAppExt;

namespace ObteTo.Gcb.ExcelAddIn
{
    class IdeAppImpl : IdeAppExt
    {
        /// <summary>
        /// Returns true when already subscribed, when the curve was found and cached, or when the
        /// lookup failed with error number 1004, which subscribes without caching; returns false
        /// otherwise, and also after showing a dialog for any exception.
        /// </summary>
        public bool Subscribe(string curveUri)
        {
            try
            {
                CurveUri newUri = new CurveUri();
                newUri.SetUri(curveUri);
                // The key holds only company, category and code, so curves that share category and
                // code map to one subscription.
                string uri = "notificationevent://CURVE." + PolicyControl.CompanyId?.ToUpper() + "." + newUri.Category + "." + newUri.Code;
                if (IsSubscribed(uri))
                    return true;
                Curve curve = GcbAPI.GetCurve(newUri.GetCurveInfoUri() + "/" + newUri.Curve);
                // The second lookup replaces "FINAL" with "LIVE" in the returned uri; a null from
                // either lookup falls through to the error check below.
                if (curve != null)
                    curve = GcbAPI.GetCurve(curve.Uri.Replace("FINAL", "LIVE"));
                if (curve != null)
                {
                    CurveUri source = new CurveUri(curve.Uri);
                    // The cache key is the curve-info uri plus "/" and the curve when present;
                    // OnNotification builds its key the same way, so notifications update this
                    // entry.
                    var name = source.GetCurveInfoUri() + (source.HasCurve ? "/" + source.Curve : string.Empty);
                    if (MyApp.Curves.ContainsKey(name))
                        MyApp.Curves[name] = curve;
                    else
                        MyApp.Curves.Add(name, curve);
                    Subscribe(new Subscription(uri));
                    // Registers the key with an empty hash; OnNotification compares each incoming
                    // hash against this entry.
                    MyApp.Changes.Add(uri, string.Empty);
                    return true;
                }
                if (GcbAPI.HasException && GcbAPI.Exception.Number == 1004)
                {
                    Subscribe(new Subscription(uri));
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                TaskDialog.Show("Notifications", ResModule.LoadResString(114), ex);
                return false;
            }
        }

        public void Unsubscribe(string uri)
        {
            CurveUri curveUri = new CurveUri();
            curveUri.SetUri(uri);
            // Built the same way as in Subscribe, so it matches the subscription and the Changes
            // entry made there.
            string notificationUri = "notificationevent://CURVE." + API.PolicyControl.CompanyId?.ToUpper() + "." + curveUri.Category + "." + curveUri.Code;
            Unsubscribe(new Subscription(notificationUri));
            MyApp.Changes.Remove(notificationUri);
        }

        protected override void OnNotification(NotificationEventArgs e)
        {
            // Notifications that arrive while not connected are dropped.
            if (!Connected) return;
            // Any exception in the block, such as a payload without a "Curve" property, is
            // swallowed, so that notification is silently lost.
            try
            {
                string eventUri = e.EventUri;
                string changeHash = CoreGlobals.ComputeHashToStr(e.Details);
                // Skips a payload whose hash equals the last one recorded for this event uri,
                // compared ordinally.
                if (MyApp.Changes.ContainsKey(eventUri) && string.CompareOrdinal(MyApp.Changes[eventUri], changeHash) == 0)
                    return;
                // The hash is stored before parsing, so a payload that then fails is still
                // recorded and an identical resend is skipped.
                MyApp.Changes[eventUri] = changeHash;
                var data = Newtonsoft.Json.Linq.JObject.Parse(e.Details);
                var curveStr = data["Curve"].ToString();
                // Missing members and nulls are ignored and every deserialization error is marked
                // handled, so bad fields keep defaults instead of throwing.
                var settings = new JsonSerializerSettings
                {
                    MissingMemberHandling = MissingMemberHandling.Ignore,
                    NullValueHandling = NullValueHandling.Ignore,
                    Error = (sender, eventArgs) => {
                        eventArgs.ErrorContext.Handled = true;
                    }
                };
                var curve = JsonConvert.DeserializeObject<Curve>(curveStr, settings);
                CurveUri newUri = new CurveUri(curve.Uri);
                // eventUri is reused here as the cache key, built as in Subscribe rather than from
                // the notification uri.
                eventUri = newUri.GetCurveInfoUri() + (newUri.HasCurve ? "/" + newUri.Curve : string.Empty);
                Curve queueCurve;
                // The cached instance is updated in place, so holders of that reference see the
                // new values; only the listed fields are copied.
                if (MyApp.Curves.ContainsKey(eventUri))
                {
                    queueCurve = MyApp.Curves[eventUri];
                    queueCurve.Approved = curve.Approved;
                    queueCurve.BuildTime = curve.BuildTime;
                    queueCurve.Locked = curve.Locked;
                    queueCurve.OnDateAsString = curve.OnDateAsString;
                    queueCurve.Status = curve.Status;
                    queueCurve.QualityStatus = curve.QualityStatus;
                    queueCurve.Message = curve.Message;
                    queueCurve.ForwardCurve = curve.ForwardCurve;
                }
                else
                {
                    queueCurve = curve;
                    MyApp.Curves.Add(eventUri, queueCurve);
                }
                // The queue keeps at most one entry per key, with the latest curve overwriting any
                // earlier one.
                if (MyApp.CurvesQueue.ContainsKey(eventUri))
                    MyApp.CurvesQueue[eventUri] = queueCurve;
                else
                    MyApp.CurvesQueue.Add(eventUri, queueCurve);
            }
            catch (Exception)
            {
            }
        }

        protected override void OnServerStatus(ConnectionStatus status)
        {
            GcbAddinModule.CurrentInstance?.SetServerStatus(status);
        }

        protected override void OnSocketStatus(ConnectionStatus status)
        {
            GcbAddinModule.CurrentInstance?.SetSocketStatus(status);
        }

        public void Connect(ServerUri uri)
        {
            // Client name and version, read from the executing assembly, are set on the uri before
            // the base class connects.
            uri.ClientName = "GcbExcelAddIn";
            uri.ClientVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            base.Connect(uri);
        }

        public void Disconnect()
        {
            // Local state is reset before the base disconnect runs.
            Reset();
            base.Disconnect();
        }

        public bool PerformLoginTasks(ServerUri uri, ConnectionEventArgs e, out LoginOption options)
        {
            return base.PerformLoginTasks(uri, e, out options);
        }

        public void Reset()
        {
            base.Reset();
        }
        
        public override bool IsDisconnecting
        {
            get { return MyApp.IsDisconnecting; }
        }

        public override bool IsShuttingDown
        {
            get { return MyApp.IsShuttingDown; }
        }
        public bool HasHost
        {
            get { return base.HasHost; }
        }
        public void Initialize()
        {
            base.Initialize(new IdeAppContextExt());
        }

        public IdeAppImpl()
            : base(IdeAppOption.Notifications | IdeAppOption.MonitorServerStatus)
        {
        }

        public IdeAppImpl(IdeApp host)
            : base(host, IdeAppOption.Notifications | IdeAppOption.MonitorServerStatus)
        {
        }
    }
}
