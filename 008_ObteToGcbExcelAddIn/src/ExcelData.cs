using ObteTo.Gdm.Base;

namespace ObteTo.Gcb.ExcelAddIn
{
    /// <summary>
    /// What one calling cell of the live-curve worksheet function asked for (by its
    /// callers): the curve uris and the tenors; GcbFunctions keeps it under the cell's address and
    /// the RTD server writes the tenors' values under each uri when the curve changes.
    /// </summary>
    internal class ExcelData
    {
        internal readonly StringCollection uris;
        internal readonly StringCollection tenors;

        internal ExcelData(StringCollection uris, StringCollection tenors)
        {
            this.uris = uris;
            this.tenors = tenors;
        }
    }
}
