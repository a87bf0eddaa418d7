namespace ObteTo.Gdm.DataContent
{
    /// <summary>
    /// All the message handled by the data queue manager.
    /// </summary>
    internal enum GqmMsg
    {
        /// <summary>
        /// A new check as been created.
        ///
        /// lParam is the type of check that has been created
        /// 
        /// LOWORD ( wParam ) is the parentEntityId
        /// 
        /// HIWORD ( wParam ) is the parentVersionId
        ///
        /// </summary>
        NewCheck = 103301,

        /// <summary>
        /// A check has been edited.
        ///
        /// lParam is the type of check that has been edited
        /// 
        /// LOWORD ( wParam ) is the parentEntityId
        /// 
        /// HIWORD ( wParam ) is the parentVersionId
        /// 
        /// </summary>
        EditCheck,

        /// <summary>
        /// Check have been deleted
        /// 
        /// lParam is the type of check that has been edited
        /// 
        /// LOWORD ( wParam ) is the parentEntityId
        /// 
        /// HIWORD ( wParam ) is the parentVersionId
        /// 
        /// </summary>
        DeleteChecks,

        /// <summary>
        /// A new simulated check as been created.
        ///
        /// lParam is the type of check that has been created
        /// 
        /// LOWORD ( wParam ) is the parentEntityId
        /// 
        /// HIWORD ( wParam ) is the parentVersionId
        ///
        /// </summary>
        NewSimulatedCheck,

        /// <summary>
        /// A simulated check has been edited.
        ///
        /// lParam is the type of check that has been edited
        /// 
        /// LOWORD ( wParam ) is the parentEntityId
        /// 
        /// HIWORD ( wParam ) is the parentVersionId
        /// 
        /// </summary>
        EditSimulatedCheck,

        /// <summary>
        /// Checks have been updated.
        /// 
        /// lParam is the type of check that has been updated
        /// 
        /// LOWORD ( wParam ) is the parentEntityId
        /// 
        /// HIWORD ( wParam ) is the parentVersionId
        /// 
        /// </summary>
        UpdateChecks
    }
}
