/*
 * Declares the COM-visible interface for a single user record. It covers XML and JSON
 * serialization, cloning and copying, profile and login fields, and a permission check.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using Microsoft.Win32;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    [Guid("2BFDC346-98F4-42B9-BB52-3F845D3FA7E8"), CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _User
    {
        string ToXml();
        void FromXml(string xml);

        string ToJson();
        void FromJson(string json);

        /// <summary>
        /// CopyFrom and CopyTo take the concrete User class rather than this interface, so callers
        /// must pass a User instance.
        /// </summary>
        User Clone();
        void CopyFrom(User user);
        void CopyTo(User user);

        int Id { get; set; }
        string Username { get; set; }
        string Password { get; set; }
        string FirstName { get; set; }
        string LastName { get; set; }
        string Company { get; set; }
        string Department { get; set; }
        string Email { get; set; }
        string Telephone { get; set; }
        string Mobile { get; set; }
        string JobFunction { get; set; }
        string ManagerName { get; set; }
        /// <summary>
        /// Options is a plain int, while OptionFlags beside it is typed LoginOption.
        /// </summary>
        int Options { get; set; }
        bool AuditDisabled { get; set; }
        DateTime LoginExpiryTime { get; set; }
        bool IsSystem { get; set; }
        LoginOption OptionFlags { get; set; }
        /// <summary>
        /// FullName and DisplayName have no setter, so they are read-only through this interface.
        /// </summary>
        string FullName {get;}
        string DisplayName { get; }
        AuthenticationMethod AuthenticationMethod { get; set; }

        string Uri { get; set; }
        /// <summary>
        /// Permission is settable, while PermissionText below is get-only.
        /// </summary>
        Permission Permission { get; set; }
        string PermissionText { get; }
        object Tag { get; set; }

        bool HasPermission(Permission permission);
   }
}
