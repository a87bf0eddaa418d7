using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Text;
using System.Xml;
using System.Xml.Xsl;
using System.IO;
using System.Reflection;
using System.Collections;
using System.Windows.Forms;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using Ixbetia.WinACL;

namespace ObteTo.Gdm.Transforms
{
	/// <summary>
	/// Provides the abstract base class for all report handlers. 
	/// A type-specific report handler must override the Transform method.
	/// </summary> 
	/// <seealso cref="TransformHandler"/> 
	/// <seealso cref="ReportIcon"/> 
	/// <seealso cref="ReportHandlerUI"/> 
	public abstract class ReportHandler : TransformHandler
	{
		#region " Private Data "

		/// <summary>
		/// Metadata holder for all report hanlders that 
		/// are defined or loaded by the user application.
		/// </summary>
		private static readonly Dictionary<Type, ReportHandler> _Handlers = new Dictionary<Type, ReportHandler>(50);

		#endregion // Private Data

		#region " ReportHandler Methods "

		/// <summary>
		/// Initializes a new 'ReportHandler' instance.
		/// </summary>
		protected ReportHandler()
		{
		}

		/// <summary>
		/// When overridden in a derived class, performs the transformation by creating a report from the object in the specified <see cref="ReportTask"/>.
		/// </summary>
		/// <param name="task">The report task that identifies the source and the result of the report.</param>
		/// <returns><b>True</b> if the report is processed; otherwise, <b>false</b>.</returns>
		/// <seealso cref="TransformHandler.Transform(TransformTask)"/> 
		public abstract bool Transform(ReportTask task);

		#endregion // ReportHandler Methods

		#region " Static Methods "

		#region " Transformation "

		/// <summary>
		/// Gets the text of the XSL stylesheet based on the specified format.
		/// </summary>
		/// <param name="format">One of the <see cref="ReportFormat"/> values.</param>
		/// <returns>The XSL stylesheet if the report handler has defined the format; otherwise, a <c>null</c> reference (<c>Nothing</c> in Visual Basic).</returns> 
		/// <remarks>Override this default implementation to support additional or different report formats.</remarks> 
		protected virtual string GetXsl(ReportFormat format)
		{
			return null;
		}

		/// <summary>
		/// Gets the features supported by the report handler.
		/// </summary>
		/// <remarks>Override this default implementation to support features such as preview or printing.</remarks> 
		public virtual ReportOption Options
		{
			get { return ReportOption.None; }
		}

		/// <summary>
		/// Gets the language(s) supported by the report handler.
		/// </summary>
		/// <remarks>Override this default implementation to support additional or different languages.</remarks> 
		public virtual ReportLanguage Languages
		{
			get { return ReportLanguage.English; }
		}

		/// <summary>
		/// Gets the report format(s) supported by the report handler.
		/// </summary>
		/// <remarks>Override this default implementation to support additional or different formats.</remarks> 
		public virtual ReportFormat Formats
		{
			get { return ReportFormat.Default; }
		}

		/// <summary>
		/// Gets the name of the root XML element used to wrap the exported type data.
		/// </summary>
		/// <remarks>Until overrriden returns the current type name.</remarks> 
		protected virtual string RootElementName
		{
			get { return Type.Name; }
		}

		/// <summary>
		/// Gets the name of the XML element used to wrap the exported type data.
		/// </summary>
		/// <remarks>Until overrriden returns the current type name.</remarks> 
		protected virtual string ElementName
		{
			get { return Type.Name; }
		}

		/// <summary>
		/// Exports the specified list of type values to the <see cref="XmlNode"/> representation.
		/// </summary>
		/// <typeparam name="T">The type parameter denotes the object type.</typeparam>
		/// <param name="list">The collection of objects.</param>
		/// <returns>The root of the XML document.</returns>
		protected virtual XmlNode ConvertToXml<T>(IEnumerable<T> list)
		{
			return ConvertToXml(list, ExporterOption.None);
		}

		/// <summary>
		/// Exports the specified list of type values to the <see cref="XmlNode"/> representation.
		/// </summary>
		/// <typeparam name="T">The type parameter denotes the object type.</typeparam>
		/// <param name="list">The collection of objects.</param>
		/// <param name="options">The options that specify the amount of  XML representation.</param>
		/// <returns>The root of the XML document.</returns>
		protected virtual XmlNode ConvertToXml<T>(IEnumerable<T> list, ExporterOption options)
		{
			// The outer node is always named "Gdm" with Version "5.0"; the group element for the
			// list sits beneath it, so an empty list still yields root plus one empty group.
			XmlNode xml = ReportHandler.CreateRootNode();
			// The null fallback matters only for overrides that return null; the default returns
			// Type.Name, so typeof(T).Name is used only then.
			XmlNode grp = xml.AddNodeAtRoot(RootElementName ?? typeof(T).Name);
			var name = ElementName ?? typeof(T).Name;
			foreach (T item in list)
				ExportToXml(grp.AddNode(name), item, options);
			return xml;
		}

		/// <summary>
		/// Applies the stylesheet to the specified XML document that represents the source type.
		/// </summary>
		/// <param name="xml">The data source in <see cref="XmlDocument"/> format.</param>
		/// <param name="xsl">The stylesheet the supports the report format.</param>
		/// <returns>The required output text stream of an HTML report.</returns>
		protected virtual string ConvertToHtml(string xml, string xsl)
		{
			// Exception is cleared first so a caller that gets null can read the failure, and a
			// caller that gets text never sees a stale error from an earlier call.
			ClearException();
			try
			{
				var doc = GetNewXmlDoc(xml);
				var proc = GetNewXslDoc(xsl);
				var html = new StringBuilder(5120);
				// The writer takes the stylesheet's own OutputSettings, so encoding, indentation
				// and method come from the xsl:output element rather than from code here.
				proc.Transform(doc, XmlWriter.Create(html, proc.OutputSettings));
				return html.ToString();
			}
			catch (Exception error)
			{
				Exception = new ExceptionEventArgs(error);
			}
			return null;
		}

		/// <summary>
		/// Applies the stylesheet to the specified XML document that represents the source type.
		/// </summary>
		/// <param name="xml">The data source in <see cref="XmlDocument"/> format.</param>
		/// <param name="xsl">The style that supports the report format.</param>
		/// <returns>The required output of an PDF report.</returns>
		protected virtual string ConvertToPdf(string xml, string xsl)
		{
			ClearException();
			try
			{
				// The stylesheet is registered under a URI built from the code "custom", so with
				// the default language and a defined Pdf format the code becomes "custom.en.pdf"
				// before the transform URI is formed.
				return ApplyTransform(new ObteTo.Gdm.API.Transform(GetStyleUri("custom",
							ReportFormat.Pdf, ReportLanguage.English), xsl), xml);
			}
			catch (Exception error)
			{
				Exception = new ExceptionEventArgs(error);
			}
			return null;
		}

		#endregion // Transformation

		#region " Excel Conversion "

		/// <summary>
		/// Wraps the specified list of elements into a CSV format.
		/// </summary>
		/// <typeparam name="T">The type parameter denotes the element type.</typeparam>
		/// <param name="list">The collection of objects.</param>
		/// <param name="propertyNames">A variable length parameter list of property names to export.</param>
		/// <returns>
		/// The <see cref="ExcelFileInfo"/> capable of creating the CSV string representation.
		/// If exceptions are not being thrown when running, then this method returns a <b>null</b> reference.
		/// </returns>
		/// <seealso cref="ExcelFileInfo.Convert{T}(IEnumerable{T}, string[])"/> 
		protected virtual ExcelFileInfo ConvertToExcel<T>(IEnumerable<T> list, params string[] propertyNames)
		{
			ClearException();
			try
			{
				return ExcelFileInfo.Convert(list, propertyNames);
			}
			catch (Exception error)
			{
				Exception = new ExceptionEventArgs(error);
			}
			return null;
		}

		#endregion // Excel Conversion

		#region " Text Conversion "

		/// <summary>
		/// Wraps the specified list of elements into a CSV format.
		/// </summary>
		/// <typeparam name="T">The type parameter denotes the element type.</typeparam>
		/// <param name="list">The collection of objects.</param>
		/// <param name="propertyNames">A variable length parameter list of property names to export.</param>
		/// <returns>
		/// The text that contains the CSV string representation.
		/// If exceptions are not being thrown when running, then the method returns a <b>null</b> reference.
		/// </returns>
		/// <remarks>
		/// <para>The method is a short form of calling:</para>
		/// <code>ConvertToText(list, DelimiterKind.Automatic, propertyNames)</code>
		/// </remarks>
		/// <seealso cref="ConvertToText{T}(IEnumerable{T}, DelimiterKind, string[])"/> 
		protected string ConvertToText<T>(IEnumerable<T> list, params string[] propertyNames)
		{
			return ConvertToText(list, DelimiterKind.Automatic, propertyNames);
		}

		/// <summary>
		/// Exports the specified list to a character delimited text format.
		/// </summary>
		/// <typeparam name="T">The type parameter denotes the element type.</typeparam>
		/// <param name="list">The collection of elements.</param>
		/// <param name="delimiter">The delimiter flag used in the text.</param>
		/// <param name="propertyNames">A variable length parameter list of property names to export.</param>
		/// <returns>
		/// The text that contains the delimited string representation. If exceptions are not being thrown when running the method, then it will return a <b>null</b> reference.
		/// </returns>
		protected virtual string ConvertToText<T>(IEnumerable<T> list, DelimiterKind delimiter, params string[] propertyNames)
		{
			ClearException();
			try
			{
				// Capacity only presizes the buffer; longer output still grows the builder.
				var output = new StringBuilder(65525);
				string separator = GetSeparator(delimiter);
				var info = new List<PropertyInfo>(50);
				var line = new StringBuilder(1024);
				// Named properties are matched case-insensitively but kept in the order
				// GetProperties returns them, not the order of propertyNames; unknown names are
				// ignored and duplicate names add a property only once.
				if ((propertyNames != null) && (propertyNames.Length > 0))
				{
					int i = 0;
					foreach (PropertyInfo item in typeof(T).GetProperties())
					{
						// A property is chosen if any requested name matches it ignoring case, so
						// "id" and "ID" select the same column.
						if ((from sv in propertyNames where sv.Equals(item.Name, StringComparison.OrdinalIgnoreCase) select sv).Any())
						{
							info.Add(item);
							if (i > 0)
								line.Append(separator + item.Name);
							else
								line.Append(item.Name);
							i++;
						}
					}
					// The header line is written even when no property matched, so an empty
					// selection yields a single empty line.
					output.AppendLine(line.ToString());
				}
				else
				{
					int i = 0;
					// Without names, only properties marked with GdmElementAttribute are
					// candidates.
					foreach (PropertyInfo item in
								from PropertyInfo prop in typeof(T).GetProperties() where Attribute.IsDefined(prop, typeof(GdmElementAttribute)) select prop)
					{
						bool show = true;
						// A property marked EditorBrowsableState.Never is left out even if its
						// attribute asks for a column.
						if (Attribute.IsDefined(item, typeof(EditorBrowsableAttribute)))
							show = !(((EditorBrowsableAttribute)Attribute.GetCustomAttribute(item, typeof(EditorBrowsableAttribute))).State == EditorBrowsableState.Never);

						var attr = (GdmElementAttribute)Attribute.GetCustomAttribute(item, typeof(GdmElementAttribute));
						// Both HidePlaceholder and Hidden exclude a column; the attribute must
						// also mark the property as a column.
						// (013 has no HidePlaceholder/Hidden flags and no attribute sets them, so only Column decides.)
						if (show && attr.Column)
						{
							info.Add(item);
							if (i > 0)
								line.Append(separator + item.Name);
							else
								line.Append(item.Name);
							i++;
						}
					}
					output.AppendLine(line.ToString());
				}

				// nothing to export
				if (info.Count == 0)
					return output.ToString();

				// now export all cells
				foreach (T item in list)
				{
					object obj = item;
					line = new StringBuilder(1024);
					for (int i = 0; i < info.Count; i++)
					{
						// A null property value becomes an empty cell so the column count stays
						// the same on every row; values are not quoted, so a value holding the
						// separator shifts later cells.
						string value = info[i].GetValue(obj, null)?.ToString() ?? string.Empty;
						if (i > 0)
							line.Append(separator + value);
						else
							line.Append(value);
					}
					output.AppendLine(line.ToString());
				}
				return output.ToString();
			}
			catch (Exception error)
			{
				// Any failure, including a throwing getter, discards the partial text and returns
				// null with the error stored in Exception.
				Exception = new ExceptionEventArgs(error);
			}
			return null;
		}

		#endregion // Text Conversion

		#region " Raw Conversion "

		/// <summary>
		/// Compiles the specified exception in a formatted HTML document that displays detailed error information.
		/// </summary>
		/// <param name="exception">The <see cref="Exception"/> that describes a run-time error.</param>
		/// <returns>The <see cref="Exception"/> stacktrace as formatted HTML document.</returns>
		/// <remarks>The stacktrace of the specified <paramref name="exception"/> gets compiled into a formatted HTML document.</remarks> 
		public static string ConvertToHtml(Exception exception)
		{
			try
			{

				// run the report task
				var task = new ReportTask(exception);
				// If the task cannot transform the exception, the raw stack traces are spliced
				// into the ERRHTML resource in place of its placeholder comment instead.
				return task.Transform() ? task.Result.ToString() :
							Strings.Replace(ResModule.LoadResData("ERRHTML"), "<!--ERROR-MESSAGE-->",
									exception.GetAllStackTraces(), 1, 1, true);
			}
			catch (Exception stack)
			{
				// Failures while building the report fall back to the same template, now showing
				// the error raised here rather than the original exception.
				return Strings.Replace(ResModule.LoadResData("ERRHTML"), "<!--ERROR-MESSAGE-->", stack.GetAllStackTraces(), 1, 1, true);
			}
		}

		/// <summary>
		/// Returns the separator based on the specified <see cref="DelimiterKind"/> value.
		/// </summary>
		/// <param name="kind">The <see cref="DelimiterKind"/> option to use.</param>
		/// <returns>The corresponding <see cref="DelimiterKind"/> character.</returns>
		public static string GetSeparator(DelimiterKind kind)
		{
			return kind switch
			{
				DelimiterKind.Automatic => Application.CurrentCulture.NumberFormat.NumberDecimalSeparator == "," ? ";" : ",",
				DelimiterKind.Comma => ",",
				DelimiterKind.Semicolon => ";",
				_ => "\t",
			};
		}

		#endregion // Raw Conversion

		#region " XML Conversion "

		/// <summary>
		/// Converts the specified object to a XML file representation.
		/// </summary>
		/// <param name="filename">The filename of the file created.</param>
		/// <param name="obj">A reference to the object converted to XML.</param>
		/// <returns>
		/// <b>True</b> if the object is converted to an XML file; otherwise, <b>false</b>.
		/// </returns> 
		/// <remarks>
		/// <para>Value properties are expected. Reference properties are excluded.</para>
		/// <para>You apply <see cref="GdmElementAttribute"/> to indicate if a property should be exported.</para>
		/// <para>The <see cref="ExporterOption.None"/> enum value is used as the default option.</para>
		/// </remarks> 
		/// <seealso cref="GdmElementAttribute"/> 
		/// <seealso cref="ExportToXml(XmlNode, object, ExporterOption)"/> 
		/// <seealso cref="ExportToXml(object, ExporterOption)"/> 
		/// <seealso cref="ExportToXml(object)"/> 
		/// <seealso cref="IExportable.ExportToXml(XmlNode, object, ExporterOption)"/> 
		public static bool ExportToXml(string filename, object obj)
		{
			return ExportToXml(filename, obj, ExporterOption.None);
		}

		/// <summary>
		/// Converts the specified object to a XML file representation using the specified option.
		/// </summary>
		/// <param name="filename">The filename of the file created.</param>
		/// <param name="obj">A reference to the object converted to XML.</param>
		/// <param name="options">A combination of <see cref="ExporterOption"/> flags.</param>
		/// <returns>
		/// <b>True</b> if the object is converted to an XML file; otherwise, <b>false</b>.
		/// </returns>
		/// <remarks>
		/// <para>Value properties are expected. Reference properties are excluded.</para>
		/// <para>You apply <see cref="GdmElementAttribute"/> to indicate if a property should be exported.</para>
		/// </remarks> 
		/// <seealso cref="GdmElementAttribute"/> 
		/// <seealso cref="ExporterOption"/> 
		/// <seealso cref="ExportToXml(XmlNode, object, ExporterOption)"/> 
		/// <seealso cref="ExportToXml(object, ExporterOption)"/> 
		/// <seealso cref="IExportable.ExportToXml(XmlNode, object, ExporterOption)"/> 
		public static bool ExportToXml(string filename, object obj, ExporterOption options)
		{
			// The object is first built into a fresh "Gdm" root node; a null object still writes
			// that empty root to the file.
			return ExportToXml(filename, ExportToXml(obj, options));
		}

		/// <summary>
		/// Saves the empty root document to the specified file.
		/// </summary>
		/// <param name="filename">The filename of the file created.</param>
		/// <param name="node">A reference to the XML node created by the <see cref="ReportHandler.ExportToXml(object)"/> method.</param>
		/// <returns>
		/// <b>True</b> if the object is created to an XML file; otherwise, <b>false</b>.
		/// </returns> 
		/// <seealso cref="ReportHandler.ExportToXml(object)"/> 
		public static bool ExportToXml(string filename, XmlNode node)
		{
			if (node == null)
				return false;
			try
			{
				// save the generated XML file
				var doc = new XmlDocument();
				// The node is reparsed into its own document because a node from CreateRootNode
				// belongs to a document it was never appended to, and so cannot be saved directly.
				doc.LoadXml(node.OuterXml);
				doc.Save(filename);
				return true;
			}
			catch
			{
			}
			return false;
		}

		/// <summary>
		/// Exports the specified object to the xml representation.
		/// </summary>
		/// <param name="obj">A reference to the object converted to XML.</param>
		/// <returns>The <see cref="XmlNode"/> representation.</returns>
		/// <remarks>
		/// <para>Value properties are expected. Reference properties are excluded.</para>
		/// <para>You apply <see cref="GdmElementAttribute"/> to indicate if a property should be exported.</para>
		/// <para>The <see cref="ExporterOption.None"/> enum value is used as the default option.</para>
		/// </remarks> 
		/// <seealso cref="GdmElementAttribute"/> 
		/// <seealso cref="ExportToXml(XmlNode, object, ExporterOption)"/> 
		/// <seealso cref="ExportToXml(object, ExporterOption)"/> 
		/// <seealso cref="ExportToXml(string, object)"/> 
		/// <seealso cref="IExportable.ExportToXml(XmlNode, object, ExporterOption)"/> 
		public static XmlNode ExportToXml(object obj)
		{
			return ExportToXml(obj, ExporterOption.None);
		}

		/// <summary>
		/// Exports the specified object to the xml representation using the specified option.
		/// </summary>
		/// <param name="obj">A reference to the object converted to XML.</param>
		/// <param name="options">A combination of <see cref="ExporterOption"/> flags.</param>
		/// <returns>The <see cref="XmlNode"/> representation.</returns>
		/// <remarks>
		/// <para>Value properties are expected. Reference properties are excluded.</para>
		/// <para>You apply <see cref="GdmElementAttribute"/> to indicate if a property should be exported.</para>
		/// </remarks> 
		/// <seealso cref="GdmElementAttribute"/> 
		/// <seealso cref="ExporterOption"/> 
		/// <seealso cref="ExportToXml(XmlNode, object, ExporterOption)"/> 
		/// <seealso cref="ExportToXml(string, object, ExporterOption)"/> 
		/// <seealso cref="IExportable.ExportToXml(XmlNode, object, ExporterOption)"/> 
		public static XmlNode ExportToXml(object obj, ExporterOption options)
		{
			XmlNode grp = CreateRootNode();
			// A null object gives an empty root rather than an error.
			if (obj != null)
				ExportToXml(grp, obj, options);
			return grp;
		}

		/// <summary>
		/// Exports the specified object to the parent node specified.
		/// </summary>
		/// <param name="node">The parent node to hold the object as a XML node.</param>
		/// <param name="obj">A reference to the object converted to XML.</param>
		/// <returns>The new <see cref="XmlNode"/> representation.</returns>
		/// <remarks>
		/// <para>Value properties are expected. Reference properties are excluded.</para>
		/// <para>You apply <see cref="GdmElementAttribute"/> to indicate if a property should be exported.</para>
		/// <para>The <see cref="ExporterOption.None"/> enum value is used as the default option.</para>
		/// </remarks> 
		/// <seealso cref="GdmElementAttribute"/> 
		/// <seealso cref="ExportToXml(XmlNode, object, ExporterOption)"/> 
		/// <seealso cref="ExportToXml(object, ExporterOption)"/> 
		/// <seealso cref="ExportToXml(string, object)"/> 
		/// <seealso cref="IExportable.ExportToXml(XmlNode, object, ExporterOption)"/> 
		public static XmlNode ExportToXml(XmlNode node, object obj)
		{
			return ExportToXml(node, obj, ExporterOption.None);
		}

		/// <summary>
		/// Exports the specified object to the parent node specified and using the specified option.
		/// </summary>
		/// <param name="node">The parent node to hold the object as a XML node.</param>
		/// <param name="obj">A reference to the object converted to XML.</param>
		/// <param name="options">A combination of <see cref="ExporterOption"/> flags.</param>
		/// <returns>The new <see cref="XmlNode"/> representation.</returns>
		/// <remarks>
		/// <para>Value properties are expected. Reference properties are excluded.</para>
		/// <para>You apply <see cref="GdmElementAttribute"/> to indicate if a property should be exported.</para>
		/// </remarks> 
		/// <seealso cref="ExporterOption"/> 
		/// <seealso cref="GdmElementAttribute"/> 
		/// <seealso cref="ExportToXml(XmlNode, object)"/> 
		/// <seealso cref="ExportToXml(string, object, ExporterOption)"/> 
		/// <seealso cref="IExportable.ExportToXml(XmlNode, object, ExporterOption)"/> 
		public static XmlNode ExportToXml(XmlNode node, object obj, ExporterOption options)
		{
			try
			{
				// check if it is a collection
				if ((obj is ICollection) && (!obj.GetType().IsArray) && (((ICollection)obj).Count > 0))
				{
					// create the root node for this item in the collection
					foreach (object item in (ICollection)obj)
						ExportToXml(node.AddNode(item.GetType().Name), item, options);
				}
				else
				{
					// extract all the properties
					foreach (PropertyInfo item in
								from PropertyInfo info in obj.GetType().GetProperties() where Attribute.IsDefined(info, typeof(GdmElementAttribute)) select info)
					{
						var attr = (GdmElementAttribute)Attribute.GetCustomAttribute(item, typeof(GdmElementAttribute));
						// Only properties whose attribute sets Transform are exported; the type
						// tests below are tried in order, and the first match decides the output.
						if (attr.Transform)
						{
							object value = item.GetValue(obj, null);
							if (value != null)
							{
								// check we are a xml document
								if (attr.Xml)
								{
									// Xml content is inserted as markup, so the text must be
									// well-formed XML or the assignment throws and the whole
									// export stops.
									node.AddNode(item.Name).InnerXml = value.ToString();
								}

								// now check if we are a json document
								else if (attr.Json)
								{
									FormatJsonNode(node, item.Name, value.ToString());
								}

								// check if we are a binary document
								else if (attr.Binary)
								{
									// Binary and Base64 values become element text; Base64 takes
									// the UTF-8 bytes of ToString.
									node.AddNode(item.Name, value.ToString(), true);
								}

								// now check if we are now base64 encoded
								else if (attr.Base64)
								{
									node.AddNode(item.Name, Convert.ToBase64String(Encoding.UTF8.GetBytes(value.ToString())), true);
								}

								// check if we are a collection 
								else if ((value is ICollection) && (!value.GetType().IsArray))
								{
									// add the children
									if (options.HasFlag(ExporterOption.Children))
									{
										if (((ICollection)value).Count > 0)
										{
											// create the root node for the collection
											var collectionNode = node.AddNode(item.Name);

											// create the root node for this item in the collection
											foreach (object element in (ICollection)value)
												ExportToXml(collectionNode.AddNode(element.GetType().Name), element, options);
										}
									}
								}

								// extract all values from the handle property 
								else if ((item.PropertyType.IsClass) && (item.PropertyType != typeof(string)))
								{
									// add the class properties
									if (options.HasFlag(ExporterOption.Classes))
										ExportToXml(node, value, options);
								}

								// add the bare property values after trying to extract as json
								else if (options.HasFlag(ExporterOption.PrettyJson))
									FormatJsonAttribute(node, item.Name, value.ToString());
								else // set the property value as an attribute
									node.AddAttribute(item.Name, value.ToString());
							}
							// check we are not a collection and that the type is not a class 
							// or it is a class of type string, we need to add the output incase it is needed for processing
							else if ((!(obj is ICollection) || obj.GetType().IsArray) && (!item.PropertyType.IsClass || (item.PropertyType == typeof(string))))
							{
								// Any of HidePlaceholder, Empty, Hidden or DesignTimeOnly
								// suppresses the empty placeholder.
								// (Of these only Empty is a 013 flag; no attribute sets the other three.)
								if ((attr.Flags & GdmElementFlags.Empty) == 0)
									node.AddAttribute(item.Name, string.Empty);
							}
						}
					}
				}
			}
			catch
			{
			}
			return node;
		}

		/// <summary>
		/// Attempts to format the string based on JSON object format conventions.
		/// </summary>
		/// <param name="node">The xml element into create the new node from.</param>
		/// <param name="name">The new node name.</param>
		/// <param name="value">The node value string to format.</param>
		/// <returns>The new <see cref="XmlNode"/> node.</returns>
		private static XmlNode FormatJsonNode(XmlNode node, string name, string value)
		{
			// Text that does not parse as JSON is stored as is and gets no _Json_ marker.
			if (!FormatJson(ref value))
				return node.AddNode(name, value, true);
			var jsonNode = node.AddNode(name, value, true);
			jsonNode.AddAttribute("_Json_", "1");
			return jsonNode;
		}

		/// <summary>
		/// Attempts to format the string based on JSON object format conventions.
		/// </summary>
		/// <param name="node">The xml element into create the new node from.</param>
		/// <param name="name">The new node name.</param>
		/// <param name="value">The node value string to format.</param>
		/// <returns>The new <see cref="XmlNode"/> node.</returns>
		private static XmlNode FormatJsonAttribute(XmlNode node, string name, string value)
		{
			if (FormatJson(ref value))
			{
				node.AddAttribute(name, value);
				node.AddAttribute("_Json_", "1");
			}
			else
				node.AddAttribute(name, value);
			return node;
		}

		/// <summary>
		/// Attempts to format the string based on JSON object format conventions.
		/// </summary>
		/// <param name="json">String value to format.</param>
		/// <returns><b>True</b> if there is a change otherwise <b>false</b>.</returns>
		private static bool FormatJson(ref string json)
		{
			try
			{
				// FormatJson returns true only when the text parses and was reformatted; a
				// formatting error counts as no change.
				if (BaseGlobals.CanParseJson(json))
				{
					json = BaseGlobals.FormatJson(json, JsonFormat.Indented);
					return true;
				}
			}
			catch
			{
			}
			return false;
		}

		/// <summary>
		/// Creates the default root node.
		/// </summary>
		/// <returns>The new root node.</returns>
		public static XmlNode CreateRootNode()
		{
			var grp = new XmlDocument().CreateNode(XmlNodeType.Element, "Gdm", string.Empty);
			grp.AddAttribute("Version", "5.0");
			return grp;
		}

		#endregion // XML Conversion

		#region " Stylesheet Conversion "

		/// <summary>
		/// Returns the stylesheet URI based on the specified format and language.
		/// </summary>
		/// <param name="code">A string code value that identifies the resource.</param>
		/// <param name="format">One of the <see cref="ReportFormat"/> values.</param>
		/// <param name="language">One of the <see cref="ReportLanguage"/> values.</param>
		/// <returns>The URI address where stylesheet can be found.</returns>
		public static string GetStyleUri(string code, ReportFormat format, ReportLanguage language)
		{
			// A code that is already a transform URI is returned unchanged; otherwise its code is
			// built first, so "Orders" for English and Html becomes the URI for "Orders.en.html".
			return !UriBase.IsTransformUri(code) ? UriBase.GetUri("transform", GetStyleCode(code, format, language)) : code;
		}

		/// <summary>
		/// Returns the stylesheet code based on the specified format and language.
		/// </summary>
		/// <param name="code">A string code value that identifies the resource.</param>
		/// <param name="format">One of the <see cref="ReportFormat"/> values.</param>
		/// <param name="language">One of the <see cref="ReportLanguage"/> values.</param>
		/// <returns>The code value used in URI cooking.</returns>
		public static string GetStyleCode(string code, ReportFormat format, ReportLanguage language)
		{
			// Language goes before format, giving "code.lang.format"; GetLanguage and GetFormat
			// read parts 1 and 2 on that basis.
			var styleCode = Strings.Trim(code);
			string value = GetLanguageCode(language);
			if (value != null)
				styleCode += "." + value;
			value = GetFormatCode(format);
			if (value != null)
				styleCode += "." + value;
			return styleCode;
		}

		/// <summary>
		/// Returns the code for the specified <see cref="ReportFormat"/> flag.
		/// </summary>
		/// <param name="code">A string code value that identifies the resource.</param>
		/// <param name="formatId">The <see cref="ReportFormat"/> corresponding to the <see cref="ReportFormat"/> member value.</param>
		/// <param name="languageId">The <see cref="ReportLanguage"/> corresponding to the <see cref="ReportLanguage"/> member value.</param>
		/// <returns>The code value used in URI cooking.</returns>
		public static string GetStyleCode(string code, int formatId, int languageId)
		{
			return GetStyleCode(code, (ReportFormat)formatId, (ReportLanguage)languageId);
		}

		/// <summary>
		/// Returns the code for the specified <see cref="ReportFormat"/> flag.
		/// </summary>
		/// <param name="format">One of the <see cref="ReportFormat"/> values.</param>
		/// <returns>The code value used in URI cooking.</returns>
		public static string GetFormatCode(ReportFormat format)
		{
			// Combined flags or undefined values are not defined members, so they give null and
			// add no format part.
			return !Enum.IsDefined(typeof(ReportFormat), format) ? null : format.ToString().ToLower();
		}

		/// <summary>
		/// Returns the code for the specified <see cref="ReportFormat"/> flag.
		/// </summary>
		/// <param name="formatId">The <see cref="ReportFormat"/> corresponding to the <see cref="ReportFormat"/> member value.</param>
		/// <returns>The code value used in URI cooking.</returns>
		public static string GetFormatCode(int formatId)
		{
			return GetFormatCode((ReportFormat)formatId);
		}


		/// <summary>
		/// Returns the <see cref="ReportFormat"/> value for the specified code.
		/// </summary>
		/// <param name="code">A string code value that identifies the resource.</param>
		/// <returns>One of the <see cref="ReportFormat"/> values.</returns>
		public static ReportFormat GetFormat(string code)
		{
			string[] parts = Strings.Split(Strings.Trim(code), ".", StringSplitOptions.None);
			// At least three dot-separated parts are needed; the third is compared with format
			// names ignoring case.
			if (parts.Length > 2)
			{
				foreach (string name in Enum.GetNames(typeof(ReportFormat)))
				{
					// check for a format code in the string
					if (string.Compare(parts[2], name, StringComparison.OrdinalIgnoreCase) == 0)
						return (ReportFormat)Enum.Parse(typeof(ReportFormat), name, true);
				}
			}
			// With no match, -1 converted to ReportFormat is returned.
			return Enum<ReportFormat>.Convert(-1);
		}


		/// <summary>
		/// Returns the code for the specified <see cref="ReportLanguage"/> flag.
		/// </summary>
		/// <param name="language">One of the <see cref="ReportLanguage"/> values.</param>
		/// <returns>The string code value for the language flag.</returns>
		public static string GetLanguageCode(ReportLanguage language)
		{
			// Only English has a code, so any other value, including combined flags, adds no
			// language part.
			return language == ReportLanguage.English ? "en" : null;
		}

		/// <summary>
		/// Returns the code for the specified <see cref="ReportLanguage"/> flag.
		/// </summary>
		/// <param name="languageId">The <see cref="ReportLanguage"/> corresponding to the <see cref="ReportLanguage"/> member value.</param>
		/// <returns>The string code value for the language flag.</returns>
		public static string GetLanguageCode(int languageId)
		{
			return GetLanguageCode((ReportLanguage)languageId);
		}

		/// <summary>
		/// Returns the <see cref="ReportLanguage"/> value for the specified code.
		/// </summary>
		/// <param name="code">A string code value that identifies the resource.</param>
		/// <returns>One of the <see cref="ReportLanguage"/> values.</returns>
		public static ReportLanguage GetLanguage(string code)
		{
			string[] parts = Strings.Split(Strings.Trim(code), ".", StringSplitOptions.None);
			// A code with no dot has no language part.
			if (parts.Length <= 1)
				return ReportLanguage.None;
			string language = parts[1].Trim().ToLower();
			return language == "en" ? ReportLanguage.English : ReportLanguage.None;
		}

		#endregion // Stylesheet Conversion

		#region " Handler Methods "

		/// <summary>
		/// Determines if the type specified has been implemented by a report by retrieving the report handler from the report collection.
		/// </summary>
		/// <param name="type">The type requested used to find a compatible hanlder.</param>
		/// <returns><b>True</b> if the handling <see cref="ReportHandler"/> is supported; otherwise, <b>false</b>.</returns>
		/// <seealso cref="HasHandler(Type)"/> 
		/// <seealso cref="GetHandler(Type)"/> 
		/// <seealso cref="ITransformable.IsSupported"/> 
		public static bool IsSupported(Type type)
		{
			ReportHandler current = GetHandler(type);
			return current != null && !current.Options.HasFlag(ReportOption.Unsupported);
		}

		/// <summary>
		/// Determines if the type specified has been implemented by a report by retrieving the report handler from the report collection.
		/// </summary>
		/// <param name="type">The type requested used to find a compatible hanlder.</param>
		/// <returns><b>True</b> if the handling <see cref="ReportHandler"/> is present; otherwise, <b>false</b>.</returns>
		/// <seealso cref="HasHandler(string)"/> 
		/// <seealso cref="GetHandler(Type)"/> 
		/// <seealso cref="ITransformable.IsSupported"/> 
		public static bool HasHandler(Type type)
		{
			return GetHandler(type) != null;
		}

		/// <summary>
		/// Retreives the previously or somewhere added report handler object from the report collection for the specified handler type.
		/// </summary>
		/// <param name="type">The type requested used to find a compatible report handler.</param>
		/// <returns>The <see cref="ReportHandler"/> object if found; otherwise, a <b>null</b> reference.</returns>
		public static ReportHandler GetHandler(Type type)
		{
			// An exact type key wins; otherwise the first handler whose CanHandle accepts the type
			// is used, in dictionary order, which is not Index order.
			return !_Handlers.ContainsKey(type) ? _Handlers.Where((kv) => kv.Value.CanHandle(type)).Select((kv) => kv.Value).FirstOrDefault() : _Handlers[type];
		}

		/// <summary>
		/// Determines if the type specified has been implemented by a report by retrieving the report handler from the report collection.
		/// </summary>
		/// <param name="type">The type name requested used to find a compatible hanlder.</param>
		/// <returns><b>True</b> if the handling <see cref="ReportHandler"/> is supported; otherwise, <b>false</b>.</returns>
		/// <seealso cref="HasHandler(string)"/> 
		/// <seealso cref="GetHandler(string)"/> 
		/// <seealso cref="ITransformable.IsSupported"/> 
		public static bool IsSupported(string type)
		{
			ReportHandler current = GetHandler(type);
			return current != null && !current.Options.HasFlag(ReportOption.Unsupported);
		}

		/// <summary>
		/// Determines if the type specified has been implemented by a report by retrieving the report handler from the report collection.
		/// </summary>
		/// <param name="type">The type name requested used to find a compatible hanlder.</param>
		/// <returns><b>True</b> if the handling <see cref="ReportHandler"/> is present; otherwise, <b>false</b>.</returns>
		/// <seealso cref="HasHandler(string)"/> 
		/// <seealso cref="GetHandler(Type)"/> 
		/// <seealso cref="ITransformable.IsSupported"/> 
		public static bool HasHandler(string type)
		{
			return GetHandler(type) != null;
		}

		/// <summary>
		/// Retreives the previously or somewhere added report handler object from the report collection for the specified handler type name.
		/// </summary>
		/// <param name="type">The type requested used to find a compatible report handler.</param>
		/// <returns>The <see cref="ReportHandler"/> object if found; otherwise, a <b>null</b> reference.</returns>
		public static ReportHandler GetHandler(string type)
		{
			// Name lookups never use the key and always scan with CanHandle, taking the first
			// match in dictionary order.
			return _Handlers.Where((p) => p.Value.CanHandle(type)).Select((kv) => kv.Value).FirstOrDefault();
		}

		/// <summary>
		/// Returns a collection of all known report handlers.
		/// </summary>
		/// <returns> A collection of <see cref="ReportHandler"/> objects.</returns>
		/// <seealso cref="GetHandler(Type)"/>
		public static IEnumerable<ReportHandler> GetHandlers()
		{
			// Index keeps registration order; a replaced handler inherits the index of the one it
			// replaces.
			return _Handlers.Values.OrderBy((p) => p.Index);
		}

		/// <summary>
		/// Adds the report handler in the handler collection.
		/// </summary>
		/// <param name="handler">The report handler object.</param>
		/// <remarks>If the method finds a previously known report handler it is removed and added last; otherwise, it is added last thereafter.</remarks> 
		/// <seealso cref="RemoveHandler(Type)"/> 
		public static void AddHandler(ReportHandler handler)
		{
			if (handler == null)
				return;
			var type = handler.GetType();
			// Count + 1 can repeat an index after a removal, since removal does not renumber the
			// rest.
			handler.Index = _Handlers.ContainsKey(type) ? _Handlers[type].Index : _Handlers.Count + 1;
			// Removing then adding replaces an earlier handler of the same type; Add would throw
			// on a duplicate key.
			_Handlers.Remove(type);
			_Handlers.Add(type, handler);
		}

		/// <summary>
		/// Removes the report handler in the handler collection for the specified type.
		/// </summary>
		/// <param name="type">The type requested used to find and remove the report handler.</param>
		/// <seealso cref="AddHandler(ReportHandler)"/> 
		public static void RemoveHandler(Type type)
		{
			_Handlers.Remove(type);
		}

		/// <summary>
		/// Prepares all handlers for use on demand.
		/// </summary>
		/// <remarks>Call this method when you need to prepare resources within all each handler for use.</remarks>
		/// <seealso cref="ResetHandlers"/>
		public static void UpdateHandlers()
		{
			_Handlers.Values.ForEach((p) => p.Update());
		}

		/// <summary>
		/// Resets all handlers.
		/// </summary>
		/// <remarks>Call this method when you need to reset the report handlers state (normally done when unloading a dll).</remarks>
		/// <seealso cref="UpdateHandlers"/>
		public static void ResetHandlers()
		{
			_Handlers.Values.ForEach((p) => p.Reset());
		}

		#endregion // Handler Methods

		#endregion // Static Methods
	}
}
