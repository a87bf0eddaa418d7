using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Ixbetia.WinACL;
using Steema.TeeChart;
using Steema.TeeChart.Export;
using Steema.TeeChart.Functions;
using Steema.TeeChart.Printing;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;
using System.Linq;
using ObteTo.DataLibrary;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Resources;
#if NetFx40
#else
#endif
#if NetFx46
#else
	using ObteTo.Gdm.Editors;
	using ObteTo.Gdm.Settings;
#endif

namespace ObteTo.Gdm.Extensibility
{
	/// <summary>
	///		Represents a Vector Data Chart user control with built-in time descrimination.
	/// </summary>
	public partial class VectorDataChart : UserControl, IAppExt, IApp, IGdmAPI, IGdmBaseAPI, IDataChartExt, IDataChart, IPersistence, IMsgProcessor, ISubscriber, ICmdHandler
	{
		#region Protected Members

		#region Events

		#region Notification Event

		/// <summary>
		///		Provides live updates notification for the values of the specified
		///		column as an event.
		///	</summary>
		/// <param name="e">
		///		An object that represents a <see cref="NotificationEventArgs"/> object.
		///	</param>
		/// <remarks>
		///		A <see cref="GdmUI"/> implementation is required for live updates.  A
		///		developer must either call this method to retrieve an update from the
		///		notification queue, or call this method from within a <see
		///		cref="GdmUI.Notification"/> event.
		///	</remarks>
		protected internal virtual void OnNotification(NotificationEventArgs e)
		{
			try
			{
				if (!e.Properties.Contains("Indexes") || !e.Properties.Contains("Values"))
				{
					return;
				}

				ColumnInfo column = FindColumn(UriBase.ClearParameters(e.Uri));
				if (column == null || !column.CanLiveUpdate || !e.HasProperties)
				{
					return;
				}

				int[] indexes = BaseGlobals.ConvertFromJson<int[]>(e.GetValue("Indexes")).ToArray();
				ArrayList list = new ArrayList(indexes.Length);

				switch (column.BaseType)
				{
					case BaseType.Numeric:
					case BaseType.NumericVector:
						list.AddRange(BaseGlobals.ConvertFromJson<double[]>(e.GetValue("Values")));
						break;

					case BaseType.String:
						list.AddRange(BaseGlobals.ConvertFromJson<string[]>(e.GetValue("Values")));
						break;

					case BaseType.DateTime:
						list.AddRange(BaseGlobals.ConvertFromJson<string[]>(e.GetValue("Values")).ToDateTime().ToArray().ToDeserializableTime());
						break;

					case BaseType.Boolean:
						list.AddRange(BaseGlobals.ConvertFromJson<bool[]>(e.GetValue("Values")));
						break;
				}

				if (indexes.Length != list.Count)
				{
					// mismatched values count
					return;
				}

				List<int> arrayIdx = new List<int>();
				List<int> viewIdx = new List<int>();

				foreach (int index in indexes)
				{
					int ndx = _Indexes.BinarySearch(index);
					if (ndx > -1)
					{
						arrayIdx.Add(ndx);
						viewIdx.Add(_ViewIndexes.IndexOf(ndx) - _ZoomOffset);
					}
				}

				column.SetOriginalValues(arrayIdx.ToArray(), viewIdx.ToArray(), list.ToArray());
			}
			catch { }
		}

		bool ISubscriber.IsSubscribed(string uri)
		{
			return IsSubscribed(uri);
		}

		/// <summary>
		///		Checks if the specified uri is subscribed to live updates.
		///	</summary>
		/// <param name="uri">
		///		A uri string.
		///	</param>
		/// <returns>
		///		<b>True</b> if the uri is subscribed to live updates; otherwise,
		///		<b>false</b>.
		///	</returns>
		/// <remarks>
		///		Any object can subscribe itself to live updates via the <see
		///		cref="Subscribe(Subscription)"/> method.
		///	</remarks>
		protected internal bool IsSubscribed(string uri)
		{
			return Subscriptions.IsSubscribed(_Subscriptions, uri);
		}

		bool ISubscriber.IsSubscribed(Subscription subscription)
		{
			return IsSubscribed(subscription);
		}

		/// <summary>
		///		Checks if the specified <see cref="Subscription"/> object is subscribed
		///		to live updates.
		///	</summary>
		/// <param name="subscription">
		///		A <see cref="Subscription"/> object.
		///	</param>
		/// <returns>
		///		<b>True</b> if the <see cref="Subscription"/> object is subscribed to
		///		live updates; otherwise, <b>false</b>.
		///	</returns>
		/// <remarks>
		///		Any object can subscribe itself to live updates via the <see
		///		cref="Subscribe(Subscription)"/> method.
		///	</remarks>
		protected internal bool IsSubscribed(Subscription subscription)
		{
			return Subscriptions.IsSubscribed(_Subscriptions, subscription);
		}

		bool ISubscriber.IsSubscribed(ReadOnlySubscription subscription)
		{
			return IsSubscribed(subscription);
		}

		/// <summary>
		///		Checks if the specified <see cref="ReadOnlySubscription"/> object is
		///		subscribed to live updates.
		///	</summary>
		/// <param name="subscription">
		///		A <see cref="ReadOnlySubscription"/> object.
		///	</param>
		/// <returns>
		///		<b>True</b> if the <see cref="ReadOnlySubscription"/> object is
		///		subscribed to live updates; otherwise, <b>false</b>.
		///	</returns>
		/// <remarks>
		///		Any object can subscribe itself to live updates via the <see
		///		cref="Subscribe(Subscription)"/> method.
		///	</remarks>
		protected internal bool IsSubscribed(ReadOnlySubscription subscription)
		{
			return Subscriptions.IsSubscribed(_Subscriptions, subscription);
		}

		bool ISubscriber.IsSubscribed(ReadOnlyNotification notification)
		{
			return IsSubscribed(notification);
		}

		/// <summary>
		///		Checks if the specified <see cref="ReadOnlyNotification"/> object is
		///		subscribed to live updates.
		///	</summary>
		/// <param name="notification">
		///		A <see cref="ReadOnlyNotification"/> object.
		///	</param>
		/// <returns>
		///		<b>True</b> if the <see cref="ReadOnlyNotification"/> object is
		///		subscribed to live updates; otherwise, <b>false</b>.
		///	</returns>
		/// <remarks>
		///		Any object can subscribe itself to live updates via the <see
		///		cref="Subscribe(Subscription)"/> method.
		///	</remarks>
		protected bool IsSubscribed(ReadOnlyNotification notification)
		{
			return Subscriptions.IsSubscribed(_Subscriptions, notification);
		}

		ReadOnlySubscription[] ISubscriber.GetSubscriptions()
		{
			return GetSubscriptions();
		}

		/// <summary>
		///		Gets the uris that are subscribed to live updates.
		///	</summary>
		/// <returns>
		///		An array of <see cref="ReadOnlySubscription"/> objects.
		///	</returns>
		protected internal ReadOnlySubscription[] GetSubscriptions()
		{
			return _Subscriptions.ToArray();
		}

		bool ISubscriber.HasSubscribed
		{
			get
			{
				return HasSubscribed;
			}
		}

		/// <summary>
		///		Gets if this object is subscribed to any live updates.
		///	</summary>
		/// <value>
		///		<b>True</b> if this object is subscribed to live updates; otherwise,
		///		<b>false</b>.
		///	</value>
		protected internal bool HasSubscribed
		{
			get
			{
				return (_Subscriptions.Count != 0);
			}
		}

		bool ISubscriber.Subscribe(string uri)
		{
			return Subscribe(uri);
		}

		/// <summary>
		///		Adds an object to the live updates queue for the specified uri.
		///	</summary>
		/// <param name="uri">
		///		A uri string.
		///	</param>
		/// <returns>
		///		<b>True</b> if the object has been added to the live updates queue;
		///		otherwise, <b>false</b>.
		///	</returns>
		protected internal bool Subscribe(string uri)
		{
			return Subscribe(new string[] { uri });
		}

		bool ISubscriber.Subscribe(string[] uris)
		{
			return Subscribe(uris);
		}

		/// <summary>
		///		Adds an object to the live updates queue for the specified uris.
		///	</summary>
		/// <param name="uris">
		///		An array of uri strings.
		///	</param>
		/// <returns>
		///		<b>True</b> if the object has been added to the live updates queue;
		///		otherwise, <b>false</b>.
		///	</returns>
		protected internal bool Subscribe(string[] uris)
		{
			return Subscribe(Subscriptions.GetSubscriptions(uris));
		}

		bool ISubscriber.Subscribe(Subscription subscription)
		{
			return Subscribe(subscription);
		}

		/// <summary>
		///		Adds an object to the live updates queue for the specified <see
		///		cref="Subscription"/> object.
		///	</summary>
		/// <param name="subscription">
		///		A <see cref="Subscription"/> object.
		///	</param>
		/// <returns>
		///		<b>True</b> if the object has been added to the live updates queue;
		///		otherwise, <b>false</b>.
		///	</returns>
		protected internal bool Subscribe(Subscription subscription)
		{
			return Subscribe(new Subscription[] { subscription });
		}

		bool ISubscriber.Subscribe(Subscription[] subscriptions)
		{
			return Subscribe(subscriptions);
		}

		/// <summary>
		///		Adds an object to the live updates queue for the specified <see
		///		cref="Subscription"/> objects.
		///	</summary>
		/// <param name="subscriptions">
		///		An array of <see cref="Subscription"/> objects.
		///	</param>
		/// <returns>
		///		<b>True</b> if the object has been added to the live updates queue;
		///		otherwise, <b>false</b>.
		///	</returns>
		protected internal bool Subscribe(Subscription[] subscriptions)
		{
			if (!SupportsLiveUpdates)
			{
				return false;
			}

			bool hasSubscribed = !HasSubscribed;
			List<ReadOnlySubscription> _subscriptions = Subscriptions.Subscribe(_Subscriptions, subscriptions);

			if (_subscriptions == null)
			{
				return false;
			}

			if (hasSubscribed)
			{
				((ISubscriberExt)ParentForm).Subscribe(this);
			}

			((ISubscriberExt)ParentForm).SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.Subscribed, _subscriptions));

			return true;
		}

		bool ISubscriber.Unsubscribe(string uri)
		{
			return Unsubscribe(uri);
		}

		/// <summary>
		///		Removes an object from the live updates queue for the specified uri.
		///	</summary>
		/// <param name="uri">
		///		A uri string.
		///	</param>
		/// <returns>
		///		<b>True</b> if the object has been removed from the live updates queue;
		///		otherwise, <b>false</b>.
		///	</returns>
		protected internal bool Unsubscribe(string uri)
		{
			return Unsubscribe(new string[] { uri });
		}

		bool ISubscriber.Unsubscribe(string[] uris)
		{
			return Unsubscribe(uris);
		}

		/// <summary>
		///		Removes an object from the live updates queue for the specified uris.
		///	</summary>
		/// <param name="uris">
		///		An array of uri strings.
		///	</param>
		/// <returns>
		///		<b>True</b> if the object has been removed from the live updates queue;
		///		otherwise, <b>false</b>.
		///	</returns>
		protected internal bool Unsubscribe(string[] uris)
		{
			return Unsubscribe(Subscriptions.GetSubscriptions(uris));
		}

		bool ISubscriber.Unsubscribe(Subscription subscription)
		{
			return Unsubscribe(subscription);
		}

		/// <summary>
		///		Removes an object from the live updates queue for the specified <see
		///		cref="Subscription"/> object.
		///	</summary>
		/// <param name="subscription">
		///		A <see cref="Subscription"/> object.
		///	</param>
		/// <returns>
		///		<b>True</b> if the object has been removed from the live updates queue;
		///		otherwise, <b>false</b>.
		///	</returns>
		protected internal bool Unsubscribe(Subscription subscription)
		{
			return Unsubscribe(new Subscription[] { subscription });
		}

		bool ISubscriber.Unsubscribe(Subscription[] subscriptions)
		{
			return Unsubscribe(subscriptions);
		}

		/// <summary>
		///		Removes an object from the live updates queue for the specified <see
		///		cref="Subscription"/> objects.
		///	</summary>
		/// <param name="subscriptions">
		///		An array of <see cref="Subscription"/> objects.
		///	</param>
		/// <returns>
		///		<b>True</b> if the object has been removed from the live updates queue;
		///		otherwise, <b>false</b>.
		///	</returns>
		protected internal bool Unsubscribe(Subscription[] subscriptions)
		{
			if (!HasSubscribed || !SupportsLiveUpdates)
			{
				return false;
			}

			List<ReadOnlySubscription> _subscriptions = Subscriptions.Unsubscribe(_Subscriptions, subscriptions);

			if (_subscriptions == null)
			{
				return false;
			}

			if (_Subscriptions.Count == 0)
			{
				((ISubscriberExt)ParentForm).Unsubscribe(this);
			}

			((ISubscriberExt)ParentForm).SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.Unsubscribed, _subscriptions));

			return true;
		}

		bool ISubscriber.UnsubscribeAll()
		{
			return UnsubscribeAll();
		}

		/// <summary>
		///		Removes an object from the live updates queue associated with it.
		///	</summary>
		/// <returns>
		///		<b>True</b> if the object has been removed from the live updates queue;
		///		otherwise, <b>false</b>.
		///	</returns>
		protected internal bool UnsubscribeAll()
		{
			if (!HasSubscribed || !SupportsLiveUpdates)
			{
				return false;
			}

			List<ReadOnlySubscription> _subscriptions = Subscriptions.UnsubscribeAll(_Subscriptions);

			if (_subscriptions == null)
			{
				return false;
			}

			((ISubscriberExt)ParentForm).Unsubscribe(this);
			((ISubscriberExt)ParentForm).SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.Unsubscribed, _subscriptions));

			return true;
		}

		/// <summary>
		///		Gets if live updates are supported.
		///	</summary>
		/// <value>
		///		<b>True</b> if live updates are supported; otherwise, <b>false</b>.
		///	</value>
		protected internal bool SupportsLiveUpdates
		{
			get
			{
				bool value = _SupportsLiveUpdates ?? false;

				if (_SupportsLiveUpdates == null)
				{
					value = !PreviewMode && Initialized && (VersionInfo.IsGreaterThanEqualTo("5.9") && (ParentForm is ISubscriberExt));
					_SupportsLiveUpdates = value;
				}

				return value;
			}
		}

		#endregion // Notification Event

		#endregion // Events

		#region Interface

		#region Abstract Methods

		/// <summary>
		///		Refreshes a data column by refreshing its uri and its formula
		///		properties.
		///	</summary>
		/// <param name="column">
		///		An object that represents a <see cref="ColumnInfo"/> object.
		///	</param>
		/// <returns>
		///		<b>True</b> if the data column has been refreshed; otherwise,
		///		<b>false</b>.
		///	</returns>
		private bool RefreshColumn(ColumnInfo column)
		{
			if (column.Changed
				&& TaskDialog.Show(ResModule.LoadResString(213, column.Uri), TaskDialogIcon.Question, TaskDialogButton.Yes | TaskDialogButton.No)
				== (TaskDialogButton.Yes)
				&& !Save(column))
			{
				return false;
			}

			bool result;
			using (WaitCursor wait = new WaitCursor())
			{
				if (column.IsFormula && (column.ProfileType != BaseType.Calendar))
				{
					NormeZa data = null;

					if (UriBase.IsFormulaUri(column.Formula))
					{
						data = API.GetNormeZa(column.Uri, _Range.GetUri());
					}
					else
					{
						data = API.GetNormeZaForFormula(column.Formula, _Range.GetUri());
					}

					if (data == null || data.ResultType != DataResultType.Formula || (data.BaseType != BaseType.Numeric && data.BaseType != BaseType.NumericVector))
					{
						return false;
					}

					data.Properties.SetValue("ModelUri", column.Uri);
					data.Properties.SetValue("Source", column.Formula);
					data.Properties.SetValue("ResultType", Convert.ToString(Convert.ToInt32(DataResultType.Formula)));
					result = RefreshColumn(column, data);
				}
				else
				{
					WaitCursor.Show();
					NormeZa data = API.GetNormeZa(UriBase.SetParameters(column.Uri, 
							new string[] { "Status", "SeriesInfo" },
							new object[] { _Statuses.ShowStatuses, _Statuses.ShowStatuses }), _Range.GetUri());

					if (data == null)
					{
						result = false;
					}
					else
					{
						data.Properties.SetValue("ModelUri", UriBase.RemoveParameters(data.ModelUri, new string[] { "Status", "SeriesInfo" }));
						result = RefreshColumn(column, data);
					}
				}
			}
			
			return result;
		}

		/// <summary>
		///		Refreshes a data column by refreshing its values.
		///	</summary>
		/// <param name="column">
		///		An object that represents a <see cref="ColumnInfo"/> object.
		///	</param>
		/// <param name="normeZa">
		///		An object that represents a <see cref="NormeZa"/> object.
		///	</param>
		/// <returns>
		///		<b>True</b> if the data column has been refreshed; otherwise,
		///		<b>false</b>.
		///	</returns>
		private bool RefreshColumn(ColumnInfo column, NormeZa normeZa)
		{
			if (column == null || normeZa == null)
			{
				return false;
			}

			if (normeZa.Size == _Indexes.Length)
			{
				using (WaitCursor wait = new WaitCursor())
				{
					List<DataCharts.ChartValues<double>> values = new List<DataCharts.ChartValues<double>>(0);

					switch (normeZa.BaseType)
					{
						case BaseType.Numeric:
						case BaseType.NumericVector:
							values.Add(new DataCharts.ChartValues<double>(
								normeZa.NumericVector.Data,
								normeZa.Statuses != null ? normeZa.Statuses.Data : null,
								normeZa.StatusInfos != null ? normeZa.StatusInfos.Data : null,
								column.Series)
							);
							break;
					}

					column.Reinitialize(normeZa);
					DataGrid.Refresh();

					if (values.Count > 0)
					{
						DrawChart(values);
					}

					Changed = HasChanged();
				}

				return true;
			}
			else
			{
				TaskDialog.Show("Range Indexes",
					ResModule.LoadResString(215, _Indexes.Length, _Range.GetUri(), String.Format("{0} - {1}", normeZa.Size, normeZa.ModelUri)),
					TaskDialogIcon.Warning);
				return false;
			}
		}

		/// <summary>
		///		Reverts changes for the selected value, series, column, row, point, or
		///		group.
		///	</summary>
		private void Revert()
		{
			if (_HitOrigin == DataChartViewMode.Grid)
			{
				if (_GridHitInfo != null && _GridHitInfo.ColumnIndex > 0)
				{
					if (_GridHitInfo.RowIndex == -1)
					{
						ColumnInfo column;
						if ((column = GetDataColumn(_GridHitInfo.ColumnIndex)) != null)
						{
							if (column.ValuesChanged)
							{
								column.RevertAllValues(_ViewIndexes);
							}

							if (column.StatusesChanged)
							{
								column.RevertAllStatuses();
							}
						}
					}
					else
					{
						foreach (DataGridViewCell cell in DataGrid.SelectedCells)
						{
							ColumnInfo column;
							if ((column = GetDataColumn(cell.ColumnIndex)) != null)
							{
								if (column.ValuesChanged)
								{
									column.RevertValue(_ViewIndexes[cell.RowIndex + _ZoomOffset], cell.RowIndex, _ZoomOffset);
								}

								if (column.StatusesChanged)
								{
									column.RevertStatus(_ViewIndexes[cell.RowIndex + _ZoomOffset], cell.RowIndex);
								}
							}
						}
					}

					Changed = HasChanged();
				}
				else
				{
					RevertAll();
				}
			}
			else if (_HitOrigin == DataChartViewMode.Chart)
			{
				if (_ChartHitInfo.ASeries != null)
				{
					ColumnInfo column;
					if ((column = GetDataColumn(_ChartHitInfo.ASeries)) != null)
					{
						if (column.ValuesChanged)
						{
							column.RevertAllValues(_ViewIndexes);
						}

						if (column.StatusesChanged)
						{
							column.RevertAllStatuses();
						}

						Changed = HasChanged();
					}
				}
				else
				{
					RevertAll();
				}
			}
		}

		/// <summary>
		///		Reverts changes for all series or columns.
		///	</summary>
		private void RevertAll()
		{
			if ((Changed && TaskDialog.Show(ResModule.LoadResString(208), TaskDialogIcon.Question, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.Yes))
			{
				for (int index = 1; index < _ColumnList.Count; index++)
				{
					ColumnInfo column = (ColumnInfo)_ColumnList[index];

					if (column.ValuesChanged)
					{
						column.RevertAllValues(_ViewIndexes);
					}

					if (column.StatusesChanged)
					{
						column.RevertAllStatuses();
					}
				}

				// if any change occurred, it will return true
				Changed = HasChanged();
			}
		}

		/// <summary>
		///		Pastes uris from the system clipboard to this control.
		///	</summary>
		private void PasteUris()
		{
			if (ClipboardManager.ContainsUris(UriBase.IsModelOrAliasUri))
			{
				AddModels(ClipboardManager.GetUris(UriBase.IsModelOrAliasUri));
			}
		}

		/// <summary>
		///		Copies uris from this control to the system clipboard.
		///	</summary>
		private void CopyUris()
		{
			if (_HitOrigin == DataChartViewMode.Grid)
			{
				if (_GridHitInfo != null && _GridHitInfo.ColumnIndex > 0)
				{
					ColumnInfo column;
					if ((column = GetDataColumn(_GridHitInfo.ColumnIndex)) != null)
					{
						ClipboardManager.SetUri(column.Uri);
					}
				}
				else
				{
					ClipboardManager.SetUris(GetUris());
				}
			}
			else if (_HitOrigin == DataChartViewMode.Chart)
			{
				if (_ChartHitInfo.ASeries != null)
				{
					ColumnInfo column;
					if ((column = GetDataColumn(_ChartHitInfo.ASeries)) != null)
					{
						ClipboardManager.SetUri(column.Uri);
					}
				}
				else
				{
					ClipboardManager.SetUris(GetUris());
				}
			}
		}

		/// <summary>
		///		Gets a collection of uris from this control.
		///	</summary>
		/// <returns>
		///		A <see cref="StringCollection"/> object.
		///	</returns>
		private StringCollection GetUris()
		{
			StringCollection uris = new StringCollection();

			for (int idx = 1; idx < _ColumnList.Count; idx++)
			{
				uris.Add(((ColumnInfo)_ColumnList[idx]).Uri);
			}

			return uris;
		}

		#region Overrides

		#region GDM Message Handlers

		#region Chart Notifications

		/// <summary>
		///		Turns live updates on or off for the user control.
		///	</summary>
		private void ToggleLiveUpdates()
		{
			if (!SupportsLiveUpdates)
			{
				return;
			}

			string uri = "notificationevent://gdm/normeza/" + (API.VersionInfo.IsGreaterThanEqualTo("5.11") ? "live" : "correct") + "/*";

			if (LiveUpdates)
			{
				Subscribe(uri);
			}
			else
			{
				Unsubscribe(uri);
			}
		}

		/// <summary>
		///		Redraws the data chart when the statuses are shown and need to be
		///		resynchronized.
		///	</summary>
		private void ResynchronizeStatuses()
		{
			if (_Statuses.ShowStatuses)
			{
				if (!_Statuses.TrueForAll())
				{
					DrawDataChart();
				}
			}
		}

		/// <summary>
		///		Toggles the display of the right corner edge of the user control.
		///	</summary>
		private void ToggleStatuses()
		{
			_Statuses.ShowStatuses = ShowStatuses;
			blStatuses.Visible = ShowStatuses;
			RecalcLayout();
			RecalcStatuses();
			RedrawStatuses();
		}

		/// <summary>
		///		Sets the color for the selected data sequence.
		///	</summary>
		private void SetColumnColor(int cmdId, int color)
		{
			ColumnInfo info;
			if ((info = GetHitColumn()) == null)
			{
				return;
			}

			switch (cmdId)
			{
				case CmdIds.ColorPicker:
					if (Dialogs.ShowSelectColor() == DialogResult.OK)
					{
						info.Color = Dialogs.Color;
					}
					break;

				case CmdIds.ColorSelectorControl:
					info.Color = ColorTranslator.FromWin32(color);
					break;
			}

			DataChart.Invalidate();
		}

		/// <summary>
		///		Sets the chart type for the user control.
		///	</summary>
		private void SetChartType(ChartType type)
		{
			if (_HitOrigin == DataChartViewMode.Chart
				&& _ChartHitInfo.Part == ChartClickedPartStyle.Series
				&& _ChartHitInfo.ASeries != null)
			{
				GetDataColumn(_ChartHitInfo.ASeries)?.SetChartType(type, _Options);
				DataChart.Invalidate();
			}
			else
			{
				_ChartType = type;
				SetChartType();
			}

			_ChartHitPoint = Point.Empty;
			_ChartHitInfo = new ChartClickedPart();
		}

		/// <summary>
		///		Sets the chart type for the user control.
		///	</summary>
		private void SetChartType()
		{
			for (int idx = 1; idx < _ColumnList.Count; idx++)
			{
				((ColumnInfo)_ColumnList[idx]).SetChartType(_ChartType, _Options);
			}

			DataChart.Invalidate();
		}

		/// <summary>
		///		Sets the chart theme for the user control.
		///	</summary>
		private void SetChartTheme()
		{
			DataCharts.SetChartTheme(DataChart, _ChartTheme);
			_ChartPalette = DataCharts.GetPalette(_ChartTheme);
			DataGrid.Refresh();
		}

		/// <summary>
		///		Sets the chart palette for the user control.
		///	</summary>
		private void SetChartPalette()
		{
			DataCharts.SetChartPalette(DataChart, _ChartPalette);
			DataGrid.Refresh();
		}

		/// <summary>
		///		Toggles the display of the labels in the chart.
		///	</summary>
		private void ToggleLabels()
		{
			bool showLabels = ShowLabels;
			foreach (Series series in _SeriesList)
			{
				series.Marks.Visible = showLabels;
			}
		}

		/// <summary>
		///		Toggles the display of the legend in the chart.
		///	</summary>
		private void ToggleLegends()
		{
			DataChart.Legend.Visible = ShowLegends;
		}

		/// <summary>
		///		Toggles allowing the user to rotate the chart.
		///	</summary>
		private void ToggleRotate()
		{
			if (AllowRotate && _RotateTool == null)
			{
				_Options |= DataChartOption.Rotate;
				_RotateTool = new Rotate();
				DataChart.Tools.Add(_RotateTool);
			}
			else if (!AllowRotate && _RotateTool != null)
			{
				DataChart.Tools.Remove(_RotateTool);
				_RotateTool.Dispose();
				_RotateTool = null;
				DataChart.Zoom.HistorySteps.Clear();
				DataChart.Zoom.Undo();
				DataChart.Aspect.Rotation = 345;
			}
		}

		/// <summary>
		///		Toggles allowing the user to change the chart values by dragging a
		///		point on the chart.
		///	</summary>
		private void ToggleDragPoint()
		{
			if (AllowDragPoint && _DragPointTool == null)
			{
				_DragPointTool = new DragPoint
				{
					Active = false,
					Cursor = Cursors.HSplit,
					Style = DragPointStyles.Y
				};
				_DragPointTool.Drag += DragPointTool_DragPoint;
				DataChart.Tools.Add(_DragPointTool);
			}
			else if (!AllowDragPoint && _DragPointTool != null)
			{
				_DragPointTool.Drag -= DragPointTool_DragPoint;
				DataChart.Tools.Remove(_DragPointTool);
				_DragPointTool.Dispose();
				_DragPointTool = null;
			}
		}

		/// <summary>
		///		Toggles the 3D view of the chart.
		///	</summary>
		private void ToggleView3D()
		{
			if (!View3D)
			{
				AllowRotate = false;
			}

			DataChart.Aspect.View3D = View3D;
		}

		#endregion // Chart Notifications

		#endregion // GDM Message Handlers

		#region IPersistence

		bool IPersistence.Persistable
		{
			get
			{
				return Persistable;
			}
		}

		/// <summary>
		///		Reports if this object is persistable.
		///	</summary>
		/// <value>
		///		<b>True</b> if the object is persistable; otherwise, <b>false</b>.
		///	</value>
		[Browsable(false)]
		protected virtual bool Persistable
		{
			get
			{
				return true;
			}
		}

		object IPersistence.GetPersistenceData()
		{
			return GetPersistenceData();
		}

		/// <summary>
		///		Gets the data for persistence.
		///	</summary>
		/// <returns>
		///		One of the following, or a combination of the following:  a <see
		///		cref="StoreData"/> object, an <see cref="XmlNode"/> object, a <see
		///		cref="String"/> object, a <see cref="Stream"/> object, an <see
		///		cref="Array"/> object, or <b>null</b>.
		///	</returns>
		/// <remarks>
		///		XML is a hierarchical format.  Use this method to acquire persistence
		///		data to be saved in an external Gdm.settings file.
		///	</remarks>
		/// <example>
		///		StoreData data = new StoreData() { Name = this.GetType().Name };
		///		
		///		data.Properties.Add(new PropertyItem("Property01", BaseType.String, "Value01"));
		///		data.Properties.Add(new PropertyItem("Property02", BaseType.String, "Value02"));
		///		data.Properties.Add(new PropertyItem("Property03", BaseType.String, "Value03"));
		///		data.Properties.Add(new PropertyItem("Property04", BaseType.String, "Value04"));
		///		
		///		return data;
		///	</example>
		protected virtual object GetPersistenceData()
		{
			StoreData data = new StoreData() { Name = GetType().Name };

			data.Properties.Add(new PropertyItem("Options", BaseType.Numeric, Convert.ToInt32(_Options)));
			data.Properties.Add(new PropertyItem("ChartType", BaseType.Numeric, Convert.ToInt32(_ChartType)));
			data.Properties.Add(new PropertyItem("ChartTheme", BaseType.Numeric, Convert.ToInt32(_ChartTheme)));
			data.Properties.Add(new PropertyItem("ChartPalette", BaseType.Numeric, Convert.ToInt32(_ChartPalette)));
			data.Properties.Add(new PropertyItem("ViewMode", BaseType.Numeric, Convert.ToInt32(_ViewMode)));
			data.Properties.Add(new PropertyItem("GridPlacement", BaseType.Numeric, Convert.ToInt32(_GridPlacement)));
			data.Properties.Add(new PropertyItem("RangeUri", BaseType.String, _Range.GetUri()));

			for (int index = 1; index < _ColumnList.Count; index++)
			{
				ColumnInfo item = (ColumnInfo)_ColumnList[index];

				if (!item.IsClientFormula)
				{
					NodeItem node = new NodeItem(item.Uri, null);
					node.ChildItems.Add(new NodeItem("BaseType", BaseType.Numeric, Convert.ToInt32(item.BaseType)));
					node.ChildItems.Add(new NodeItem("ResultType", BaseType.Numeric, Convert.ToInt32(item.ResultType)));
					node.ChildItems.Add(new NodeItem("Color", BaseType.Numeric, item.Color.ToArgb()));
					node.ChildItems.Add(new NodeItem("DisplayIndex", BaseType.Numeric, item.DisplayIndex));
					node.ChildItems.Add(new NodeItem("Width", BaseType.Numeric, item.Width));
					node.ChildItems.Add(new NodeItem("Type", BaseType.Numeric, Convert.ToInt32(item.ChartType)));
					node.ChildItems.Add(new NodeItem("Settings") { ChildItems = DataCharts.GetSettings(item.Series) });
					data.Nodes.Add(node);
				}
			}

			return data;
		}

		void IPersistence.SetPersistenceData(object data)
		{
			SetPersistenceData(data);
		}

		#endregion // IPersistence

		#endregion // Overrides

		#endregion // Abstract Methods

		#endregion Interface

		#endregion // Protected Members
	}
}
