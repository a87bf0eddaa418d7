/*
 * Declares the member set a formula model exposes under a fixed interface identifier. It covers
 * XML and JSON round-trips and cloning and two-way copying. It also declares dependent and
 * dependency name lists with read-only flags for each, descriptive and linking fields, a Formula
 * text, and a read-only Permission tested through HasPermission.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    [Guid("6A7120C2-DE40-462E-A7C1-D7FC1BCCC557")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _FormulaModel
    {
        #region FormulaModel members and properties

        string ToXml();
        void FromXml(string xml);

        string ToJson();
        void FromJson(string json);

        FormulaModel Clone();

        void CopyFrom(FormulaModel model);

        void CopyTo(FormulaModel model);

        /// <summary>
        /// Both lists have setters, while HasDependents and HasDependencies below are read-only, so
        /// the flags can only be read.
        /// </summary>
        StringCollection Dependents { get; set; }
        StringCollection Dependencies { get; set; }
        bool HasDependents { get; }
        bool HasDependencies { get; }

        #region Property Methods

        int Id { get; set; }

        string Category { get; set; }

        string Code { get; set; }

        string Name { get; set; }

        int TypeId { get; set; }

        string Description { get; set; }

        string DefaultProfile { get; set; }

        int TemplateId { get; set; }

        /// <summary>
        /// TemplateId and DatasetPackageId are plain ints here; HasTemplate is a separate read-only
        /// flag.
        /// </summary>
        int DatasetPackageId { get; set; }

        int Status { get; set; }

        string Uri { get; set; }

        Permission Permission { get; }

        string PermissionText { get; }

        bool HasTemplate { get; }

        object Tag { get; set; }

        bool HasPermission(Permission permission);

        /// <summary>
        /// PropertyCheckState can be read and written, unlike Permission, which has only a getter.
        /// </summary>
        PropertyCheckState PropertyCheckState { get; set; }

        #endregion

        string ToString();

        string Formula { get; set; }

        #endregion
    }
}
