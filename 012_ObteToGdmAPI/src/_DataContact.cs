/*
 * Declares the contract for a contact person record. It holds names, company, department, email,
 * phone numbers, job function, free-form details and a SupplierId, with a get-only FullName. It
 * also covers XML/JSON serialization, cloning and copying. Unlike the other records here it has no
 * Uri or Permission member.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.API {
    [Guid("EA83486D-825C-4B8A-848D-4A95C0A89EB0")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _DataContact {
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        DataContact Clone();
        void CopyFrom(DataContact contact);
        void CopyTo(DataContact contact);
        int Id { get; set; }
        string FirstName { get; set; }
        string LastName { get; set; }
        string Company { get; set; }
        string Department { get; set; }
        string Email { get; set; }
        string Telephone { get; set; }
        string Mobile { get; set; }
        string JobFunction { get; set; }
        string Details { get; set; }
        int SupplierId { get; set; }
        string FullName { get; }
        object Tag { get; set; }
    }
}
