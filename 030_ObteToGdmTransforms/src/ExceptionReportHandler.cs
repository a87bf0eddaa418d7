/*
 * Renders an exception and its chain of inner exceptions as an HTML or XML report, or as plain
 * stack-trace text put on the clipboard. CanHandle accepts Exception and any type derived from it.
 * Transform casts task.Data to Exception on each of its three paths.
 */
namespace ObteTo.Gdm.Transforms
{
	using System;
	using System.Xml;
	using System.Windows.Forms;
	using ObteTo.Gdm.Base;
	using ObteTo.Gdm.Core;
	using Ixbetia.WinACL;

    #region Public Classes
    public class ExceptionReportHandler : ReportHandler
    {
        public override Type Type { get { return typeof(Exception); } }

        public override bool CanHandle(Type type)
        {
            return (base.CanHandle(type) || typeof(Exception).IsAssignableFrom(type));
        }

        public override ReportFormat Formats { get { return ReportFormat.Html | ReportFormat.Xml; } }

        /// <summary>
        /// The Text branch puts the stack traces on the Windows Forms clipboard, which needs an STA
        /// thread. It returns true without checking task.HasResult.
        /// </summary>
        public override bool Transform(ReportTask task)
        {
            if (task.Format == ReportFormat.Html)
            {
                task.Result = ConvertToHtml(ConvertToXml((Exception)task.Data).OuterXml, GetXsl(task.Format));
                return task.HasResult;
            }
            else if (task.Format == ReportFormat.Xml)
            {
                task.Result = ConvertToXml((Exception)task.Data).OuterXml;
                return task.HasResult;
            }
            else if (task.Format == ReportFormat.Text)
            {
                task.Result = ((Exception)task.Data).GetAllStackTraces();
                Clipboard.SetText(task.Result.ToString());
                return true;
            }
            return false;
        }

        /// <summary>
        /// Inner exceptions are added as siblings under the outer Exception node, outermost first,
        /// not nested in one another. Each node's text is that exception's stack trace.
        /// </summary>
        protected XmlNode ConvertToXml(Exception exception)
        {
            XmlNode xmlNode = CreateRootNode();
            XmlNode exceptionNode = xmlNode.AddNode("Exception", exception.StackTrace, true);
            ConvertToXml(exceptionNode, exception);
            for (Exception inner = exception.InnerException; inner != null; inner = inner.InnerException)
            {
                ConvertToXml(exceptionNode.AddNode("InnerException", inner.StackTrace, true), inner);
            }
            return xmlNode;
        }

        /// <summary>
        /// Number carries GetErrorNo only for an ExceptionEventArgs; any other exception gets "0".
        /// </summary>
        private static void ConvertToXml(XmlNode parent, Exception exception)
        {
            parent.AddAttribute("Source", exception.Source);
            parent.AddAttribute("Number", exception is ExceptionEventArgs ? exception.GetErrorNo().ToString() : "0");
            parent.AddNode("Message", exception.Message, false);
        }

        /// <summary>
        /// Uses one stylesheet whatever the format, loaded without the explicit UTF-8 encoding the
        /// other handlers pass.
        /// </summary>
        protected override string GetXsl(ReportFormat format) { return ResModule.LoadResData("EXCEPTION"); }
    }
    #endregion //Public Classes
}
