/*
 * Holds fixed integer group numbers as static readonly fields, one for each kind of type resource.
 */
using System.Resources;
using System.Windows.Forms;

namespace ObteTo.Gdm.Types
{
	public static class TypesResources 
    {
        #region Fields

        public static readonly int DefaultGroup = 1;

        public static readonly int SharedGroup = 102;

	    public static readonly int DataObjectGroup = 101;

        public static readonly int DataTypesGroup = 103;

        public static readonly int ManagedTypeGroup = 108;

        /// <summary>
        /// Has the same value as DataObjectGroup.
        /// </summary>
        public static readonly int FormulaGroup = 101;

        public static readonly int TemplateGroup = 4001;

        #endregion Fields
    }
}
