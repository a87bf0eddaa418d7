/*
 * Configures TeeChart objects from an embedded XML settings resource and supplies the grid-column
 * and range-tracking types used by the chart views. The first read of Settings or Templates parses
 * the resource into per-type property maps and named templates. EnumProperties filters a type's
 * public properties against those maps, and SetPropertyValue writes stored values onto them with
 * type-specific conversion. ColumnBase binds a DataGridView column to an optional Series, keeps
 * its state as attribute flags, and paints its header from those flags. VectorRangeInfo and
 * SeriesRangeInfo keep bitmaps that record which index or date buckets of a range are set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using Steema.TeeChart;
using Steema.TeeChart.Styles;

namespace ObteTo.Gdm.Extensibility
{
    public abstract partial class DataCharts
    {

        /// <summary>
        /// Converts the raw value according to the property's type, then assigns it. Returns false
        /// without logging when any argument is null. Returns false and logs when a cast or setter
        /// throws, for example when an Int32 property gets a boxed Int64, because unboxing needs
        /// the exact type.
        /// </summary>
        internal static bool SetPropertyValue(PropertyInfo info, Object obj, Object value)
        {
            try
            {
                if (info != null && obj != null && value != null)
                {
                    // Colors arrive as Win32 integers. Boolean goes through Convert, so it accepts
                    // any convertible value, while the numeric branches are plain unboxing casts.
                    if (info.PropertyType == typeof(Color)) info.SetValue(obj, ColorTranslator.FromWin32((Int32)value), null);
                    else if (info.PropertyType == typeof(Boolean)) info.SetValue(obj, Convert.ToBoolean(value), null);
                    else if (info.PropertyType == typeof(Int16)) info.SetValue(obj, (Int16)value, null);
                    else if (info.PropertyType == typeof(Int32)) info.SetValue(obj, (Int32)value, null);
                    else if (info.PropertyType == typeof(Single)) info.SetValue(obj, (Single)value, null);
                    else if (info.PropertyType == typeof(Double)) info.SetValue(obj, (Double)value, null);
                    else if (info.PropertyType.IsEnum)
                    {
                        // FontStyle is not assigned as a whole. Its flags are split into the
                        // separate boolean properties of obj, the object that owns the property.
                        if (info.PropertyType == typeof(FontStyle)) DataCharts.SetFontStyle(obj, (FontStyle)value);
                        else info.SetValue(obj, value, null);
                    }
                    else info.SetValue(obj, value, null);
                    // Only reached when every argument was non-null and the setter did not throw.
                    return true;
                }
            }
            catch (Exception e) { Logger.Add(e, "DataCharts_SetPropertyValue"); }
            return false;
        }
        /// <summary>
        /// Sets each of the four style booleans on obj by reflection, so obj must expose public
        /// writable Bold, Italic, Underline and Strikeout properties, or InvokeMember throws. For
        /// example, Bold|Underline sets Bold and Underline to true and Italic and Strikeout to
        /// false.
        /// </summary>
        internal static void SetFontStyle(Object obj, FontStyle style)
        {
            Type TypeObject = obj.GetType();
            TypeObject.InvokeMember("Bold", BindingFlags.Instance | BindingFlags.Public | BindingFlags.SetProperty, null, obj, new object[] { (style & FontStyle.Bold) != 0 });
            TypeObject.InvokeMember("Italic", BindingFlags.Instance | BindingFlags.Public | BindingFlags.SetProperty, null, obj, new object[] { (style & FontStyle.Italic) != 0 });
            TypeObject.InvokeMember("Underline", BindingFlags.Instance | BindingFlags.Public | BindingFlags.SetProperty, null, obj, new object[] { (style & FontStyle.Underline) != 0 });
            TypeObject.InvokeMember("Strikeout", BindingFlags.Instance | BindingFlags.Public | BindingFlags.SetProperty, null, obj, new object[] { (style & FontStyle.Strikeout) != 0 });
        }
        /// <summary>
        /// Calls action for each public instance property of type that has a property node under
        /// its declaring type in Settings, in name order. The boolean tells whether the property is
        /// a nested object (a class other than String) rather than a settable value.
        /// </summary>
        internal static void EnumProperties(Type type, Action<PropertyInfo, XmlNode, bool> action, ChartSettingOption options = ChartSettingOption.None)
        {
            string[] skip = new string[0];
            // The skip list comes from the "skip" attribute of the queried type's node, split on
            // ';', ',' or '|'. IgnoreSkip bypasses it.
            if ((options & ChartSettingOption.IgnoreSkip) != ChartSettingOption.IgnoreSkip)
            {
                if (Settings.ContainsKey(type)) skip = Settings[type].Key.GetAttributeValue("skip", String.Empty).Split(new char[] { ';', ',', '|' }, StringSplitOptions.RemoveEmptyEntries);
            }
            // Lookup uses DeclaringType, so an inherited property is matched against its base
            // type's property map, while the skip list still comes from the queried type.
            foreach (PropertyInfo info in from info in type.GetProperties(BindingFlags.Instance | BindingFlags.Public)
                                          where skip.IndexOf(info.Name) == -1 &&
                                                Settings.ContainsKey(info.DeclaringType) &&
                                                Settings[info.DeclaringType].Value.ContainsKey(info.Name)
                                          orderby info.Name
                                          select info)
            {
                XmlNode node = Settings[info.DeclaringType].Value[info.Name];
                // Nested objects are passed on whatever their readability and whatever the Relay
                // option is.
                if (info.PropertyType.IsClass && info.PropertyType != typeof(String)) action(info, node, true);
                else if (info.CanRead && info.CanWrite)
                {
                    // Value properties must be both readable and writable. With Relay set, only
                    // nodes whose relay attribute is true are passed on.
                    if ((options & ChartSettingOption.Relay) != ChartSettingOption.Relay ||
                        node.GetAttributeValueAsBoolean("relay", false))
                        action(info, node, false);
                }
            }
        }
        internal static T GetSettingValue<T>(object value, T @default = default(T)) { return (!(value is T)) ? @default : (T)value; }

        /// <summary>
        /// Created on first access and cached in _Store for later calls.
        /// </summary>
        internal static StoreBase Store
        {
            get { return _Store ?? (_Store = new StoreBase(AppInfo.Acronym).GetDirectory("ChartSettings")); }
        }
        /// <summary>
        /// Maps each resolved TeeChart type to its type node and to a map from property id to
        /// property node. Reading it builds Templates as well.
        /// </summary>
        internal static Dictionary<Type, KeyValuePair<XmlNode, Dictionary<String, XmlNode>>> Settings
        {
            get
            {
                if (_Settings == null) InitializeSettings();
                return _Settings;
            }
        }
        /// <summary>
        /// Maps type to template name to its property tree. It shares the lazy initialization with
        /// Settings.
        /// </summary>
        internal static Dictionary<Type, Dictionary<String, NodeItems>> Templates
        {
            get
            {
                if (_Templates == null) InitializeSettings();
                return _Templates;
            }
        }
        /// <summary>
        /// Both dictionaries are replaced together from the CHARTSETTINGS resource.
        /// </summary>
        private static void InitializeSettings()
        {
            _Settings = new Dictionary<Type, KeyValuePair<XmlNode, Dictionary<String, XmlNode>>>();
            _Templates = new Dictionary<Type, Dictionary<String, NodeItems>>();
            XmlDocument document = new XmlDocument();
            document.LoadXml(ResModule.LoadResData("CHARTSETTINGS"));
            Assembly assembly = Assembly.GetAssembly(typeof(TChart));
            foreach (XmlNode typeNode in document.SelectNodes("//type"))
            {
                // Type ids are resolved only inside the TeeChart assembly. Ids that do not resolve
                // are skipped without error.
                Type type = assembly.GetType(typeNode.GetAttributeValue("id", default(String)));
                if (type == null) continue;
                // Several type nodes with the same id merge into one property map, but a property
                // id repeated within that map makes Dictionary.Add throw.
                if (!_Settings.ContainsKey(type))
                    _Settings.Add(type, new KeyValuePair<XmlNode, Dictionary<String, XmlNode>>(typeNode, new Dictionary<String, XmlNode>()));
                Dictionary<String, XmlNode> properties = _Settings[type].Value;
                foreach (XmlNode propertyNode in typeNode.SelectNodes("property"))
                    properties.Add(propertyNode.GetAttributeValue("id", default(String)), propertyNode);
            }
            foreach (XmlNode templateNode in document.SelectNodes("//template"))
            {
                Type type = assembly.GetType(templateNode.GetAttributeValue("id", default(String)));
                if (type == null) continue;
                // Template names are compared case-insensitively. A repeated name for the same
                // type throws on Add.
                if (!_Templates.ContainsKey(type))
                    _Templates.Add(type, new Dictionary<String, NodeItems>(StringComparer.OrdinalIgnoreCase));
                NodeItems items = new NodeItems();
                LoadSettings(templateNode, items);
                _Templates[type].Add(templateNode.GetAttributeValue("name", default(String)), items);
            }
        }
        /// <summary>
        /// Recursively copies property id/value pairs, nesting child property nodes under their
        /// parent item's ChildItems.
        /// </summary>
        private static void LoadSettings(XmlNode node, NodeItems settings)
        {
            foreach (XmlNode propertyNode in node.SelectNodes("property"))
            {
                NodeItem item = new NodeItem(propertyNode.GetAttributeValue("id", default(String)), propertyNode.GetAttributeValue("value", default(String)));
                settings.Add(item);
                if (propertyNode.HasChildNodes) LoadSettings(propertyNode, item.ChildItems);
            }
        }

        /// <summary>
        /// Read-only bundle of values with optional parallel status, status-info and series data.
        /// Each Has* property reports whether that part was supplied; the matching Get* method
        /// dereferences the array, so it needs Has* to be true.
        /// </summary>
        public class ChartValues<T>
        {
            private readonly T[] _Values;
            private readonly Series _Series;
            private readonly double[] _Statuses;
            private readonly string[] _StatusInfos;

            public T GetValue(int index) { return _Values[index]; }
            public bool HasValues { get { return _Values != null; } }

            public Series Series { get { return _Series; } }
            public bool HasSeries { get { return _Series != null; } }

            public double GetStatus(int index) { return _Statuses[index]; }
            public bool HasStatuses { get { return _Statuses != null; } }

            public string GetStatusInfo(int index) { return _StatusInfos[index]; }
            public bool HasStatusInfos { get { return _StatusInfos != null; } }

            public ChartValues(T[] values, double[] statuses, string[] statusInfos, Series series)
                : this(values, series) { _Statuses = statuses; _StatusInfos = statusInfos; }
            public ChartValues(T[] values, Series series)
            {
                _Values = values;
                _Series = series;
            }
        }
        public abstract class ColumnBase : DataGridViewTextBoxColumn
        {
            private Series _Series;
            private readonly BaseType _BaseType;
            /// <summary>
            /// Bit flags. The constructor sets HasData, and HasChart when a series is given.
            /// SetChanged toggles Changed.
            /// </summary>
            private DataChartAttribute _Attributes;
            private const TextFormatFlags HEADER_TEXT_FORMAT = TextFormatFlags.EndEllipsis | TextFormatFlags.HidePrefix | TextFormatFlags.SingleLine;
            /// <summary>
            /// Does nothing without a series. A type change goes through DataCharts.SetChartType by
            /// ref, which can replace _Series; the same type only reapplies options.
            /// </summary>
            public virtual void SetChartType(ChartType type, DataChartOption options)
            {
                if (_Series == null) return;
                if (_Series.GetChartType() != type)
                    DataCharts.SetChartType(ref _Series, type, options);
                else
                    DataCharts.SetChartOptions(_Series, type, options);
            }
            public virtual Color Color
            {
                // Transparent stands in for the colour when there is no series, which also keeps
                // the header swatch logic consistent.
                get { return _Series == null ? Color.Transparent : _Series.Color; }
                set
                {
                    if (_Series != null)
                        _Series.Color = value;
                    // Redraw runs even without a series, so the header is refreshed either way.
                    Redraw();
                }
            }
            public virtual ChartType ChartType
            {
                get { return _Series.GetChartType(); }
                set
                {
                    // Switching type here passes no options, unlike SetChartType.
                    if (_Series != null && _Series.GetChartType() != value) DataCharts.SetChartType(ref _Series, value);
                }
            }

            /// <summary>
            /// Row -1 addresses the header cell, so this notifies only the header.
            /// </summary>
            public virtual void Redraw() { Redraw(-1); }
            /// <summary>
            /// These Invalidate methods need the column to be attached to a DataGridView.
            /// </summary>
            public virtual void Invalidate() { this.DataGridView.Invalidate(); }
            public virtual void InvalidateCell(Int32 columnIndex, Int32 rowIndex)
            {
                this.DataGridView.InvalidateCell(columnIndex, rowIndex);
            }
            public virtual void InvalidateColumn(Int32 columnIndex)
            {
                this.DataGridView.InvalidateColumn(columnIndex);
            }
            public virtual void InvalidateRow(Int32 rowIndex)
            {
                this.DataGridView.InvalidateRow(rowIndex);
            }
            protected virtual TextFormatFlags HeaderTextFormat
            {
                get { return TextFormatFlags.EndEllipsis | TextFormatFlags.HidePrefix | TextFormatFlags.SingleLine; }
            }
            /// <summary>
            /// Raises CellValueChanged for the given row and, for a data row, again for the header
            /// (row -1), so header listeners also see data changes.
            /// </summary>
            public virtual void Redraw(Int32 rowIndex)
            {
                base.RaiseCellValueChanged(new DataGridViewCellEventArgs(this.Index, rowIndex));
                if (rowIndex > -1) base.RaiseCellValueChanged(new DataGridViewCellEventArgs(this.Index, -1));
            }
            /// <summary>
            /// Parsing is delegated to the extension using this column's BaseType.
            /// </summary>
            public virtual void ParseCellValue(DataGridViewCellParsingEventArgs e)
            {
                e.ParseCellValue(BaseType);
            }
            /// <summary>
            /// Paints the whole header itself: an optional colour swatch, at most one status icon,
            /// the text and a sort glyph. It then marks the event handled so the default painting
            /// is skipped.
            /// </summary>
            public virtual void DrawHeaderCell(DataGridViewCellPaintingEventArgs e)
            {
                // The 10 pixels reserve room for the swatch at X+3 to X+8. Drawing an icon at X+10
                // widens the offset to 25.
                Int32 imageWidth = 10;
                Rectangle rect;

                e.PaintBackground(e.ClipBounds, true);
                if (HasChart)
                {
                    rect = new Rectangle(e.CellBounds.X + 3, e.CellBounds.Y + 4, 5, 12);
                    e.Graphics.DrawRectangle(SystemPens.GrayText, rect);
                    // Shrinks the 5x12 outline to an inner 4x11 area at X+4, Y+5, so the fill
                    // leaves the gray border visible.
                    rect.X++;
                    rect.Y++;
                    rect.Width--;
                    rect.Height--;
                    e.Graphics.FillRectangle(new SolidBrush(Color), rect);
                }
                if (ResultType == DataResultType.Default)
                {
                    // For real-time columns only one icon is shown. Order of precedence: not
                    // readable, then dated copy, then changed.
                    if ((Permission & Permission.Read) != Permission.Read)
                    {
                        e.Graphics.DrawImage(DataCharts.SecImage, e.CellBounds.X + 10, e.CellBounds.Y + 2);
                        imageWidth = 25;
                    }
                    else if (IsDatedCopy)
                    {
                        e.Graphics.DrawImage(DataCharts.DatedImage, e.CellBounds.X + 10, e.CellBounds.Y + 2);
                        imageWidth = 25;
                    }
                    else if (Changed)
                    {
                        e.Graphics.DrawImage(DataCharts.EditImage, e.CellBounds.X + 10, e.CellBounds.Y + 2);
                        imageWidth = 25;
                    }
                }
                else
                {
                    switch (ResultType)
                    {
                        // Result types not listed here draw no icon and keep the 10-pixel offset.
                        case DataResultType.Formula: e.Graphics.DrawImage(DataCharts.FuncImage, e.CellBounds.X + 10, e.CellBounds.Y + 3); imageWidth = 25; break;
                        case DataResultType.Conversion: e.Graphics.DrawImage(DataCharts.ConvImage, e.CellBounds.X + 10, e.CellBounds.Y + 3); imageWidth = 25; break;
                        case DataResultType.DatedCopy: e.Graphics.DrawImage(DataCharts.DatedImage, e.CellBounds.X + 10, e.CellBounds.Y + 2); imageWidth = 25; break;
                        case DataResultType.Transformed: e.Graphics.DrawImage(DataCharts.TransImage, e.CellBounds.X + 10, e.CellBounds.Y + 3); imageWidth = 25; break;
                        case DataResultType.Tenor: e.Graphics.DrawImage(DataCharts.TenorImage, e.CellBounds.X + 10, e.CellBounds.Y + 3); imageWidth = 25; break;

                    }
                }

                // Text starts after the swatch or icon area and 4 pixels below the top edge.
                rect = new Rectangle(e.CellBounds.X, e.CellBounds.Y, e.CellBounds.Width, e.CellBounds.Height);
                rect.X += imageWidth;
                rect.Width -= imageWidth;
                rect.Y += 4;
                if (HeaderCell.SortGlyphDirection != SortOrder.None)
                {
                    // The glyph is drawn 13 pixels from the right edge, and only when the measured
                    // text is narrower than the text area.
                    if (TextRenderer.MeasureText(e.Graphics, HeaderText, DefaultCellStyle.Font, new Size(rect.Right, rect.Height), HEADER_TEXT_FORMAT).Width < rect.Width)
                        e.Graphics.DrawImage(HeaderCell.SortGlyphDirection == SortOrder.Ascending ? DataCharts.SortAscendingImage : DataCharts.SortDescendingImage, rect.X + rect.Width - 13, rect.Y + 6);
                }
                TextRenderer.DrawText(e.Graphics, HeaderText, e.CellStyle.Font, rect, e.CellStyle.ForeColor, HEADER_TEXT_FORMAT);
                // Without this, the grid would paint its default header over the custom drawing.
                e.Handled = true;
            }


            /// <summary>
            /// Each of these properties tests one bit of _Attributes.
            /// </summary>
            public virtual Boolean IsClientFormula
            {
                get { return (_Attributes & DataChartAttribute.ClientFormula) == DataChartAttribute.ClientFormula; }
            }
            public virtual Boolean CanLiveUpdate
            {
                get { return (_Attributes & DataChartAttribute.CanLiveUpdate) == DataChartAttribute.CanLiveUpdate; }
            }
            public virtual Boolean IsFormula
            {
                get { return (_Attributes & DataChartAttribute.Formula) == DataChartAttribute.Formula; }
            }
            public virtual Boolean IsDatedCopy
            {
                get { return (_Attributes & DataChartAttribute.DatedCopy) == DataChartAttribute.DatedCopy; }
            }
            public virtual Boolean IsTenor
            {
                get { return (_Attributes & DataChartAttribute.Tenor) == DataChartAttribute.Tenor; }
            }
            public virtual Boolean IsStatic
            {
                get { return (_Attributes & DataChartAttribute.Static) == DataChartAttribute.Static; }
            }
            public virtual Boolean IsTransformed
            {
                get { return (_Attributes & DataChartAttribute.Transformed) == DataChartAttribute.Transformed; }
            }
            public virtual Boolean CanConvert
            {
                get { return (_Attributes & DataChartAttribute.CanConvert) == DataChartAttribute.CanConvert; }
            }
            public virtual Boolean CanExecute
            {
                get { return (_Attributes & DataChartAttribute.CanExecute) == DataChartAttribute.CanExecute; }
            }
            public virtual Boolean HasChart
            {
                // The flag alone is not enough: a series must also be present.
                get { return (_Attributes & DataChartAttribute.HasChart) == DataChartAttribute.HasChart && _Series != null; }
            }
            public virtual Boolean HasCharted
            {
                // True only when the series already holds at least one point.
                get { return HasChart && _Series.Count > 0; }
            }
            public virtual DataChartAttribute Attributes
            {
                get { return _Attributes; }
                protected set { _Attributes = value; }
            }
            public virtual DataResultType ResultType { get { return DataResultType.Default; } }
            public virtual BaseType BaseType { get { return _BaseType; } }
            /// <summary>
            /// With the base value None the Read bit is missing, so DrawHeaderCell shows the
            /// security icon unless a derived column overrides this.
            /// </summary>
            public virtual Permission Permission { get { return Permission.None; } }
            /// <summary>
            /// The Uri is stored as the column's Name.
            /// </summary>
            public virtual String Uri
            {
                get { return this.Name; }
                protected set { this.Name = value; }
            }
            public virtual Series Series { get { return _Series; } }
            public virtual Int32 Size { get { return 0; } }
            public virtual Boolean Changed { get { return false; } }
            /// <summary>
            /// Only updates the Changed bit. The base Changed property returns false whatever the
            /// bit is, so a derived type decides what Changed reports.
            /// </summary>
            protected virtual void SetChanged(Boolean state)
            {
                _Attributes = state ? _Attributes | DataChartAttribute.Changed : _Attributes & ~DataChartAttribute.Changed;
            }


            /// <summary>
            /// series may be null; the column then has data but no chart.
            /// </summary>
            protected ColumnBase(BaseType baseType, Series series)
            {
                _BaseType = baseType;
                _Series = series;
                _Attributes |= DataChartAttribute.HasData;
                if (_Series != null)
                    _Attributes |= DataChartAttribute.HasChart;
            }
        }
        /// <summary>
        /// Mutable snapshot of a column's chart and layout state. Its defaults are an empty colour,
        /// width 100 and visible.
        /// </summary>
        public class ColumnStateInfo
        {
            private ColumnBase _Column;
            private ChartType _ChartType;
            private Color _Color = Color.Empty;
            private Int32 _DisplayIndex;
            private Int32 _Width = 100;
            private Boolean _Visible = true;

            public ColumnBase Column { get { return _Column; } set { _Column = value; } }
            public ChartType ChartType { get { return _ChartType; } set { _ChartType = value; } }
            public Color Color { get { return _Color; } set { _Color = value; } }
            public Int32 DisplayIndex { get { return _DisplayIndex; } set { _DisplayIndex = value; } }
            public Int32 Width { get { return _Width; } set { _Width = value; } }
            public Boolean Visible { get { return _Visible; } set { _Visible = value; } }
        }
        /// <summary>
        /// Tracking grid of values that have been set, where a range is split into blocks and, for larger ranges, chunks and parts, each tracked with one bit.
        /// </summary>
        public class VectorRangeInfo
        {
            /// <summary>
            /// The range is inclusive of both ends. A size of zero means that level is not used.
            /// </summary>
            private Int32 _StartValue, _EndValue;
            private BitArray _Blocks, _Chunks, _Parts;
            private Int32 _BlockSize, _ChunkSize, _PartSize;
            /// <summary>
            /// Requires every bit at all three levels. Reset creates 10 chunk bits and 10 part bits
            /// all set, so levels that are not used never block a true result.
            /// </summary>
            public virtual Boolean TrueForAll()
            {
                Int32 i;
                for (i = 0; i < _Blocks.Length; i++)
                    if (!_Blocks[i]) return false;
                for (i = 0; i < _Chunks.Length; i++)
                    if (!_Chunks[i]) return false;
                for (i = 0; i < _Parts.Length; i++)
                    if (!_Parts[i]) return false;
                return true;
            }
            /// <summary>
            /// Works on the offset from _StartValue. For example, with start 0 and block 1000 /
            /// chunk 100, index 1250 checks block 1250/1000+1 = 2, then chunk 250/100+1 = 3. The
            /// same chunk and part bits are read for every block.
            /// </summary>
            public virtual Boolean IsIndexSet(Int32 index)
            {
                index -= _StartValue;
                Boolean result = IsBlockSet((index / _BlockSize) + 1);
                if (result && _ChunkSize > 0)
                {
                    index %= _BlockSize;
                    result = IsChunkSet((index / _ChunkSize) + 1);
                }
                if (result && _PartSize > 0)
                {
                    index %= _ChunkSize;
                    result = IsPartSet((index / _PartSize) + 1);
                }
                return result;
            }
            /// <summary>
            /// Block, chunk and part numbers are 1-based, so they map to BitArray position
            /// number-1.
            /// </summary>
            public virtual Boolean IsBlockSet(Int32 block) { return _Blocks.Get(block - 1); }
            public virtual Boolean IsChunkSet(Int32 chunk) { return _Chunks.Get(chunk - 1); }
            public virtual Boolean IsPartSet(Int32 part) { return _Parts.Get(part - 1); }
            public virtual void SetBlock(Int32 block, Boolean value) { _Blocks.Set(block - 1, value); }
            public virtual void SetAllBlocks(Boolean value) { _Blocks.SetAll(value); }
            public virtual void SetChunk(Int32 chunk, Boolean value) { _Chunks.Set(chunk - 1, value); }
            public virtual void SetAllChunks(Boolean value) { _Chunks.SetAll(value); }
            public virtual void SetPart(Int32 part, Boolean value) { _Parts.Set(part - 1, value); }
            public virtual void SetAllParts(Boolean value) { _Parts.SetAll(value); }

            public virtual Int32 PartCount { get { return _Parts.Count; } }
            public virtual Int32 PartSize { get { return _PartSize; } }
            public virtual Int32 ChunkCount { get { return _Chunks.Count; } }
            public virtual Int32 ChunkSize { get { return _ChunkSize; } }
            public virtual Int32 BlockCount { get { return _Blocks.Count; } }
            public virtual Int32 BlockSize { get { return _BlockSize; } }

            /// <summary>
            /// Leaves an empty range with 100-value blocks, no blocks and full chunk and part
            /// bitmaps.
            /// </summary>
            public virtual void Reset()
            {
                _StartValue = _EndValue = 0;
                _BlockSize = 100;
                _ChunkSize = _PartSize = 0;
                _Blocks = new BitArray(0);
                _Chunks = new BitArray(10, true);
                _Parts = new BitArray(10, true);
            }

            public VectorRangeInfo(RangeUri rangeUri)
            {
                Reset();
                _StartValue = rangeUri.StartValue;
                _EndValue = rangeUri.EndValue;
                Int32 blockSize;
                // A span under 100 fits in one block, which is the only bit that matters.
                if ((_EndValue - _StartValue) < 100)
                {
                    _BlockSize = 100;
                    blockSize = 1;
                }
                else
                {
                    if ((_EndValue - _StartValue) < 1000) _BlockSize = 100;
                    else if ((_EndValue - _StartValue) < 10000)
                    {
                        _BlockSize = 1000;
                        _ChunkSize = 100;
                    }
                    else
                    {
                        _BlockSize = 10000;
                        _ChunkSize = 1000;
                        _PartSize = 100;
                    }
                    // Rounds up. For example, start 0 and end 2499 give 2500/1000 = 2 with
                    // remainder 500, so there are 3 blocks.
                    blockSize = ((_EndValue - _StartValue) + 1) / _BlockSize;
                    if (((_EndValue - _StartValue) + 1) % _BlockSize > 0) blockSize++;
                }
                _Blocks = new BitArray(blockSize, true);
            }
        }
        public partial class SeriesRangeInfo
        {
            private FrequencyMethod _Frequency;
            private TimeZoneInfo _TimeZoneInfo;
            private ObteTo.Gdm.Base.TimeZone _TimeZone;
            private DateTime _FromDate;
            private DateTime _ToDate;
            /// <summary>
            /// Bitmaps by calendar level: years relative to _FromDate, months 0-11, weekdays by
            /// DayOfWeek (0-6), days 0-30, hours 0-23.
            /// </summary>
            private BitArray _Years, _Months, _Weekdays, _Days, _Hours, _Weeks;

            /// <summary>
            /// Checks from the coarsest level down and stops at the level the frequency needs.
            /// Annually needs only years and Monthly needs years and months.
            /// </summary>
            public virtual Boolean TrueForAll()
            {
                Int32 i;
                for (i = 0; i < _Years.Length; i++)
                    if (!_Years[i]) return false;
                if (_Frequency == FrequencyMethod.Annually) return true;
                for (i = 0; i < _Months.Length; i++)
                    if (!_Months[i]) return false;
                if (_Frequency == FrequencyMethod.Monthly) return true;
                // Weekly checks weeks and Business checks weekdays. Every frequency not named here
                // checks both weekdays and days.
                switch (_Frequency)
                {
                    case FrequencyMethod.Weekly:
                        for (i = 0; i < _Weeks.Length; i++)
                            if (!_Weeks[i]) return false;
                        break;
                    case FrequencyMethod.Business:
                        for (i = 0; i < _Weekdays.Length; i++)
                            if (!_Weekdays[i]) return false;
                        break;
                    default:
                        for (i = 0; i < _Weekdays.Length; i++)
                            if (!_Weekdays[i]) return false;
                        for (i = 0; i < _Days.Length; i++)
                            if (!_Days[i]) return false;
                        break;
                }
                // Hours are checked only for the minute-based frequencies.
                if (_Frequency != FrequencyMethod.Minutely5 && _Frequency != FrequencyMethod.Minutely30 && _Frequency != FrequencyMethod.Minutely15)
                    return true;
                for (i = 0; i < _Hours.Length; i++)
                    if (!_Hours[i]) return false;
                return true;
            }
            /// <summary>
            /// Checks the date's buckets from year downward for the levels its frequency uses.
            /// Frequencies not listed return false.
            /// </summary>
            public virtual Boolean IsIndexSet(DateTime index)
            {
                Boolean result = false;
                switch (_Frequency)
                {
                    case FrequencyMethod.Annually:
                        result = IsYearSet(index);
                        break;
                    case FrequencyMethod.Monthly:
                    case FrequencyMethod.Quarterly:
                        result = IsYearSet(index);
                        if (result) result = IsMonthSet(index);
                        break;
                    case FrequencyMethod.Weekly:
                        result = IsYearSet(index);
                        if (result) result = IsMonthSet(index);
                        if (result) result = IsWeekSet(index);
                        break;
                    case FrequencyMethod.Business:
                        result = IsYearSet(index);
                        if (result) result = IsMonthSet(index);
                        if (result) result = IsWeekdaySet(index);
                        break;
                    case FrequencyMethod.Daily:
                        result = IsYearSet(index);
                        if (result) result = IsMonthSet(index);
                        if (result) result = IsWeekdaySet(index);
                        if (result) result = IsDaySet(index);
                        break;
                    case FrequencyMethod.Minutely5:
                    case FrequencyMethod.Minutely30:
                    case FrequencyMethod.Minutely15:
                        result = IsYearSet(index);
                        if (result) result = IsMonthSet(index);
                        if (result) result = IsWeekdaySet(index);
                        if (result) result = IsDaySet(index);
                        if (result) result = IsHourSet(index);
                        break;
                }
                return result;
            }
            /// <summary>
            /// DateDiff by year counts calendar-year boundaries crossed, so a date two years after
            /// _FromDate's year reads bit 2. Math.Abs maps years before _FromDate onto the same
            /// positions.
            /// </summary>
            public virtual Boolean IsYearSet(DateTime index) { return _Years.Get(Math.Abs(Convert.ToInt32(DateAndTime.DateDiff(DateInterval.Year, _FromDate, index, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1)))); }
            public virtual Boolean IsYearSet(Int32 year) { return _Years.Get(Math.Abs(_FromDate.Year - year)); }
            public virtual Boolean IsMonthSet(DateTime index) { return _Months.Get(index.Month - 1); }
            public virtual Boolean IsMonthSet(Int32 month) { return _Months.Get(month - 1); }
            public virtual Boolean IsWeekSet(DateTime index) { return _Weeks.Get(index.WeekOfMonth() - 1); }
            public virtual Boolean IsWeekSet(Int32 week) { return _Weeks.Get(week - 1); }
            /// <summary>
            /// Sunday is position 0 and Saturday is 6.
            /// </summary>
            public virtual Boolean IsWeekdaySet(DateTime index) { return _Weekdays.Get((Int32)index.DayOfWeek); }
            public virtual Boolean IsWeekdaySet(Int32 weekday) { return _Weekdays.Get(weekday); }
            public virtual Boolean IsDaySet(DateTime index) { return _Days.Get(index.Day - 1); }
            public virtual Boolean IsDaySet(Int32 day) { return _Days.Get(day - 1); }
            public virtual Boolean IsHourSet(DateTime index) { return _Hours.Get(index.Hour); }
            public virtual Boolean IsHourSet(Int32 hour) { return _Hours.Get(hour); }
            /// <summary>
            /// Uses the same offset from _FromDate's year as IsYearSet(Int32).
            /// </summary>
            public virtual void SetYear(Int32 year, Boolean value) { _Years.Set(Math.Abs(_FromDate.Year - year), value); }
            public virtual void SetAllYears(Boolean value) { _Years.SetAll(value); }
        }
    }
}
