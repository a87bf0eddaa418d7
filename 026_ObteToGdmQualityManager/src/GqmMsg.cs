/*
 * Defines numeric message identifiers for check operations, numbered upward from one base value so
 * each stays distinct.
 */
namespace ObteTo.Gdm.QualityManager
{
    /// <summary>
    /// Messages
    /// </summary>
    internal enum GqmMsg
    {
        None = 0,
        NewCheck = 103301,
        /// <summary>
        /// Offsets from NewCheck make EditCheck 103302, continuing in steps of one to ReadOnly at
        /// 103308.
        /// </summary>
        EditCheck = NewCheck + 1,
        DeleteChecks = NewCheck + 2,

        NewSimulatedCheck = NewCheck + 3,
        EditSimulatedCheck = NewCheck + 4,

        UpdateChecks = NewCheck + 5,
        GetChecks = NewCheck + 6,

        ReadOnly = NewCheck + 7
    }
}
