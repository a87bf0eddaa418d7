using System;

namespace ObteTo.DataLibrary
{
    /// <summary>
    /// Status codes the sample status values are drawn from. Each code is the check state a value
    /// with that status carries in the check-state bits of a status (see <see cref="DataStatuses"/>).
    /// </summary>
    internal enum StatusCodes
    {
        /// <summary>The value has not been checked yet.</summary>
        NotProcessed = (int)DataCheckState.Unchecked,
        /// <summary>The value did not arrive; checks leave it aside.</summary>
        NotReceived = (int)DataCheckState.Ignored,
        /// <summary>The sources of the value disagree.</summary>
        MultiSourceError = (int)DataCheckState.Failed,
        /// <summary>The value passed validation (and is then locked).</summary>
        LockedValidation = (int)DataCheckState.Valid
    }
}
