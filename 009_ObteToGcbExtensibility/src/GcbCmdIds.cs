/*
 * Assigns integer command identifiers for the plugin: public commands take consecutive offsets
 * from one internal base, so each public value is unique and ordered, while internal view and save
 * commands use a separate fixed block. The values are compile-time constants, so callers in other
 * assemblies build them in when they compile.
 */
using System;

namespace ObteTo.Gcb.Extensibility
{
	public sealed class GcbCmdIds
	{
		/// <summary>
		/// Internal base of the public range; changing it shifts all 26 public identifiers.
		/// </summary>
		internal const Int32 GcbPlugin = 112000;
        public const Int32 NewCurveDefinition = GcbPlugin + 0x001;
        public const Int32 CurveDefinitions = GcbPlugin + 0x002;
        public const Int32 CurveDefinition = GcbPlugin + 0x003;
        public const Int32 CloneCurveDefinition = GcbPlugin + 0x004;
        public const Int32 CurveJob = GcbPlugin + 0x005;
        public const Int32 NewShapeDefinition = GcbPlugin + 0x006;
        public const Int32 ShapeDefinitions = GcbPlugin + 0x007;
        public const Int32 ShapeDefinition = GcbPlugin + 0x008;
        public const Int32 NewRulePackage = GcbPlugin + 0x009;
        /// <summary>
        /// Offsets switch from hex to decimal here; 0x009 is 9, so 10 continues the sequence,
        /// giving 112010.
        /// </summary>
        public const Int32 NewRuleScript = GcbPlugin + 10;
        public const Int32 CloneRulePackage = GcbPlugin + 11;
        public const Int32 Curves = GcbPlugin + 12;
        public const Int32 Rules = GcbPlugin + 13;
        public const Int32 NewDataSource = GcbPlugin + 14;
        public const Int32 NewCurveGroup = GcbPlugin + 15;
        public const Int32 NewCurveGroupModels = GcbPlugin + 16;
        public const Int32 AddToCurveGroup = GcbPlugin + 17;
        public const Int32 RunAction = GcbPlugin + 18;
        public const Int32 Snapshots = GcbPlugin + 19;
        public const Int32 Dashboard = GcbPlugin + 20;
        public const Int32 TypesManager = GcbPlugin + 21;
        public const Int32 NewCurveFolder = GcbPlugin + 22;
        public const Int32 NewCurveFolderModels = GcbPlugin + 23;
        public const Int32 AddToCurveFolder = GcbPlugin + 24;
        public const Int32 CurveHierarchy = GcbPlugin + 25;
        public const Int32 CloneProduct = GcbPlugin + 26;

        /// <summary>
        /// Fixed literals outside the 112000 range, not derived from GcbPlugin, so changing the
        /// base leaves them unchanged.
        /// </summary>
        internal const Int32 ViewMode = 103101;
		internal const Int32 RulesView = 103102;
		internal const Int32 FunctionsView = 103103;
		internal const Int32 ImportsView = 103104;
		internal const Int32 SaveRules = 103105;
		internal const Int32 SaveValidations = 103106;
		internal const Int32 FormulasView = 103107;
	}
}
