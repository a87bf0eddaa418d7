/*
 * Command keys as decimal text literals in the 112000 range; none is computed from a numeric
 * constant, so each is edited by hand.
 */
using System;

namespace ObteTo.Gcb.Extensibility
{
	public sealed class GcbCmdKeys
	{
		internal const String GcbPlugin = "112000";
        public const String CurveDefinitions = "112001";
        public const String CurveDefinition = "112002";
        public const String ShapeDefinitions = "112007";
        public const String ShapeDefinition = "112008";
        public const String CurveHierarchy = "112025";
	}
}
