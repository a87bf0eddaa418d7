// Stand-in for the Office add-in host framework (ObroVik.Projects.Common), which can't be had.
// Only the members that the suite's code calls are declared here.
using System;

namespace ObroVik.Projects.Common
{
	/// <summary>
	/// Names the toolbox bitmaps of a designer component. Only read by the designer.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed class OBDELIXToolBoxItemAttribute : Attribute
	{
		private readonly Type componentType;
		private readonly string[] bitmaps;

		public OBDELIXToolBoxItemAttribute(Type componentType, string[] bitmaps)
		{
			this.componentType = componentType;
			this.bitmaps = bitmaps;
		}

		public Type ComponentType
		{
			get { return this.componentType; }
		}

		public string[] Bitmaps
		{
			get { return this.bitmaps; }
		}
	}
}
