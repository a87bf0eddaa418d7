using System;
using System.Collections;
using System.Diagnostics;
using System.Xml;
using System.Xml.Xsl;
using System.Windows.Forms;
using System.Text;
using System.Xml.XPath;
using System.IO;
using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using Ixbetia.WinAGL;
using Ixbetia.WinAPI;

namespace ObteTo.Gdm.Settings
{
    /// <summary>
    /// One shared XML report document is built once in the static constructor and reused; each new
    /// error clears and refills it, so calls from several threads at once would mix their data.
    /// </summary>
    public static class ErrorReport
    {
        private static readonly XmlDocument _XmlRptDoc;
        private static readonly XmlNode _XmlErrInfo;
        private static readonly XmlNode _XmlStateInfo;
        private static readonly XmlNode _XmlStackInfo;
        private static ErrorReportOption _Options;
        internal static ErrorReportOption Options { get { return _Options; } set { _Options = value; } }

        /// <summary>
        /// Create new error report
        /// </summary>
        /// <param name="exception">Exception used to create new report</param>
        /// <remarks>New error will clear previous error report</remarks>
        public static void NewErr(Exception exception)
        {
            NewErr(string.Empty, string.Empty, string.Empty, exception, null);
        }
        /// <summary>
        /// Create new error report
        /// </summary>
        /// <param name="exception">Exception used to create new report</param>
        /// <param name="keyValues">Extra key and values sent with normal items to report</param>
        /// <remarks>New error will clear previous error report</remarks>
        public static void NewErr(Exception exception, IDictionary keyValues)
        {
            NewErr(string.Empty, string.Empty, string.Empty, exception, keyValues);
        }
        /// <summary>
        /// Create new error report with function name plus exception
        /// </summary>
        /// <param name="functionName"></param>
        /// <param name="exception"></param>
        /// <remarks>New error will clear previous error report</remarks>
        public static void NewErr(string functionName, Exception exception)
        {
            NewErr(string.Empty, string.Empty, functionName, exception, null);
        }
        public static void NewErr(string functionName, Exception exception, IDictionary keyValues)
        {
            NewErr(string.Empty, string.Empty, functionName, exception, keyValues);
        }
        public static void NewErr(string moduleName, string functionName, Exception exception)
        {
            NewErr(string.Empty, moduleName, functionName, exception, null);
        }
        public static void NewErr(string moduleName, string functionName, Exception exception, IDictionary keyValues)
        {
            NewErr(string.Empty, moduleName, functionName, exception, keyValues);
        }
        /// <summary>
        /// Create new error report with project, module, level name plus exception
        /// </summary>
        /// <param name="projectName"></param>
        /// <param name="moduleName"></param>
        /// <param name="functionName"></param>
        /// <param name="exception"></param>
        /// <remarks>Will automatically save error report</remarks>
        public static void NewErr(string projectName, string moduleName, string functionName, Exception exception)
        {
            NewErr(projectName, moduleName, functionName, exception, null);
        }
        /// <summary>
        /// Create new error report with project, module, level name plus exception
        /// </summary>
        /// <param name="projectName"></param>
        /// <param name="moduleName"></param>
        /// <param name="functionName"></param>
        /// <param name="exception"></param>
        /// <param name="keyValues">Extra key and values sent with normal items to report</param>
        /// <remarks>Will automatically save error report</remarks>
        public static void NewErr(string projectName, string moduleName, string functionName, Exception exception, IDictionary keyValues)
        {
            // Clearing first keeps state items and the stack from a previous error out of this
            // report; the product and hardware nodes are kept.
            Clear();
            SetProjectName(projectName);
            // The static constructor always appends one CDATA child to errinfo, so index 0 exists;
            // Clear empties it rather than removing it.
            _XmlErrInfo.ChildNodes[0].InnerText = exception.Message; //Will only have one inner node of text
            _XmlErrInfo.SetAttributeValue("mod", moduleName);
            _XmlErrInfo.SetAttributeValue("func", functionName);
            // The attributes are set on every call so values from an earlier error never carry
            // over; line, DLL error and error number are always written empty here.
            _XmlErrInfo.SetAttributeValue("src", exception.Source);
            _XmlErrInfo.SetAttributeValue("ln", string.Empty);
            _XmlErrInfo.SetAttributeValue("dllerr", string.Empty);
            _XmlErrInfo.SetAttributeValue("errno", string.Empty);
            // Exception.Data is added before the caller's values, so both appear as itemstate
            // entries in that order and duplicate keys are kept, not merged.
            Add(exception.Data);
            //Store the extra key values
            if (!(keyValues == null))
                Add(keyValues);
            // A null stack trace, as for an exception that was never thrown, gives an empty CDATA
            // section.
            _XmlStackInfo.AppendChild(_XmlRptDoc.CreateCDataSection(exception.StackTrace));
            // Save may write nothing when logging is off, but the in-memory report is still filled
            // and can be transformed.
            Save();
        }

        /// <summary>
        /// An empty or null project name falls back to the calling assembly's name; if that lookup
        /// throws, the executing assembly's name is used.
        /// </summary>
        private static void SetProjectName(string projectName)
        {
            _XmlErrInfo.SetAttributeValue("prj", projectName);
            if (!string.IsNullOrEmpty(projectName))
                return;
            try
            {
                // GetCallingAssembly is called from inside this private method, so it sees the
                // assembly that called it.
                var callingAssembly = System.Reflection.Assembly.GetCallingAssembly();
                _XmlErrInfo.SetAttributeValue("prj", callingAssembly.GetName().Name);
            }
            catch
            {
                _XmlErrInfo.SetAttributeValue("prj", System.Reflection.Assembly.GetExecutingAssembly().GetName().Name);
            }
        }

        /// <summary>
        /// Save current error report to the error logs folder
        /// </summary>
        private static void Save()
        {
            // Both the Enabled and Log flags must be set; either one missing skips the write.
            if (!((Options & ErrorReportOption.Enabled) == ErrorReportOption.Enabled) || !((Options & ErrorReportOption.Log) == ErrorReportOption.Log))
                return;
            try
            {
                // A fresh GUID in the "N" format (32 hex digits, no dashes) gives every report its
                // own file, so earlier reports are never overwritten. Any write failure is
                // swallowed so reporting never raises a second error.
                _XmlRptDoc.Save($"{GdmGlobals.GetAppErrLogs()}\\Error_{Guid.NewGuid():N}.xml");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Create and save new error report
        /// </summary>
        /// <param name="exception">Exception used to create new report</param>
        /// <param name="silent"></param>
        /// <remarks>New error will clear previous error report</remarks>
        public static void Send(Exception exception, bool silent = true)
        {
            Send(string.Empty, string.Empty, string.Empty, exception, null, silent);
        }

        /// <summary>
        /// Create and save new error report
        /// </summary>
        /// <param name="exception">Exception used to create new report</param>
        /// <param name="keyValues">Extra key and values sent with normal items to report</param>
        /// <param name="silent"></param>
        /// <remarks>New error will clear previous error report</remarks>
        public static void Send(Exception exception, IDictionary keyValues, bool silent = true)
        {
            Send(string.Empty, string.Empty, string.Empty, exception, keyValues, silent);
        }

        /// <summary>
        /// Create and save new error report
        /// </summary>
        /// <param name="functionName"></param>
        /// <param name="exception">Exception used to create new report</param>
        /// <param name="silent"></param>
        /// <remarks></remarks>
        public static void Send(string functionName, Exception exception, bool silent = true)
        {
            Send(string.Empty, string.Empty, functionName, exception, null, silent);
        }

        /// <summary>
        /// Create and save new error report
        /// </summary>
        /// <param name="functionName"></param>
        /// <param name="exception">Exception used to create new report</param>
        /// <param name="keyValues">Extra key and values sent with normal items to report</param>
        /// <param name="silent"></param>
        /// <remarks></remarks>
        public static void Send(string functionName, Exception exception, IDictionary keyValues, bool silent = true)
        {
            Send(string.Empty, string.Empty, functionName, exception, keyValues, silent);
        }

        /// <summary>
        /// Create and save new error report
        /// </summary>
        /// <param name="moduleName"></param>
        /// <param name="functionName"></param>
        /// <param name="exception">Exception used to create new report</param>
        /// <param name="silent"></param>
        public static void Send(string moduleName, string functionName, Exception exception, bool silent = true)
        {
            Send(string.Empty, moduleName, functionName, exception, null, silent);
        }

        /// <summary>
        /// Create and save new error report
        /// </summary>
        /// <param name="moduleName"></param>
        /// <param name="functionName"></param>
        /// <param name="exception">Exception used to create new report</param>
        /// <param name="keyValues">Extra key and values sent with normal items to report</param>
        /// <param name="silent"></param>
        public static void Send(string moduleName, string functionName, Exception exception, IDictionary keyValues, bool silent = true)
        {
            Send(string.Empty, moduleName, functionName, exception, keyValues, silent);
        }

        /// <summary>
        /// Create and save new error report
        /// </summary>
        /// <param name="projectName"></param>
        /// <param name="moduleName"></param>
        /// <param name="functionName"></param>
        /// <param name="exception">Exception used to create new report</param>
        /// <param name="silent"></param>
        /// <remarks>Will not display error save messages</remarks>
        public static void Send(string projectName, string moduleName, string functionName, Exception exception, bool silent = true)
        {
            Send(projectName, moduleName, functionName, exception, null, silent);
        }
        /// <summary>
        /// Builds the report, which saves it once, and then Send(bool) calls Save again, so with
        /// logging on two files are written for one error.
        /// </summary>
        public static void Send(string projectName, string moduleName, string functionName, Exception exception, IDictionary keyValues, bool silent = true)
        {
            NewErr(projectName, moduleName, functionName, exception, keyValues);
            Send(silent);
        }
        /// <summary>
        /// Save the current error report
        /// </summary>
        /// <param name="silent"></param>
        private static void Send(bool silent = true)
        {
            //Always make sure error item is saved
            Save();
            // When the Send flag is clear this returns; nothing further follows either way.
            if (!((Options & ErrorReportOption.Send) == ErrorReportOption.Send))
                return;
        }
        /// <summary>
        /// Send all saved items
        /// </summary>
        /// <param name="silent"></param>
        public static void SendAll(bool silent = true)
        {
            if (!((Options & ErrorReportOption.Send) == ErrorReportOption.Send))
                return;
        }
        /// <summary>
        /// Add named values for error report
        /// </summary>
        /// <param name="key">Report item variable name</param>
        /// <param name="value">Report item value</param>
        /// <remarks>Can be called multiple times with same key</remarks>
        private static void Add(string key, object value)
        {
            try
            {
                //Append a variable element to the state node
                var nwElement = _XmlStateInfo.AddXmlNode("itemstate");
                nwElement.AddXmlAttribute("obj", key);
                // The type recorded is the runtime type of the value passed in; values arriving
                // from the dictionary overload are already strings.
                nwElement.AddXmlAttribute("type", value?.GetType().Name);
                nwElement.AppendChild(_XmlRptDoc.CreateCDataSection(Strings.Mid(Convert.ToString(value.ToString()), 1, 300)));
            }
            catch
            {
            }
        }
        /// <summary>
        /// Entries with a null value are skipped. If enumeration throws, the items added so far
        /// stay and the rest are lost.
        /// </summary>
        private static void Add(IDictionary data)
        {
            try
            {
                foreach (var key in data.Keys)
                {
                    if (data[key] != null)
                        Add(Convert.ToString(key), Convert.ToString(data[key]));
                }
            }
            catch { }
        }
        private static void Clear()
        {
            // The text node is emptied instead of removed, because NewErr writes to ChildNodes[0].
            _XmlErrInfo.ChildNodes[0].InnerText = string.Empty;
            // RemoveAll also strips attributes; stateinfo and stackinfo carry none, so only their
            // children go.
            _XmlStateInfo.RemoveAll();
            _XmlStackInfo.RemoveAll();
        }

        /// <summary>
        /// Return the transform htm/html from XML document
        /// </summary>
        /// <param name="xmlSource"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static string Transform(string xmlSource)
        {
            try
            {
                var xslDoc = new XmlDocument();
                //Use transform in transform.resx
                xslDoc.LoadXml(ResModule.LoadResData("ERRORRPT"));
                var xsl = new XslCompiledTransform();
                xsl.Load(xslDoc);
                var returnValue = new StringBuilder();
                // The writer takes the stylesheet's own output settings, so the output method and
                // encoding come from the resource. The writer is not flushed or disposed before
                // ToString, so trailing output may still be buffered.
                var xw = XmlWriter.Create(returnValue, xsl.OutputSettings);
                xsl.Transform(xmlSource, xw);
                return returnValue.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Save the transform htm/html from XML document
        /// </summary>
        /// <param name="xmlSource"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static bool Transform(string xmlSource, string filename)
        {
            try
            {
                var xslDoc = new XmlDocument();
                //Use transform in transform.resx
                xslDoc.LoadXml(ResModule.LoadResData("ERRORRPT"));
                var xsl = new XslCompiledTransform();
                xsl.Load(xslDoc);
                xsl.Transform(xmlSource, filename);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Return the transform htm/html from XML document
        /// </summary>
        /// <param name="xmlSource"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static string Transform(IXPathNavigable xmlSource)
        {
            try
            {
                var xslDoc = new XmlDocument();
                //Use transform in transform.resx
                xslDoc.LoadXml(ResModule.LoadResData("ERRORRPT"));
                var xsl = new XslCompiledTransform();
                xsl.Load(xslDoc);
                var returnValue = new StringBuilder();
                var xw = XmlWriter.Create(returnValue, xsl.OutputSettings);
                xsl.Transform(xmlSource, xw);
                return returnValue.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Product and hardware facts are captured once, when the class is first used, so memory
        /// figures and the timestamp describe that moment and not the moment of a later error.
        /// </summary>
        static ErrorReport()
        {
            _XmlRptDoc = new XmlDocument();
            var xmlNode = _XmlRptDoc.CreateNode(XmlNodeType.Element, "errorrpt", string.Empty);
            _XmlRptDoc.AppendChild(xmlNode);

            //Add product information
            var reportProd = xmlNode.AddXmlNode("product");
            reportProd.AddXmlAttribute("name", "Veldelia DataManager.Net");
            reportProd.AddXmlAttribute("build", "3.0.0");
            // Counts processes with this process's name, so another program with the same
            // executable name also counts as a previous instance.
            reportProd.AddXmlAttribute("inst", PrevInstance() ? "Multiple" : "Single");
            // The date uses the current culture's month names and a 12-hour clock with AM/PM
            // marker plus the UTC offset.
            reportProd.AddXmlAttribute("dt", DateTime.Now.ToString("MMM dd, yyyy, hh:mm:ss tt zzz"));

            //Add system information
            try
            {
                // If ComputerInfo fails before the hardware node is made, reportProd still refers
                // to the product node, so the attributes below land on product instead.
                var computer = new Microsoft.VisualBasic.Devices.ComputerInfo();
                reportProd = xmlNode.AddXmlNode("hardware");
                reportProd.AddXmlAttribute("os", computer.OSFullName);
                reportProd.AddXmlAttribute("ver", Environment.OSVersion.Version.ToString());
                reportProd.AddXmlAttribute("pf", Environment.OSVersion.Platform.ToString());
                reportProd.AddXmlAttribute("tpm", Convert.ToInt64(computer.TotalPhysicalMemory).BytesToStr());
                reportProd.AddXmlAttribute("apm", Convert.ToInt64(computer.AvailablePhysicalMemory).BytesToStr());
                reportProd.AddXmlAttribute("tvm", Convert.ToInt64(computer.TotalVirtualMemory).BytesToStr());
                reportProd.AddXmlAttribute("avm", Convert.ToInt64(computer.AvailableVirtualMemory).BytesToStr());
            }
            catch
            {
            }
            try
            {
                // Sets "tpm" a second time, replacing total physical memory with this process's
                // working set; "build" is likewise set to the runtime build number.
                reportProd.AddXmlAttribute("tpm", Convert.ToInt64(Environment.WorkingSet).BytesToStr());
                reportProd.AddXmlAttribute("build", Convert.ToString(Environment.Version.Build));
                reportProd.AddXmlAttribute("sp", Environment.OSVersion.ServicePack);
            }
            catch
            {
            }
            try
            {
                // GetSystemInfo fills the structure passed by reference; processor type and count
                // are stored as decimal strings.
                var lpSystemInfo = new SYSTEM_INFO();
                Ixbetia.WinAPI.WinDeclarations.GetSystemInfo(ref lpSystemInfo);
                reportProd.AddXmlAttribute("pt", Convert.ToString(lpSystemInfo.dwProcessorType));
                reportProd.AddXmlAttribute("np", Convert.ToString(lpSystemInfo.dwNumberOfProcessors));
            }
            catch
            {
            }
            // These three nodes are created once and kept in readonly fields; later code only
            // empties and refills them and never replaces them.
            _XmlErrInfo = xmlNode.AddXmlNode("errinfo");
            _XmlStateInfo = xmlNode.AddXmlNode("stateinfo");
            _XmlStackInfo = xmlNode.AddXmlNode("stackinfo");

            //Add namespace attributes
            _XmlErrInfo.AddXmlAttribute("prj", null);
            _XmlErrInfo.AddXmlAttribute("mod", null);
            _XmlErrInfo.AddXmlAttribute("func", null);
            _XmlErrInfo.AddXmlAttribute("src", null);
            _XmlErrInfo.AddXmlAttribute("errno", null);
            _XmlErrInfo.AddXmlAttribute("dllerr", null);
            _XmlErrInfo.AddXmlAttribute("ln", null);
            _XmlErrInfo.AppendChild(_XmlRptDoc.CreateCDataSection(string.Empty));
        }
        private static bool PrevInstance()
        {
            var currProcessName = Process.GetCurrentProcess().ProcessName; //Get the process name of this program.
            // GetUpperBound(0) is length minus one, so more than 0 means at least two matching
            // processes, this one included.
            return Process.GetProcessesByName(currProcessName).GetUpperBound(0) > 0;
        }
    }
}
