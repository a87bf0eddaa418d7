/*
 * Builds the HTML detail page for one action and an optional parameter. Transform accepts a task
 * only when its data is a ReportData and HTML is requested. ConvertToXml then writes one
 * ActionDetails element with five attributes, which start empty and are filled from whichever
 * inputs are present. The element's XML text is handed to ConvertToHtml together with the resource
 * loaded as ActionDetailsXsl. ReportData only carries the action and parameter pair from the form
 * to this handler.
 */
using System;
using System.Xml;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Workflow.API;

namespace ObteTo.Gdm.Workflow;

internal partial class frmDeployments
{
    private class ActionReportHandler : ReportHandler
    {
        public override Type Type => typeof(ReportData);

        public override ReportFormat Formats => ReportFormat.Html;

        public override bool Transform(ReportTask task)
        {
            if (task.GetData<ReportData>() is not ReportData reportData)
            {
                return false;
            }
            if (task.Format != ReportFormat.Html)
            {
                return false;
            }
            // The XML node is turned into text with OuterXml before conversion, so ConvertToHtml
            // receives a string and never the node itself.
            task.Result = ConvertToHtml(ConvertToXml(reportData.Action, reportData.Parameter).OuterXml, ResModule.LoadResData("ActionDetailsXsl"));
            // Returns whatever task.HasResult reports after the assignment, and the form uses that
            // to choose between showing the result, an exception page or a blank page.
            return task.HasResult;
        }

        protected XmlNode ConvertToXml(ObteTo.Gdm.Workflow.API.Action action, Variable parameter)
        {
            XmlNode xmlNode = GetNewXmlDoc("<ActionDetails/>");
            XmlNode xmlNode2 = xmlNode.ChildNodes[0];
            // All five attributes are written empty first, so the element has the same shape when
            // either input is null; for example, with only an action given, the three Parameter
            // attributes stay empty.
            xmlNode2.SetAttributeValue("ActionName", string.Empty);
            xmlNode2.SetAttributeValue("ActionDescription", string.Empty);
            xmlNode2.SetAttributeValue("ParameterName", string.Empty);
            xmlNode2.SetAttributeValue("ParameterType", string.Empty);
            xmlNode2.SetAttributeValue("ParameterDescription", string.Empty);
            if (action != null)
            {
                xmlNode2.SetAttributeValue("ActionName", action.Name);
                xmlNode2.SetAttributeValue("ActionDescription", action.Description);
            }
            // A null parameter returns here, keeping any action values already set and leaving the
            // Parameter attributes empty.
            if (parameter == null)
            {
                return xmlNode;
            }
            xmlNode2.SetAttributeValue("ParameterName", parameter.Name);
            xmlNode2.SetAttributeValue("ParameterType", parameter.Type);
            xmlNode2.SetAttributeValue("ParameterDescription", parameter.DisplayDescription);
            return xmlNode;
        }

        internal class ReportData
        {
            public ObteTo.Gdm.Workflow.API.Action Action { get; }

            public Variable Parameter { get; }

            public ReportData(ObteTo.Gdm.Workflow.API.Action action, Variable parameter)
            {
                Action = action;
                Parameter = parameter;
            }
        }
    }
}
