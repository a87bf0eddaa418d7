/*
 * Gives per-position access to a curve column's values, statuses and sources, and manages user
 * action scripts that are compiled from source and stored as files. Each lookup by date or tenor
 * goes through IndexOf to get a position. It then reads or writes either the column's own arrays
 * or the per-row context in _Data. Writes also update the charted series point and refresh the
 * change state before redrawing. ActionScript compiles its code once and caches the assembly and
 * the name of the exported type derived from Action; ResetAssembly clears that cache.
 * ActionScriptManager keeps its collection in step with a file store, and its editor-driven
 * methods do nothing until Initialize has supplied an IDE host.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using Steema.TeeChart;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;

using Ixbetia;
using Ixbetia.WinACL;

using ObteTo.DataLibrary;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Editors;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Types;
using ObteTo.Gdm.UI;

namespace ObteTo.Gdm.Extensibility
{
	public partial class CurveDataChart : UserControl, IAppExt, IDataChartExt, IPersistence, IMsgProcessor, ISubscriber, ICmdHandler
	{
		internal partial class ColumnInfo : DataChartsExt.ColumnBaseExt
		{
			private readonly CurveDataChart _Host;
			private readonly CurveData _CurveData;
			private readonly NumericSeries _NumericSeries;
			/// <summary>
			/// Per-row curve contexts. When this is null, members such as StatusesChanged and
			/// RevertStatus fall back to the column-level data.
			/// </summary>
			private readonly List<CurveDataContext> _Data;
			private readonly IRevertibleValues<double> _RevertibleValues;
			private readonly IValues<double> _Values;
			private readonly string _Tenor;
			private readonly DateTime _DeliveryDate;
			private readonly CurveViewKind _ViewKind;
			private readonly VersionStatus _CurveStatus;
			private readonly Int32 _Size;
			private string _ToolTipText;

			#region Values
			/// <summary>
			/// An unknown date (IndexOf below zero) is ignored silently. Otherwise the value is
			/// stored first, and the chart point at the same position is updated only when the
			/// series has already been charted.
			/// </summary>
			public void SetValue(DateTime index, Double value)
			{
				Int32 i = IndexOf(index);
				if (i <= -1)
				{
					return;
				}
				_Values[i] = value;
				if (HasCharted)
				{
					// BeginUpdate and EndUpdate wrap the single point change so the series is
					// refreshed once.
					Series.BeginUpdate();
					// Double.Equals treats NaN as equal to NaN, unlike ==. So SetValue(d,
					// double.NaN) takes the SetNull branch and leaves a gap in the line instead of
					// plotting a value.
					if (!value.Equals(Double.NaN))
					{
						Series[i].Y = value;
					}
					else
					{
						Series.SetNull(i);
					}
					Series.EndUpdate();
				}
				// Column-level writes pass the column's Changed flag, while the row overloads pass
				// the flag of the row context that was written.
				SetChanged(Changed);
				Redraw();
			}
			/// <summary>
			/// Writes into the row context's values, but the chart update still targets position i
			/// of the one shared Series, whichever row it is.
			/// </summary>
			public void SetValue(Int32 rowIndex, DateTime index, Double value)
			{
				Int32 i = IndexOf(rowIndex, index);
				if (i <= -1)
				{
					return;
				}
				// The position comes from the row's own index, so the rows can differ in length or
				// order from the column arrays.
				_Data[rowIndex].Values[i] = value;
				if (HasCharted)
				{
					Series.BeginUpdate();
					if (!value.Equals(Double.NaN))
					{
						Series[i].Y = value;
					}
					else
					{
						Series.SetNull(i);
					}
					Series.EndUpdate();
				}
				SetChanged(_Data[rowIndex].Changed);
				Redraw();
			}
			public void SetValue(String tenor, Double value)
			{
				Int32 i = IndexOf(tenor);
				if (i <= -1)
				{
					return;
				}
				_Values[i] = value;
				if (HasCharted)
				{
					Series.BeginUpdate();
					if (!value.Equals(Double.NaN))
					{
						Series[i].Y = value;
					}
					else
					{
						Series.SetNull(i);
					}
					Series.EndUpdate();
				}
				SetChanged(Changed);
				Redraw();
			}
			public void SetValue(Int32 rowIndex, String tenor, Double value)
			{
				Int32 i = IndexOf(rowIndex, tenor);
				if (i <= -1)
				{
					return;
				}
				_Data[rowIndex].Values[i] = value;
				if (HasCharted)
				{
					Series.BeginUpdate();
					if (!value.Equals(Double.NaN))
					{
						Series[i].Y = value;
					}
					else
					{
						Series.SetNull(i);
					}
					Series.EndUpdate();
				}
				SetChanged(_Data[rowIndex].Changed);
				Redraw();
			}

			/// <summary>
			/// An unknown date returns NegativeInfinity as a not-found sentinel, which keeps it
			/// apart from a stored NaN. A found position is read through GetValue(Int32), which
			/// returns a boxed object and so needs the cast.
			/// </summary>
			public Double GetValue(DateTime index)
			{
				Int32 i = IndexOf(index);
				if (i > -1)
				{
					return (Double)GetValue(i);
				}
				return Double.NegativeInfinity;
			}
			public Double GetValue(Int32 rowIndex, DateTime index)
			{
				Int32 i = IndexOf(rowIndex, index);
				if (i <= -1)
				{
					return Double.NegativeInfinity;
				}
				return _Data[rowIndex].Values[i];
			}
			/// <summary>
			/// The position is used directly with no lookup or range check, so callers must pass a
			/// valid index.
			/// </summary>
			public Object GetValue(Int32 index)
			{
				return _Values[index];
			}
			public Double GetValue(Int32 rowIndex, Int32 index)
			{
				return _Data[rowIndex].Values[index];
			}
			public Double GetValue(String tenor)
			{
				Int32 i = IndexOf(tenor);
				if (i > -1)
				{
					return (Double)GetValue(i);
				}
				return Double.NegativeInfinity;
			}
			public Double GetValue(Int32 rowIndex, String tenor)
			{
				Int32 i = IndexOf(rowIndex, tenor);
				if (i <= -1)
				{
					return Double.NegativeInfinity;
				}
				return _Data[rowIndex].Values[i];
			}

			/// <summary>
			/// True only when the tenor resolves and its source label is "Unseen Tenor", ignoring
			/// case. An unknown tenor gives false.
			/// </summary>
			public Boolean IsUnseenTenor(String tenor)
			{
				Int32 i = IndexOf(tenor);
				return i > -1 && String.Compare(_CurveData.Sources[i], "Unseen Tenor", StringComparison.OrdinalIgnoreCase) == 0;
			}
			public Boolean IsUnseenTenor(Int32 rowIndex, String tenor)
			{
				Int32 i = IndexOf(rowIndex, tenor);
				return i > -1 && String.Compare(_Data[rowIndex].Sources[i], "Unseen Tenor", StringComparison.OrdinalIgnoreCase) == 0;
			}

			/// <summary>
			/// For an unknown date GetValue yields NegativeInfinity, so the result then depends on
			/// how IsMissing treats that value.
			/// </summary>
			public Boolean IsMissing(DateTime index)
			{
				return GetValue(index).IsMissing();
			}
			public Boolean IsMissing(Int32 rowIndex, DateTime index)
			{
				return GetValue(rowIndex, index).IsMissing();
			}
			public Boolean IsMissing(Int32 rowIndex, Int32 index)
			{
				return GetValue(rowIndex, index).IsMissing();
			}
			public Boolean IsMissing(String tenor)
			{
				return GetValue(tenor).IsMissing();
			}
			public Boolean IsMissing(Int32 rowIndex, String tenor)
			{
				return GetValue(rowIndex, tenor).IsMissing();
			}

			/// <summary>
			/// The looked-up position is forwarded without a check, so an unknown date passes -1 on
			/// to the position overload.
			/// </summary>
			public Boolean HasStatusChanged(DateTime index)
			{
				return HasStatusChanged(IndexOf(index));
			}
			public Boolean HasStatusChanged(Int32 rowIndex, DateTime index)
			{
				return HasStatusChanged(rowIndex, IndexOf(rowIndex, index));
			}
			/// <summary>
			/// HasStatuses is tested first, and the &amp;&amp; short-circuit keeps
			/// RevertibleStatuses from being read for rows that carry no statuses.
			/// </summary>
			public Boolean HasStatusChanged(Int32 rowIndex, Int32 index)
			{
				return _Data[rowIndex].HasStatuses && _Data[rowIndex].RevertibleStatuses.HasChanged(index);
			}
			public Boolean HasStatusChanged(String tenor)
			{
				return HasStatusChanged(IndexOf(tenor));
			}
			public Boolean HasStatusChanged(Int32 rowIndex, String tenor)
			{
				return HasStatusChanged(rowIndex, IndexOf(rowIndex, tenor));
			}

			public Boolean ContainsStatuses(Int32 rowIndex)
			{
				return _Data[rowIndex].HasStatuses;
			}
			/// <summary>
			/// With row contexts, the result is true if any row has changed statuses, and an empty
			/// list gives false. Without them, the base column answer is used.
			/// </summary>
			public override Boolean StatusesChanged
			{
				get
				{
					List<CurveDataContext> data = _Data;
					if (data == null)
					{
						return base.StatusesChanged;
					}
					return data.Any(ctx => ctx.StatusesChanged);
				}
			}

			/// <summary>
			/// Returns null for an unknown date. A found position reads the column-level Sources.
			/// </summary>
			public String GetSource(DateTime index)
			{
				Int32 i = IndexOf(index);
				if (i <= -1)
				{
					return null;
				}
				return _CurveData.Sources[i];
			}
			/// <summary>
			/// Resolves the position within the row and reads that row's Sources, not the column's.
			/// </summary>
			public String GetSource(Int32 rowIndex, DateTime index)
			{
				Int32 i = IndexOf(rowIndex, index);
				if (i <= -1)
				{
					return null;
				}
				return GetSource(rowIndex, i);
			}
			public String GetSource(Int32 rowIndex, Int32 index)
			{
				return _Data[rowIndex].Sources[index];
			}
			public String GetSource(String tenor)
			{
				Int32 i = IndexOf(tenor);
				if (i <= -1)
				{
					return null;
				}
				return _CurveData.Sources[i];
			}
			public String GetSource(Int32 rowIndex, String tenor)
			{
				Int32 i = IndexOf(rowIndex, tenor);
				if (i <= -1)
				{
					return null;
				}
				return GetSource(rowIndex, i);
			}

			/// <summary>
			/// Unknown dates give null. Otherwise the column-level position overload supplies the
			/// text.
			/// </summary>
			public String GetStatusInfo(DateTime index)
			{
				Int32 i = IndexOf(index);
				if (i <= -1)
				{
					return null;
				}
				return GetStatusInfo(i);
			}
			public String GetStatusInfo(Int32 rowIndex, DateTime index)
			{
				Int32 i = IndexOf(rowIndex, index);
				if (i <= -1)
				{
					return null;
				}
				return GetStatusInfo(rowIndex, i);
			}
			public String GetStatusInfo(Int32 rowIndex, Int32 index)
			{
				return _Data[rowIndex].StatusInfos[index];
			}
			public String GetStatusInfo(String tenor)
			{
				Int32 i = IndexOf(tenor);
				if (i <= -1)
				{
					return null;
				}
				return GetStatusInfo(i);
			}
			public String GetStatusInfo(Int32 rowIndex, String tenor)
			{
				Int32 i = IndexOf(rowIndex, tenor);
				if (i <= -1)
				{
					return null;
				}
				return GetStatusInfo(rowIndex, i);
			}

			/// <summary>
			/// 0.0 is the fallback status for a date or tenor that does not resolve.
			/// </summary>
			public Double GetStatus(DateTime index)
			{
				Int32 i = IndexOf(index);
				if (i > -1)
				{
					return GetStatus(i);
				}
				return 0.0;
			}
			public Double GetStatus(Int32 rowIndex, DateTime index)
			{
				Int32 i = IndexOf(rowIndex, index);
				if (i > -1)
				{
					return GetStatus(rowIndex, i);
				}
				return 0.0;
			}
			public Double GetStatus(Int32 rowIndex, Int32 index)
			{
				return _Data[rowIndex].Statuses[index];
			}
			/// <summary>
			/// Reads the column's Statuses array directly at the resolved position.
			/// </summary>
			public Double GetStatus(String tenor)
			{
				Int32 i = IndexOf(tenor);
				if (i > -1)
				{
					return Statuses[i];
				}
				return 0.0;
			}
			public Double GetStatus(Int32 rowIndex, String tenor)
			{
				Int32 i = IndexOf(rowIndex, tenor);
				if (i > -1)
				{
					return GetStatus(rowIndex, i);
				}
				return 0.0;
			}

			/// <summary>
			/// Old statuses are the values held before the pending change. An unknown key again
			/// yields 0.0.
			/// </summary>
			public Double GetOldStatus(DateTime index)
			{
				Int32 i = IndexOf(index);
				if (i > -1)
				{
					return GetOldStatus(i);
				}
				return 0.0;
			}
			public Double GetOldStatus(Int32 rowIndex, DateTime index)
			{
				Int32 i = IndexOf(rowIndex, index);
				if (i > -1)
				{
					return GetOldStatus(rowIndex, i);
				}
				return 0.0;
			}
			/// <summary>
			/// Reads the pre-change value kept by the row's revertible statuses at this position.
			/// </summary>
			public Double GetOldStatus(Int32 rowIndex, Int32 index)
			{
				return _Data[rowIndex].RevertibleStatuses.OldValue(index);
			}
			public Double GetOldStatus(String tenor)
			{
				Int32 i = IndexOf(tenor);
				if (i > -1)
				{
					return GetOldStatus(i);
				}
				return 0.0;
			}
			public Double GetOldStatus(Int32 rowIndex, String tenor)
			{
				Int32 i = IndexOf(rowIndex, tenor);
				if (i > -1)
				{
					return GetOldStatus(rowIndex, i);
				}
				return 0.0;
			}

			/// <summary>
			/// The old status value is decoded through DataStatuses. An unresolved date reports
			/// Unchecked rather than failing.
			/// </summary>
			public DataCheckState GetOldCheckState(DateTime index)
			{
				Int32 i = IndexOf(index);
				if (i <= -1)
				{
					return DataCheckState.Unchecked;
				}
				return GetOldCheckState(i);
			}
			public DataCheckState GetOldCheckState(Int32 rowIndex, DateTime index)
			{
				Int32 i = IndexOf(rowIndex, index);
				if (i <= -1)
				{
					return DataCheckState.Unchecked;
				}
				return GetOldCheckState(rowIndex, i);
			}
			public DataCheckState GetOldCheckState(Int32 rowIndex, Int32 index)
			{
				return DataStatuses.GetCheckState(_Data[rowIndex].RevertibleStatuses.OldValue(index));
			}
			public DataCheckState GetOldCheckState(String tenor)
			{
				Int32 i = IndexOf(tenor);
				if (i <= -1)
				{
					return DataCheckState.Unchecked;
				}
				return GetOldCheckState(i);
			}
			public DataCheckState GetOldCheckState(Int32 rowIndex, String tenor)
			{
				Int32 i = IndexOf(rowIndex, tenor);
				if (i <= -1)
				{
					return DataCheckState.Unchecked;
				}
				return GetOldCheckState(rowIndex, i);
			}

			/// <summary>
			/// The decoded action state falls back to Unapproved when the key does not resolve.
			/// </summary>
			public DataActionState GetOldActionState(DateTime index)
			{
				Int32 i = IndexOf(index);
				if (i <= -1)
				{
					return DataActionState.Unapproved;
				}
				return GetOldActionState(i);
			}
			public DataActionState GetOldActionState(Int32 rowIndex, DateTime index)
			{
				Int32 i = IndexOf(rowIndex, index);
				if (i <= -1)
				{
					return DataActionState.Unapproved;
				}
				return GetOldActionState(rowIndex, i);
			}
			public DataActionState GetOldActionState(Int32 rowIndex, Int32 index)
			{
				return DataStatuses.GetActionState(_Data[rowIndex].RevertibleStatuses.OldValue(index));
			}
			public DataActionState GetOldActionState(String tenor)
			{
				Int32 i = IndexOf(tenor);
				if (i <= -1)
				{
					return DataActionState.Unapproved;
				}
				return GetOldActionState(i);
			}
			public DataActionState GetOldActionState(Int32 rowIndex, String tenor)
			{
				Int32 i = IndexOf(rowIndex, tenor);
				if (i <= -1)
				{
					return DataActionState.Unapproved;
				}
				return GetOldActionState(rowIndex, i);
			}

			/// <summary>
			/// The decoded delivery state falls back to Collected when the key does not resolve.
			/// </summary>
			public DataDeliveryState GetOldDeliveryState(DateTime index)
			{
				Int32 i = IndexOf(index);
				if (i <= -1)
				{
					return DataDeliveryState.Collected;
				}
				return GetOldDeliveryState(i);
			}
			public DataDeliveryState GetOldDeliveryState(Int32 rowIndex, DateTime index)
			{
				Int32 i = IndexOf(rowIndex, index);
				if (i <= -1)
				{
					return DataDeliveryState.Collected;
				}
				return GetOldDeliveryState(rowIndex, i);
			}
			public DataDeliveryState GetOldDeliveryState(Int32 rowIndex, Int32 index)
			{
				return DataStatuses.GetDeliveryState(_Data[rowIndex].RevertibleStatuses.OldValue(index));
			}
			public DataDeliveryState GetOldDeliveryState(String tenor)
			{
				Int32 i = IndexOf(tenor);
				if (i <= -1)
				{
					return DataDeliveryState.Collected;
				}
				return GetOldDeliveryState(i);
			}
			public DataDeliveryState GetOldDeliveryState(Int32 rowIndex, String tenor)
			{
				Int32 i = IndexOf(rowIndex, tenor);
				if (i <= -1)
				{
					return DataDeliveryState.Collected;
				}
				return GetOldDeliveryState(rowIndex, i);
			}

			/// <summary>
			/// The &amp;&amp; short-circuit makes an unknown date return false without decoding
			/// anything.
			/// </summary>
			public Boolean GetOldLockedState(DateTime index)
			{
				Int32 i = IndexOf(index);
				return i > -1 && GetOldLockedState(i);
			}
			public Boolean GetOldLockedState(Int32 rowIndex, DateTime index)
			{
				Int32 i = IndexOf(rowIndex, index);
				return i > -1 && GetOldLockedState(rowIndex, i);
			}
			public Boolean GetOldLockedState(Int32 rowIndex, Int32 index)
			{
				return DataStatuses.GetLockedState(_Data[rowIndex].RevertibleStatuses.OldValue(index));
			}
			public Boolean GetOldLockedState(String tenor)
			{
				Int32 i = IndexOf(tenor);
				return i > -1 && GetOldLockedState(i);
			}
			public Boolean GetOldLockedState(Int32 rowIndex, String tenor)
			{
				Int32 i = IndexOf(rowIndex, tenor);
				return i > -1 && GetOldLockedState(rowIndex, i);
			}
			#endregion

			#region Revert
			/// <summary>
			/// The row context is preferred when it exists and carries statuses, and the position
			/// is then looked up within that row. Otherwise the position comes from the column
			/// index. In both cases the two-integer overload decides again where the revert is
			/// applied.
			/// </summary>
			public void RevertStatus(DateTime index, Int32 rowIndex)
			{
				if (_Data != null && ContainsStatuses(rowIndex))
				{
					Int32 i = IndexOf(rowIndex, index);
					if (i > -1)
					{
						RevertStatus(rowIndex, i);
					}
				}
				else if (HasStatuses)
				{
					Int32 i = IndexOf(index);
					if (i > -1)
					{
						RevertStatus(rowIndex, i);
					}
				}
			}
			public void RevertStatus(String tenor, Int32 rowIndex)
			{
				if (_Data != null && ContainsStatuses(rowIndex))
				{
					Int32 i = IndexOf(rowIndex, tenor);
					if (i > -1)
					{
						RevertStatus(rowIndex, i);
					}
				}
				else if (HasStatuses)
				{
					Int32 i = IndexOf(tenor);
					if (i > -1)
					{
						RevertStatus(rowIndex, i);
					}
				}
			}
			/// <summary>
			/// Reverts the row's own statuses when it has them, or else the column-level statuses.
			/// Redraw and SetChanged run even when neither branch reverted anything.
			/// </summary>
			public void RevertStatus(Int32 rowIndex, Int32 index)
			{
				if (_Data != null && ContainsStatuses(rowIndex))
				{
					_Data[rowIndex].RevertibleStatuses.Revert(index);
				}
				else if (HasStatuses)
				{
					// The base method takes the position first and the row second, which is the
					// reverse of this overload's parameter order.
					base.RevertStatus(index, rowIndex);
				}
				Redraw(rowIndex);
				SetChanged(Changed);
			}
			#endregion
		}

		#region Curve ActionScripts
		public partial class ActionScript : ScriptBase
		{
			/// <summary>
			/// Compilation is attempted once. _Compiled is set even after errors or exceptions, so
			/// later calls return the cached outcome until ResetAssembly clears it. The result is
			/// true only when an assembly was built and a matching type was found. A clean build
			/// with no Action subclass returns false.
			/// </summary>
			internal Boolean LoadAssembly()
			{
				if (_Compiled)
				{
					return _Assembly != null && _TypeName != null;
				}
				ClearException();
				try
				{
					CompilerResults results = BuildFromCode(Language, new[] { Code });
					if (!results.ContainsErrors())
					{
						_Assembly = results.CompiledAssembly;
						// Only types whose direct base has Action's full name qualify, and the
						// first one found is used. Comparing by name lets a type built against
						// another load of the Action assembly still match.
						Type type = _Assembly.GetExportedTypes().FirstOrDefault(p => p.BaseType != null && p.BaseType.FullName.Equals(typeof(Action).FullName));
						_TypeName = type?.FullName;
					}
					else
					{
						// Every compiler error text goes on its own line of one exception, which
						// is recorded rather than thrown.
						StringBuilder msg = new StringBuilder(1024);
						foreach (CompilerError error in results.Errors)
						{
							msg.AppendLine(error.ErrorText);
						}
						Exception = new Exception(msg.ToString());
					}
				}
				catch (Exception ex)
				{
					Exception = ex;
				}
				_Compiled = true;
				return _Assembly != null && _TypeName != null;
			}
			/// <summary>
			/// Every caller gets an instance. If loading or construction fails, a plain Action
			/// marked Disabled is returned and the exception is recorded.
			/// </summary>
			internal ActionInstance CreateInstance(IdeAppExt ideApp)
			{
				if (!LoadAssembly())
				{
					return new ActionInstance(new Action(), ActionOption.Disabled);
				}
				ClearException();
				try
				{
					Action instance = (Action)_Assembly.CreateInstance(_TypeName);
					instance.Initialize(ideApp);
					// Clears the Disabled flag from the script's declared options, so a
					// successfully created action is always enabled.
					return new ActionInstance(instance, instance.Options & ~ActionOption.Disabled);
				}
				catch (Exception ex)
				{
					Exception = ex;
					return new ActionInstance(new Action(), ActionOption.Disabled);
				}
			}
			/// <summary>
			/// Forces the next LoadAssembly call to compile the current code again, for example
			/// after an edit.
			/// </summary>
			internal void ResetAssembly()
			{
				_Compiled = false;
				_TypeName = null;
				_Assembly = null;
				ClearException();
			}

			public override String ToXml()
			{
				return BaseGlobals.ConvertToXml(this, typeof(ActionScript));
			}
			/// <summary>
			/// Deserializes into a new object and copies it into this one, so references to the
			/// existing script stay valid.
			/// </summary>
			public override void FromXml(String xml)
			{
				CopyFrom((ActionScript)BaseGlobals.ConvertFromXml(xml, typeof(ActionScript)));
			}
			public ActionScript Clone()
			{
				ActionScript script = new ActionScript();
				CopyTo(ref script);
				return script;
			}
			public void CopyFrom(ActionScript script)
			{
				base.CopyFrom(script);
			}
			/// <summary>
			/// Copies by having the target pull from this script, so both directions share
			/// CopyFrom.
			/// </summary>
			public void CopyTo(ref ActionScript script)
			{
				script.CopyFrom(this);
			}


			/// <summary>
			/// Builds to a file instead of in memory so the output can be loaded reflection-only
			/// from PathToAssembly without running any of its code. The build must export exactly
			/// one direct Action subclass. Zero adds AS:0001, two or more add AS:0002, and a load
			/// failure adds AS:0003. Temporary files are deleted whatever the outcome.
			/// </summary>
			public override CompilerResults TestRun(ScriptLanguage language, String code)
			{
				CompilerParameters parms = GetCompilerParameters(language);
				parms.GenerateExecutable = false;
				parms.GenerateInMemory = false;
				CompilerResults results = BuildFromCode(parms, language, new[] { code });
				if (!results.ContainsErrors())
				{
					// The resolver is attached only while the assembly is inspected, so that its
					// dependencies also load reflection-only.
					AppDomain.CurrentDomain.ReflectionOnlyAssemblyResolve += ResolveEventHandler;
					try
					{
						Assembly httpApp = Assembly.ReflectionOnlyLoadFrom(results.PathToAssembly);
						Int32 tCount = httpApp.GetExportedTypes().Count(tp => tp.BaseType != null && tp.BaseType.FullName.Equals(typeof(Action).FullName));
						if (tCount == 0)
						{
							results.Errors.Add(new CompilerError(string.Empty, 0, 0, "AS:0001", ResModule.LoadResString(241, "CurveDataChart.Action")));
						}
						else if (tCount > 1)
						{
							results.Errors.Add(new CompilerError(string.Empty, 0, 0, "AS:0002", ResModule.LoadResString(242, "CurveDataChart.Action")));
						}
					}
					catch (Exception ex)
					{
						results.Errors.Add(new CompilerError(ex.Source, 0, 0, "AS:0003", ex.Message));
					}
					AppDomain.CurrentDomain.ReflectionOnlyAssemblyResolve -= ResolveEventHandler;
				}
				results.TempFiles.Delete();
				return results;
			}
			public override CompilerResults Compile(ScriptLanguage language, String code)
			{
				return BuildFromCode(language, new[] { code });
			}

			/// <summary>
			/// A dependency that cannot be loaded returns null, which leaves the assembly reference
			/// unresolved.
			/// </summary>
			private Assembly ResolveEventHandler(Object sender, ResolveEventArgs e)
			{
				try
				{
					return Assembly.ReflectionOnlyLoad(e.Name);
				}
				catch
				{
				}
				return null;
			}
			#endregion

			/// <summary>
			/// Only C# and Visual Basic have curve-specific templates. Every other language uses
			/// the base template.
			/// </summary>
			public override String GetTemplate(ScriptLanguage language)
			{
				if (language == ScriptLanguage.CSharp)
				{
					return ResModule.LoadResData("CURVEACTIONSCRIPT_CS");
				}
				if (language == ScriptLanguage.VisualBasic)
				{
					return ResModule.LoadResData("CURVEACTIONSCRIPT_VB");
				}
				return base.GetTemplate(language);
			}

			public override String Uri
			{
				get
				{
					return UriBase.GetUri("actionscript", "curve", Name);
				}
			}

			public override ScriptOption Options
			{
				get
				{
					return ScriptOption.EnableScript | ScriptOption.HasBrowse | ScriptOption.HasEditor;
				}
			}
		}

		internal class ActionScriptManager : ActionScripts<ActionScript>
		{
			private IdeAppExt _IdeApp;
			private Boolean _Initialized;
			private readonly StoreBase _Store;
			private String _Name;
			private Boolean _IsBusy;

			/// <summary>
			/// When group policy disables scripts, this shows a denial message and returns. _Name
			/// is cleared so that Script_OnAction treats any existing file with the chosen name as
			/// a clash. The script joins the collection only after its file write succeeds.
			/// </summary>
			public void CreateAction(IWin32Window owner)
			{
				if (GroupPolicies.DisableActionScripts)
				{
					ErrorDialog.Show(GenericError.FeatureDenied, TaskDialogIcon.Information, TaskDialogButton.Ok, null, null);
					return;
				}
				if (!_Initialized || !HasAccess)
				{
					return;
				}
				_Name = null;
				_IdeApp.Tools.Title = "ActionScript Editor";
				_IdeApp.Tools.Callback = Script_OnAction;
				if (_IdeApp.Tools.ShowScriptEditor(ScriptEditorContext.CreateNew(), new ActionScript(), owner) != DialogResult.OK)
				{
					return;
				}
				// Lets pending window messages run after the editor closes and before the
				// wait-cursor work starts.
				Application.DoEvents();
				using (new WaitCursor())
				{
					ActionScript script = new ActionScript();
					script.CopyFrom(_IdeApp.Tools.SelScript);
					if (_Store.WriteText(script.Name, script.ToXml()))
					{
						((Collection<ActionScript>)this).Add(script);
					}
				}
			}
			/// <summary>
			/// _Name holds the script being edited, so saving it under the same name, ignoring
			/// case, passes the clash check in Script_OnAction.
			/// </summary>
			public void EditAction(String name, IWin32Window owner)
			{
				if (!_Initialized || !HasAccess)
				{
					return;
				}
				_Name = name;
				_IdeApp.Tools.Title = "ActionScript Editor";
				_IdeApp.Tools.Callback = Script_OnAction;
				if (_IdeApp.Tools.ShowScriptEditor(ScriptEditorContext.CreateNew(), Find(name), owner) != DialogResult.OK)
				{
					return;
				}
				Application.DoEvents();
				using (new WaitCursor())
				{
					ActionScript script = Find(name);
					ScriptBase copy = _IdeApp.Tools.SelScript;
					// After a rename the file under the old name is deleted once the script is
					// saved under its new name; otherwise both files would remain and be loaded
					// twice on rebuild.
					String oldName = script.Name;
					Boolean renamed = String.CompareOrdinal(copy.Name, name) != 0;
					script.CopyFrom(copy);
					if (!_Store.WriteText(script.Name, script.ToXml()))
					{
						return;
					}
					// A change that only alters letter case does not delete anything. For example,
					// renaming "Roll" to "ROLL" skips the DeleteFile call.
					if (renamed && String.Compare(oldName, script.Name, StringComparison.OrdinalIgnoreCase) != 0)
					{
						_Store.DeleteFile(oldName);
					}
					// Drops the compiled assembly so the edited code is built on next use. The
					// Updated event carries the name the script had before editing.
					script.ResetAssembly();
					RaiseOnActionScript(new ActionScriptEventArgs<ActionScript>(script, name, ExecutionMethod.Updated));
				}
			}
			/// <summary>
			/// Asks for confirmation first. The collection entry is removed only when the file
			/// delete succeeds.
			/// </summary>
			public void DeleteAction(String name)
			{
				if (!_Initialized || !HasAccess)
				{
					return;
				}
				if (TaskDialog.Show(ResModule.LoadResString(244, name), TaskDialogIcon.Question, TaskDialogButton.YesNo, null, null) != TaskDialogButton.Yes)
				{
					return;
				}
				Application.DoEvents();
				using (new WaitCursor())
				{
					if (_Store.DeleteFile(name))
					{
						Remove(name);
					}
				}
			}

			/// <summary>
			/// Runs when the editor reports an action, and only the OK action is checked. A name is
			/// accepted when it matches the script being edited, ignoring case, or when no file
			/// with that name exists. Otherwise an error is shown and e.Cancel refuses the OK. For
			/// example, saving a new script as "Spread" while a "Spread" file exists is refused.
			/// </summary>
			private void Script_OnAction(Object sender, DialogActionEventArgs e)
			{
				if (e.Action != DialogAction.Ok)
				{
					return;
				}
				String sName = ((ScriptBase)e.WParam).Name;
				if (!String.IsNullOrEmpty(_Name) && String.Compare(_Name, sName, StringComparison.OrdinalIgnoreCase) == 0 || !_Store.FileExists(sName))
				{
					return;
				}
				TaskDialog.Show(ResModule.LoadResString(243, sName), TaskDialogIcon.Error, TaskDialogButton.Ok, null, null);
				e.Cancel = true;
			}

			/// <summary>
			/// Returns the first script whose name matches ignoring case, or null when none does.
			/// </summary>
			private ActionScript Find(String name)
			{
				return this.FirstOrDefault(ax => String.Compare(ax.Name, name, StringComparison.OrdinalIgnoreCase) == 0);
			}
			private void Remove(String name)
			{
				Remove(Find(name));
			}

			/// <summary>
			/// _IsBusy blocks re-entrant rebuilds. Each stored file is parsed and compiled, and
			/// files that throw while loading are skipped. A script whose compile failed is still
			/// added, carrying its recorded exception. When the store is inaccessible or empty, the
			/// current list is kept and no event is raised.
			/// </summary>
			public void RebuildActions()
			{
				if (GroupPolicies.DisableActionScripts || _IsBusy)
				{
					return;
				}
				_IsBusy = true;
				using (new WaitCursor())
				{
					if (_Store.HasAccess && _Store.HasFiles)
					{
						List<ActionScript> scriptsNew = new List<ActionScript>(10);
						String[] files = _Store.GetFileNames();
						foreach (String fname in files)
						{
							try
							{
								ActionScript script = new ActionScript();
								script.FromXml(_Store.ReadText(fname));
								script.LoadAssembly();
								scriptsNew.Add(script);
							}
							catch
							{
							}
						}
						// The list is replaced in one step, and then a single Reset event tells
						// listeners to reload everything.
						InnerList.Clear();
						InnerList.AddRange(scriptsNew);
						RaiseOnActionScript(new ActionScriptEventArgs<ActionScript>(ExecutionMethod.Reset));
					}
				}
				_IsBusy = false;
			}
			/// <summary>
			/// Only the first call with a non-null host takes effect. Later calls are ignored.
			/// </summary>
			public void Initialize(IdeAppExt ideApp)
			{
				if (_Initialized || ideApp == null)
				{
					return;
				}
				_IdeApp = ideApp;
				_Initialized = true;
			}
			public Boolean HasAccess
			{
				get
				{
					return _Store.HasAccess;
				}
			}

			/// <summary>
			/// Scripts live in a store folder named after the application acronym. The
			/// import/export handler is registered on construction, and the scripts are loaded at
			/// once unless policy disables them.
			/// </summary>
			public ActionScriptManager() : base()
			{
				_Store = new StoreBase(AppInfo.Acronym + "\\CurveActionScripts");
				ImportExportHandler.AddHandler(new ActionScriptImportExportHandler(_Store));
				if (!GroupPolicies.DisableActionScripts)
				{
					RebuildActions();
				}
			}

			/// <summary>
			/// Describes the script store to the import/export framework: the element names, the
			/// key attribute, the icons and the URI pattern that cover all curve scripts.
			/// </summary>
			private class ActionScriptImportExportHandler : ImportExportStoreHandler
			{
				public override Type Type
				{
					get
					{
						return typeof(ActionScriptManager);
					}
				}
				public override String Name
				{
					get
					{
						return "CurveActionScript";
					}
				}
				public override String DisplayName
				{
					get
					{
						return "Curve ActionScripts";
					}
				}
				public override Int32 ListIcon
				{
					get
					{
						return 1215;
					}
				}
				public override Int32 ItemIcon
				{
					get
					{
						return 1216;
					}
				}
				public override String KeyName
				{
					get
					{
						return "name";
					}
				}
				public override String ItemName
				{
					get
					{
						return "curveactionscript";
					}
				}
				public override String ListName
				{
					get
					{
						return "curveactionscripts";
					}
				}
				public override String Uri
				{
					get
					{
						return "actionscript://curve/*";
					}
				}

				/// <summary>
				/// Only the first fragment becomes the script name, so an empty array throws
				/// IndexOutOfRangeException.
				/// </summary>
				public override String GetUri(params String[] fragments)
				{
					return UriBase.GetUri("actionscript", "curve", fragments[0]);
				}

				public ActionScriptImportExportHandler(StoreBase store) : base(store)
				{
				}
			}
		}
	}
}
