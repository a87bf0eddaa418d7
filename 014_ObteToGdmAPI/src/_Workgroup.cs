/*
 * Declares the COM-visible interface for a workgroup. It covers XML and JSON serialization,
 * cloning and copying, lookup of its users and policy groups, and its identity, membership and
 * permission properties.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using Microsoft.Win32;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    [Guid("88FBED2C-3A95-4284-9072-9C8C971C35AA"), CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _Workgroup
    {
        string ToXml();
        void FromXml(string xml);

        string ToJson();
        void FromJson(string json);

        /// <summary>
        /// Clone, CopyFrom and CopyTo each require an explicit children argument, since no default
        /// value is declared.
        /// </summary>
        Workgroup Clone(bool children);
        void CopyFrom(Workgroup workgroup, bool children);
        void CopyTo(Workgroup workgroup, bool children);

        /// <summary>
        /// FindPolicyGroup and FindUser use the same parameter list as the collection Find methods,
        /// including the int.MinValue and true defaults.
        /// </summary>
        PolicyGroup FindPolicyGroup(
            object expression, 
            FindByMethod findBy, 
            int excludeId = int.MinValue, 
            bool ignoreCase = true
        );

        User FindUser(
            object expression, 
            FindByMethod findBy, 
            int excludeId = int.MinValue, 
            bool ignoreCase = true
        );

        int Id { get; set; }
        string Name { get; set; }
        string Description { get; set; }
        string CompanyCode { get; set; }
        Users Users { get; set; }
        PolicyGroups PolicyGroups { get; set; }
        bool IsSystem { get; set; }

        /// <summary>
        /// HasUsers and HasPolicyGroups are get-only, unlike the settable Users and PolicyGroups
        /// properties above.
        /// </summary>
        bool HasUsers { get; }
        bool HasPolicyGroups { get; }

        string Uri { get; set; }
        Permission Permission { get; set; }
        string PermissionText { get; }
        object Tag { get; set; }

        bool HasPermission(Permission permission);
    }
}
