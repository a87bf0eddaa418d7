using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;
using ObteTo.DataLibrary;

using Microsoft.Web.Services3;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Marked ComVisible(false), so COM clients of the assembly do not see these members. .NET
    /// callers reach them as extension methods on VersionStatus, the option enums and
    /// PolicyControl.
    /// </summary>
    [ComVisible(false)]
    public static class Extensions
    {
        #region PolicyControl...

        #region VersionStatus, DataStatuses

        /// <summary>
        /// Gets the <see cref="VersionStatus"/> field value.
        /// </summary>
        public static VersionState GetVersionState(this VersionStatus status)
        {
            int value = (int)status;
            // The low three bits hold the state, and dividing by 2^0 = 1 leaves the masked value
            // unshifted. Example: a raw status of 13 (binary 1101) gives 13 & 7 = 5, then 5 / 1 =
            // 5, which is cast to VersionState.
            return (VersionState)((value & 7) / (int)Math.Pow((double)2, (double)0));
        }

        /// <summary>
        /// Sets the <see cref="VersionStatus"/> field value.
        /// </summary>
        public static VersionStatus SetVersionState(this VersionStatus status, VersionState state)
        {
            // A value outside 0..7 would spill past the three-bit field into the neighbouring
            // bits, so it is replaced by Unchecked before packing.
            if ((int)state < 0 || (int)state > 7) state = VersionState.Unchecked;
            // ~7 clears the low three bits, then the state is ORed in, and every higher bit is
            // kept. Example: status 13 with state 2 gives 13 & ~7 = 8, then 8 | 2 = 10. The enum
            // is passed by value, so callers must use the returned value.
            return (VersionStatus)(((int)status & ~7) | (int)state);
        }

        /// <summary>
        /// Builds a display label from the Approved and Locked flags plus the three-bit state. Both
        /// flags together give the longest label and Approved alone gives the middle one. Every
        /// other case, including Locked without Approved, shows only the state word.
        /// </summary>
        public static string GetStatusText(this VersionStatus status)
        {
            string label;

            if (status.HasFlag(VersionStatus.Approved) == true &&
                status.HasFlag(VersionStatus.Locked) == true)
            {
                // Any state other than Failed or Valid, including values 3..7 of the field, falls
                // to the default and reads as Unchecked.
                switch (status.GetVersionState())
                {
                    case VersionState.Failed:
                        label = "Failed, Approved and Locked";
                        break;
                    case VersionState.Valid:
                        label = "Valid, Approved and Locked";
                        break;
                    default:
                        label = "Unchecked, Approved and Locked";
                        break;
                }
            }
            else if (status.HasFlag(VersionStatus.Approved) == true)
            {
                // Reached when Approved is set but Locked is not, so the label leaves out Locked.
                switch (status.GetVersionState())
                {
                    case VersionState.Failed:
                        label = "Failed and Approved";
                        break;
                    case VersionState.Valid:
                        label = "Valid and Approved";
                        break;
                    default:
                        label = "Unchecked and Approved";
                        break;
                }
            }
            else
            {
                // Reached whenever Approved is not set, whatever the Locked bit holds, so Locked
                // is never shown on its own.
                switch (status.GetVersionState())
                {
                    case VersionState.Failed:
                        label = "Failed";
                        break;
                    case VersionState.Valid:
                        label = "Valid";
                        break;
                    default:
                        label = "Unchecked";
                        break;
                }
            }

            // label is assigned in every branch of all three switches, so it is always set by this
            // point.
            return label;
        }

        /// <summary>
        /// Gets the <see cref="StructureOption"/> field value.
        /// </summary>
        public static StructurePartitionType GetPartitionType(this StructureOption options)
        {
            int value = (int)options;
            // Uses the same three-bit layout as VersionState: bits 0..2 of StructureOption hold
            // the partition type. Example: options 0x35 (53) & 7 = 5.
            return (StructurePartitionType)((value & 7) / (int)Math.Pow((double)2, (double)0));
        }

        /// <summary>
        /// Sets the <see cref="StructureOption"/> field value.
        /// </summary>
        public static StructureOption SetPartitionType(this StructureOption options, StructurePartitionType type)
        {
            // Partition types outside 0..7 would not fit the three-bit field, so they fall back to
            // None.
            if ((int)type < 0 || (int)type > 7) type = StructurePartitionType.None;
            // Clears bits 0..2 and ORs in the type, keeping the update strategy in bits 4..6.
            // Example: options 0x35 with type 2 gives 0x30 | 2 = 0x32.
            return (StructureOption)(((int)options & ~7) | (int)type);
        }

        /// <summary>
        /// Gets the <see cref="StructureOption"/> field value.
        /// </summary>
        public static StructureUpdateStrategy GetUpdateStrategy(this StructureOption options)
        {
            int value = (int)options;
            // Mask 112 (0x70) selects bits 4..6, and dividing by 2^4 = 16 shifts them down to
            // 0..7. Example: options 0x35 (53) gives 53 & 112 = 48, then 48 / 16 = 3.
            return (StructureUpdateStrategy)((value & 112) / (int)Math.Pow((double)2, (double)4));
        }

        /// <summary>
        /// Sets the <see cref="StructureOption"/> field value.
        /// </summary>
        public static StructureOption SetUpdateStrategy(this StructureOption options, StructureUpdateStrategy strategy)
        {
            // Strategies outside 0..7 would overflow into bit 7 or higher once shifted, so they
            // fall back to AllowDuplicates.
            if ((int)strategy < 0 || (int)strategy > 7) strategy = StructureUpdateStrategy.AllowDuplicates;
            // ~112 clears bits 4..6, then the strategy is shifted left by 4 into place. Example:
            // options 53 with strategy 1 gives 53 & ~112 = 5, then 1 << 4 = 16, so the result is 5
            // | 16 = 21.
            return (StructureOption)(((int)options & ~112) | ((int)strategy << 4));
        }

        /// <summary>
        /// Gets the <see cref="StructureColumnOption"/> field value.
        /// </summary>
        public static StructureColumnType GetColumnType(this StructureColumnOption options)
        {
            int value = (int)options;
            // The column type uses four bits, 0..3, so its values range from 0 to 15. Example:
            // options 0x2B (43) & 15 = 11.
            return (StructureColumnType)((value & 15) / (int)Math.Pow((double)2, (double)0));
        }

        /// <summary>
        /// Sets the <see cref="StructureColumnOption"/> field value.
        /// </summary>
        public static StructureColumnOption SetColumnType(this StructureColumnOption options, StructureColumnType type)
        {
            // Values outside 0..15 cannot fit the four-bit field and fall back to None.
            if ((int)type < 0 || (int)type > 15) type = StructureColumnType.None;
            // Example: options 43 with type 4 gives 43 & ~15 = 32, then 32 | 4 = 36. Bits 4 and
            // above are preserved.
            return (StructureColumnOption)(((int)options & ~15) | (int)type);
        }

        /// <summary>
        /// Hands each non-null collection of the search result to the matching ApplyPermissions
        /// overload on the control. Null collections are skipped rather than treated as empty.
        /// result itself must not be null, because its properties are read without a check.
        /// </summary>
        public static void ApplyPermissions(this PolicyControl control, SearchResult result)
        {
            if (result.ModelInfos != null)
            {
                control.ApplyPermissions(result.ModelInfos);
            }

            if (result.GroupInfos != null)
            {
                control.ApplyPermissions(result.GroupInfos);
            }

            if (result.TemplateInfos != null)
            {
                control.ApplyPermissions(result.TemplateInfos);
            }

            if (result.ModelProperties != null)
            {
                control.ApplyPermissions(result.ModelProperties);
            }
        }

        /// <summary>
        /// Policy hook for search calls. It succeeds only when the first result parameter is
        /// exactly a SearchResult, and then writes permissions onto that result's collections. It
        /// returns false and changes nothing when there are no result parameters, the first one is
        /// null, or it has another type.
        /// </summary>
        internal static bool ApplySearchPolicies(this PolicyControl control, InvokeEventArgs e)
        {
            SearchResult result;

            if (e.HasResParameters == false ||
                e.ResParameters[0] == null)
            {
                return false;
            }
            else if (e.ResParameters[0].GetType() != typeof(SearchResult))
            {
                // GetType() compares exact types, so an object of a class derived from
                // SearchResult is rejected here, where an is test would accept it.
                return false;
            }
            else
            {
                result = (SearchResult)e.ResParameters[0];
            }

            // Only reached after the checks above have bound result to a non-null SearchResult, so
            // true always means permissions were written.
            control.ApplyPermissions(result);
            return true;
        }

        public static bool CanDeleteDataStatuses(this PolicyControl control)
        {
            // HasFlag is true only when every bit of Permission.Delete is present in the value
            // that was looked up.
            return control.GetDataStatusPermissions().HasFlag(Permission.Delete);
        }

        public static bool CanUpdateDataStatuses(this PolicyControl control)
        {
            return control.GetDataStatusPermissions().HasFlag(Permission.Write);
        }

        private static Permission GetDataStatusPermissions(this PolicyControl control)
        {
            // This single wildcard lookup is shared by the two general checks. The per-state
            // checks below call HasPermission on a key built for one state.
            return control.GetPermission("datastatus://*", true);
        }

        public static bool CanDeleteDataCheckState(this PolicyControl control, DataCheckState state)
        {
            return control.HasPermission("datastatus://" + state.ToString().ToLower(), Permission.Delete);
        }

        public static bool CanUpdateDataCheckState(this PolicyControl control, DataCheckState state)
        {
            // Uses the same key as CanDeleteDataCheckState, checked for Write instead of Delete.
            return control.HasPermission("datastatus://" + state.ToString().ToLower(), Permission.Write);
        }

        public static bool CanDeleteDataActionState(this PolicyControl control, DataActionState state)
        {
            return control.HasPermission("datastatus://" + state.ToString().ToLower(), Permission.Delete);
        }

        public static bool CanUpdateDataActionState(this PolicyControl control, DataActionState state)
        {
            // Same key scheme as the action-state delete check, tested for Write.
            return control.HasPermission("datastatus://" + state.ToString().ToLower(), Permission.Write);
        }

        public static bool CanDeleteDataDeliveryState(this PolicyControl control, DataDeliveryState state)
        {
            // Delivery states follow the same key scheme, so they also share the policy with any
            // check or action state of the same name.
            return control.HasPermission("datastatus://" + state.ToString().ToLower(), Permission.Delete);
        }

        public static bool CanUpdateDataDeliveryState(this PolicyControl control, DataDeliveryState state)
        {
            // Same key as the delivery-state delete check, tested for Write.
            return control.HasPermission("datastatus://" + state.ToString().ToLower(), Permission.Write);
        }

        public static bool CanDeleteDataStatus(this PolicyControl control, DataStatus status)
        {
            // DataStatus values build their key the same way, from the lowercased ToString result.
            return control.HasPermission("datastatus://" + status.ToString().ToLower(), Permission.Delete);
        }

        public static bool CanUpdateDataStatus(this PolicyControl control, DataStatus status)
        {
            // Write check on the same per-status key.
            return control.HasPermission("datastatus://" + status.ToString().ToLower(), Permission.Write);
        }

        #endregion

        #region EventType

        public static bool CanExecuteQualityTask(this PolicyControl control, SuspectActionStatus status)
        {
            if (control.IsAdministrator == true)
            {
                return true;
            }
            else
            {
                switch (status)
                {
                    case SuspectActionStatus.Approve:
                        return control.HasPermission("qualitytask://approve", Permission.Execute);
                    case SuspectActionStatus.Allocate:
                        // Allocate is checked under the reassign key rather than a key of its own
                        // name.
                        return control.HasPermission("qualitytask://reassign", Permission.Execute);
                    case SuspectActionStatus.ChaseVendor:
                        return control.HasPermission("qualitytask://chase", Permission.Execute);
                    // Manual and automatic correction share the single correction key, so granting
                    // one grants both.
                    case SuspectActionStatus.ManualCorrection:
                    case SuspectActionStatus.AutoCorrection:
                        return control.HasPermission("qualitytask://correction", Permission.Execute);
                    case SuspectActionStatus.UpdateCorrection:
                        // UpdateCorrection is checked under the nonissue key, not the correction
                        // key used just above.
                        return control.HasPermission("qualitytask://nonissue", Permission.Execute);
                    default:
                        // Any action without a case here is denied for non-administrators.
                        return false;
                }
            }
        }

        #endregion

        #endregion

        #region QualityCheckType

        public static bool CanCreateChecks(this PolicyControl control, QualityCheckType type)
        {
            // The ...Checks methods test GetPermission(type) with HasFlag, and the short Can...
            // methods go through HasPermission. Both require every bit of the requested permission
            // to be present.
            return control.GetPermission(type).HasFlag(Permission.Create);
        }

        public static bool CanUpdateChecks(this PolicyControl control, QualityCheckType type)
        {
            return control.GetPermission(type).HasFlag(Permission.Write);
        }

        public static bool CanDeleteChecks(this PolicyControl control, QualityCheckType type)
        {
            return control.GetPermission(type).HasFlag(Permission.Delete);
        }

        public static bool CanReadChecks(this PolicyControl control, QualityCheckType type)
        {
            return control.GetPermission(type).HasFlag(Permission.Read);
        }

        public static bool CanRollbackChecks(this PolicyControl control, QualityCheckType type)
        {
            // Rollback has no right of its own: it is allowed exactly when deleting checks of that
            // type is allowed.
            return control.CanDeleteChecks(type);
        }

        public static bool CanExecute(this PolicyControl control, QualityCheckType type)
        {
            // These five methods only choose the permission bit and pass it to HasPermission for
            // the check type.
            return control.HasPermission(type, Permission.Execute);
        }

        public static bool CanDelete(this PolicyControl control, QualityCheckType type)
        {
            return control.HasPermission(type, Permission.Delete);
        }

        public static bool CanCreate(this PolicyControl control, QualityCheckType type)
        {
            return control.HasPermission(type, Permission.Create);
        }

        public static bool CanUpdate(this PolicyControl control, QualityCheckType type)
        {
            return control.HasPermission(type, Permission.Write);
        }

        public static bool CanRead(this PolicyControl control, QualityCheckType type)
        {
            return control.HasPermission(type, Permission.Read);
        }

        /// <summary>
        /// Administrators pass at once. Otherwise every requested bit must be present in
        /// GetPermission for the type. Example: if the PreUpdate policy grants Read and Write,
        /// asking for Write gives (Read|Write) &amp; Write == Write, which is true. Asking for
        /// Read|Delete leaves only Read, which is not equal, so the result is false.
        /// </summary>
        public static bool HasPermission(this PolicyControl control, QualityCheckType type, Permission permission)
        {
            bool value;

            if (control.IsAdministrator == true)
            {
                return true;
            }

            switch (type)
            {
                case QualityCheckType.Unspecified:
                    // Unspecified reads the union over all nine concrete check types, so a right
                    // granted for any one of them counts. Example: Read on PreUpdate and Write on
                    // Manual make HasPermission(Unspecified, Write) true even though PreUpdate
                    // lacks Write.
                    value = (control.GetPermission(QualityCheckType.Unspecified) & permission) == permission;
                    break;
                case QualityCheckType.PreUpdate:
                    value = (control.GetPermission(QualityCheckType.PreUpdate) & permission) == permission;
                    break;
                case QualityCheckType.Derivation:
                    value = (control.GetPermission(QualityCheckType.Derivation) & permission) == permission;
                    break;
                case QualityCheckType.Integration:
                    value = (control.GetPermission(QualityCheckType.Integration) & permission) == permission;
                    break;
                case QualityCheckType.Manual:
                    value = (control.GetPermission(QualityCheckType.Manual) & permission) == permission;
                    break;
                case QualityCheckType.Alert:
                    value = (control.GetPermission(QualityCheckType.Alert) & permission) == permission;
                    break;
                case QualityCheckType.PostUpdate:
                    value = (control.GetPermission(QualityCheckType.PostUpdate) & permission) == permission;
                    break;
                case QualityCheckType.MultiSource:
                    value = (control.GetPermission(QualityCheckType.MultiSource) & permission) == permission;
                    break;
                case QualityCheckType.PreUpdateProperty:
                    value = (control.GetPermission(QualityCheckType.PreUpdateProperty) & permission) == permission;
                    break;
                case QualityCheckType.PostUpdateProperty:
                    value = (control.GetPermission(QualityCheckType.PostUpdateProperty) & permission) == permission;
                    break;
                default:
                    // A check type without a case is denied outright, with no policy lookup.
                    value = false;
                    break;
            }

            return value;
        }

        /// <summary>
        /// Returns the wildcard policy permission for one check type, the union of all nine types
        /// for Unspecified, FullControl for administrators, and None for values without a case.
        /// </summary>
        public static Permission GetPermission(this PolicyControl control, QualityCheckType type)
        {
            Permission value;

            if (control.IsAdministrator == true)
            {
                return Permission.FullControl;
            }

            switch (type)
            {
                case QualityCheckType.Unspecified:
                    // Each of the nine calls repeats the administrator test and reads its own
                    // wildcard policy, and the bitwise OR merges their rights. Adding a check type
                    // means adding it to this list as well as giving it its own case.
                    value = control.GetPermission(QualityCheckType.PreUpdate) |
                        control.GetPermission(QualityCheckType.Manual) |
                        control.GetPermission(QualityCheckType.PostUpdate) |
                        control.GetPermission(QualityCheckType.PostUpdateProperty) |
                        control.GetPermission(QualityCheckType.Derivation) |
                        control.GetPermission(QualityCheckType.PreUpdateProperty) |
                        control.GetPermission(QualityCheckType.Integration) |
                        control.GetPermission(QualityCheckType.Alert) |
                        control.GetPermission(QualityCheckType.MultiSource);
                    break;
                case QualityCheckType.PreUpdate:
                    // Each check type has its own wildcard key, and changing a key string here
                    // changes which stored policies apply to that type.
                    value = control.GetPermission("preupdatecheck://*", true);
                    break;
                case QualityCheckType.Derivation:
                    value = control.GetPermission("derivation://*", true);
                    break;
                case QualityCheckType.Integration:
                    value = control.GetPermission("integration://*", true);
                    break;
                case QualityCheckType.Manual:
                    value = control.GetPermission("manualcheck://*", true);
                    break;
                case QualityCheckType.Alert:
                    value = control.GetPermission("alert://*", true);
                    break;
                case QualityCheckType.PostUpdate:
                    value = control.GetPermission("postupdatecheck://*", true);
                    break;
                case QualityCheckType.MultiSource:
                    value = control.GetPermission("multisourcecheck://*", true);
                    break;
                case QualityCheckType.PreUpdateProperty:
                    value = control.GetPermission("preupdatepropertycheck://*", true);
                    break;
                case QualityCheckType.PostUpdateProperty:
                    value = control.GetPermission("postupdatepropertycheck://*", true);
                    break;
                default:
                    // None for a type without a case makes every HasFlag-based Can...Checks method
                    // false for any request that contains set bits.
                    value = Permission.None;
                    break;
            }

            return value;
        }

        #endregion

        #region GroupInfo...

        public static void ApplyPermission(this PolicyControl control, GroupInfo group, GroupKind kind)
        {
            // Private groups get FullControl directly, without a policy lookup. Other kinds go
            // through the GroupInfo overload of ApplyPermission on the control.
            if (kind == GroupKind.Private)
            {
                group.Permission = Permission.FullControl;
            }
            else
            {
                control.ApplyPermission(group);
            }
        }

        public static void ApplyPermissions(this PolicyControl control, IEnumerable<GroupInfo> groups, GroupKind kind)
        {
            if (kind == GroupKind.Private)
            {
                // Private collections are stamped with FullControl in one SetPermissions call, and
                // no policy is read.
                control.SetPermissions(groups, Permission.FullControl);
            }
            else
            {
                // Non-private collections get a lookup for each item through the GroupInfo
                // ApplyPermissions overload.
                control.ApplyPermissions(groups);
            }
        }

        #endregion

        #region Group...

        /// <summary>
        /// Reads the group's own permission from its Uri, then recurses into its child groups. Each
        /// child is looked up by its own Uri, so children do not inherit the parent's value. The
        /// recursion goes as deep as the group tree.
        /// </summary>
        public static void ApplyPermission(this PolicyControl control, Group group)
        {
            group.Permission = control.GetPermission(group.Uri);

            if (group.HasChildren == true)
            {
                // Calls the IEnumerable<Group> overload below, which calls back into this method
                // for each child.
                control.ApplyPermissions(group.ChildGroups);
            }
        }

        public static void ApplyPermissions(this PolicyControl control, IEnumerable<Group> groups)
        {
            // A null sequence throws when enumerated, and so does a null element once its
            // Permission is set in ApplyPermission.
            foreach (Group group in groups)
            {
                control.ApplyPermission(group);
            }
        }

        /// <summary>
        /// For private groups the whole subtree is set to FullControl, and the Private kind is
        /// passed down so that children also skip policy lookups. Non-private groups use the plain
        /// overload, which looks up every node.
        /// </summary>
        public static void ApplyPermission(this PolicyControl control, Group group, GroupKind kind)
        {
            if (kind == GroupKind.Private)
            {
                group.Permission = Permission.FullControl;

                if (group.HasChildren == true)
                {
                    control.ApplyPermissions(group.ChildGroups, GroupKind.Private);
                }
            }
            else
            {
                control.ApplyPermission(group);
            }
        }

        /// <summary>
        /// Collection form of the same rule. The private branch handles each group inline instead
        /// of calling the single-group overload, with the same effect.
        /// </summary>
        public static void ApplyPermissions(this PolicyControl control, IEnumerable<Group> groups, GroupKind kind)
        {
            if (kind == GroupKind.Private)
            {
                foreach (Group group in groups)
                {
                    group.Permission = Permission.FullControl;

                    if (group.HasChildren == true)
                    {
                        control.ApplyPermissions(group.ChildGroups, GroupKind.Private);
                    }
                }
            }
            else
            {
                foreach (Group group in groups)
                {
                    control.ApplyPermission(group);
                }
            }
        }

        /// <summary>
        /// Policy hook for group calls. It picks the overload by the runtime type of the first
        /// result parameter and returns true once permissions are written. It returns false for a
        /// missing or null result, or for a type that no branch accepts.
        /// </summary>
        internal static bool ApplyGroupPolicies(this PolicyControl control, InvokeEventArgs e)
        {
            object parameter;

            if (e.HasResParameters == false ||
                e.ResParameters[0] == null)
            {
                return false;
            }
            else if (String.Compare(e.MethodName, "getRootGroups", StringComparison.OrdinalIgnoreCase) == 0 &&
                String.Compare(e.ReqParameters[0].ToString(), control.LoginId, StringComparison.OrdinalIgnoreCase) == 0)
            {
                // A getRootGroups call whose first request argument matches LoginId, ignoring
                // case, returns true without writing any permission onto the result.
                return true;
            }
            else
            {
                parameter = e.ResParameters[0];
            }

            // The tests run in order with is, so a single Group is handled before the sequence
            // test. The sequence test then accepts arrays, lists and any other IEnumerable<Group>,
            // and the GroupInfo tests below work the same way.
            if (parameter is Group)
            {
                control.ApplyPermission((Group)parameter);
            }
            else if (parameter is IEnumerable<Group>)
            {
                control.ApplyPermissions((IEnumerable<Group>)parameter);
            }

            else if (parameter is GroupInfo)
            {
                control.ApplyPermission((GroupInfo)parameter);
            }
            else if (parameter is IEnumerable<GroupInfo>)
            {
                control.ApplyPermissions((IEnumerable<GroupInfo>)parameter);
            }
            else
            {
                return false;
            }

            // Reached only after one of the four branches has written permissions.
            return true;
        }

        public static bool CanDeleteGroups(this PolicyControl control)
        {
            return control.GetGroupPermissions().HasFlag(Permission.Delete);
        }

        public static bool CanUpdateGroups(this PolicyControl control)
        {
            return control.GetGroupPermissions().HasFlag(Permission.Write);
        }

        public static bool CanCreateGroups(this PolicyControl control)
        {
            return control.GetGroupPermissions().HasFlag(Permission.Create);
        }

        private static Permission GetGroupPermissions(this PolicyControl control)
        {
            // Shared by the create, update and delete group checks, so all three read one policy.
            return control.GetPermission("group://*", true);
        }

        #endregion

        #region IDataProperties...

        /// <summary>
        /// Writes an integer "Permissions" entry into the property bag. Nothing happens when
        /// Properties is null, and administrators get FullControl without the model being read.
        /// Otherwise the "ModelUri" entry is parsed and, only if valid, the model's permission is
        /// stored. An invalid model uri leaves any existing "Permissions" entry unchanged.
        /// </summary>
        public static void ApplyPermission(this PolicyControl control, IDataProperties data)
        {
            ModelUri uri;

            if (data.Properties == null)
            {
                return;
            }
            else if (control.IsAdministrator == true)
            {
                data.Properties.SetValueAsInteger("Permissions", (int)Permission.FullControl);
                return;
            }

            // The lookup key comes from uri.GetModelUri() on the parsed value, not from the raw
            // property text.
            uri = new ModelUri(data.Properties.GetValue("ModelUri", true));
            if (uri.IsValid == true)
            {
                // The permission is stored as its integer value, so readers must cast it back to
                // Permission.
                data.Properties.SetValueAsInteger("Permissions", (int)control.GetPermission(uri.GetModelUri()));
            }
        }

        public static void ApplyPermissions(this PolicyControl control, IEnumerable<IDataProperties> datas)
        {
            // A null element throws inside ApplyPermission when its Properties are read.
            foreach (IDataProperties data in datas)
            {
                control.ApplyPermission(data);
            }
        }

        /// <summary>
        /// Accepts only a single IDataProperties or an array of them, and other sequence types such
        /// as lists fall through to false. Arrays of a class that implements IDataProperties also
        /// match, through array covariance.
        /// </summary>
        internal static bool ApplyDataPolicies(this PolicyControl control, InvokeEventArgs e)
        {
            object value;

            if (e.HasResParameters == false ||
                e.ResParameters[0] == null)
            {
                return false;
            }
            else
            {
                value = e.ResParameters[0];
            }

            if (value is IDataProperties)
            {
                ApplyPermission(control, (IDataProperties)value);
            }
            else if (value is IDataProperties[])
            {
                ApplyPermissions(control, (IDataProperties[])value);
            }
            else
            {
                return false;
            }

            // Reached only after one of the two branches has written permissions.
            return true;
        }

        #endregion

        #region Model...

        public static bool CanDeleteModels(this PolicyControl control)
        {
            return control.GetModelPermissions().HasFlag(Permission.Delete);
        }

        public static bool CanUpdateModels(this PolicyControl control)
        {
            return control.GetModelPermissions().HasFlag(Permission.Write);
        }

        public static bool CanCreateModels(this PolicyControl control)
        {
            return control.GetModelPermissions().HasFlag(Permission.Create);
        }

        private static Permission GetModelPermissions(this PolicyControl control)
        {
            return control.GetPermission("model://*", true);
        }

        #endregion

        #region Templates...

        public static void ApplyPermission(this PolicyControl control, Template template)
        {
            // Sets the template's permission from its own Uri and recurses into its children,
            // looking up each child again by its own Uri.
            template.Permission = control.GetPermission(template.Uri);

            if (template.HasChildren == true)
            {
                control.ApplyPermissions(template.ChildTemplates);
            }
        }

        public static void ApplyPermissions(this PolicyControl control, Template[] templates)
        {
            // ApplyPermission already descends into each template's children. The explicit child
            // call after it repeats that walk, so child permissions are written more than once
            // from the same lookups.
            foreach (Template template in templates)
            {
                control.ApplyPermission(template);
                if (template.HasChildren == true)
                {
                    control.ApplyPermissions(template.ChildTemplates);
                }
            }
        }

        public static void ApplyPermissions(this PolicyControl control, Templates templates)
        {
            // Same walk over a Templates collection, including the repeated child pass.
            foreach (Template template in templates)
            {
                control.ApplyPermission(template);
                if (template.HasChildren == true)
                {
                    control.ApplyPermissions(template.ChildTemplates);
                }
            }
        }

        /// <summary>
        /// Policy hook for template calls. Matching uses exact runtime types through GetType(), so
        /// classes derived from Template or TemplateInfo, and collections that are not arrays,
        /// return false. TemplateInfo values go to the ApplyPermission and ApplyPermissions
        /// overloads on the control.
        /// </summary>
        internal static bool ApplyTemplatePolicies(this PolicyControl control, InvokeEventArgs e)
        {
            object parameter;

            if (e.HasResParameters == false ||
                e.ResParameters[0] == null)
            {
                return false;
            }
            else
            {
                parameter = e.ResParameters[0];
            }

            if (parameter.GetType() == typeof(Template))
            {
                control.ApplyPermission((Template)parameter);
            }
            else if (parameter.GetType() == typeof(Template[]))
            {
                control.ApplyPermissions((Template[])parameter);
            }
            else if (parameter.GetType() == typeof(TemplateInfo))
            {
                control.ApplyPermission((TemplateInfo)parameter);
            }
            else if (parameter.GetType() == typeof(TemplateInfo[]))
            {
                control.ApplyPermissions((TemplateInfo[])parameter);
            }
            else
            {
                return false;
            }

            // Reached only after one of the four exact-type branches has run.
            return true;
        }

        #endregion

        #region Types: Access..

        /// <summary>
        /// Policy hook for metadata types. Each supported kind is accepted as a single object or as
        /// an array, tested in order with is, and passed to the matching overload. Anything else,
        /// including lists of these types, returns false.
        /// </summary>
        internal static bool ApplyMetaTypePolicies(this PolicyControl control, InvokeEventArgs e)
        {
            object parameter;

            if (e.HasResParameters == false ||
                e.ResParameters[0] == null)
            {
                return false;
            }
            else
            {
                parameter = e.ResParameters[0];
            }

            // Because is also matches derived types, the first matching branch wins if one of
            // these classes derives from another.
            if (parameter is AccessType)
            {
                control.ApplyPermission((AccessType)parameter);
            }
            else if (parameter is AccessType[])
            {
                control.ApplyPermissions((AccessType[])parameter);
            }
            else if (parameter is DataType)
            {
                control.ApplyPermission((DataType)parameter);
            }
            else if (parameter is DataType[])
            {
                control.ApplyPermissions((DataType[])parameter);
            }
            else if (parameter is ModelType)
            {
                control.ApplyPermission((ModelType)parameter);
            }
            else if (parameter is ModelType[])
            {
                control.ApplyPermissions((ModelType[])parameter);
            }
            else if (parameter is GroupType)
            {
                control.ApplyPermission((GroupType)parameter);
            }
            else if (parameter is GroupType[])
            {
                control.ApplyPermissions((GroupType[])parameter);
            }

            else if (parameter is IdentityType)
            {
                control.ApplyPermission((IdentityType)parameter);
            }
            else if (parameter is IdentityType[])
            {
                control.ApplyPermissions((IdentityType[])parameter);
            }
            else if (parameter is LinkType)
            {
                control.ApplyPermission((LinkType)parameter);
            }
            else if (parameter is LinkType[])
            {
                control.ApplyPermissions((LinkType[])parameter);
            }
            else if (parameter is EventType)
            {
                control.ApplyPermission((EventType)parameter);
            }
            else if (parameter is EventType[])
            {
                control.ApplyPermissions((EventType[])parameter);
            }
            else if (parameter is EventStatusType)
            {
                control.ApplyPermission((EventStatusType)parameter);
            }
            else if (parameter is EventStatusType[])
            {
                control.ApplyPermissions((EventStatusType[])parameter);
            }
            else if (parameter is Unit)
            {
                control.ApplyPermission((Unit)parameter);
            }
            else if (parameter is Unit[])
            {
                control.ApplyPermissions((Unit[])parameter);
            }
            else if (parameter is TimeZoneType)
            {
                control.ApplyPermission((TimeZoneType)parameter);
            }
            else if (parameter is TimeZoneType[])
            {
                control.ApplyPermissions((TimeZoneType[])parameter);
            }
            else if (parameter is ReasonType)
            {
                control.ApplyPermission((ReasonType)parameter);
            }
            else if (parameter is ReasonType[])
            {
                control.ApplyPermissions((ReasonType[])parameter);
            }
            else if (parameter is CalendarType)
            {
                control.ApplyPermission((CalendarType)parameter);
            }
            else if (parameter is CalendarType[])
            {
                control.ApplyPermissions((CalendarType[])parameter);
            }

            else if (parameter is DataSupplierInfo)
            {
                control.ApplyPermission((DataSupplierInfo)parameter);
            }
            else if (parameter is DataSupplierInfo[])
            {
                control.ApplyPermissions((DataSupplierInfo[])parameter);
            }
            else if (parameter is DataPackageInfo)
            {
                control.ApplyPermission((DataPackageInfo)parameter);
            }
            else if (parameter is DataPackageInfo[])
            {
                control.ApplyPermissions((DataPackageInfo[])parameter);
            }
            else if (parameter is DataSubscription)
            {
                control.ApplyPermission((DataSubscription)parameter);
            }
            else if (parameter is DataSubscription[])
            {
                control.ApplyPermissions((DataSubscription[])parameter);
            }
            else if (parameter is DataOutputFileInfo)
            {
                control.ApplyPermission((DataOutputFileInfo)parameter);
            }
            else if (parameter is DataOutputFileInfo[])
            {
                control.ApplyPermissions((DataOutputFileInfo[])parameter);
            }

            else
            {
                // Returning false means that no permission was written onto the object.
                return false;
            }
            return true;
        }

        public static void ApplyPermission(this PolicyControl control, EventStatusType type)
        {
            // The permission comes from the referenced type's Uri. An entry without a Type gets
            // None instead of a lookup.
            type.Permission = type.Type == null ? Permission.None : control.GetPermission(type.Type.Uri);
        }

        public static void ApplyPermissions(this PolicyControl control, EventStatusType[] types)
        {
            // Each element must be non-null, because ApplyPermission reads its Type property.
            foreach (EventStatusType type in types)
            {
                control.ApplyPermission(type);
            }
        }

        public static void ApplyPermissions(this PolicyControl control, EventStatusTypes types)
        {
            // Same loop over the EventStatusTypes collection.
            foreach (EventStatusType type in types)
            {
                control.ApplyPermission(type);
            }
        }

        #endregion

        #region MetaType

        public static bool CanExecute(this PolicyControl control, MetaType type)
        {
            // These five methods route through HasPermission(MetaType, Permission), which also
            // accepts combinations of MetaType flags.
            return control.HasPermission(type, Permission.Execute);
        }

        public static bool CanDelete(this PolicyControl control, MetaType type)
        {
            return control.HasPermission(type, Permission.Delete);
        }

        public static bool CanCreate(this PolicyControl control, MetaType type)
        {
            return control.HasPermission(type, Permission.Create);
        }

        public static bool CanUpdate(this PolicyControl control, MetaType type)
        {
            return control.HasPermission(type, Permission.Write);
        }

        public static bool CanRead(this PolicyControl control, MetaType type)
        {
            return control.HasPermission(type, Permission.Read);
        }

        /// <summary>
        /// Full control over each kind is decided by the control's HasFullControl on that kind's
        /// wildcard policy, cast to IReadOnlyUri. A combined value is split: every flag present
        /// must have full control, and the first flag that lacks it returns false at once.
        /// EventStatusTypes uses the event type policy, and TemplateViews uses the template policy.
        /// </summary>
        public static bool HasFullControl(this PolicyControl control, MetaType type)
        {
            MetaType full;

            if (control.IsAdministrator == true)
            {
                return true;
            }

            switch (type)
            {
                case MetaType.AccessTypes:
                    return control.HasFullControl((IReadOnlyUri)control.GetPolicy("accessor://*"));
                case MetaType.DataTypes:
                    return control.HasFullControl((IReadOnlyUri)control.GetPolicy("datatype://*"));
                case MetaType.ModelTypes:
                    return control.HasFullControl((IReadOnlyUri)control.GetPolicy("modeltype://*"));
                case MetaType.GroupTypes:
                    return control.HasFullControl((IReadOnlyUri)control.GetPolicy("grouptype://*"));
                case MetaType.EventTypes:
                case MetaType.EventStatusTypes:
                    return control.HasFullControl((IReadOnlyUri)control.GetPolicy("eventtype://*"));
                case MetaType.IdentityTypes:
                    return control.HasFullControl((IReadOnlyUri)control.GetPolicy("identitytype://*"));
                case MetaType.CalendarTypes:
                    return control.HasFullControl((IReadOnlyUri)control.GetPolicy("calendartype://*"));
                case MetaType.LinkTypes:
                    return control.HasFullControl((IReadOnlyUri)control.GetPolicy("linktype://*"));
                case MetaType.ReasonTypes:
                    return control.HasFullControl((IReadOnlyUri)control.GetPolicy("reasontype://*"));
                case MetaType.TimeZoneTypes:
                    return control.HasFullControl((IReadOnlyUri)control.GetPolicy("timezonetype://*"));

                case MetaType.NotificationEvents:
                    return control.HasFullControl((IReadOnlyUri)control.GetPolicy("notificationevent://*"));
                case MetaType.NotificationAlerts:
                    return control.HasFullControl((IReadOnlyUri)control.GetPolicy("notificationalert://*"));
                case MetaType.DataSuppliers:
                    return control.HasFullControl((IReadOnlyUri)control.GetPolicy("datasupplier://*"));
                case MetaType.DataPackages:
                    return control.HasFullControl((IReadOnlyUri)control.GetPolicy("datapackage://*"));
                case MetaType.DataSubscriptions:
                    return control.HasFullControl((IReadOnlyUri)control.GetPolicy("datasubscription://*"));
                case MetaType.DataOutputFiles:
                    return control.HasFullControl((IReadOnlyUri)control.GetPolicy("dataoutputfile://*"));

                case MetaType.Transforms:
                    return control.HasFullControl((IReadOnlyUri)control.GetPolicy("transform://*"));

                case MetaType.Units:
                    return control.HasFullControl((IReadOnlyUri)control.GetPolicy("unit://*"));
                case MetaType.Templates:
                case MetaType.TemplateViews:
                    return control.HasFullControl((IReadOnlyUri)control.GetPolicy("template://*"));
                default:

                    // Reached for combined values and for any value without its own case. Each
                    // recursive call passes a single named value that has a case above, so the
                    // recursion stops after one level.
                    full = MetaType.None;
                    if (type.HasFlag(MetaType.AccessTypes) == true)
                    {
                        if (control.HasFullControl(MetaType.AccessTypes) == true)
                        {
                            full |= MetaType.AccessTypes;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    if (type.HasFlag(MetaType.DataTypes) == true)
                    {
                        if (control.HasFullControl(MetaType.DataTypes) == true)
                        {
                            full |= MetaType.DataTypes;
                        }
                        else
                        {
                            return false;
                        }
                    }

                    if (type.HasFlag(MetaType.ModelTypes) == true)
                    {
                        if (control.HasFullControl(MetaType.ModelTypes) == true)
                        {
                            full |= MetaType.ModelTypes;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    if (type.HasFlag(MetaType.GroupTypes) == true)
                    {
                        if (control.HasFullControl(MetaType.GroupTypes) == true)
                        {
                            full |= MetaType.GroupTypes;
                        }
                        else
                        {
                            return false;
                        }
                    }

                    if (type.HasFlag(MetaType.EventTypes) == true)
                    {
                        if (control.HasFullControl(MetaType.EventTypes) == true)
                        {
                            full |= MetaType.EventTypes;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    if (type.HasFlag(MetaType.EventStatusTypes) == true)
                    {
                        // Event status types are judged by the event type policy, matching the
                        // single-value case above.
                        if (control.HasFullControl(MetaType.EventTypes) == true)
                        {
                            full |= MetaType.EventStatusTypes;
                        }
                        else
                        {
                            return false;
                        }
                    }

                    if (type.HasFlag(MetaType.IdentityTypes) == true)
                    {
                        if (control.HasFullControl(MetaType.IdentityTypes) == true)
                        {
                            full |= MetaType.IdentityTypes;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    if (type.HasFlag(MetaType.CalendarTypes) == true)
                    {
                        if (control.HasFullControl(MetaType.CalendarTypes) == true)
                        {
                            full |= MetaType.CalendarTypes;
                        }
                        else
                        {
                            return false;
                        }
                    }

                    if (type.HasFlag(MetaType.LinkTypes) == true)
                    {
                        if (control.HasFullControl(MetaType.LinkTypes) == true)
                        {
                            full |= MetaType.LinkTypes;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    if (type.HasFlag(MetaType.ReasonTypes) == true)
                    {
                        if (control.HasFullControl(MetaType.ReasonTypes) == true)
                        {
                            full |= MetaType.ReasonTypes;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    if (type.HasFlag(MetaType.TimeZoneTypes) == true)
                    {
                        if (control.HasFullControl(MetaType.TimeZoneTypes) == true)
                        {
                            full |= MetaType.TimeZoneTypes;
                        }
                        else
                        {
                            return false;
                        }
                    }

                    if (type.HasFlag(MetaType.NotificationEvents) == true)
                    {
                        if (control.HasFullControl(MetaType.NotificationEvents) == true)
                        {
                            full |= MetaType.NotificationEvents;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    if (type.HasFlag(MetaType.NotificationAlerts) == true)
                    {
                        if (control.HasFullControl(MetaType.NotificationAlerts) == true)
                        {
                            full |= MetaType.NotificationAlerts;
                        }
                        else
                        {
                            return false;
                        }
                    }

                    if (type.HasFlag(MetaType.DataSuppliers) == true)
                    {
                        if (control.HasFullControl(MetaType.DataSuppliers) == true)
                        {
                            full |= MetaType.DataSuppliers;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    if (type.HasFlag(MetaType.DataPackages) == true)
                    {
                        if (control.HasFullControl(MetaType.DataPackages) == true)
                        {
                            full |= MetaType.DataPackages;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    if (type.HasFlag(MetaType.DataSubscriptions) == true)
                    {
                        if (control.HasFullControl(MetaType.DataSubscriptions) == true)
                        {
                            full |= MetaType.DataSubscriptions;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    if (type.HasFlag(MetaType.DataOutputFiles) == true)
                    {
                        if (control.HasFullControl(MetaType.DataOutputFiles) == true)
                        {
                            full |= MetaType.DataOutputFiles;
                        }
                        else
                        {
                            return false;
                        }
                    }

                    if (type.HasFlag(MetaType.Transforms) == true)
                    {
                        if (control.HasFullControl(MetaType.Transforms) == true)
                        {
                            full |= MetaType.Transforms;
                        }
                        else
                        {
                            return false;
                        }
                    }

                    if (type.HasFlag(MetaType.Units) == true)
                    {
                        if (control.HasFullControl(MetaType.Units) == true)
                        {
                            full |= MetaType.Units;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    // Property and Dimension share one right, so both are added to the result.
                    if (type.HasFlag(MetaType.Templates) == true || type.HasFlag(MetaType.TemplateViews) == true)
                    {
                        // Either template flag needs full control on the template policy, and when
                        // it is granted both flags are added together.
                        if (control.HasFullControl(MetaType.Templates) == true)
                        {
                            full |= MetaType.Templates | MetaType.TemplateViews;
                        }
                        else
                        {
                            return false;
                        }
                    }

                    // Every tested flag that failed has already returned, so full holds each
                    // recognised flag of type. Any bit of type that no test covers is missing from
                    // full and makes the result false.
                    return (type & full) == type;
            }

        }

        /// <summary>
        /// Requires all bits of permission for every MetaType flag in type. A single value is
        /// compared against GetPermission for that kind, and a combined value is checked flag by
        /// flag.
        /// </summary>
        public static bool HasPermission(this PolicyControl control, MetaType type, Permission permission)
        {
            if (control.IsAdministrator == true)
            {
                return true;
            }

            switch (type)
            {
                case MetaType.AccessTypes:
                    // Example: if the accessor policy grants Read and Execute, asking for Read
                    // gives true, and asking for Read|Write gives false because the Write bit is
                    // missing.
                    return (control.GetPermission(MetaType.AccessTypes) & permission) == permission;
                case MetaType.DataTypes:
                    return (control.GetPermission(MetaType.DataTypes) & permission) == permission;
                case MetaType.ModelTypes:
                    return (control.GetPermission(MetaType.ModelTypes) & permission) == permission;
                case MetaType.GroupTypes:
                    return (control.GetPermission(MetaType.GroupTypes) & permission) == permission;
                case MetaType.EventTypes:
                case MetaType.EventStatusTypes:
                    return (control.GetPermission(MetaType.EventTypes) & permission) == permission;
                case MetaType.IdentityTypes:
                    return (control.GetPermission(MetaType.IdentityTypes) & permission) == permission;
                case MetaType.CalendarTypes:
                    return (control.GetPermission(MetaType.CalendarTypes) & permission) == permission;
                case MetaType.LinkTypes:
                    return (control.GetPermission(MetaType.LinkTypes) & permission) == permission;
                case MetaType.ReasonTypes:
                    return (control.GetPermission(MetaType.ReasonTypes) & permission) == permission;
                case MetaType.TimeZoneTypes:
                    return (control.GetPermission(MetaType.TimeZoneTypes) & permission) == permission;

                case MetaType.NotificationEvents:
                    return (control.GetPermission(MetaType.NotificationEvents) & permission) == permission;
                case MetaType.NotificationAlerts:
                    return (control.GetPermission(MetaType.NotificationAlerts) & permission) == permission;
                case MetaType.DataSuppliers:
                    return (control.GetPermission(MetaType.DataSuppliers) & permission) == permission;
                case MetaType.DataPackages:
                    return (control.GetPermission(MetaType.DataPackages) & permission) == permission;
                case MetaType.DataSubscriptions:
                    return (control.GetPermission(MetaType.DataSubscriptions) & permission) == permission;
                case MetaType.DataOutputFiles:
                    return (control.GetPermission(MetaType.DataOutputFiles) & permission) == permission;

                case MetaType.Transforms:
                    return (control.GetPermission(MetaType.Transforms) & permission) == permission;

                case MetaType.Units:
                    return (control.GetPermission(MetaType.Units) & permission) == permission;
                case MetaType.Templates:
                case MetaType.TemplateViews:
                    return (control.GetPermission(MetaType.Templates) & permission) == permission;
                default:

                    // Unlike HasFullControl, this loop does not stop early: each granted flag goes
                    // into o, and the final comparison fails if any requested flag is missing from
                    // o. Example: DataTypes | LinkTypes with Read on both puts both into o, so
                    // (type & o) == type is true. Without Read on link types, o holds only
                    // DataTypes and the result is false.
                    MetaType o = MetaType.None;
                    if (type.HasFlag(MetaType.AccessTypes) == true &&
                        control.HasPermission(MetaType.AccessTypes, permission) == true)
                    {
                        o |= MetaType.AccessTypes;
                    }
                    if (type.HasFlag(MetaType.DataTypes) == true &&
                        control.HasPermission(MetaType.DataTypes, permission) == true)
                    {
                        o |= MetaType.DataTypes;
                    }

                    if (type.HasFlag(MetaType.ModelTypes) == true &&
                        control.HasPermission(MetaType.ModelTypes, permission) == true)
                    {
                        o |= MetaType.ModelTypes;
                    }
                    if (type.HasFlag(MetaType.GroupTypes) == true &&
                        control.HasPermission(MetaType.GroupTypes, permission) == true)
                    {
                        o |= MetaType.GroupTypes;
                    }

                    if (type.HasFlag(MetaType.EventTypes) == true &&
                        control.HasPermission(MetaType.EventTypes, permission) == true)
                    {
                        o |= MetaType.EventTypes;
                    }
                    // Event status types again use the event type rights, as in the single-value
                    // case.
                    if (type.HasFlag(MetaType.EventStatusTypes) == true &&
                        control.HasPermission(MetaType.EventTypes, permission) == true)
                    {
                        o |= MetaType.EventStatusTypes;
                    }

                    if (type.HasFlag(MetaType.IdentityTypes) == true &&
                        control.HasPermission(MetaType.IdentityTypes, permission) == true)
                    {
                        o |= MetaType.IdentityTypes;
                    }
                    if (type.HasFlag(MetaType.CalendarTypes) == true &&
                        control.HasPermission(MetaType.CalendarTypes, permission) == true)
                    {
                        o |= MetaType.CalendarTypes;
                    }

                    if (type.HasFlag(MetaType.LinkTypes) == true &&
                        control.HasPermission(MetaType.LinkTypes, permission) == true)
                    {
                        o |= MetaType.LinkTypes;
                    }
                    if (type.HasFlag(MetaType.ReasonTypes) == true &&
                        control.HasPermission(MetaType.ReasonTypes, permission) == true)
                    {
                        o |= MetaType.ReasonTypes;
                    }
                    if (type.HasFlag(MetaType.TimeZoneTypes) == true &&
                        control.HasPermission(MetaType.TimeZoneTypes, permission) == true)
                    {
                        o |= MetaType.TimeZoneTypes;
                    }

                    if (type.HasFlag(MetaType.NotificationEvents) == true &&
                        control.HasPermission(MetaType.NotificationEvents, permission) == true)
                    {
                        o |= MetaType.NotificationEvents;
                    }
                    if (type.HasFlag(MetaType.NotificationAlerts) == true &&
                        control.HasPermission(MetaType.NotificationAlerts, permission) == true)
                    {
                        o |= MetaType.NotificationAlerts;
                    }

                    if (type.HasFlag(MetaType.DataSuppliers) == true &&
                        control.HasPermission(MetaType.DataSuppliers, permission) == true)
                    {
                        o |= MetaType.DataSuppliers;
                    }
                    if (type.HasFlag(MetaType.DataPackages) == true &&
                        control.HasPermission(MetaType.DataPackages, permission) == true)
                    {
                        o |= MetaType.DataPackages;
                    }
                    if (type.HasFlag(MetaType.DataSubscriptions) == true &&
                        control.HasPermission(MetaType.DataSubscriptions, permission) == true)
                    {
                        o |= MetaType.DataSubscriptions;
                    }
                    if (type.HasFlag(MetaType.DataOutputFiles) == true &&
                        control.HasPermission(MetaType.DataOutputFiles, permission) == true)
                    {
                        o |= MetaType.DataOutputFiles;
                    }

                    if (type.HasFlag(MetaType.Transforms) == true &&
                        control.HasPermission(MetaType.Transforms, permission) == true)
                    {
                        o |= MetaType.Transforms;
                    }

                    if (type.HasFlag(MetaType.Units) == true &&
                        control.HasPermission(MetaType.Units, permission) == true)
                    {
                        o |= MetaType.Units;
                    }
                    // Property and Dimension share one right, so both are added to the result.
                    if ((type & (MetaType.Templates | MetaType.TemplateViews)) > 0 &&
                        control.HasPermission(MetaType.Templates, permission) == true)
                    {
                        // The test above is true when either template flag is set, and both flags
                        // are then granted together.
                        o |= MetaType.Templates | MetaType.TemplateViews;
                    }

                    // Bits of type that no test covers never reach o, so they make the result
                    // false.
                    return (type & o) == type;
            }
        }

        /// <summary>
        /// Maps a single MetaType value to its wildcard policy. A combined value, or one without a
        /// case, returns None, so callers with combinations must use HasPermission, which splits
        /// the flags.
        /// </summary>
        public static Permission GetPermission(this PolicyControl control, MetaType type)
        {
            if (control.IsAdministrator == true)
            {
                return Permission.FullControl;
            }

            switch (type)
            {
                case MetaType.AccessTypes:
                    return control.GetPermission("accessor://*", true);
                case MetaType.DataTypes:
                    return control.GetPermission("datatype://*", true);
                case MetaType.ModelTypes:
                    return control.GetPermission("modeltype://*", true);
                case MetaType.GroupTypes:
                    return control.GetPermission("grouptype://*", true);
                case MetaType.EventTypes:
                case MetaType.EventStatusTypes:
                    // Event status types share the event type policy, and TemplateViews below
                    // shares the template policy, so granting one kind grants the other.
                    return control.GetPermission("eventtype://*", true);
                case MetaType.IdentityTypes:
                    return control.GetPermission("identitytype://*", true);
                case MetaType.CalendarTypes:
                    return control.GetPermission("calendartype://*", true);
                case MetaType.LinkTypes:
                    return control.GetPermission("linktype://*", true);
                case MetaType.TimeZoneTypes:
                    return control.GetPermission("timezonetype://*", true);
                case MetaType.ReasonTypes:
                    return control.GetPermission("reasontype://*", true);

                case MetaType.NotificationEvents:
                    return control.GetPermission("notificationevent://*", true);
                case MetaType.NotificationAlerts:
                    return control.GetPermission("notificationalert://*", true);
                case MetaType.DataSuppliers:
                    return control.GetPermission("datasupplier://*", true);
                case MetaType.DataPackages:
                    return control.GetPermission("datapackage://*", true);
                case MetaType.DataSubscriptions:
                    return control.GetPermission("datasubscription://*", true);
                case MetaType.DataOutputFiles:
                    return control.GetPermission("dataoutputfile://*", true);

                case MetaType.Units:
                    return control.GetPermission("unit://*", true);
                case MetaType.Transforms:
                    return control.GetPermission("transform://*", true);
                case MetaType.Templates:
                case MetaType.TemplateViews:
                    return control.GetPermission("template://*", true);
                default:
                    // Combined flags land here and get no rights, even when each flag alone would
                    // have some.
                    return Permission.None;
            }
        }

        #endregion

        #region QuickType

        public static bool CanExecute(this PolicyControl control, QuickType type)
        {
            // The QuickType checks, like the MetaType ones, only pick the permission bit and pass
            // it to HasPermission.
            return control.HasPermission(type, Permission.Execute);
        }

        public static bool CanDelete(this PolicyControl control, QuickType type)
        {
            return control.HasPermission(type, Permission.Delete);
        }

        public static bool CanCreate(this PolicyControl control, QuickType type)
        {
            return control.HasPermission(type, Permission.Create);
        }

        public static bool CanUpdate(this PolicyControl control, QuickType type)
        {
            return control.HasPermission(type, Permission.Write);
        }

        public static bool CanRead(this PolicyControl control, QuickType type)
        {
            return control.HasPermission(type, Permission.Read);
        }

        /// <summary>
        /// Only the Model flag is known. Its full control is taken from the "accessor" policy, the
        /// same one that MetaType.AccessTypes uses.
        /// </summary>
        public static bool HasFullControl(this PolicyControl control, QuickType type)
        {
            QuickType full;

            if (control.IsAdministrator == true)
            {
                return true;
            }

            // QuickType.None is the only value with its own lookup, and every other value takes
            // the flag-splitting path below.
            if (type == QuickType.None)
            {
                return control.HasFullControl((IReadOnlyUri)control.GetPolicy("accessor://*"));
            }
            else
            {
                full = QuickType.None;

                if (type.HasFlag(QuickType.None) == true)
                {
                    if (control.HasFullControl(QuickType.None) == true)
                    {
                        full |= QuickType.None;
                    }
                    else
                    {
                        return false;
                    }
                }

                // full can gain nothing but QuickType.None, so type passes only if all of its bits
                // lie within that value.
                return (type & full) == type;
            }

        }

        /// <summary>
        /// Same shape as HasFullControl for QuickType: QuickType.None is checked against its
        /// permission, and any other value against o, which can only gain QuickType.None.
        /// </summary>
        public static bool HasPermission(this PolicyControl control, QuickType type, Permission permission)
        {
            if (control.IsAdministrator == true)
            {
                return true;
            }

            if (type == QuickType.None)
            {
                // Example: if the accessor policy grants Read, then for a non-administrator
                // HasPermission(QuickType.None, Read) is true and HasPermission(QuickType.None,
                // Write) is false.
                return (control.GetPermission(QuickType.None) & permission) == permission;
            }
            else
            {
                QuickType o = QuickType.None;
                if (type.HasFlag(QuickType.None) == true &&
                    control.HasPermission(QuickType.None, permission) == true)
                {
                    o |= QuickType.None;
                }

                return (type & o) == type;
            }
        }

        public static Permission GetPermission(this PolicyControl control, QuickType type)
        {
            if (control.IsAdministrator == true)
            {
                return Permission.FullControl;
            }

            if (type == QuickType.None)
            {
                // QuickType.None reads the MetaType.AccessTypes rights, which matches the "accessor"
                // policy used above.
                return control.GetPermission(MetaType.AccessTypes);
            }
            else
            {
                // Every other QuickType value has no policy of its own and gets no rights for
                // non-administrators.
                return Permission.None;
            }
        }

        #endregion
    }
}
