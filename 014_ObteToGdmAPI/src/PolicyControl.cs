/*
 * Resolves what one user may do with resource URIs, where each URI's scheme (its prefix) selects a
 * set of wildcard policies. Constructors read server settings first. InitPolicyControl then turns
 * the supplied policies and role names into flags and into per-prefix PolicySets, whose items are
 * normalized, merged and sorted by the configured compare mode. Queries trim and substitute the
 * URI, pick its prefix's set, cache that set in _SelPolicySet, and match each item's regex against
 * the URI after NormalizeUri cuts it to the policy's shape. Import and export checks also demand
 * permission on related URIs, and the static _Relations and _Substitutes tables behind them are
 * shared by every instance.
 */
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace ObteTo.Gdm.API
{

    /// <summary>
    /// Holds one user's resolved policy state. Queries read _PolicySets and _Flags, which only
    /// InitPolicyControl rebuilds, and while it runs _IsBusy makes the guarded queries answer as if
    /// nothing were granted.
    /// </summary>
    [ComVisible(false)]
    public class PolicyControl
    {
        #region internals

        /// <summary>
        /// Section and keys that InitSettings reads from ServerSettings; MergeServerSettings also
        /// writes the market view key.
        /// </summary>
        public const string SEC_ADMIN_SECTION = "SECURITY_DOMAIN";
        public const string SEC_ADMIN_KEY = "SECURITY_ADMINGROUP";
        public const string SEC_PWDSTRENGTH_KEY = "SECURITY_PASSWORD_STRENGTH";
        public const string SEC_MINPWDLEN_KEY = "SECURITY_PASSWORD_MINLEN";
        public const string SEC_MARKETVIEW_KEY = "MARKET_VIEW_SECURITY";
        public const string SEC_COMPARE_KEY = "SECURITY_PERMISSIONS_LEAST_RESTRICTIVE_PREVAILS";
        /// <summary>
        /// Role name that grants administrator rights when the settings give no admin group or a
        /// blank one.
        /// </summary>
        public const string SEC_ADMIN_GROUP = "Administrators";
        /// <summary>
        /// Fallbacks InitSettings uses when the configured password strength or minimum length lies
        /// outside its accepted range.
        /// </summary>
        public const int SEC_DEF_PWDSTRENGTH = 0;
        public const int SEC_DEF_MINPWDLEN = 5;
        /// <summary>
        /// Compare modes kept in _CompareType. With CT_FIRST the first matching policy in sorted
        /// order decides; with CT_HIGHEST a matching None policy denies and otherwise the matching
        /// permissions are combined. PolicyComparer also sorts by this value.
        /// </summary>
        public const int CT_FIRST = 0;
        public const int CT_HIGHEST = 1;

        /// <summary>
        /// Policy sets keyed by URI prefix such as "model", compared without case;
        /// InitPolicyControl clears and refills it.
        /// </summary>
        private readonly Dictionary<string, PolicySet> _PolicySets = new Dictionary<string, PolicySet>(100, StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Last prefix set looked up, so repeated queries on one prefix skip the dictionary lookup.
        /// Its default has a null key, which never compares equal to a real prefix, and
        /// InitPolicyControl resets it so a rebuilt dictionary is never shadowed by a stale set.
        /// </summary>
        private KeyValuePair<string, PolicySet> _SelPolicySet;
        /// <summary>
        /// Role flags from InitFlags, plus IsReadOnly when InitPolicyControl finds no permission
        /// above Read.
        /// </summary>
        private PolicyControlFlags _Flags;

        private string _AdminGroup = SEC_ADMIN_GROUP;
        private int _PwdStrength;
        /// <summary>
        /// Starts at the same value as SEC_DEF_MINPWDLEN; InitSettings overwrites it in every
        /// constructor.
        /// </summary>
        private int _MinPwdLen = 5;
        private readonly User _User;
        /// <summary>
        /// Zero, the CT_FIRST value, until InitSettings reads the compare setting.
        /// </summary>
        private int _CompareType;
        /// <summary>
        /// Set from the market view setting; when true, InitFlags gives IsMarketView and never
        /// IsTenant.
        /// </summary>
        private bool _IsMv;
        /// <summary>
        /// True only while InitPolicyControl rebuilds the sets; queries that check it return false,
        /// None, null or an empty result.
        /// </summary>
        private bool _IsBusy;

        protected internal PolicyControl(User user, Workgroups workgroups)
            : this(user, workgroups, null)
        {
        }

        /// <summary>
        /// A null user becomes an empty User and a null collection an empty Workgroups, so the
        /// policy and role lookups below still run.
        /// </summary>
        protected internal PolicyControl(User user, Workgroups workgroups, ServerSettings settings)
        {
            _User = user ?? new User();
            if (workgroups == null)
                workgroups = new Workgroups();

            // InitSettings must come first: InitPolicyControl reads _AdminGroup and _IsMv through
            // InitFlags and sorts items by _CompareType.
            InitSettings(settings);
            // The roles are the names of the workgroups this user belongs to. The policy groups
            // come from GetPolicyGroups for this user.
            InitPolicyControl(MergePolicies(workgroups.GetPolicyGroups(_User)), workgroups.GetWorkgroups(_User).Select(wg => wg.Name).ToArray());
        }

        protected internal PolicyControl(User user, PolicyGroups policyGroups)
            : this(user, policyGroups, null)
        {
        }

        /// <summary>
        /// Here the roles are the policy group names themselves, so a policy group named like the
        /// admin group makes the user an administrator.
        /// </summary>
        protected internal PolicyControl(User user, PolicyGroups policyGroups, ServerSettings settings)
        {
            _User = user ?? new User();
            if (policyGroups == null)
                policyGroups = new PolicyGroups();

            InitSettings(settings);
            InitPolicyControl(MergePolicies(policyGroups), policyGroups.Select(pg => pg.Name).ToArray());
        }

        protected internal PolicyControl()
            : this(null, null, null, null)
        {
        }

        protected internal PolicyControl(User user, Policies policies)
            : this(user, policies, null, null)
        {
        }

        protected internal PolicyControl(User user, Policies policies, string[] roles)
            : this(user, policies, roles, null)
        {
        }

        /// <summary>
        /// Takes a ready policy list. Null policies or roles become empty ones, so
        /// InitPolicyControl always gets objects. An empty list leaves no sets, so everything is
        /// denied unless the roles make the user an administrator.
        /// </summary>
        protected internal PolicyControl(User user, Policies policies, string[] roles, ServerSettings settings)
        {
            _User = user ?? new User();

            InitSettings(settings);
            // InitPolicies inserts default policies at the front of this list, so a caller's
            // Policies object gains those entries.
            InitPolicyControl(policies ?? new Policies(), roles ?? new string[] { });
        }

        #endregion internals

        #region public memebers & properties

        /// <summary>
        /// These values come from InitSettings: the configured ones when valid, otherwise the
        /// defaults above.
        /// </summary>
        public string AdminGroup => _AdminGroup;

        public int MinPwdLen => _MinPwdLen;

        public int PwdStrength => _PwdStrength;

        /// <summary>
        /// Exports every item of every set, sorted by URI without case; the table is empty while
        /// busy or when there are no sets.
        /// </summary>
        public DataTable ToDataTable()
        {
            return CreateDataTable(GetPolicies());
        }

        public DataSet ToDataSet()
        {
            return ToDataTable().AsDataSet();
        }

        /// <summary>
        /// uri may be a full URI or a bare prefix; only that prefix's set is exported.
        /// </summary>
        public DataTable ToDataTable(string uri)
        {
            return CreateDataTable(GetPolicies(uri));
        }

        public DataSet ToDataSet(string uri)
        {
            return ToDataTable(uri).AsDataSet();
        }

        /// <summary>
        /// The predicate receives each stored policy URI, lowercased and with wildcards resolved by
        /// InitPolicies.
        /// </summary>
        public DataTable ToDataTable(Func<string, bool> predicate)
        {
            return CreateDataTable(GetPolicies(predicate));
        }

        public DataSet ToDataSet(Func<string, bool> predicate)
        {
            return ToDataTable(predicate).AsDataSet();
        }


        /// <summary>
        /// All three columns are typed object. The Permission column holds the enum as an int, next
        /// to the text the Policy supplies.
        /// </summary>
        private static DataTable CreateDataTable(IEnumerable<Policy> policies)
        {
            var table = new DataTable
            {
                TableName = "PolicyControl",
                MinimumCapacity = 100
            };

            table.Columns.AddRange(new[]
            {
                new DataColumn("Uri", typeof(object)),
                new DataColumn("Permission", typeof(object)),
                new DataColumn("PermissionText", typeof(object))
            });

            foreach (var policy in policies)
                table.Rows.Add(table.NewRow(new object[]
                {
                    policy.Uri,
                    Convert.ToInt32(policy.Permission),
                    policy.PermissionText
                }));

            return table;
        }

        #endregion public memebers & properties

        #region properties

        public int UserId => _User.Id;

        public string LoginId => _User.Username;

        /// <summary>
        /// Prefers CompanyCode and falls back to Company when the code is null or empty.
        /// </summary>
        public string CompanyId => string.IsNullOrEmpty(CompanyCode)? Company : CompanyCode;

        public string Email => _User.Email;

        public string Mobile => _User.Mobile;

        public string Telephone => _User.Telephone;

        public string ManagerName => _User.ManagerName;

        public string JobFunction => _User.JobFunction;

        public string Department => _User.Department;

        public string Company => _User.Company;

        public string CompanyCode => _User.CompanyCode;

        public string LastName => _User.LastName;

        public string FirstName => _User.FirstName;

        public string FullName => _User.FullName;

        public AuthenticationMethod AuthenticationMethod => _User.AuthenticationMethod;

        public LoginOption Options => _User.OptionFlags;

        /// <summary>
        /// Flags come from InitFlags; IsReadOnlyUser also needs InitPolicyControl to find no
        /// permission above Read.
        /// </summary>
        public bool IsAdministrator => _Flags.HasFlag(PolicyControlFlags.IsAdministrator);

        public bool IsReadOnlyUser => _Flags.HasFlag(PolicyControlFlags.IsReadOnly);

        public bool IsMultiTenant => _Flags.HasFlag(PolicyControlFlags.IsMultiTenant);

        public bool IsTenant => _Flags.HasFlag(PolicyControlFlags.IsTenant);

        public bool IsMarketView => _Flags.HasFlag(PolicyControlFlags.IsMarketView);

        protected internal PolicyControlFlags Flags => _Flags;

        #endregion properties

        #region filter and permission members

        /// <summary>
        /// Asks each item's own HasPermission, so the result depends on the items' permissions and
        /// not on this control's policies.
        /// </summary>
        public IEnumerable<T> FilterItems<T>(IEnumerable<T> items, Permission permission) where T : IReadOnlyPermission
        {
            return items.Where(p => p.HasPermission(permission));
        }

        /// <summary>
        /// Strings that UriBase.IsUri rejects are dropped. The filter is deferred, so permissions
        /// are checked when the result is enumerated.
        /// </summary>
        public IEnumerable<string> FilterUris(IEnumerable<string> uris, Permission permission)
        {
            return uris.Where(uri => UriBase.IsUri(uri) && HasPermission(uri, permission));
        }

        /// <summary>
        /// Denied URIs go to excluded, which is created if null; strings that are not URIs land in
        /// neither list. The check runs eagerly and an array is returned.
        /// </summary>
        public IEnumerable<string> FilterUris(IEnumerable<string> uris, Permission permission, ref StringCollection excluded)
        {
            if (excluded == null)
                excluded = new StringCollection(50);

            var temp = new List<string>(100);
            foreach (var uri in uris.Where(UriBase.IsUri))
            {
                if (HasPermission(uri, permission))
                    temp.Add(uri);
                else
                    excluded.Add(uri);
            }

            return temp.ToArray();
        }

        /// <summary>
        /// Uses CanImport, which applies substitutes and also checks every related URI.
        /// </summary>
        public IEnumerable<string> FilterImportUris(IEnumerable<string> uris)
        {
            return uris.Where(uri => UriBase.IsUri(uri) && CanImport(uri));
        }

        /// <summary>
        /// Works like the excluding FilterUris, but returns the list itself rather than an array.
        /// </summary>
        public IEnumerable<string> FilterImportUris(IEnumerable<string> uris, ref StringCollection excluded)
        {
            if (excluded == null)
                excluded = new StringCollection(50);

            var temp = new List<string>(100);
            foreach (var uri in uris.Where(UriBase.IsUri))
            {
                if (CanImport(uri))
                    temp.Add(uri);
                else
                    excluded.Add(uri);
            }

            return temp;
        }

        /// <summary>
        /// Export counterpart, requiring Read and Execute through CanExport.
        /// </summary>
        public IEnumerable<string> FilterExportUris(IEnumerable<string> uris)
        {
            return uris.Where(uri => UriBase.IsUri(uri) && CanExport(uri));
        }

        public IEnumerable<string> FilterExportUris(IEnumerable<string> uris, ref StringCollection excluded)
        {
            if (excluded == null)
                excluded = new StringCollection(50);

            var temp = new List<string>(100);
            foreach (var uri in uris.Where(UriBase.IsUri))
            {
                if (CanExport(uri))
                    temp.Add(uri);
                else
                    excluded.Add(uri);
            }

            return temp;
        }

        /// <summary>
        /// Uses GetPermission without highest, so under CT_FIRST each entity gets the first
        /// matching policy's permission only.
        /// </summary>
        public void ApplyPermissions(IEnumerable<IPermission> entities)
        {
            entities.ForEach(p => p.Permission = GetPermission(p.Uri));
        }

        public void ApplyPermission(IPermission entity)
        {
            entity.Permission = GetPermission(entity.Uri);
        }

        /// <summary>
        /// Assigns the given permission as is, without consulting any policy.
        /// </summary>
        public void SetPermissions(IEnumerable<IPermission> entities, Permission permission)
        {
            entities.ForEach(p => p.Permission = permission);
        }

        /// <summary>
        /// Accepts one entity, an array or a sequence; null or any other object returns false and
        /// changes nothing.
        /// </summary>
        public bool ApplyPermission(object entity)
        {
            switch (entity)
            {
                case IPermission perm:
                    ApplyPermission(perm);
                    return true;

                // An array would also match the IEnumerable case, so both cases lead to
                // ApplyPermissions.
                case IPermission[] perms:
                    ApplyPermissions(perms);
                    return true;

                case IEnumerable<IPermission> enu:
                    ApplyPermissions(enu);
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Administrators pass at once. Otherwise every entity needs FullControl, and an empty
        /// sequence passes because All is true on empty input.
        /// </summary>
        public bool HasFullControl(IEnumerable<IReadOnlyUri> entities)
        {
            return IsAdministrator || entities.All(p => HasPermission(p.Uri, Permission.FullControl));
        }

        public bool HasPermission(IEnumerable<IReadOnlyUri> entities, Permission permission)
        {
            return IsAdministrator || entities.All(p => HasPermission(p.Uri, permission));
        }

        public bool HasFullControl(IReadOnlyUri entity)
        {
            // A null entity is false unless the user is an administrator.
            return IsAdministrator || entity != null && HasFullControl(entity.Uri);
        }

        public bool HasPermission(IReadOnlyUri entity, Permission permission)
        {
            return HasPermission(entity.Uri, permission);
        }

        /// <summary>
        /// With highest true, all matching permissions are combined whatever the compare mode; see
        /// GetPermission(string, bool).
        /// </summary>
        public Permission GetPermission(IReadOnlyUri entity, bool highest)
        {
            return GetPermission(entity.Uri, highest);
        }

        public Permission GetPermission(IReadOnlyUri entity)
        {
            return GetPermission(entity.Uri, false);
        }

        // uri overloads

        public bool CanExecute(UriBase uri)
        {
            return HasPermission(uri, Permission.Execute);
        }

        public bool CanCreate(UriBase uri)
        {
            return HasPermission(uri, Permission.Create);
        }

        public bool CanDelete(UriBase uri)
        {
            return HasPermission(uri, Permission.Delete);
        }

        public bool CanUpdate(UriBase uri)
        {
            return HasPermission(uri, Permission.Write);
        }

        public bool CanRead(UriBase uri)
        {
            return HasPermission(uri, Permission.Read);
        }

        /// <summary>
        /// The UriBase overloads convert with GetUri and use the string checks.
        /// </summary>
        public bool HasPermission(UriBase uri, Permission permission)
        {
            return HasPermission(uri.GetUri(), permission);
        }

        public Permission GetPermission(UriBase uri, bool highest)
        {
            return GetPermission(uri.GetUri(), highest);
        }

        public Permission GetPermission(UriBase uri)
        {
            return GetPermission(uri.GetUri(), false);
        }


        // strings

        public bool CanImport(IEnumerable<string> uris)
        {
            // Each URI must pass CanImport, and an empty sequence passes.
            return IsAdministrator || uris.All(CanImport);
        }

        public bool CanExport(IEnumerable<string> uris)
        {
            return IsAdministrator || uris.All(CanExport);
        }


        /// <summary>
        /// These route through HasPermission over the sequence, which lets administrators pass and
        /// requires every URI to hold the flag.
        /// </summary>
        public bool CanCorrect(IEnumerable<string> uris)
        {
            return HasPermission(uris, Permission.Correction);
        }

        public bool CanExecute(IEnumerable<string> uris)
        {
            return HasPermission(uris, Permission.Execute);
        }

        public bool CanCreate(IEnumerable<string> uris)
        {
            return HasPermission(uris, Permission.Create);
        }

        public bool CanDelete(IEnumerable<string> uris)
        {
            return HasPermission(uris, Permission.Delete);
        }

        public bool CanUpdate(IEnumerable<string> uris)
        {
            return HasPermission(uris, Permission.Write);
        }

        public bool CanRead(IEnumerable<string> uris)
        {
            return HasPermission(uris, Permission.Read);
        }

        public bool HasFullControl(IEnumerable<string> uris)
        {
            return HasPermission(uris, Permission.FullControl);
        }

        public bool HasPermission(IEnumerable<string> uris, Permission permission)
        {
            return IsAdministrator || uris.All(uri => HasPermission(uri, permission));
        }

        public bool CanCorrect(string uri)
        {
            return HasPermission(uri, Permission.Correction);
        }

        /// <summary>
        /// Rolling back needs Delete permission.
        /// </summary>
        public bool CanRollback(string uri)
        {
            return CanDelete(uri);
        }

        public bool CanDelete(string uri)
        {
            return HasPermission(uri, Permission.Delete);
        }

        public bool CanExecute(string uri)
        {
            return HasPermission(uri, Permission.Execute);
        }

        public bool CanCreate(string uri)
        {
            return HasPermission(uri, Permission.Create);
        }

        public bool CanUpdate(string uri)
        {
            return HasPermission(uri, Permission.Write);
        }

        public bool CanRead(string uri)
        {
            return HasPermission(uri, Permission.Read);
        }

        /// <summary>
        /// True for administrators, or when sets exist and no policy outside virtual URIs lacks any
        /// of the five flags. HasFlag with a combined value needs all its bits, so a policy
        /// granting Read alone fails the test.
        /// </summary>
        public bool CanImportAll()
        {
            return IsAdministrator
                || _PolicySets.Count > 0
                && _PolicySets.All(pl => !pl.Value.Policies.Any(sl => !UriBase.IsVirtualUri(sl.Policy) && !sl.Permission.HasFlag(Permission.Read | Permission.Write | Permission.Create | Permission.Execute | Permission.Correction)));
        }

        /// <summary>
        /// Same test, with Read and Execute as the required pair.
        /// </summary>
        public bool CanExportAll()
        {
            return IsAdministrator
                || _PolicySets.Count > 0
                && _PolicySets.All(pl => !pl.Value.Policies.Any(sl => !UriBase.IsVirtualUri(sl.Policy) && !sl.Permission.HasFlag(Permission.Read | Permission.Execute)));
        }

        public bool CanImport(string uri)
        {
            if (IsAdministrator)
                return true;

            uri = GetSubstitute(uri);
            return HasPermission(uri, Permission.Read | Permission.Write | Permission.Create | Permission.Execute | Permission.Correction)
                && GetRelations(uri).All(sv => HasPermission(sv, Permission.Read | Permission.Write | Permission.Create | Permission.Execute | Permission.Correction));
        }

        /// <summary>
        /// Export needs Read and Execute on the substituted URI and on each related URI.
        /// </summary>
        public bool CanExport(string uri)
        {
            if (IsAdministrator)
                return true;

            uri = GetSubstitute(uri);
            return HasPermission(uri, Permission.Read | Permission.Execute)
                && GetRelations(uri).All(sv => HasPermission(sv, Permission.Read | Permission.Execute));
        }


        public bool HasFullControl(string uri)
        {
            return HasPermission(uri, Permission.FullControl);
        }

        /// <summary>
        /// Administrators pass at once. Otherwise spaces are removed and substitutes applied before
        /// the prefix picks a set. A busy control, a missing prefix or a prefix without a set
        /// denies. A request for several flags needs all of them.
        /// </summary>
        public bool HasPermission(string uri, Permission permission)
        {
            if (IsAdministrator)
                return true;

            uri = GetSubstitute(Strings.Trim(uri).Replace(" ", string.Empty));

            var prefix = Strings.Trim(UriBase.GetPrefix(uri));
            if (_IsBusy || string.IsNullOrEmpty(prefix)
                        || !_PolicySets.ContainsKey(prefix))
                return false;

            // Replaces the cached set only when the prefix changes, comparing without case.
            if (string.Compare(_SelPolicySet.Key, prefix, StringComparison.OrdinalIgnoreCase) != 0)
                _SelPolicySet = new KeyValuePair<string, PolicySet>(prefix, _PolicySets[prefix]);

            // Wild uri has the same permission
            if (UriBase.IsWildUri(uri) && _SelPolicySet.Value.Permissions.HasFlag(permission))
                return true;

            if (_SelPolicySet.Value.Policies.Count == 0)
                return false;

            // For tenant users, the first fragment of user, policy group and workgroup URIs is
            // blanked before matching; see ParseMultiTenantUri.
            uri = ParseMultiTenantUri(uri, prefix);
            if (_CompareType == CT_FIRST)
                return (_SelPolicySet.Value.Policies.FirstOrDefault(pl => CompareUri(prefix, uri, pl))?.Permission ?? Permission.None).HasFlag(permission);

            // CT_HIGHEST: one matching None policy denies outright, whatever the other matches
            // grant.
            if (_SelPolicySet.Value.Policies.Any(pl => pl.Permission == Permission.None && CompareUri(prefix, uri, pl)))
                return false;

            // Matching grants are combined until they cover the request; for Read|Write, a Read
            // match plus a Write match succeeds.
            var totalPerm = Permission.None;
            foreach (var policy in _SelPolicySet.Value.Policies.Where(pl => pl.Permission != Permission.None && CompareUri(prefix, uri, pl)))
            {
                totalPerm |= policy.Permission;
                if (totalPerm.HasFlag(permission))
                    return true;
            }

            return false;
        }

        public Permission GetPermission(string uri)
        {
            return GetPermission(uri, false);
        }

        /// <summary>
        /// Uses the same normalization and lookups as HasPermission. Administrators get
        /// FullControl, and a busy control or unknown prefix gives None.
        /// </summary>
        public Permission GetPermission(string uri, bool highest)
        {
            if (IsAdministrator)
                return Permission.FullControl;

            uri = GetSubstitute(Strings.Trim(uri).Replace(" ", string.Empty));

            var prefix = Strings.Trim(UriBase.GetPrefix(uri));
            if (_IsBusy || string.IsNullOrEmpty(prefix)
                    || !_PolicySets.ContainsKey(prefix))
                return Permission.None;

            if (string.Compare(_SelPolicySet.Key, prefix, StringComparison.OrdinalIgnoreCase) != 0)
                _SelPolicySet = new KeyValuePair<string, PolicySet>(prefix, _PolicySets[prefix]);

            // Wild uri has the same permission
            if (UriBase.IsWildUri(uri) && highest)
                return _SelPolicySet.Value.Permissions;

            if (_SelPolicySet.Value.Policies.Count == 0)
                return Permission.None;

            uri = ParseMultiTenantUri(uri, prefix);
            // highest forces the combining path even under CT_FIRST; without it, CT_FIRST returns
            // the first match's permission.
            if (!highest && _CompareType == CT_FIRST)
                return _SelPolicySet.Value.Policies.FirstOrDefault(p => CompareUri(prefix, uri, p))?.Permission ?? Permission.None;

            // Any matching None policy makes the result None.
            if (_SelPolicySet.Value.Policies.Any(pl => pl.Permission == Permission.None && CompareUri(prefix, uri, pl)))
                return Permission.None;

            // The loop stops once the total holds every permission in the set, because no further
            // match can add to it.
            var totalPerm = Permission.None;
            foreach (var policy in _SelPolicySet.Value.Policies.Where(pl => pl.Permission != Permission.None && CompareUri(prefix, uri, pl)))
            {
                totalPerm |= policy.Permission;
                if (totalPerm.HasFlag(_SelPolicySet.Value.Permissions))
                    break;
            }

            return totalPerm;
        }

        #endregion filter and permission members

        #region policy members

        /// <summary>
        /// Returns the stored URIs of all sets, lowercased with wildcards resolved and sorted
        /// without case. It is deferred, so it reflects the sets at the time of enumeration.
        /// </summary>
        public IEnumerable<string> GetPolicyUris()
        {
            if (_IsBusy || _PolicySets.Count <= 0)
                return new string[0];

            return _PolicySets.SelectMany(kv => kv.Value.Policies).Select(pl => pl.Policy).OrderBy(sv => sv, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Builds policies for another user from the workgroups that contain that user by Id,
        /// without touching this control's sets; null arguments give an empty array.
        /// </summary>
        public IEnumerable<Policy> GetPolicies(User user, Workgroups workgroups)
        {
            if (user == null || workgroups == null)
                return new Policy[0];

            return GetPolicies(user, new PolicyGroups(workgroups.Where(wg => wg.FindUser(user.Id) != null).SelectMany(wg => wg.PolicyGroups)));
        }

        /// <summary>
        /// Uses InitFlags with the group names as roles and the user's company code, plus this
        /// control's compare mode, admin group and market view setting. The result therefore
        /// includes the default policies InitPolicies adds.
        /// </summary>
        public IEnumerable<Policy> GetPolicies(User user, PolicyGroups policyGroups)
        {
            if (user == null || policyGroups == null)
                return new Policy[0];

            return GetPolicies(InitPolicies(MergePolicies(policyGroups), InitFlags(policyGroups.Select(pg => pg.Name).ToArray(), user.CompanyCode), _CompareType));
        }

        public IEnumerable<Policy> GetPolicies()
        {
            return _IsBusy || _PolicySets.Count <= 0 ? new Policy[0] : GetPolicies(_PolicySets);
        }

        /// <summary>
        /// Flattens every set into new Policy objects, so edits to them do not reach the PolicyItem
        /// objects.
        /// </summary>
        private static IEnumerable<Policy> GetPolicies(Dictionary<string, PolicySet> policies)
        {
            return policies.SelectMany(p => p.Value.Policies).Select(kv => new Policy(kv.Policy, kv.Permission)).OrderBy(pl => pl.Uri, StringComparer.OrdinalIgnoreCase);
        }

        public IEnumerable<Policy> GetPolicies(Func<string, bool> predicate)
        {
            return _IsBusy || _PolicySets.Count <= 0 ? new Policy[0] : GetPolicies(_PolicySets, predicate);
        }

        private static IEnumerable<Policy> GetPolicies(Dictionary<string, PolicySet> policies, Func<string, bool> predicate)
        {
            return policies.SelectMany(p => p.Value.Policies)
                .Where(kv => predicate(kv.Policy))
                .Select(kv => new Policy(kv.Policy, kv.Permission))
                .OrderBy(pl => pl.Uri, StringComparer.OrdinalIgnoreCase);
        }

        public IEnumerable<Policy> GetPolicies(string uri)
        {
            return _IsBusy || _PolicySets.Count <= 0 ? new Policy[0] : GetPolicies(_PolicySets, uri);
        }

        /// <summary>
        /// A non-URI argument is taken as the prefix itself, so "model" returns the whole model
        /// set; an unknown prefix gives an empty array.
        /// </summary>
        private static IEnumerable<Policy> GetPolicies(Dictionary<string, PolicySet> policies, string uri)
        {
            var prefix = UriBase.IsUri(uri) ? UriBase.GetPrefix(uri) : uri;
            return policies.ContainsKey(prefix)
                ? policies[prefix].Policies.Select(p => new Policy(p.Policy, p.Permission)).OrderBy(pl => pl.Uri, StringComparer.OrdinalIgnoreCase)
                : new Policy[0];
        }

        public Policy GetPolicy(string uri)
        {
            if (_IsBusy || _PolicySets.Count <= 0)
                return null;

            var prefix = Strings.Trim(UriBase.GetPrefix(uri));
            return !_PolicySets.ContainsKey(prefix)
                ? null
                : _PolicySets[prefix].Policies.Where(p => string.Compare(p.Policy, uri, StringComparison.OrdinalIgnoreCase) == 0)
                    .Select(sl => new Policy(sl.Policy, sl.Permission)).FirstOrDefault();
        }


        #endregion policy members

        #region relation members

        /// <summary>
        /// Static and shared by all instances, so changes alter the import and export checks of
        /// every PolicyControl.
        /// </summary>
        protected static Dictionary<string, HashSet<string>> Relations => _Relations;

        /// <summary>
        /// Each key is a wildcard URI, and the URI is first shaped by NormalizeUri against that key
        /// so that Like can match it.
        /// </summary>
        public static bool HasRelation(string uri)
        {
            return _Relations.Any(kv => NormalizeUri(uri, kv.Key).Like(kv.Key));
        }

        /// <summary>
        /// Returns the table's own HashSet, so changing the result changes the shared relations.
        /// The lookup uses UriBase.GetWildUri, and a wildcard form that is not a key gives an empty
        /// set.
        /// </summary>
        public static HashSet<string> GetRelations(string uri)
        {
            if (!HasRelation(uri))
                return new HashSet<string>();

            uri = UriBase.GetWildUri(uri);
            return !_Relations.ContainsKey(uri) ? new HashSet<string>() : _Relations[uri];
        }

        public static void AddRelation(string key, string value)
        {
            AddRelation(key, new[] { value });
        }

        /// <summary>
        /// Creates a case-insensitive set for a new key, then adds the values to it.
        /// </summary>
        public static void AddRelation(string key, string[] values)
        {
            if (!_Relations.ContainsKey(key))
                _Relations.Add(key, new HashSet<string>(StringComparer.OrdinalIgnoreCase));

            _Relations[key].AddRange(values);
        }

        public static void RemoveRelation(string key)
        {
            _Relations.Remove(key);
        }

        public static void RemoveRelation(string key, string value)
        {
            RemoveRelation(key, new[] { value });
        }

        /// <summary>
        /// A key whose set becomes empty is removed, so HasRelation no longer matches it; an
        /// unknown key is ignored.
        /// </summary>
        public static void RemoveRelation(string key, string[] values)
        {
            if (!_Relations.ContainsKey(key))
                return;

            _Relations[key].RemoveRange(values);
            if (_Relations[key].Count == 0)
                _Relations.Remove(key);
        }

        #endregion relation members

        #region import/export members

        /// <summary>
        /// Static map from a wildcard URI to the URI checked in its place, shared by all instances.
        /// </summary>
        protected static Dictionary<string, string> Substitutes => _Substitutes;

        public static bool HasSubstitute(string uri)
        {
            return _Substitutes.Any(kv => NormalizeUri(uri, kv.Key).Like(kv.Key));
        }

        public static string GetSubstitute(string uri)
        {
            if (!HasSubstitute(uri))
                return uri;

            uri = UriBase.GetWildUri(uri);
            return !_Substitutes.ContainsKey(uri) ? uri : _Substitutes[uri];
        }

        /// <summary>
        /// An existing key keeps its value, and a second mapping for it is ignored.
        /// </summary>
        public static void AddSubstitute(string key, string value)
        {
            if (!_Substitutes.ContainsKey(key))
                _Substitutes.Add(key, value);
        }

        public static void RemoveSubstitute(string key)
        {
            _Substitutes.Remove(key);
        }

        #endregion import/export members

        #region merge policy members

        public static Policies MergePolicies(IEnumerable<PolicyGroup> policyGroups)
        {
            return MergePolicies(policyGroups, PolicyControlFlags.None);
        }

        public static Policies MergePolicies(IEnumerable<PolicyGroup> policyGroups, PolicyControlFlags flags)
        {
            var table = new Dictionary<string, Policy>(100, StringComparer.OrdinalIgnoreCase);
            foreach (var grp in policyGroups)
            {
                foreach (var pol in grp.Policies.Where(pl => UriBase.IsUri(pl.Uri)))
                {
                    if (table.ContainsKey(pol.Uri))
                        table[pol.Uri].Permission |= grp.Permission;
                    else
                        table.Add(pol.Uri, new Policy(pol.Uri, grp.Permission));
                }
            }

            // With flags, the merged list passes through InitPolicies with CT_FIRST, which adds
            // the default policies for those flags and normalizes the URIs.
            return new Policies(flags == PolicyControlFlags.None
                ? table.Values
                : GetPolicies(InitPolicies(new Policies(table.Values), flags, CT_FIRST)));
        }

        public static Policies MergePolicies(Policies company, Policies user)
        {
            return MergePolicies(company, user, PolicyControlFlags.None);
        }

        public static Policies MergePolicies(Policies company, Policies user, PolicyControlFlags flags)
        {
            var policies = new Policies(100);

            // We assume company policies are more restricted so we always take the intersection
            foreach (var upol in user)
            {
                // Set policy with groupPerm inherited from corresponding company policy intersected to child policy
                foreach (var cpol in company.Where(px => px.Uri.Like(upol.Uri, true) && policies.Contains(px.Uri) == false))
                {
                    // A more specific company URI covered by the user's pattern takes the company
                    // permission ANDed with the user's exact entry for that URI, or with this user
                    // policy when there is none. Each URI is added once.
                    policies.Add(new Policy(cpol.Uri, cpol.Permission & (user.Find(cpol.Uri)?.Permission ?? upol.Permission)));
                }

                // Set policy with parent permission intersected with child policy
                if (policies.Contains(upol.Uri) == false)
                {
                    var groupPerm = company.Where(px => upol.Uri.Like(px.Uri, true)).Aggregate(Permission.None, (cp, px) => cp | px.Permission);
                    policies.Add(new Policy(upol.Uri, upol.Permission & groupPerm));
                }
            }

            // Normalized through InitPolicies with CT_FIRST and the given flags before returning.
            return new Policies(GetPolicies(InitPolicies(policies, flags, CT_FIRST)));
        }

        #endregion merge policy members

        #region local members

        /// <summary>
        /// Refreshes the held User in place, and only for the same Id; a null or different user is
        /// ignored.
        /// </summary>
        protected internal void Synchronize(User user)
        {
            if (user != null && user.Id == _User.Id)
                _User.CopyFrom(user);
        }

        /// <summary>
        /// Rebuilds all sets: flags from roles and company code, sets from InitPolicies, then
        /// IsReadOnly for non-administrators. With null policies the sets stay empty and _Flags
        /// keeps its previous value.
        /// </summary>
        protected internal void InitPolicyControl(Policies policies, string[] roles)
        {
            _IsBusy = true;

            _PolicySets.Clear();
            if (policies != null)
            {
                _Flags = InitFlags(roles, _User.CompanyCode);
                _PolicySets.AddRange(InitPolicies(policies, _Flags, _CompareType));
                if (!_Flags.HasFlag(PolicyControlFlags.IsAdministrator))
                {
                    // Compares enum numeric values, so any permission above Read's value, such as
                    // Read|Write, rules out the read-only case.
                    if (_PolicySets.All(pl => !pl.Value.Policies.Any(sl => sl.Permission > Permission.Read)))
                        _Flags |= PolicyControlFlags.IsReadOnly;
                }
            }

            // Cleared so the next query looks up the rebuilt set.
            _SelPolicySet = default(KeyValuePair<string, PolicySet>);
            _IsBusy = false;
        }

        /// <summary>
        /// Adds default policies, then normalizes and merges the list and groups it by prefix into
        /// a new dictionary.
        /// </summary>
        private static Dictionary<string, PolicySet> InitPolicies(Policies policies, PolicyControlFlags flags, int compareType)
        {
            var tempSets = new Dictionary<string, PolicySet>(100, StringComparer.OrdinalIgnoreCase);
            var tempPolicies = new Dictionary<string, PolicyItem>(100, StringComparer.OrdinalIgnoreCase);
            var tempPrefixes = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            // Defaults are added only for prefixes the list already has, so a user with no model
            // policy gets no model default.
            tempPrefixes.AddRange(policies.Select(p => UriBase.GetPrefix(p.Uri)));
            policies.InsertRange(0, (flags.HasFlag(PolicyControlFlags.IsAdministrator) ? GetFullControlPolicies(flags) : GetReadOnlyPolicies(flags)).SelectMany(pg => pg.Policies).Where(p => tempPrefixes.Contains(UriBase.GetPrefix(p.Uri))));

            foreach (var policy in policies.Where(pl => UriBase.IsUri(pl.Uri)))
            {
                // URIs are lowercased, stripped of whitespace and wildcard-resolved, so case and
                // spacing variants merge into one item; CompareUri relies on the lowercase form.
                var uri = UriBase.ResolveWildcards(policy.Uri.LCase().StripWhitespace());
                var prefix = UriBase.GetPrefix(uri);

                var perm = policy.Permission;
                // Feature URIs grant administrators FullControl and others only Execute or
                // nothing, whatever bits the policy had.
                if (UriBase.IsFeatureUri(uri))
                {
                    if (flags.HasFlag(PolicyControlFlags.IsAdministrator))
                        perm = Permission.FullControl;
                    else
                        perm = perm.HasFlag(Permission.Execute) ? Permission.Execute : Permission.None;
                }

                if (!tempSets.ContainsKey(prefix))
                    tempSets.Add(prefix, new PolicySet(prefix));
                var ps = tempSets[prefix];
                // The set's Permissions is the OR of all its items, used for wildcard queries and
                // to stop the combining loops.
                ps.Permissions |= perm;

                if (!tempPolicies.ContainsKey(uri))
                {
                    var item = new PolicyItem(uri);
                    ps.Policies.Add(item);
                    tempPolicies.Add(uri, item);
                }

                // Repeated URIs OR their permissions into one item.
                tempPolicies[uri].Permission |= perm;
            }

            // Sorted once here; CT_FIRST results depend on this order.
            tempSets.ForEach(kv => kv.Value.Policies.Sort(new PolicyComparer(compareType)));
            return tempSets;
        }

        /// <summary>
        /// Market view wins over tenancy: with it set, a company code never gives IsTenant, so an
        /// admin role then yields only IsAdministrator. A tenant with the admin role also gets
        /// IsMultiTenant.
        /// </summary>
        protected internal PolicyControlFlags InitFlags(string[] roles, string companyCode)
        {
            var flags = PolicyControlFlags.None;
            if (_IsMv)
                flags |= PolicyControlFlags.IsMarketView;
            else if (!string.IsNullOrWhiteSpace(companyCode))
                flags |= PolicyControlFlags.IsTenant;

            if (flags.HasFlag(PolicyControlFlags.IsTenant) && roles.Contains(_AdminGroup, true))
                flags |= PolicyControlFlags.IsAdministrator | PolicyControlFlags.IsMultiTenant;
            else if (roles.Contains(_AdminGroup, true))
                flags |= PolicyControlFlags.IsAdministrator;

            return flags;
        }

        /// <summary>
        /// With settings, each value is read and range-checked. Without them, all values return to
        /// their defaults, so a later call with null undoes earlier settings.
        /// </summary>
        protected internal void InitSettings(ServerSettings settings)
        {
            if (settings != null)
            {
                _AdminGroup = settings.GetValue(SEC_ADMIN_SECTION, SEC_ADMIN_KEY, string.Empty).Trim();
                if (string.IsNullOrWhiteSpace(_AdminGroup))
                    _AdminGroup = SEC_ADMIN_GROUP;

                _PwdStrength = settings.GetValueAsInteger(SEC_ADMIN_SECTION, SEC_PWDSTRENGTH_KEY, SEC_DEF_PWDSTRENGTH);
                if (!CoreExtensions.IsBetween(_PwdStrength, 0d, 3d))
                    _PwdStrength = SEC_DEF_PWDSTRENGTH;

                // The default read here is 0, outside the accepted range, so a missing value
                // becomes SEC_DEF_MINPWDLEN.
                _MinPwdLen = settings.GetValueAsInteger(SEC_ADMIN_SECTION, SEC_MINPWDLEN_KEY, 0);
                if (!CoreExtensions.IsBetween(_MinPwdLen, 5d, 30d))
                    _MinPwdLen = SEC_DEF_MINPWDLEN;

                _IsMv = settings.GetValueAsBoolean(SEC_ADMIN_SECTION, SEC_MARKETVIEW_KEY);
                // A true setting selects CT_HIGHEST; anything else selects CT_FIRST.
                _CompareType = settings.GetValueAsBoolean(SEC_ADMIN_SECTION, SEC_COMPARE_KEY) ? CT_HIGHEST : CT_FIRST;
                return;
            }

            _CompareType = CT_FIRST;
            _AdminGroup = SEC_ADMIN_GROUP;
            _PwdStrength = SEC_DEF_PWDSTRENGTH;
            _MinPwdLen = SEC_DEF_MINPWDLEN;
            _IsMv = false;
        }

        private static PolicyGroups GetReadOnlyPolicies(PolicyControlFlags flags)
        {
            var policyGroups = new PolicyGroups();

            var readPermission = Permission.Read;
            var policyGroup = new PolicyGroup
            {
                Name = "ReadOnlyPolicies",
                Permission = readPermission
            };

            AddSecurityPolicies(policyGroup.Policies, readPermission, flags);
            AddMetaTypePolicies(policyGroup.Policies, readPermission);
            AddExtendedPolicies(policyGroup.Policies, readPermission);

            policyGroups.Add(policyGroup);
            policyGroup = new PolicyGroup
            {
                Name = "BarredPolicies",
                Permission = Permission.None
            };

            AddFeaturePolicies(policyGroup.Policies, Permission.None);
            AddModelPolicies(policyGroup.Policies, Permission.None);
            AddCurvePolicies(policyGroup.Policies, Permission.None);
            AddMatrixPolicies(policyGroup.Policies, Permission.None);
            AddWorkflowPolicies(policyGroup.Policies, Permission.None);
            AddQueryPolicies(policyGroup.Policies, Permission.None);

            policyGroups.Add(policyGroup);
            return policyGroups;
        }

        /// <summary>
        /// One group granting FullControl on every type these helpers add.
        /// </summary>
        private static PolicyGroups GetFullControlPolicies(PolicyControlFlags flags)
        {
            var policyGroups = new PolicyGroups();
            var policyGroup = new PolicyGroup
            {
                Name = "FullControlPolicies",
                Permission = Permission.FullControl
            };

            AddFeaturePolicies(policyGroup.Policies, Permission.FullControl);
            AddSecurityPolicies(policyGroup.Policies, Permission.FullControl, flags);
            AddMetaTypePolicies(policyGroup.Policies, Permission.FullControl);
            AddExtendedPolicies(policyGroup.Policies, Permission.FullControl);
            AddModelPolicies(policyGroup.Policies, Permission.FullControl);
            AddCurvePolicies(policyGroup.Policies, Permission.FullControl);
            AddMatrixPolicies(policyGroup.Policies, Permission.FullControl);
            AddWorkflowPolicies(policyGroup.Policies, Permission.FullControl);
            AddQueryPolicies(policyGroup.Policies, Permission.FullControl);

            policyGroups.Add(policyGroup);
            return policyGroups;
        }

        private static void AddSecurityPolicies(Policies policies, Permission permission, PolicyControlFlags flags)
        {
            if (flags.HasFlag(PolicyControlFlags.IsMultiTenant))
            {
                policies.Add(new Policy("user://*", permission));
                policies.Add(new Policy("policygroup://*", permission));
                policies.Add(new Policy("workgroup://*", permission));
            }

            policies.Add(new Policy("setting://*", permission));
        }

        /// <summary>
        /// The first six types are always added; the rest only when AppInfo.IsGdm is true.
        /// </summary>
        private static void AddMetaTypePolicies(Policies policies, Permission permission)
        {
            policies.Add(new Policy("identitytype://*", permission));
            policies.Add(new Policy("calendartype://*", permission));
            policies.Add(new Policy("unit://*", permission));
            policies.Add(new Policy("transform://*", permission));
            policies.Add(new Policy("notificationevent://*", permission));
            policies.Add(new Policy("notificationalert://*", permission));

            if (!AppInfo.IsGdm)
                return;

            policies.Add(new Policy("accessor://*", permission));
            policies.Add(new Policy("datatype://*", permission));
            policies.Add(new Policy("modeltype://*", permission));
            policies.Add(new Policy("grouptype://*", permission));
            policies.Add(new Policy("eventtype://*", permission));
            policies.Add(new Policy("linktype://*", permission));
            policies.Add(new Policy("reasontype://*", permission));
            policies.Add(new Policy("timezonetype://*", permission));
            policies.Add(new Policy("template://*", permission));
            policies.Add(new Policy("datasupplier://*", permission));
            policies.Add(new Policy("datapackage://*", permission));
            policies.Add(new Policy("datasubscription://*", permission));
            policies.Add(new Policy("dataoutputfile://*", permission));
            policies.Add(new Policy("qualitycheck://*", permission));
            policies.Add(new Policy("datastatus://*", permission));
            policies.Add(new Policy("formula://*", permission));
        }

        /// <summary>
        /// Adds nothing unless AppInfo.IsGdm is true.
        /// </summary>
        private static void AddExtendedPolicies(Policies policies, Permission permission)
        {
            if (!AppInfo.IsGdm)
                return;
            
            policies.Add(new Policy("qualitytask://*", permission));
            policies.Add(new Policy("manualcheck://*", permission));
            policies.Add(new Policy("preupdatecheck://*", permission));
            policies.Add(new Policy("postupdatecheck://*", permission));
            policies.Add(new Policy("multisourcecheck://*", permission));
            policies.Add(new Policy("integration://*", permission));
            policies.Add(new Policy("derivation://*", permission));
            policies.Add(new Policy("preupdatepropertycheck://*", permission));
            policies.Add(new Policy("postupdatepropertycheck://*", permission));
            policies.Add(new Policy("alert://*", permission));
        }

        private static void AddFeaturePolicies(Policies policies, Permission permission)
        {
            policies.Add(new Policy("feature://*", permission));
        }

        private static void AddModelPolicies(Policies policies, Permission permission)
        {
            policies.Add(new Policy("model://*", permission));

            if (!AppInfo.IsGdm)
                return;

            policies.Add(new Policy("modellink://*", permission));
            policies.Add(new Policy("group://*", permission));
        }

        /// <summary>
        /// The script, curve and shape types depend on AppInfo.IsGcbRT rather than IsGdm.
        /// </summary>
        private static void AddCurvePolicies(Policies policies, Permission permission)
        {
            policies.Add(new Policy("rule://*", permission));
            policies.Add(new Policy("curvedefinition://*", permission));

            if (!AppInfo.IsGcbRT)
                return;

            policies.Add(new Policy("script://*", permission));
            policies.Add(new Policy("curve://*", permission));
            policies.Add(new Policy("shape://*", permission));
            policies.Add(new Policy("curvefolder://*", permission));
            policies.Add(new Policy("curvegroup://*", permission));
            policies.Add(new Policy("shapedefinition://*", permission));
        }

        private static void AddMatrixPolicies(Policies policies, Permission permission)
        {
            if (!AppInfo.IsGdm)
                return;

            policies.Add(new Policy("matrixdefinition://*", permission));
        }

        private static void AddWorkflowPolicies(Policies policies, Permission permission)
        {
            if (!AppInfo.IsGdm)
                return;

            policies.Add(new Policy("workflow://*", permission));
            policies.Add(new Policy("deployment://*", permission));
            policies.Add(new Policy("job://*", permission));
        }

        private static void AddQueryPolicies(Policies policies, Permission permission)
        {
            if (!AppInfo.IsGdm)
                return;

            policies.Add(new Policy("query://*", permission));
        }

        /// <summary>
        /// Applies only to tenant or multi-tenant users, and only to user, policy group and
        /// workgroup URIs with more than one fragment. It empties the first fragment and rebuilds
        /// the URI under the same prefix, so policies are matched without it.
        /// </summary>
        private string ParseMultiTenantUri(string uri, string prefix)
        {
            if ((!IsMultiTenant && !IsTenant) 
                || (!UriBase.IsUserUri(uri) && !UriBase.IsPolicyGroupUri(uri) && !UriBase.IsWorkgroupUri(uri)))
                return uri;

            var fragments = UriBase.GetFragments(uri);
            if (fragments.Length <= 1)
                return uri;

            fragments[0] = string.Empty;
            return UriBase.GetUri(prefix, true, fragments);
        }

        private static string StripParameters(string policy)
        {
            var parms = policy.LastIndexOf('?');
            if (parms > 0 && policy.IndexOf('=', parms + 1) > 0)
                return policy.Substring(0, parms);

            return policy;
        }

        private static bool CompareUri(string prefix, string uri, PolicyItem info)
        {
            var le = prefix.Length + 3;
            if (uri.Length > le && info.Policy.Length > le && @"*#?[".IndexOf(info.Policy[le]) == -1)
            {
                if (!info.Policy[le].Equals(char.ToLower(uri[le])))
                    return false;
            }

            // Matcher is built from the policy without parameters and cached on the item.
            return NormalizeUri(uri, info.Policy).Like(info.Matcher);
        }

        public static string NormalizeUri(string uri, string policy)
        {
            if (!policy.EndsWith('*'))
            {
                var pos = policy.IndexOf("://", StringComparison.Ordinal);
                var name = policy.Substring(0, pos);
                if (!uri.StartsWith(name, StringComparison.OrdinalIgnoreCase))
                    return uri;
                
                var pf = policy.Substring(pos + 3).Split('/');
                var uf = uri.Substring(pos + 3).Split('/');
                uri = name + @":/";

                // Segments beyond the policy's count are dropped; if the URI has fewer, only those
                // it has are kept.
                for (pos = 0; pos < pf.Length; pos++)
                {
                    if (pos < uf.Length)
                    {
                        if (pos == uf.Length - 1)
                        {
                            // The query is cut only from the URI's final segment, and only when
                            // '?' is not its first character.
                            var t = uf[pos].IndexOf('?');
                            uri += "/" + (t > 0 ? uf[pos].Substring(0, t) : uf[pos]);
                        }
                        else
                        {
                            uri += "/" + uf[pos];
                        }
                    }
                }
            }
            else if (policy.EndsWith("/*"))
            {
                var pos = policy.IndexOf("://", StringComparison.Ordinal);
                var name = policy.Substring(0, pos);
                if (!uri.StartsWith(name, StringComparison.OrdinalIgnoreCase))
                    return uri;

                string parms = null;
                var p = uri.IndexOf('?');
                if (p > 0)
                {
                    parms = uri.Substring(p);
                    uri = uri.Substring(0, p);
                }

                var l1 = policy.CountOf('/');
                var l2 = uri.CountOf('/');
                if (l1 == l2 + 1)
                    uri += "/";

                uri += parms;
            }

            return uri;
        }
        
        /// <summary>
        /// Copies the market view flag from the items into the settings and returns them; with null
        /// settings nothing is written and null comes back. It must run before construction for the
        /// flag to reach _IsMv.
        /// </summary>
        internal static ServerSettings MergeServerSettings(ServerSettings settings, ReadOnlyPropertyItems items)
        {
            settings?.SetValueAsBoolean(SEC_ADMIN_SECTION, SEC_MARKETVIEW_KEY, items.GetValueAsBoolean(SEC_MARKETVIEW_KEY));
            return settings;
        }

        #endregion local members

        #region static members

        /// <summary>
        /// The factories pass no settings, so the defaults apply: CT_FIRST and the Administrators
        /// role.
        /// </summary>
        public static PolicyControl Create(User user, PolicyGroups policyGroups)
        {
            return new PolicyControl(user, policyGroups, null);
        }

        public static PolicyControl Create(User user, Workgroups workgroups)
        {
            return new PolicyControl(user, workgroups, null);
        }

        /// <summary>
        /// Without a user an empty User is used, and without roles no administrator flag can arise.
        /// </summary>
        public static PolicyControl Create(Policies policies)
        {
            return new PolicyControl(null, policies, null, null);
        }

        public static PolicyControl Create(Policies policies, string[] roles)
        {
            return new PolicyControl(null, policies, roles, null);
        }

        public static PolicyControl Create(User user, Policies policies, string[] roles)
        {
            return new PolicyControl(user, policies, roles, null);
        }

        /// <summary>
        /// Each key lists wildcard URIs that must also be permitted for import or export. The data
        /// supplier family and the user and workgroup entries point at each other, but GetRelations
        /// returns only a key's own set, so relations are not followed further.
        /// </summary>
        private static readonly Dictionary<string, HashSet<string>> _Relations = new Dictionary<string, HashSet<string>>(10, StringComparer.OrdinalIgnoreCase)
        {
            { "template://*", new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "datatype://*", "modeltype://*" } },
            { "group://*", new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "grouptype://*" } },
            { "datasupplier://*", new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "datapackage://*", "dataoutputfile://*", "datasubscription://*" } },
            { "datapackage://*", new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "datasupplier://*", "dataoutputfile://*", "datasubscription://*" } },
            { "dataoutputfile://*", new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "datasupplier://*", "datapackage://*", "datasubscription://*" } },
            { "datasubscription://*", new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "datasupplier://*", "datapackage://*", "dataoutputfile://*" } },
            { "workgroup://*", new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "policygroup://*", "user://*" } },
            { "user://*", new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "policygroup://*", "workgroup://*" } },
            { "job://*", new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "workflow://*" } }
        };

        /// <summary>
        /// Content URIs are checked as the data supplier.
        /// </summary>
        private static readonly Dictionary<string, string> _Substitutes = new Dictionary<string, string>(10, StringComparer.OrdinalIgnoreCase)
        {
            { "datacontent://*", "datasupplier://*" },
            { "datacontentfile://*", "datasupplier://*" },
            { "datacontentset://*", "datasupplier://*" }
        };

        #endregion static members

        #region nested classes

        /// <summary>
        /// Holds all items of one prefix plus the OR of their permissions, which the wildcard
        /// checks and the combining loops' stop test use.
        /// </summary>
        private class PolicySet
        {
            private readonly string _Prefix;
            private Permission _Permissions;
            private readonly List<PolicyItem> _Policies;

            public string Prefix => _Prefix;

            public List<PolicyItem> Policies => _Policies;

            public Permission Permissions
            {
                get => _Permissions;
                set => _Permissions = value;
            }

            public PolicySet(string prefix)
            {
                _Prefix = prefix;
                _Policies = new List<PolicyItem>(prefix.EqualsAny("model") ? 100 : 10);
            }
        }

        /// <summary>
        /// One normalized policy URI with its merged permission.
        /// </summary>
        private class PolicyItem
        {
            public readonly string _Policy;
            public Permission _Permission;
            public Regex _Matcher;

            public string Policy => _Policy;

            public Permission Permission
            {
                get => _Permission;
                set => _Permission = value;
            }

            /// <summary>
            /// Built on first use and cached; the query part is removed first so it does not take
            /// part in matching.
            /// </summary>
            public Regex Matcher => _Matcher ?? (_Matcher = StripParameters(Policy).GetLikeRegex(true));

            public PolicyItem(string policy)
            {
                _Policy = policy;
            }
        }

        /// <summary>
        /// Orders the items in a set. CT_HIGHEST puts higher numeric permissions first, breaking
        /// ties by URI ascending without case. The other mode sorts by URI in descending ordinal
        /// order, placing letters before '*' at the same position.
        /// </summary>
        private class PolicyComparer : IComparer<PolicyItem>
        {
            private readonly int _CompareType;

            int IComparer<PolicyItem>.Compare(PolicyItem x, PolicyItem y)
            {
                if (_CompareType == CT_HIGHEST)
                {
                    // In CT_HIGHEST both matching paths combine all matches, so this order only
                    // decides how early their loops stop.
                    var n = y.Permission.CompareTo(x.Permission);
                    return n == 0 ? string.Compare(x.Policy, y.Policy, StringComparison.OrdinalIgnoreCase) : n;
                }

                if (string.Compare(x.Policy, y.Policy, StringComparison.Ordinal) > 0)
                    return -1;

                return string.Compare(x.Policy, y.Policy, StringComparison.Ordinal) < 0 ? 1 : 0;
            }

            public PolicyComparer(int compareType)
            {
                _CompareType = compareType;
            }
        }

        #endregion nested classes
    }
}
