namespace ObteTo.Gdm.Security
{
    /// <summary>
    /// Ids of the user dialog's strings in this part's resources (ResModule.LoadResString), the
    /// same ids the new-user wizard loads for the same messages.
    /// </summary>
    internal enum LogRes
    {
        rs_invalid_fullname = 100,
        rs_user_exists = 107,
        rs_logininfo = 109,
        rs_userinfo = 110,
        rs_pwd_notset = 112,
        rs_obj_action_notallowed = 144,
        rs_viewing = 167,
    }

    /// <summary>
    /// Ids of the global images the user dialog shows (GlobalResources.LoadGlbResImage).
    /// </summary>
    internal enum GlbRes
    {
        glb_person = CmdIds.UserAccount,
        glb_pwd = CmdIds.Password,
    }
}
