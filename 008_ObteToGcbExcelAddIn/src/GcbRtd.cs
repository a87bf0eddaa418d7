/*
 * Serves Excel real-time-data topics of three kinds, told apart by the first topic string ("data",
 * "property", "readsave") set in InitializeComponent. The connect handlers call MyApp.Connect on
 * the first topic, subscribe the curve uri held in String02, and count in AllUris how many topics
 * use each uri. The data topic's Disconnect handler lowers that count and unsubscribes once it
 * runs out. The refresh handlers read cached curves from MyApp.Curves and return one tenor field
 * or one curve attribute, with an empty string for any miss or error. A "readsave" refresh starts
 * a background worker that writes queued curve values into a worksheet range.
 */
using ObroVik.RTD;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Microsoft.Office.Interop.Excel;
using ObteTo.Gcb.API;
using ObteTo.Gdm;
using ObteTo.Gdm.Core;
using Range = Microsoft.Office.Interop.Excel.Range;
using ObteTo.Gdm.Base;

namespace ObteTo.Gcb.ExcelAddIn
{
    [global::System.Runtime.InteropServices.ProgIdAttribute("ObteTo.Gcb.ExcelAddIn.RTDServerModule")]
    [global::System.Runtime.InteropServices.GuidAttribute("973B4E05-A5C1-4321-B71F-2398DB18B457")]
    public class GcbRtd : ADXRTDServerModule
    {
        /// <summary>
        /// Static and cleared after the first attempt, so later Connect events never call
        /// MyApp.Connect again, even if that first attempt left MyApp unconnected.
        /// </summary>
        private static bool _IsFirstConnection = true;

        /// <summary>
        /// Uris whose Subscribe call returned false; the connect handlers skip subscribing them
        /// again.
        /// </summary>
        private readonly StringCollection _InvalidUris = new StringCollection();
        /// <summary>
        /// Reference count per uri: the number of connected topics that share it. For example, two
        /// cells using the same uri give a count of 2.
        /// </summary>
        private readonly Dictionary<string, int> AllUris = new Dictionary<string, int>();
        private IContainer components;
        private ADXRTDTopic GcbData;
        private ADXRTDTopic GcbProperties;
        private ADXRTDTopic GcbReadSave;

        public GcbRtd()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Creates the container on first request, so the base class always gets a non-null
        /// container.
        /// </summary>
        public override IContainer GetContainer()
        {
            return components ?? (components = new Container());
        }

        /// <summary>
        /// COM registration hook that passes the type to the base module's registration.
        /// </summary>
        [global::System.Runtime.InteropServices.ComRegisterFunction]
        public static void RTDServerRegister(global::System.Type t)
        {
            ADXRTDServerModule.ADXRTDServerRegister(t);
        }

        [global::System.Runtime.InteropServices.ComUnregisterFunction]
        public static void RTDServerUnregister(global::System.Type t)
        {
            ADXRTDServerModule.ADXRTDServerUnregister(t);
        }

        /// <summary>
        /// Returns null when the running module is not a GcbRtd.
        /// </summary>
        public static GcbRtd CurrentInstance
        {
            get { return ADXRTDServerModule.CurrentInstance as GcbRtd; }
        }

        /// <summary>
        /// Replays a subscription for every counted uri through MyApp.IdeApp. The return value of
        /// Subscribe is ignored, so _InvalidUris is not updated here. An exception ends the loop,
        /// and any uris not yet reached stay unsubscribed.
        /// </summary>
        internal void ReSubscribeUris()
        {
            Logger.Add(LoggingLevel.Verbose, "Subscribing curve uris");
            try
            {
                foreach (var uri in AllUris)
                    MyApp.IdeApp.Subscribe(uri.Key);
            }
            catch (Exception ex)
            {
                Logger.Add(LoggingLevel.Error, ex, ResModule.LoadResString(149, "subscribing curve uris"));
            }
        }

        /// <summary>
        /// Drops the subscriptions through MyApp.Manager but leaves AllUris as it is, so
        /// ReSubscribeUris can restore the same set later.
        /// </summary>
        internal void UnsubscribeUris()
        {
            Logger.Add(LoggingLevel.Verbose, "UnSubscribing curve uris");
            try
            {
                foreach (var uri in AllUris)
                    MyApp.Manager.Unsubscribe(uri.Key);
            }
            catch (Exception ex)
            {
                Logger.Add(LoggingLevel.Error, ex, ResModule.LoadResString(149, "unsubscribing curve uris"));
            }
        }

        private void GcbReadData_Connect(object sender, EventArgs e)
        {
            try
            {
                var obdelixRtdTopic = sender as ADXRTDTopic;
                if (obdelixRtdTopic != null)
                {
                    if (!MyApp.Connected && _IsFirstConnection)
                    {
                        MyApp.Connect();
                        _IsFirstConnection = false;
                    }

                    // Subscribes only while connected and only for uris not already known to fail.
                    // A false result marks the uri as invalid, so it is never retried.
                    if (MyApp.Connected && !_InvalidUris.Contains(obdelixRtdTopic.String02))
                    {
                        if (!MyApp.IdeApp.Subscribe(obdelixRtdTopic.String02))
                            _InvalidUris.Add(obdelixRtdTopic.String02);
                    }
                }
                // Counts the uri even when no subscription was made, because it is not connected
                // or the uri is invalid, so the disconnect count stays balanced.
                if(AllUris.ContainsKey(obdelixRtdTopic.String02))
                    AllUris[obdelixRtdTopic.String02]++;
                else
                    AllUris.Add(obdelixRtdTopic.String02, 1);
            }
            catch (Exception ex)
            {
                Logger.Add(LoggingLevel.Error, ex, ResModule.LoadResString(149, "connecting to GcbReadData method"));
            }
        }

        /// <summary>
        /// Parses String03 into a Columns value, ignoring case; an unknown name throws and ends in
        /// the empty-string return. A numeric String04 is used as a tenor index, and any other
        /// value is used as a tenor key.
        /// </summary>
        private object GcbReadData_RefreshData(object sender)
        {
            try
            {
                var obdelixRtdTopic = sender as ADXRTDTopic;
                if (obdelixRtdTopic != null)
                {
                    var uri = obdelixRtdTopic.String02;
                    var column = (Columns) Enum.Parse(typeof (Columns), obdelixRtdTopic.String03, true);
                    var tenorColumn = Information.IsNumeric(obdelixRtdTopic.String04) ? Convert.ToInt32(obdelixRtdTopic.String04) : -1;
                    
                    if (!MyApp.Curves.ContainsKey(uri)) return string.Empty;
                    if (MyApp.Curves[uri].ForwardCurve == null) return string.Empty;

                    var tenors = MyApp.Curves[uri].ForwardCurve.Tenors;
                    // Index range check: with 12 tenors, indexes 0 to 11 pass and 12 returns an
                    // empty string.
                    if (tenorColumn != -1 && !tenorColumn.IsBetween(0, tenors.Count - 1)) return string.Empty;
                    var tenor = tenorColumn != -1 ? tenors[tenorColumn] : tenors[obdelixRtdTopic.String04];
                    if (tenor == null) return string.Empty;
                    switch (column)
                    {
                        case Columns.Tenor:
                            return tenor.Tenor;
                        case Columns.AbsoluteTenor:
                            return tenor.Absolute;
                        case Columns.PriceType:
                            return tenor.PriceType;
                        case Columns.Change:
                            // NaN is shown as an empty cell rather than as a number.
                            return !double.IsNaN(tenor.Change) ? (object)tenor.Change : string.Empty;
                        case Columns.ComplianceColumn:
                            return tenor.FairValueCompliance;
                        case Columns.End:
                            return tenor.End.ToString();
                        case Columns.Expiry:
                            return tenor.Expiry.ToString();
                        case Columns.Source:
                            return tenor.Source;
                        case Columns.Start:
                            return tenor.Start.ToString();
                        case Columns.Status:
                            return tenor.Status.ToString();
                        case Columns.StatusInformation:
                            // Builds one "key:value" line per status entry; Trim removes the final
                            // newline.
                            return
                                CurveTenor.GetStatusInfos(tenor.StatusInformation)
                                          .ToArray()
                                          .Aggregate(string.Empty,
                                                     (current, qs) => current + (qs.Key + ":" + qs.Value + "\n"))
                                          .Trim();
                        // Lists only the keys whose status is Failed, one per line.
                        case Columns.FailedColumn:
                            return
                                CurveTenor.GetStatusInfos(tenor.StatusInformation)
                                          .ToArray()
                                          .Where(qs => qs.Value == QualityStatus.Failed)
                                          .Aggregate(string.Empty, (current, qs) => current + (qs.Key + "\n"))
                                          .Trim();
                        // Lists only the keys whose status is Plausible, one per line.
                        case Columns.PlausibleColumn:
                            return
                                CurveTenor.GetStatusInfos(tenor.StatusInformation)
                                    .ToArray()
                                    .Where(qs => qs.Value == QualityStatus.Plausible)
                                    .Aggregate(string.Empty, (current, qs) => current + (qs.Key + "\n"))
                                    .Trim();
                        case Columns.Value:
                            return !double.IsNaN(tenor.Value) ? (object)tenor.Value : string.Empty;
                        default:
                            return string.Empty;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Add("GcbReadData_RefreshData", ex);
            }
            // Reached when the sender is not a topic or an exception was logged.
            return string.Empty;
        }

        /// <summary>
        /// A count of 1 or less removes the uri and unsubscribes it. A higher count is only
        /// lowered: with a count of 2, the first disconnect leaves 1 and keeps the subscription,
        /// and the next one unsubscribes.
        /// </summary>
        private void GcbReadData_Disconnect(object sender, EventArgs e)
        {
            try
            {
                var obdelixRtdTopic = sender as ADXRTDTopic;
                if (obdelixRtdTopic != null && AllUris.ContainsKey(obdelixRtdTopic.String02))
                {
                    if(AllUris[obdelixRtdTopic.String02] <= 1)
                    {
                        AllUris.Remove(obdelixRtdTopic.String02);
                        MyApp.Manager.Unsubscribe(obdelixRtdTopic.String02);
                    }
                    else
                        AllUris[obdelixRtdTopic.String02] = --AllUris[obdelixRtdTopic.String02];
                }
            }
            catch (Exception ex)
            {
                Logger.Add("GcbReadData_Disconnect", ex);
            }
        }

        /// <summary>
        /// Works like the data-topic connect handler, but returns early when the sender is not a
        /// topic.
        /// </summary>
        private void GcbReadAttributes_Connect(object sender, EventArgs e)
        {
            try
            {
                var obdelixRtdTopic = sender as ADXRTDTopic;
                if(obdelixRtdTopic == null) return;
                if (!MyApp.Connected && _IsFirstConnection)
                {
                    MyApp.Connect();
                    _IsFirstConnection = false;
                }

                if (MyApp.Connected && !_InvalidUris.Contains(obdelixRtdTopic.String02))
                {
                    if (!MyApp.IdeApp.Subscribe(obdelixRtdTopic.String02))
                        _InvalidUris.Add(obdelixRtdTopic.String02);
                }
                if (AllUris.ContainsKey(obdelixRtdTopic.String02))
                    AllUris[obdelixRtdTopic.String02]++;
                else
                    AllUris.Add(obdelixRtdTopic.String02, 1);
            }
            catch (Exception ex)
            {
                Logger.Add("GcbReadAttributes_Connect", ex);
            }
        }

        /// <summary>
        /// Rebuilds String02 through CurveUri as the curve info uri plus "/" plus the curve name,
        /// and uses that as the key into MyApp.Curves. String03 is lowered before the switch, and
        /// unknown attribute names fall through to an empty string.
        /// </summary>
        private object GcbReadAttributes_RefreshData(object sender)
        {
            try
            {
                var obdelixRtdTopic = sender as ADXRTDTopic;
                if (obdelixRtdTopic != null)
                {
                    var uri = obdelixRtdTopic.String02;
                    var curveUri = new CurveUri();
                    curveUri.SetUri(uri);
                    uri = curveUri.GetCurveInfoUri() + "/" + curveUri.Curve;    
                    if (MyApp.Curves.ContainsKey(uri))
                    {
                        var curve = MyApp.Curves[uri];
                        switch (obdelixRtdTopic.String03.ToLower())
                        {
                            case "name":
                                return curve.Name;
                            case "category":
                                return curve.Category;
                            case "code":
                                return curve.Code;
                            case "approved":
                                return curve.Approved;
                            case "buildtime":
                                return curve.BuildTime;
                            case "currency":
                                return curve.Currency;
                            case "description":
                                return curve.Description;
                            case "locked":
                                return curve.Locked;
                            case "ondate":
                                return curve.OnDateAsString;
                            case "profile":
                                return curve.Profile;
                            case "status":
                                return curve.Status.ToString();
                            case "units":
                                return curve.Units;
                            case "message":
                                // A null message shows as an empty cell.
                                return curve.Message ?? string.Empty;
                            case "qualitystatus":
                                return curve.QualityStatus.ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Add("GcbReadAttributes_RefreshData", ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns "Tenors" once a worker has been started, while the worksheet write happens later
        /// on that worker. Each refresh starts a new worker.
        /// </summary>
        private object GcbReadSave_RefreshData(object sender)
        {
            try
            {
                var obdelixRtdTopic = sender as ADXRTDTopic;
                if (obdelixRtdTopic == null || !MyApp.Connected) return string.Empty;
                var bw = new BackgroundWorker();
                bw.DoWork += bw_DoWork;
                bw.RunWorkerAsync(obdelixRtdTopic.String02);
            }
            catch (Exception ex)
            {
                Logger.Add("GcbReadSave_RefreshData", ex);
            }
            return "Tenors";
        }

        /// <summary>
        /// String02 is both the key into MyApp.RtdDatas and the Excel range address used as the
        /// anchor cell.
        /// </summary>
        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                var sheetName = e.Argument.ToString();
                if (!MyApp.RtdDatas.ContainsKey(sheetName)) return;
                var r = (Range)GcbFunctions.CurrentInstance.ExcelApp.Range[sheetName, System.Type.Missing];
                ExcelData rtdData = MyApp.RtdDatas[sheetName];
                // c is the column offset of each uri from the anchor. It advances even for uris
                // with nothing queued, so each uri always keeps its own column.
                int c = 1;
                foreach (var uri in rtdData.uris)
                {
                    if (MyApp.CurvesQueue.ContainsKey(uri))
                    {
                        // A one-column block with one row per requested tenor, in the order given
                        // by rtdData.tenors.
                        var values = new object[rtdData.tenors.Count, 1];
                        var curve = MyApp.CurvesQueue[uri];
                        // For example, with anchor A1, the second uri (c = 2) gets column C, and
                        // its values start one row lower at C2.
                        var r2 = r.Offset[0, c];
                        var ct = 0;
                        foreach (string s in rtdData.tenors)
                        {
                            // Curves without tenors, and tenors the curve lacks, are written as
                            // blank cells so later rows keep their positions.
                            if (curve.ForwardCurve.HasTenors && curve.ForwardCurve.Tenors[s] != null)
                            {
                                var tenor = curve.ForwardCurve.Tenors[s];
                                values[ct, 0] = tenor.Value;
                            }
                            else
                                values[ct, 0] = "";
                            ct++;
                        }
                        // A single Value2 assignment writes the whole column block at once.
                        r2.Offset[1, 0].Resize[rtdData.tenors.Count, 1].Value2 = values;
                        // Removing the curve from the queue means each queued update is written
                        // only once.
                        MyApp.CurvesQueue.Remove(uri);
                    }
                    c++;
                }
            }
            catch {}
        }

        #region Component Designer generated code

        /// <summary>
        /// Releases the container, and with it the three topics created in InitializeComponent,
        /// before base cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each topic matches on its first string, and "*" in the other strings accepts any value;
        /// the handler then reads the actual values from the sender. Only the data topic has a
        /// Disconnect handler.
        /// </summary>
        private void InitializeComponent()
        {
            components = new global::System.ComponentModel.Container();
            GcbData = new global::ObroVik.RTD.ADXRTDTopic(components);
            GcbProperties = new global::ObroVik.RTD.ADXRTDTopic(components);
            GcbReadSave = new global::ObroVik.RTD.ADXRTDTopic(components);
            // 
            // GcbData
            // 
            GcbData.CheckOldValue = true;
            GcbData.String01 = "data";
            GcbData.String02 = "*";
            GcbData.String03 = "*";
            GcbData.String04 = "*";
            GcbData.Tag = "";
            GcbData.RefreshData += new global::ObroVik.RTD.OBDELIXRefreshData_EventHandler(GcbReadData_RefreshData);
            GcbData.Disconnect += new System.EventHandler(GcbReadData_Disconnect);
            GcbData.Connect += new System.EventHandler(GcbReadData_Connect);
            // 
            // GcbProperties
            // 
            GcbProperties.String01 = "property";
            GcbProperties.String02 = "*";
            GcbProperties.String03 = "*";
            GcbProperties.Tag = "";
            GcbProperties.RefreshData += new global::ObroVik.RTD.OBDELIXRefreshData_EventHandler(GcbReadAttributes_RefreshData);
            GcbProperties.Connect += new System.EventHandler(GcbReadAttributes_Connect);
            // 
            // GcbReadSave
            // 
            GcbReadSave.String01 = "readsave";
            GcbReadSave.String02 = "*";
            GcbReadSave.Tag = "";
            GcbReadSave.RefreshData += new global::ObroVik.RTD.OBDELIXRefreshData_EventHandler(GcbReadSave_RefreshData);
            Interval = 500;
        }

        #endregion
    }
}
