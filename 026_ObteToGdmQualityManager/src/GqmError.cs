using ObteTo.Gdm;

namespace ObteTo.Gdm.QualityManager
{
    /// <summary>
    /// The quality manager's error kinds, as the generic errors ErrorDialog shows.
    /// </summary>
    internal static class GqmError
    {
        /// <summary>The user may not create (or tag) quality checks of this type.</summary>
        internal const GenericError CreateAccessDenied = GenericError.CreateDenied;

        /// <summary>The user may not delete the quality checks.</summary>
        internal const GenericError DeleteAccessDenied = GenericError.DeleteDenied;

        /// <summary>The server refused the change (a transient version cannot be saved).</summary>
        internal const GenericError InvalidOperation = GenericError.UpdateConstraint;

        /// <summary>The data quality manager is disabled by group policy or not licensed.</summary>
        internal const GenericError FeatureNotAvailable = GenericError.FeatureDenied;
    }
}
