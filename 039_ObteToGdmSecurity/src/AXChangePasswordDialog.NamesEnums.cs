/*
 * Numbers the three password dialog kinds from one, so the default value zero names none of them.
 */
namespace ObteTo.Gdm.Security
{
    internal enum PasswordDialogKind
    { 
        NewPassword = 1,
        ChangePassword = 2,
        ResetPassword = 3
    }
}
