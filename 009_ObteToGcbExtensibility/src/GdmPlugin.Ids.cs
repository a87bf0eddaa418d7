using System;

using ObteTo.Gdm;

namespace ObteTo.Gcb.Extensibility
{
    // The explorer's context-menu command ids the plug-in names: each is the id the explorer's
    // command handler (frmExplorer.CmdExecute.cs) runs for the item (GcbCmdIds, or the approve/lock
    // ids it handles), else an id of this part's own block.
    public sealed partial class GdmPlugin
    {
        internal int CM_NEW_PRODUCT => GcbCmdIds.NewDataSource;
        internal int CM_CLONE_PRODUCT => GcbCmdIds.CloneProduct;
        internal int CM_NEW_DASHBOARD_GROUP => GcbCmdIds.NewCurveGroup;
        internal int CM_DASHBOARD_APPROVE => CmdIds.Approve;
        internal int CM_DASHBOARD_LOCK => CmdIds.Lock;
        internal int CM_NEW_CURVE_FOLDER => GcbCmdIds.NewCurveFolder;
        internal int CM_NEW_CURVE => GcbCmdIds.NewCurveDefinition;
        internal int CM_CLONE_CURVE => GcbCmdIds.CloneCurveDefinition;
        internal int CM_NEW_SHAPE_DEFINITION => GcbCmdIds.NewShapeDefinition;
        internal int CM_NEW_RULEPACKAGE => GcbCmdIds.NewRulePackage;
        internal int CM_CLONE_RULEPACKAGE => GcbCmdIds.CloneRulePackage;
        internal int CM_NEW_SCRIPT => GcbCmdIds.NewRuleScript;
        internal int CM_ADD_RULEPACKAGE => 112760;
        internal int CM_ADD_RULEPACKAGE_TO_NEW_DASHBOARD_GROUP => 112761;
        internal int CM_ADD_DRs_TO_VALIDATIONS => 112762;
    }
}
