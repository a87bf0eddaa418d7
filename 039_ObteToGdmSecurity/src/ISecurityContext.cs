/*
 * Lets an object report whether it has security, and read or replace its SecurityManager.
 */
using ObteTo.Gdm;

namespace ObteTo.Gdm.Security
{
    public interface ISecurityContext
    {
        bool HasSecurity { get; }

        ObteTo.Gdm.Security.SecurityManager Security { get; set; }

    }
}
