/*
 * Presents one typed data series (numeric, string, date or boolean, dense or sparse) as a grid
 * column, optionally mirrored into a chart series, and holds a small import/export handler that
 * maps action script names to URIs. The constructors and Reinitialize store the series in the
 * typed field that matches its BaseType, make it revertible, record its size and statuses, then
 * call Initialize to derive the name, header, value type, attributes and tooltip. Edits go through
 * SetValues or SetOriginalValues, which write into the series and, for numeric data, copy each
 * point into the chart inside one BeginUpdate/EndUpdate pair. Commit, revert and change queries go
 * through _RevertibleValues, which points at the same series object as the active typed field.
 */
using ObteTo.DataLibrary;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.UI;
using ObteTo.Gdm.WebSockets;
using ObteTo.Gdm.Types;
using Steema.TeeChart.Styles;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace ObteTo.Gdm.Extensibility
{
  public partial class SeriesDataChart: UserControl, IDataChartExt
  {
    #region ActionScriptManager

    internal partial class ActionScriptManager: ActionScripts<ActionScript>
    {
      #region Класс для импорта/экспорта

      partial class ActionScriptImportExportHandler: ImportExportStoreHandler
      {
        /// <summary>
        /// URI pattern for this handler; GetUri fills the final segment with a script name.
        /// </summary>
        public override string Uri
        {
          get { return "actionscript://series/*"; }
        }

        /// <summary>
        /// Only fragments[0] is used: extra fragments are ignored, and an empty array throws
        /// IndexOutOfRangeException.
        /// </summary>
        public override string GetUri( params string[] fragments )
        {
          return UriBase.GetUri("actionscript", "series", fragments[0]);
        }

        public ActionScriptImportExportHandler( StoreBase store ): base( store )
        {
        }
      }

      #endregion
    }

    #endregion

    #region ColumnInfo

    /// <summary>
    /// Wraps one data series as a grid column; every switch below reads only the typed field that
    /// matches BaseType.
    /// </summary>
    internal class ColumnInfo: DataChartsExt.ColumnBaseExt
    {
      /// <summary>
      /// Set by the constructors and Reinitialize; a field for another type is not cleared when
      /// Reinitialize switches type.
      /// </summary>
      private NumericSeries _NumericSeries;
      private StringSeries _StringSeries;
      private DateSeries _DateSeries;
      private BooleanSeries _BooleanSeries;

      /// <summary>
      /// Points at the active typed series, so commit, revert and change queries need no switch on
      /// type.
      /// </summary>
      private IRevertibleValues _RevertibleValues;
      private string _ToolTipText;
      /// <summary>
      /// Copied from the series' Size on construction and Reinitialize; SetValues does not update
      /// it.
      /// </summary>
      private int _Size;

      /// <summary>
      /// dataIndexes and values are read together up to the shorter length, and viewIndexes is read
      /// at the same i, so it must be at least that long. A view index of -1 marks a row with no
      /// chart point. Each cast unboxes, so a boxed int passed for a numeric column throws
      /// InvalidCastException.
      /// </summary>
      public override void SetValues( int[] dataIndexes, int[] viewIndexes, object[] values )
      {
        // Read once so that BeginUpdate and EndUpdate stay paired even if HasCharted would change
        // during the loop.
        bool hasCharted = HasCharted;
        if( hasCharted )
          Series.BeginUpdate();

        switch( BaseType )
        {
          case BaseType.Numeric:
          case BaseType.SparseNumericSeries:
            for( int i = 0; i < dataIndexes.Length && i < values.Length; i++ )
            {
              _NumericSeries[ dataIndexes[i] ] = ( double )values[i];

              if( hasCharted && viewIndexes[i] > -1 )
              {
                // The value is read back from the series, so the chart shows what the series
                // stored rather than the raw input.
                var value = _NumericSeries[ dataIndexes[i] ];
                // double.Equals treats NaN as equal to NaN, unlike ==, so a missing value becomes
                // a null chart point instead of being plotted.
                if( !value.Equals( double.NaN ) )
                  Series[ viewIndexes[i] ].Y = _NumericSeries[ dataIndexes[i] ];
                else
                  Series.SetNull( viewIndexes[i] );
              }
            }
            break;
          // Only numeric columns have chart points; the other types update the series alone.
          case BaseType.String:
          case BaseType.SparseStringSeries:
            for( int i = 0; i < dataIndexes.Length && i < values.Length; i++ )
              _StringSeries[ dataIndexes[i] ] = ( string )values[i];
            break;
          case BaseType.DateTime:
          case BaseType.SparseDateSeries:
            for( int i = 0; i < dataIndexes.Length && i < values.Length; i++ )
              _DateSeries[ dataIndexes[i] ] = ( DateTime )values[i];
            break;
          case BaseType.Boolean:
          case BaseType.SparseBooleanSeries:
            for( int i = 0; i < dataIndexes.Length && i < values.Length; i++ )
              _BooleanSeries[ dataIndexes[i] ] = ( bool )values[i];
            break;
        }

        if( hasCharted )
          Series.EndUpdate();

        // Passes on the change state as it is after these writes.
        SetChanged( Changed );

        Redraw();
      }

      /// <summary>
      /// Like SetValues, but writes through SetOriginalValue. For every type it invalidates the
      /// grid cell of each visible row and records the data index as live, hidden rows included.
      /// </summary>
      public override void SetOriginalValues( int[] dataIndexes, int[] viewIndexes, object[] values )
      {
        bool hasCharted = HasCharted;
        if( hasCharted )
          Series.BeginUpdate();

        switch( BaseType )
        {
          case BaseType.Numeric:
          case BaseType.SparseNumericSeries:
            for( int i = 0; i < dataIndexes.Length && i < values.Length; i++ )
            {
              _NumericSeries.SetOriginalValue( dataIndexes[i], ( double )values[i] );

              if( viewIndexes[i] > -1 )
              {
                // Repaints the cell for this row in this column for any type, while the chart is
                // updated only for numeric data below.
                InvalidateCell( Index, viewIndexes[i] );

                if( hasCharted )
                {
                  var value = _NumericSeries[ dataIndexes[i] ];
                  if( !value.Equals( double.NaN ) )
                    Series[ viewIndexes[i] ].Y = _NumericSeries[ dataIndexes[i] ];
                  else
                    Series.SetNull( viewIndexes[i] );
                }
              }

              // Recorded even when viewIndexes[i] is -1, so the live set tracks data rows, not
              // visible rows.
              AddLiveIndex( dataIndexes[i] );
            }
            break;
          case BaseType.String:
          case BaseType.SparseStringSeries:
            for( int i = 0; i < dataIndexes.Length && i < values.Length; i++ )
            {
              _StringSeries.SetOriginalValue( dataIndexes[i], ( string )values[i] );

              if( viewIndexes[i] > -1 )
                InvalidateCell( Index, viewIndexes[i] );

              AddLiveIndex( dataIndexes[i] );
            }
            break;
          case BaseType.DateTime:
          case BaseType.SparseDateSeries:
            for( int i = 0; i < dataIndexes.Length && i < values.Length; i++ )
            {
              _DateSeries.SetOriginalValue( dataIndexes[i], ( DateTime )values[i] );

              if( viewIndexes[i] > -1 )
                InvalidateCell( Index, viewIndexes[i] );

              AddLiveIndex( dataIndexes[i] );
            }
            break;
          case BaseType.Boolean:
          case BaseType.SparseBooleanSeries:
            for( int i = 0; i < dataIndexes.Length && i < values.Length; i++ )
            {
              _BooleanSeries.SetOriginalValue( dataIndexes[i], ( bool )values[i] );

              if( viewIndexes[i] > -1 )
                InvalidateCell( Index, viewIndexes[i] );

              AddLiveIndex( dataIndexes[i] );
            }
            break;
        }

        if( hasCharted )
          Series.EndUpdate();

        SetChanged( Changed );

        Redraw();
      }

      /// <summary>
      /// Returns the element boxed, or null when BaseType matches none of the eight cases.
      /// </summary>
      public override object GetValue( int index )
      {
        switch( BaseType )
        {
          case BaseType.Numeric:
          case BaseType.SparseNumericSeries:
            return _NumericSeries[ index ];
          case BaseType.String:
          case BaseType.SparseStringSeries:
            return _StringSeries[ index ];
          case BaseType.DateTime:
          case BaseType.SparseDateSeries:
            return _DateSeries[ index ];
          case BaseType.Boolean:
          case BaseType.SparseBooleanSeries:
            return _BooleanSeries[ index ];
        }
        return null;
      }

      /// <summary>
      /// Strings are tested by the series' own IsMissing on the value; the other types test the
      /// element itself. An unknown type counts as not missing.
      /// </summary>
      public override bool IsMissing( int index )
      {
        switch( BaseType )
        {
          case BaseType.Numeric:
          case BaseType.SparseNumericSeries:
            return _NumericSeries[ index ].IsMissing();
          case BaseType.String:
          case BaseType.SparseStringSeries:
            return _StringSeries.IsMissing( _StringSeries[ index ] );
          case BaseType.DateTime:
          case BaseType.SparseDateSeries:
            return _DateSeries[ index ].IsMissing();
          case BaseType.Boolean:
          case BaseType.SparseBooleanSeries:
            return _BooleanSeries[ index ].IsMissing();
        }

        return false;
      }

      /// <summary>
      /// The series commits its tracked changes before the base class handles the commit for this
      /// reason.
      /// </summary>
      public override void CommitValues( string reason )
      {
        _RevertibleValues.Commit();
        base.CommitValues( reason );
      }

      public override bool ValuesChanged
      {
        get { return _RevertibleValues.Changed; }
      }

      public override bool HasValueChanged( int index )
      {
        return _RevertibleValues.HasChanged( index );
      }

      /// <summary>
      /// Returns the value held before the pending edit at index, read from the active typed
      /// series; null for an unknown type.
      /// </summary>
      public override object GetOldValue( int index )
      {
        switch( BaseType )
        {
          case BaseType.Numeric:
          case BaseType.SparseNumericSeries:
            return _NumericSeries.OldValue( index );
          case BaseType.String:
          case BaseType.SparseStringSeries:
            return _StringSeries.OldValue( index );
          case BaseType.DateTime:
          case BaseType.SparseDateSeries:
            return _DateSeries.OldValue( index );
          case BaseType.Boolean:
          case BaseType.SparseBooleanSeries:
            return _BooleanSeries.OldValue( index );
        }

        return null;
      }

      /// <summary>
      /// Only dense Numeric columns correct the chart here; sparse numeric and other types only
      /// revert the series and redraw. The chart point is at rowIndex + offset, so rowIndex 3 with
      /// offset 2 updates point 5.
      /// </summary>
      public override void RevertValue( int viewIndex, int rowIndex, int offset )
      {
        if( HasCharted )
        {
          switch( BaseType )
          {
            case BaseType.Numeric:
              if( _NumericSeries.HasChanged( viewIndex ) )
              {
                // Read before Revert runs below, while the old value is still reported as the old
                // value.
                var oldValue = _NumericSeries.OldValue( viewIndex );
                // Unlike SetValues, a NaN old value is plotted as 0 rather than set to null.
                Series[ rowIndex + offset ].Y = !oldValue.Equals( double.NaN ) ? oldValue : 0;
              }
              break;
          }
        }

        _RevertibleValues.Revert( viewIndex );
        Redraw( rowIndex );

        SetChanged( Changed );
      }

      /// <summary>
      /// The series is reverted first, and then the reverted values are copied into chart points 0,
      /// 1, 2 and so on in list order. For viewIndexes [7, 2], point 0 gets the value at 7 and
      /// point 1 the value at 2, so the list order must match the chart's point order.
      /// </summary>
      public override void RevertAllValues( List<int> viewIndexes )
      {
        _RevertibleValues.RevertAll();

        if( HasCharted )
        {
          switch( BaseType )
          {
            case BaseType.Numeric:
            case BaseType.SparseNumericSeries:
              int i = 0;
              foreach( var value in viewIndexes.Select( ( idx ) => _NumericSeries[ idx ] ) )
              {
                // NaN is plotted as 0 here, not as a null point.
                Series[ i ].Y = !value.Equals( double.NaN ) ? value : 0;
                i++;
              }
              break;
          }
        }

        // The whole grid is refreshed, because RevertAll may have changed any row.
        DataGridView.Refresh();
        SetChanged( Changed );
      }

      public NumericSeries NumericSeries
      {
        get { return _NumericSeries; }
      }

      public StringSeries StringSeries
      {
        get { return _StringSeries; }
      }

      public DateSeries DateSeries
      {
        get { return _DateSeries; }
      }

      public BooleanSeries BooleanSeries
      {
        get { return _BooleanSeries; }
      }

      /// <summary>
      /// Row count of the series as stored when the column was built or reinitialized.
      /// </summary>
      public override int Size
      {
        get { return _Size; }
      }

      public string ToolTipText
      {
        get { return _ToolTipText; }
      }
      /// <summary>
      /// Static results get an empty tooltip. Other results list the URI, description and type,
      /// then either the formatted formula source for formulas or the currency, unit and time zone.
      /// </summary>
      private void InitToolTipText( ModelUri uri )
      {
        StringBuilder sb = new StringBuilder( 512 );
        if( ResultType != DataResultType.Static )
        {
          sb.AppendLine( "Uri: " + uri.GetUri( false ) );
          sb.AppendLine( "Description: " + Properties.GetValue( "ModelDescription", true ) );
          sb.AppendLine( string.Format( "Type: {0}", BaseType ) );

          if( ResultType != DataResultType.Formula )
          {
            string currency;
            string currencyProvider;
            string unit;
            string timeZone;
            // Conversion results take their units from the URI parameters; all other results take
            // them from Properties.
            if( ResultType == DataResultType.Conversion )
            {
              currency = uri.GetParameter( "Currency" );
              currencyProvider = uri.GetParameter( "CurrencyProvider" );
              unit = uri.GetParameter( "Unit" );
              timeZone = uri.GetParameter( "TimeZone" );
            }
            else
            {
              currency = Properties.GetValue( "Currency", true );
              currencyProvider = Properties.GetValue( "CurrencyProvider", true );
              unit = Properties.GetValue( "Unit", true );
              timeZone = Properties.GetValue( "TimeZone", true );
            }

            // Currency and unit share one line when both are present. For example, currency EUR,
            // no provider and unit MWh give "Currency/Unit: EUR/MWh", and a provider is added in
            // brackets after the currency.
            if( !string.IsNullOrEmpty( currency ) && !string.IsNullOrEmpty( unit ) )
              sb.AppendLine( "Currency/Unit: " + ( string.IsNullOrEmpty( currencyProvider ) ? currency : currency + " (" + currencyProvider + ")" ) + "/" + unit );
            else if( !string.IsNullOrEmpty( currency ) )
              sb.AppendLine( "Currency: " + ( string.IsNullOrEmpty( currencyProvider ) ? currency : currency + " (" + currencyProvider + ")" ) );
            else if( !string.IsNullOrEmpty( unit ) )
              sb.AppendLine( "Unit: " + unit );

            if( !string.IsNullOrEmpty( timeZone ) )
              sb.AppendLine( "Time zone: " + timeZone );
          }
          else
            sb.AppendLine( DataCharts.FormatFormula( Properties.GetValue( "Source", true ) ) );
        }

        _ToolTipText = sb.ToString();
      }

      /// <summary>
      /// Runs after the series and statuses are set, because BaseType, ResultType and Properties
      /// drive every step here.
      /// </summary>
      private void Initialize()
      {
        ModelUri uri = new ModelUri( Properties.GetValue( "ModelUri", true ) );

        // Name holds the full URI from GetUri(), while the header falls back to GetUri(false) when
        // no DisplayName is set.
        Name = uri.GetUri();

        HeaderText = Properties.Contains( "DisplayName" ) ? Properties.GetValue( "DisplayName", true ) : uri.GetUri( false );

        // SetAttributes runs before the |= lines below, so those flags are added to what it set
        // rather than replaced.
        SetAttributes( uri );

        Width = 120;

        if( HasChart )
          Series.Title = GetFriendlyName();

        switch( BaseType )
        {
          case BaseType.Numeric:
            ValueType = typeof( double );
            // Only dense Numeric columns get CanExecute or CanConvert here; sparse numeric and the
            // other types get a value type alone.
            switch( ResultType )
            {
              case DataResultType.Default:
                Attributes |= DataChartAttribute.CanExecute | DataChartAttribute.CanConvert;
                break;
              case DataResultType.Conversion:
                Attributes |= DataChartAttribute.CanExecute | DataChartAttribute.CanConvert;
                break;
              case DataResultType.Formula:
                {
                  // A formula gets CanExecute only when its text is not itself a formula URI.
                  if( !UriBase.IsFormulaUri( Formula ) )
                    Attributes |= DataChartAttribute.CanExecute;

                  // Client formulas leave the case here and so never get CanConvert.
                  if( IsClientFormula )
                    break;

                  Attributes |= DataChartAttribute.CanConvert;
                }
                break;
            }
            break;
          case BaseType.SparseNumericSeries:
            ValueType = typeof( double );
            break;
          case BaseType.String:
          case BaseType.SparseStringSeries:
            ValueType = typeof( string );
            break;
          case BaseType.DateTime:
          case BaseType.SparseDateSeries:
            ValueType = typeof( DateTime );
            break;
          case BaseType.Boolean:
          case BaseType.SparseBooleanSeries:
            ValueType = typeof( bool );
            break;
        }

        // Built last because it reads BaseType and ResultType, which are final by this point.
        InitToolTipText( uri );
        ClearLiveIndexes();
      }

      /// <summary>
      /// Sparse cases cast the stored field to its sparse subtype, which throws
      /// InvalidCastException if the field holds a dense series. An unknown type gets a NormeZa
      /// built with no arguments.
      /// </summary>
      public override NormeZa GetNormeZa()
      {
        switch( BaseType )
        {
          case BaseType.Numeric:
            return new NormeZa( _NumericSeries );
          case BaseType.String:
            return new NormeZa( _StringSeries );
          case BaseType.DateTime:
            return new NormeZa( _DateSeries );
          case BaseType.Boolean:
            return new NormeZa( _BooleanSeries );
          case BaseType.SparseNumericSeries:
            return new NormeZa( ( SparseNumericSeries )_NumericSeries );
          case BaseType.SparseStringSeries:
            return new NormeZa( ( SparseStringSeries )_StringSeries );
          case BaseType.SparseDateSeries:
            return new NormeZa( ( SparseDateSeries )_DateSeries );
          case BaseType.SparseBooleanSeries:
            return new NormeZa( ( SparseBooleanSeries )_BooleanSeries );
        }

        return new NormeZa();
      }

      /// <summary>
      /// SetProperties runs before the field is replaced, and Initialize runs last, so the header,
      /// attributes and tooltip are rebuilt from the new properties.
      /// </summary>
      public void Reinitialize( NormeZa data )
      {
        switch( data.BaseType )
        {
          case BaseType.Numeric:
            {
              // Each case also turns on Revertible and points _RevertibleValues at the new series,
              // so later commit and revert calls act on it.
              SetProperties( data.NumericSeries );

              _NumericSeries = data.NumericSeries;
              _NumericSeries.Revertible = true;
              _RevertibleValues = _NumericSeries;
              _Size = _NumericSeries.Size;
            }
            break;
          case BaseType.String:
            {
              SetProperties( data.StringSeries );

              _StringSeries = data.StringSeries;
              _StringSeries.Revertible = true;
              _RevertibleValues = _StringSeries;
              _Size = _StringSeries.Size;
            }
            break;
          case BaseType.DateTime:
            {
              SetProperties( data.DateSeries );

              _DateSeries = data.DateSeries;
              _DateSeries.Revertible = true;
              _RevertibleValues = _DateSeries;
              _Size = _DateSeries.Size;
            }
            break;
          case BaseType.Boolean:
            {
              SetProperties( data.BooleanSeries );

              _BooleanSeries = data.BooleanSeries;
              _BooleanSeries.Revertible = true;
              _RevertibleValues = _BooleanSeries;
              _Size = _BooleanSeries.Size;
            }
            break;
          case BaseType.SparseNumericSeries:
            SetProperties( data.SparseNumericSeries );
            _NumericSeries = data.SparseNumericSeries;
            _NumericSeries.Revertible = true;
            _RevertibleValues = _NumericSeries;
            _Size = _NumericSeries.Size;
            break;
          case BaseType.SparseStringSeries:
            SetProperties( data.SparseStringSeries );
            _StringSeries = data.SparseStringSeries;
            _StringSeries.Revertible = true;
            _RevertibleValues = _StringSeries;
            _Size = _StringSeries.Size;
            break;
          case BaseType.SparseDateSeries:
            SetProperties( data.SparseDateSeries );
            _DateSeries = data.SparseDateSeries;
            _DateSeries.Revertible = true;
            _RevertibleValues = _DateSeries;
            _Size = _DateSeries.Size;
            break;
          case BaseType.SparseBooleanSeries:
            SetProperties( data.SparseBooleanSeries );
            _BooleanSeries = data.SparseBooleanSeries;
            _BooleanSeries.Revertible = true;
            _RevertibleValues = _BooleanSeries;
            _Size = _BooleanSeries.Size;
            break;
        }

        // Statuses are set before Initialize, as in the constructors.
        InitializeStatuses( data.Statuses, data.StatusInfos );

        Initialize();
      }

      /// <summary>
      /// The base receives data.BaseType, so the switches in this class select _NumericSeries. The
      /// series is made revertible before _RevertibleValues is taken from it, and Initialize runs
      /// last.
      /// </summary>
      public ColumnInfo( NumericSeries data, NumericSeries statuses, StringSeries statusInfos, Series series )
        : base( data.BaseType, data, series )
      {
        _NumericSeries = data;
        _NumericSeries.Revertible = true;

        _RevertibleValues = _NumericSeries;
        _Size = _NumericSeries.Size;

        InitializeStatuses( statuses, statusInfos );

        Initialize();
      }

      /// <summary>
      /// Same order as the numeric constructor, with the series held in _StringSeries.
      /// </summary>
      public ColumnInfo( StringSeries data, NumericSeries statuses, StringSeries statusInfos, Series series )
        : base( data.BaseType, data, series )
      {
        _StringSeries = data;
        _StringSeries.Revertible = true;

        _RevertibleValues = _StringSeries;
        _Size = _StringSeries.Size;

        InitializeStatuses( statuses, statusInfos );

        Initialize();
      }

      /// <summary>
      /// Same order as the numeric constructor, with the series held in _DateSeries.
      /// </summary>
      public ColumnInfo( DateSeries data, NumericSeries statuses, StringSeries statusInfos, Series series )
        : base( data.BaseType, data, series )
      {
        _DateSeries = data;
        _DateSeries.Revertible = true;

        _RevertibleValues = _DateSeries;
        _Size = _DateSeries.Size;

        InitializeStatuses( statuses, statusInfos );

        Initialize();
      }

      /// <summary>
      /// Same order as the numeric constructor, with the series held in _BooleanSeries.
      /// </summary>
      public ColumnInfo( BooleanSeries data, NumericSeries statuses, StringSeries statusInfos, Series series )
        : base( data.BaseType, data, series )
      {
        _BooleanSeries = data;
        _BooleanSeries.Revertible = true;

        _RevertibleValues = _BooleanSeries;
        _Size = _BooleanSeries.Size;

        InitializeStatuses( statuses, statusInfos );

        Initialize();
      }
    }

    #endregion ColumnInfo
  }
}
