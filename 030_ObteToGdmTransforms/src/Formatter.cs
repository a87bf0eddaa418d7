/*
 * Builds small HTML fragments for tooltips: a bar chart of suspect counts against observations, a
 * summary of one audit entry, and an exception message with an optional stack trace. Each
 * GetHtmlTip overload returns an empty string when there is nothing to show, meaning a null
 * argument or fewer than one observation. Otherwise it appends inline-styled markup to a
 * StringBuilder and returns the result. The IException members keep one error slot, which is null
 * while no error is recorded.
 */
using System;
using System.Linq;
using System.Text;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Transforms
{
    public class Formatter : IException
    {
        protected internal Formatter() { }

        private ExceptionEventArgs _Exception = null;

        /// <summary>
        /// Each bar scales its count against observations to at most 198 px, the width of the full
        /// Observations bar inside the 200 px bordered box. The width is 198 * count /
        /// observations, rounded by Convert.ToInt32. Returning early when observations is below 1
        /// also keeps the division from dividing by zero.
        /// </summary>
        public string GetHtmlTip(int series, int observations, int suspects, int newSuspects, int openSuspects)
        {
            if(observations < 1) return string.Empty;
            System.Text.StringBuilder sb = new StringBuilder(1024);
            sb.Append("<table style='margin:0px;font-family:Segoe UI;font-size:8pt;padding:0px;width:300px;border-collapse:collapse'>");
            // Example: openSuspects 50 and observations 400 give 198 * 50 / 400 = 24.75, which
            // rounds to a 25 px bar.
            int graphWidth = Convert.ToInt32((double)(198 * openSuspects) / observations);
            // A nonzero count that rounds to 0 px is raised to 1 px so it stays visible. For
            // example, 1 of 1000 gives 0.198, which is drawn as 1 px.
            if(openSuspects > 0 && graphWidth == 0) graphWidth = 1;
            sb.Append("<tr><td style='padding:1px;width:100px'>Open suspects:</td><td style='padding:1px;width:200px' colspan='2'>");
            sb.Append(string.Format("<div style='width:200px;border:1px solid rgb(120,120,120)'><div style='font-size:5px;width:{0}px;background-color:rgb(255,127,39)'></div></div></td></tr>", graphWidth));
            graphWidth = Convert.ToInt32((double)(198 * newSuspects) / observations);
            if(newSuspects > 0 && graphWidth == 0) graphWidth = 1;
            sb.Append("<tr><td style='padding:1px;width:100px'>New suspects:</td><td style='padding:1px;width:200px' colspan='2'>");
            sb.Append(string.Format("<div style='width:200px;border:1px solid rgb(120,120,120)'><div style='font-size:5px;width:{0}px;background-color:rgb(0,162,232)'></div></div></td></tr>", graphWidth));
            graphWidth = Convert.ToInt32((double)(198 * suspects) / observations);
            if(suspects > 0 && graphWidth == 0) graphWidth = 1;
            sb.Append("<tr><td style='padding:1px;width:100px'>Suspects:</td><td style='padding:1px;width:200px' colspan='2'>");
            sb.Append(string.Format("<div style='width:200px;border:1px solid rgb(120,120,120)'><div style='font-size:5px;width:{0}px;background-color:rgb(237,28,36)'></div></div></td></tr>", graphWidth));
            sb.Append("<tr><td style='padding:1px;width:100px'>Observations:</td><td style='padding:1px;width:200px' colspan='2'>");
            // Observations is the reference scale, so its bar is always the full 198 px.
            sb.Append("<div style='width:200px;border:1px solid rgb(120,120,120)'><div style='font-size:5px;width:198px;background-color:rgb(40,213,92)'></div></div></td></tr>");
            // This axis row labels the left end 0 and the right end with the observation count.
            sb.Append("<tr><td style='padding:1px;width:100px'>&nbsp;</td><td style='padding:1px;padding-top:0px;text-align:left;vertical-align:top;width:100px'>0</td>");
            sb.Append(string.Format("<td style='padding:1px;padding-top:0px;text-align:right;vertical-align:top;width:100px'>{0}</td></tr></table>", observations));
            return sb.ToString();
        }

        /// <summary>
        /// Shows the audit action in bold, then each child element of the parsed Details XML as
        /// "Name: value", with commas between them.
        /// </summary>
        public string GetHtmlTip(AuditInfo audit)
        {
            if(audit == null) return string.Empty;
            StringBuilder sb = new StringBuilder(500);
            sb.Append("<div style='padding:3px'>");
            sb.Append("<b>" + audit.Action + "</b></br><p style='margin:3 0 3 0'>");
            var root = TransformHandler.ParseXmlNode(audit.Details);
            // If Details does not parse to a node, only the action heading and an empty paragraph
            // are output.
            if(root != null)
            {
                for(int i = 0; i < root.ChildNodes.Count; i++)
                {
                    var xml = root.ChildNodes[i];
                    if(i > 0) sb.Append(", ");
                    sb.Append(xml.Name + ": ");
                    // A value with exactly one "·" separator is read as an old and new pair.
                    var values = Strings.Split(xml.InnerText, "·", StringSplitOptions.None);
                    switch(values.Length)
                    {
                        case 1:
                            sb.Append(values[0]);
                            break;
                        // Two parts are shown as a change: "Open·Closed" becomes
                        // <del>Open</del>&nbsp;<ins>Closed</ins>.
                        case 2:
                            sb.Append("<del>" + values[0] + "</del>&nbsp;");
                            sb.Append("<ins>" + values[1] + "</ins>");
                            break;
                        // More than one separator does not fit the pair form, so the whole inner
                        // text is shown unchanged.
                        default:
                            sb.Append(xml.InnerText);
                            break;
                    }
                }
            }
            sb.Append("</p></div>");
            return sb.ToString();
        }

        /// <summary>
        /// Tabs are removed and newline characters become &lt;/br&gt;, so the message breaks where
        /// the source text does. The stack trace follows after a blank line only when
        /// includeStackTrace is true.
        /// </summary>
        public string GetHtmlTip(ExceptionEventArgs exception, bool includeStackTrace = false)
        {
            if(exception == null) return string.Empty;
            StringBuilder sb = new StringBuilder(500);
            sb.Append("<div style='padding:3px'>");
            sb.Append("<b>Exception</b></br><p style='margin:3 0 3 0;width:auto 500px'>");
            sb.Append(Strings.Replace(Strings.Replace(exception.Message, "\t", string.Empty, 1, -1, false), "\n", "</br>", 1, -1, false));
            if(includeStackTrace) sb.Append("</br></br>" + Strings.Replace(Strings.Replace(exception.StackTrace, "\t", string.Empty, 1, -1, false), "\n", "</br>", 1, -1, false));
            sb.Append("</p></div>");
            return sb.ToString();
        }

        /// <summary>
        /// Gives the same markup for a plain Exception. C# overload resolution picks the
        /// ExceptionEventArgs overload whenever the argument's static type is ExceptionEventArgs.
        /// </summary>
        public string GetHtmlTip(Exception exception, bool includeStackTrace = false)
        {
            if(exception == null) return string.Empty;
            StringBuilder sb = new StringBuilder(500);
            sb.Append("<div style='padding:3px'>");
            sb.Append("<b>Exception</b></br><p style='margin:3 0 3 0;width:auto 500px'>");
            sb.Append(Strings.Replace(Strings.Replace(exception.Message, "\t", string.Empty, 1, -1, false), "\n", "</br>", 1, -1, false));
            if(includeStackTrace) sb.Append("</br></br>" + Strings.Replace(Strings.Replace(exception.StackTrace, "\t", string.Empty, 1, -1, false), "\n", "</br>", 1, -1, false));
            sb.Append("</p></div>");
            return sb.ToString();
        }

        #region IException Members

        /// <summary>
        /// True whenever the slot holds a value; ClearException empties it again.
        /// </summary>
        public virtual bool HasException
        {
            get { return _Exception != null; }
        }

        public virtual void ClearException()
        {
            _Exception = null;
        }

        public virtual ExceptionEventArgs Exception
        {
            get { return _Exception; }
            protected internal set { _Exception = value; }
        }

        /// <summary>
        /// On set, a plain Exception is wrapped in a new ExceptionEventArgs, and an
        /// ExceptionEventArgs is stored as it is.
        /// </summary>
        Exception IException.Exception
        {
            get { return this.Exception; }
            set { this.Exception = (value is ExceptionEventArgs) ? (ExceptionEventArgs)value : new ExceptionEventArgs(value); }
        }

        #endregion IException Members
    }
}
