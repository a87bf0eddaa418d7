using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

using ObteTo.Gdm.Base;

namespace ObteTo.Gcb.Extensibility
{
    // Used by GcbManager and frmProduct (RunCurves raises OnRunCurve when a run was requested;
    // CheckCyclicInputs asks RecurciveInputs for the circular chain of a curve hierarchy).
    public partial class GcbManager
    {
        /// <summary>
        /// The value types a product's own properties may take in the property editors (as 031's
        /// TypesManager offers them).
        /// </summary>
        internal static readonly BaseType[] DefaultPropertyTypes = { BaseType.String, BaseType.Numeric, BaseType.DateTime, BaseType.Boolean };

        private List<ExecutionEventHandler> e_OnRunCurve;

        /// <summary>
        /// Raised after a curve run was requested (also when it was refused or declined).
        /// </summary>
        public event ExecutionEventHandler OnRunCurve
        {
            add { (e_OnRunCurve ?? (e_OnRunCurve = new List<ExecutionEventHandler>())).Add(value); }
            remove { if (e_OnRunCurve != null) e_OnRunCurve.Remove(value); }
        }

        protected internal void RaiseOnRunCurve(object sender, ExecutionEventArgs e)
        {
            e_OnRunCurve?.ForEach(h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// Returns the chain of curve uris from the top curve down to the first input marked cyclic
        /// by BuildCurveHierarchy (one per line, the repeated curve last), or null when the tree has
        /// no cycle.
        /// </summary>
        private static string RecurciveInputs(XmlNode top)
        {
            XmlNode cyclic = top.SelectSingleNode("descendant-or-self::curve[@cyclic]");
            if (cyclic == null)
                return null;
            var chain = new List<string>();
            for (XmlNode node = cyclic; node != null && node.Name.Equals("curve"); node = node.ParentNode)
            {
                string uri = node.Attributes?["uri"]?.Value;
                if (uri != null)
                    chain.Add(UriBase.GetUri(uri));
                if (node == top)
                    break;
            }
            chain.Reverse();
            return string.Join("\r\n", chain);
        }
    }
}
