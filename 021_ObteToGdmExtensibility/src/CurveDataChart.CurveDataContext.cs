/*
 * Adds two constructors to the nested ColumnInfo class. One builds a column from a plain numeric
 * series, the other from curve data. Also defines CurveDataContext, which wraps one curve's data,
 * its optional status series and its property bag. The context offers lookups by date, position or
 * tenor, tracks changes through revertible value stores and commits them. It also builds a display
 * name and a multi-line tooltip from the model URI and properties. Tenor lookups follow the host
 * chart's current TenorView, so results can change when that view is switched.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using DataLibrary = ObteTo.DataLibrary;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.UI;

namespace ObteTo.Gdm.Extensibility
{
    public partial class CurveDataChart
    {
        internal partial class ColumnInfo : DataChartsExt.ColumnBaseExt
        {
            /// <summary>
            /// A plain numeric series is treated as a tenor-keyed column. Its values are marked
            /// Revertible, so edits can later be committed or reverted through the same object
            /// stored in _RevertibleValues.
            /// </summary>
            public ColumnInfo(CurveDataChart host, DataLibrary.NumericSeries data, DataLibrary.NumericSeries statuses = null, DataLibrary.StringSeries statusInfos = null, Steema.TeeChart.Styles.Series series = null)
                : base(data.BaseType, data, series)
            {
                _Host = host;
                _NumericSeries = data;
                _NumericSeries.Revertible = true;
                _Values = _NumericSeries;
                _RevertibleValues = _NumericSeries;
                _Size = _NumericSeries.Size;

                _ViewKind = CurveViewKind.Tenors;
                _CurveStatus = (VersionStatus)Properties.GetValueAsInteger("Status");

                // Intraday daylight ranges take their indexes through ToUniqueSequence(true). All
                // other ranges use the series indexes as returned.
                if (_NumericSeries.Range.IsIntraday && _NumericSeries.Range.IsDaylight)
                {
                    _Indexes = _NumericSeries.GetIndexes().ToUniqueSequence(true);
                }
                else
                {
                    _Indexes = _NumericSeries.GetIndexes();
                }

                // Statuses are set up before Initialize runs, so Initialize can see them.
                InitializeStatuses(statuses, statusInfos);
                Initialize();
            }

            /// <summary>
            /// Curve data is treated as a date-keyed column with tenor labels. Absolute and
            /// relative labels are copied only when the curve reports having them.
            /// </summary>
            public ColumnInfo(CurveDataChart host, DataLibrary.CurveData data, DataLibrary.NumericSeries statuses = null, DataLibrary.StringSeries statusInfos = null, Steema.TeeChart.Styles.Series series = null)
                : base(data.BaseType, data, series)
            {
                _Host = host;
                _CurveData = data;
                _CurveData.Values.Revertible = true;
                _Values = _CurveData.Values;
                _RevertibleValues = _CurveData.Values;
                _Indexes = _CurveData.GetDates();
                _Tenors = _CurveData.Tenors.Data;
                _Size = _CurveData.Size;

                _ViewKind = CurveViewKind.Dates;
                _CurveStatus = (VersionStatus)Properties.GetValueAsInteger("Status");

                if (_CurveData.HasAbsolutes)
                {
                    _Absolutes = _CurveData.Absolutes.Data;
                }

                if (_CurveData.HasRelatives)
                {
                    _Relatives = _CurveData.Relatives.Data;
                }

                InitializeStatuses(statuses, statusInfos);
                Initialize();
            }
        }

        /// <summary>
        /// Holds the read and edit state for one curve shown by a CurveDataChart. Values and
        /// statuses are kept as revertible stores, so Changed reflects edits that have not been
        /// committed yet.
        /// </summary>
        internal class CurveDataContext
        {
            private readonly CurveDataChart _Host;

            private readonly DataLibrary.CurveData _CurveData;
            private readonly DataLibrary.IDataProperties _Properties;
            private readonly IRevertibleValues<double> _RevertibleValues;
            private readonly IValues<double> _Values;
            private readonly IValues<string> _Sources;

            private readonly DataLibrary.NumericSeries _Statuses;
            private readonly DataLibrary.StringSeries _StatusInfos;

            private readonly IRevertibleValues<double> _RevertibleStatuses;
            private readonly VersionStatus _CurveStatus;

            private readonly DateTime[] _Indexes;
            private readonly string[] _Tenors;
            /// <summary>
            /// These start as empty arrays rather than null. A tenor lookup in the Absolutes or
            /// Relatives view then searches an empty array when the curve has none.
            /// </summary>
            private readonly string[] _Absolutes = new string[0];
            private readonly string[] _Relatives = new string[0];

            private DateTime _OnDate;
            private string _FriendlyName;
            private string _ToolTipText;

            /// <summary>
            /// A new NormeZa is built on every call from the current curve data.
            /// </summary>
            public DataLibrary.NormeZa GetNormeZa()
            {
                return new DataLibrary.NormeZa(_CurveData);
            }

            /// <summary>
            /// The date must match exactly through Array.IndexOf. A date that is not in _Indexes
            /// gives -1, so the method returns NegativeInfinity as a not-found value instead of
            /// throwing.
            /// </summary>
            public double GetValue(DateTime index)
            {
                int X = IndexOf(index);

                if (X <= -1) return Double.NegativeInfinity;

                return Values[X];
            }

            /// <summary>
            /// Reads by position directly, with no not-found check.
            /// </summary>
            public double GetValue(int index)
            {
                return _Values[index];
            }

            /// <summary>
            /// The tenor is resolved against whichever label set the host's TenorView selects. An
            /// unknown tenor returns NegativeInfinity, like the date overload.
            /// </summary>
            public double GetValue(string tenor)
            {
                int X = IndexOf(tenor);

                if (X <= -1) return Double.NegativeInfinity;

                return Values[X];
            }

            public int IndexOf(DateTime index)
            {
                return Array.IndexOf(_Indexes, index);
            }

            /// <summary>
            /// The Absolutes and Relatives views search their own label arrays. Any other view
            /// searches the plain tenor labels, so the same tenor string can map to different
            /// positions depending on the host's current view.
            /// </summary>
            public int IndexOf(string tenor)
            {
                int X;

                switch (_Host.TenorView)
                {
                    case TenorViewKind.Absolutes:
                        X = BaseGlobals.GetTenorIndex(_Absolutes, tenor);
                        break;

                    case TenorViewKind.Relatives:
                        X = BaseGlobals.GetTenorIndex(_Relatives, tenor);
                        break;

                    default:
                        X = BaseGlobals.GetTenorIndex(_Tenors, tenor);
                        break;
                }

                return X;
            }

            /// <summary>
            /// Values are committed even when no reason is given. The reason is stored in the
            /// "ModifiedReason" property only when it is not blank after trimming. Statuses are not
            /// committed here.
            /// </summary>
            public void CommitValues(string reason)
            {
                _RevertibleValues.Commit();

                if ((!String.IsNullOrEmpty(Core.Strings.Trim(reason))))
                {
                    Properties.SetValue("ModifiedReason", reason);
                }
            }

            public string[] Relatives
            {
                get
                {
                    return _Relatives;
                }
            }

            public string[] Absolutes
            {
                get
                {
                    return _Absolutes;
                }
            }

            public string[] Tenors
            {
                get
                {
                    return _Tenors;
                }
            }

            public DateTime[] Indexes
            {
                get
                {
                    return _Indexes;
                }
            }

            public DataLibrary.CurveData CurveData
            {
                get
                {
                    return _CurveData;
                }
            }

            /// <summary>
            /// Status series are optional constructor arguments, so this is false whenever the
            /// context was built without them.
            /// </summary>
            public virtual bool HasStatuses
            {
                get
                {
                    return _Statuses != null;
                }
            }

            public DataLibrary.NumericSeries Statuses
            {
                get
                {
                    return _Statuses;
                }
            }

            public virtual bool HasStatusInfos
            {
                get
                {
                    return _StatusInfos != null;
                }
            }

            public DataLibrary.StringSeries StatusInfos
            {
                get
                {
                    return _StatusInfos;
                }
            }

            public IRevertibleValues<double> RevertibleValues
            {
                get
                {
                    return _RevertibleValues;
                }
            }

            public IRevertibleValues<double> RevertibleStatuses
            {
                get
                {
                    return _RevertibleStatuses;
                }
            }

            public IValues<double> Values
            {
                get
                {
                    return _Values;
                }
            }

            public IValues<string> Sources
            {
                get
                {
                    return _Sources;
                }
            }

            /// <summary>
            /// Editing is blocked when the status read at construction carries the Locked flag.
            /// Later changes to the "Status" property are not reflected.
            /// </summary>
            public bool ReadOnly
            {
                get
                {
                    return _CurveStatus.HasFlag(VersionStatus.Locked);
                }
            }

            public bool Changed
            {
                get
                {
                    return (ValuesChanged || StatusesChanged);
                }
            }

            public bool ValuesChanged
            {
                get
                {
                    return _RevertibleValues.Changed;
                }
            }

            /// <summary>
            /// The HasStatuses check comes first, so a missing status series reports no change
            /// instead of being dereferenced.
            /// </summary>
            public bool StatusesChanged
            {
                get
                {
                    return (HasStatuses && _RevertibleStatuses.Changed);
                }
            }

            /// <summary>
            /// Returns the property bag of the curve data passed to the constructor.
            /// </summary>
            public DataLibrary.DataProperties Properties
            {
                get
                {
                    return _Properties.Properties;
                }
            }

            public string FriendlyName
            {
                get
                {
                    return _FriendlyName;
                }
            }

            public DateTime OnDate
            {
                get
                {
                    return _OnDate;
                }
            }

            public string ToolTipText
            {
                get
                {
                    return _ToolTipText;
                }
            }

            public VersionState CurveState
            {
                get
                {
                    return _CurveStatus.GetVersionState();
                }
            }

            public VersionStatus CurveStatus
            {
                get
                {
                    return _CurveStatus;
                }
            }

            /// <summary>
            /// The curve data serves as both the data and the property source. The statuses series
            /// doubles as the revertible status store and may be null. Only the values are switched
            /// to Revertible here.
            /// </summary>
            public CurveDataContext(CurveDataChart host, DataLibrary.CurveData data, DataLibrary.NumericSeries statuses = null, DataLibrary.StringSeries statusInfos = null)
            {
                _Host = host;

                _CurveData = data;
                _Properties = data;
                _CurveData.Values.Revertible = true;
                _Values = _CurveData.Values;
                _Sources = _CurveData.Sources;
                _RevertibleValues = _CurveData.Values;
                _Statuses = statuses;
                _StatusInfos = statusInfos;
                _RevertibleStatuses = _Statuses;

                _Indexes = _CurveData.GetDates();
                _Tenors = _CurveData.Tenors.Data;
                // This read goes through the Properties getter, so _Properties must already be
                // assigned above.
                _CurveStatus = (VersionStatus)Properties.GetValueAsInteger("Status");

                if (_CurveData.HasAbsolutes)
                {
                    _Absolutes = _CurveData.Absolutes.Data;
                }

                if (_CurveData.HasRelatives)
                {
                    _Relatives = _CurveData.Relatives.Data;
                }

                // Runs last because the tooltip reads Properties and CurveStatus, which depend on
                // the fields set above.
                Initialize(new ModelUri(_Properties.ModelUri));
            }

            /// <summary>
            /// The friendly name is the model name followed by the URI's on-date in brackets, in
            /// dd-MM-yyyy form.
            /// </summary>
            private void Initialize(ModelUri uri)
            {
                StringBuilder XB = new StringBuilder(512);

                _OnDate = uri.OnDate;
                _FriendlyName = String.Format("{0} [{1:dd-MM-yyyy}]", _Properties.ModelName, _OnDate);

                //format
                XB.AppendLine("Uri: " + uri.GetUri(false));
                XB.AppendLine("Description: " + _Properties.ModelDescription);
                XB.AppendLine(String.Format("Type: {0}", _Properties.BaseType));
                // A result type of Default is shown as DatedCopy when the URI is a dated copy. Any
                // other result type is shown unchanged.
                XB.AppendLine(String.Format("Result type: {0}", (_Properties.ResultType == DataResultType.Default && uri.IsDatedCopy ? DataResultType.DatedCopy : _Properties.ResultType)));
                XB.AppendLine("Status: " + this.CurveStatus.GetStatusText());
                // The base block ends without a trailing newline. Each optional line below starts
                // with Environment.NewLine, so the tooltip never ends with an empty line.
                XB.AppendFormat("Permission: {0}", _Properties.Permission.GetPermissionText());

                // The currency line appears only when Currency is not blank. The provider is added
                // in parentheses only when it is also not blank.
                if (!String.IsNullOrEmpty(Core.Strings.Trim(this.Properties.GetValue("Currency", true))))
                {
                    if (!String.IsNullOrEmpty(Core.Strings.Trim(this.Properties.GetValue("CurrencyProvider", true))))
                    {
                        XB.AppendFormat("{0}Currency: {1} ({2})", Environment.NewLine, this.Properties.GetValue("Currency", true), this.Properties.GetValue("CurrencyProvider", true));
                    }
                    else
                    {
                        XB.AppendFormat("{0}Currency: {1}", Environment.NewLine, this.Properties.GetValue("Currency", true));
                    }
                }

                // Unit and time zone lines depend on the URI carrying the parameter, but the shown
                // value comes from the curve's properties.
                if (uri.HasParameter("Unit"))
                {
                    XB.AppendFormat("{0}Unit: {1}", Environment.NewLine, this.Properties.GetValue("Unit", true));
                }

                if (uri.HasParameter("TimeZone"))
                {
                    XB.AppendFormat("{0}Time zone: {1}", Environment.NewLine, this.Properties.GetValue("TimeZone", true));
                }

                _ToolTipText = XB.ToString();
            }
        }
    }
}
