/*
 * Turns the security manager's users, workgroups, policy groups and companies into reports and
 * import/export item lists, and wires the paging commands of the audit report view. Each report
 * Transform reads the task data as a typed sequence and chooses a path by format. HTML and PDF
 * render the XML from ConvertToXml through a UTF-8 template resource, spreadsheet formats go
 * straight through ConvertToExcel, and XML returns OuterXml. The XML builders share one root:
 * sections such as PolicyGroups and Users hold full entries, checked by Id, while workgroup and
 * user nodes carry only Id references to them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Transforms;

namespace ObteTo.Gdm.Security
{
	partial class SecurityManager
	{
        #region User Policies Report Handler

        private partial class UserPoliciesReportHandler : ReportHandler
        {
            #region Constructor

            /// <summary>
            /// Keeps the manager whose Workgroups, GetCompanyWorkgroup and GetEffectivePolicies
            /// supply the data that ConvertToXml reads for each user.
            /// </summary>
            public UserPoliciesReportHandler(SecurityManager manager)
            {
                _Manager = manager;
            }

            #endregion

            #region Methods

            /// <summary>
            /// Builds one document with top-level Workgroups and Users sections, then adds a User
            /// node for each user with Id references to its workgroups and its effective policies.
            /// A workgroup shared by several users is written in full once. If users 1 and 2 both
            /// belong to workgroup 7, each User node lists Workgroup Id='7'. The top-level
            /// Workgroups section still holds one Workgroup element for 7, because the XPath check
            /// finds it before a second export.
            /// </summary>
            protected XmlNode ConvertToXml(Users users)
            {
                var root = CreateRootNode();

                // Both sections are created before the loop, so every user iteration can append to
                // them and search the Workgroups section for Ids already written.
                var workgroups = root.AddNodeAtRoot("Workgroups");
                var userList = root.AddNodeAtRoot("Users");
                // iterate users
                foreach (var user in users)
                {
                    // Each user node always gets a Workgroups child, even an empty one, but gets a
                    // Policies child only when GetEffectivePolicies returns at least one policy.
                    var node = ExportToXml(userList.AddNode("User"), user);
                    // On a tenant server that is not multi-tenant, a user with no workgroups is
                    // given the one workgroup from GetCompanyWorkgroup, so the user still carries
                    // a reference. Elsewhere, an empty list leaves this Workgroups node with no
                    // children.
                    var wgsList = node.AddNode("Workgroups");
                    // read user's workgroups
                    var workgroupsList = _Manager.Workgroups.GetWorkgroups(user).ToArray();
                    // check tenant server
                    if (workgroupsList.Length == 0 && ServerGlobals.IsTenant && !ServerGlobals.IsMultiTenant) {
                        // check with default workgroup
                        workgroupsList = new[] {_Manager.GetCompanyWorkgroup(user)};
                    }
                    // iterate workgroups
                    foreach (var workgroup in workgroupsList)
                    {
                        // add workgroup to user
                        wgsList.AddNode("Workgroup").AddAttribute("Id", workgroup.Id.ToString());
                        // check if not already there
                        if (workgroups.SelectSingleNode($"Workgroup[@Id='{workgroup.Id}']") == null)
                            // add to workgroups
                            ExportToXml(workgroups.AddNode("Workgroup"), workgroup);
                    }
                    // read user effective policies
                    var policies = _Manager.GetEffectivePolicies(user);
                    // check policies
                    if (policies.Count > 0)
                    {
                        // add container
                        var policiesList = node.AddNode("Policies");
                        // iterate policies
                        foreach (var policy in policies)
                        {
                            // add policy
                            var newNode = policiesList.AddNode("Policy");
                            // export fields
                            newNode.AddAttribute("Uri", policy.Uri);
                            // The permission is written three ways: its integer value, its enum
                            // name and the display text from GetPermissionText.
                            newNode.AddAttribute("Permissions", ((int) policy.Permission).ToString());
                            newNode.AddAttribute("Permission", policy.Permission.ToString());
                            newNode.AddAttribute("PermissionText", policy.Permission.GetPermissionText());
                        }
                    }
                }
                return root;
            }

            #endregion

            #region Internal Classes

            /// <summary>
            /// Holds the users for a report and, optionally, the policies. The single-argument
            /// constructor leaves Policies null, so readers must handle a missing policy set.
            /// </summary>
            internal class ReportData
            {
                public Users Users { get; }
                public Policies Policies { get; }

                public ReportData(Users users, Policies policies)
                {
                    Users = users;
                    Policies = policies;
                }

                public ReportData(Users users)
                {
                    Users = users;
                }
            }

            #endregion
        }
        
        #endregion

        #region Policy Group Report Handler

        private class PolicyGroupReportHandler : ReportHandler
        {
            #region Properties

            public override System.Type Type => typeof(PolicyGroup);

            #endregion

            #region Methods

            public override bool CanHandle(System.Type type)
            {
                // Any type assignable to IEnumerable<PolicyGroup>, such as List<PolicyGroup> or
                // PolicyGroup[], is accepted in addition to what the base check allows for Type.
                return base.CanHandle(type) || typeof(IEnumerable<PolicyGroup>).IsAssignableFrom(type);
            }

            /// <summary>
            /// Reads the task data as PolicyGroup items and stores the output for the requested
            /// format in task.Result. It returns task.HasResult, and formats not listed return
            /// false without setting Result.
            /// </summary>
            public override bool Transform(ReportTask task)
            {
                // get data
                var list = task.GetDataAsEnumerable<PolicyGroup>();
                // get format
                switch (task.Format)
                {
                    case ReportFormat.Html:
                        // HTML and PDF start from the same XML. The second argument is the
                        // template resource read as UTF-8, and only the resource name differs
                        // between the two.
                        task.Result = ConvertToHtml(ConvertToXml(list).OuterXml,
                            ResModule.LoadResData("POLICYGROUPS_HTML", System.Text.Encoding.UTF8));
                        return task.HasResult;
                    case ReportFormat.Pdf:
                        task.Result = ConvertToPdf(ConvertToXml(list).OuterXml,
                            ResModule.LoadResData("POLICYGROUPS_PDF", System.Text.Encoding.UTF8));
                        return task.HasResult;
                    // The four spreadsheet formats share one branch and convert the items
                    // directly, without building the XML document.
                    case ReportFormat.Csv:
                    case ReportFormat.Xls:
                    case ReportFormat.Xlsx:
                    case ReportFormat.Ods:
                        task.Result = ConvertToExcel(list);
                        return task.HasResult;
                    case ReportFormat.Xml:
                        task.Result = ConvertToXml(list).OuterXml;
                        return task.HasResult;

                    default:
                        return false;
                }
            }

            #endregion

            #region Protected

            protected override string RootElementName => "PolicyGroups";

            /// <summary>
            /// The cast needs the runtime list to be an IEnumerable&lt;PolicyGroup&gt;. Transform
            /// passes exactly that; any other element type makes the cast throw
            /// InvalidCastException.
            /// </summary>
            protected override XmlNode ConvertToXml<T>(IEnumerable<T> list)
            {
                var root = CreateRootNode();
                ExportPolicyGroups(root, (IEnumerable<PolicyGroup>) list);
                return root;
            }

            #endregion

            #region Internal Methods

            /// <summary>
            /// Adds full PolicyGroup entries, each with its policies, under the root's PolicyGroups
            /// section, skipping any Id already present there. Where is evaluated lazily, so each
            /// group's Id check runs after the earlier groups were added, and repeats within one
            /// list are skipped too. For groups 4, 9, 4 only two elements are written. The method
            /// is static so the workgroup report can fill the same section from every workgroup.
            /// </summary>
            internal static XmlNode ExportPolicyGroups(XmlNode root, IEnumerable<PolicyGroup> list)
            {
                var policyGroups = root.AddNodeAtRoot("PolicyGroups");
                foreach (var grp in list.Where(
                    // check if not already there
                    pg => policyGroups.SelectSingleNode($"PolicyGroup[@Id='{pg.Id}']") == null))
                {
                    // add to policy groups
                    var newNode = ExportToXml(policyGroups.AddNode("PolicyGroup"), grp);
                    // check if well done
                    if (newNode != null && grp.Policies.Count > 0)
                    {
                        // add policies
                        ExportPolicies(newNode, grp.Policies);
                    }
                }
                // Returns the root it was given, not the PolicyGroups section.
                return root;
            }

            /// <summary>
            /// Writes each policy once under the parent's Policies child, which comes from
            /// GetOrAddNode, using the same lazy Id check as ExportPolicyGroups. It returns the
            /// parent rather than the Policies node. ExportPolicyGroups calls it only for groups
            /// with at least one policy, so empty groups get no Policies child.
            /// </summary>
            internal static XmlNode ExportPolicies(XmlNode parent, IEnumerable<Policy> list)
            {
                var policies = parent.GetOrAddNode("Policies");
                foreach (var policy in list.Where(policy => policies.SelectSingleNode($"Policy[@Id='{policy.Id}']") == null))
                {
                    ExportToXml(policies.AddNode("Policy"), policy);
                }
                return parent;
            }

            #endregion
        }

        #endregion

        #region PolicyGroup ImportExport Handler

        private class PolicyGroupImportExportHandler : ImportExportHandler
        {
            #region Constructor

            public PolicyGroupImportExportHandler(SecurityManager manager)
            {
                _Manager = manager;
            }

            #endregion

            #region Fields

            private readonly SecurityManager _Manager;

            #endregion

            #region Properties

            /// <summary>
            /// All four import/export handlers here declare this same transform format; they differ
            /// only in item type, icons, element names and item source.
            /// </summary>
            public override TransformFormat Format => TransformFormat.GDMXGD41;

            public override System.Type Type => typeof(PolicyGroup);

            public override int ListIcon => 1606;

            public override int ItemIcon => 1607;

            #endregion

            #region Methods

            /// <summary>
            /// This is an iterator, so nothing is read from the manager until the caller
            /// enumerates. Each enumeration walks PolicyGroups afresh and yields the group's name,
            /// its Uri and ItemIcon.
            /// </summary>
            public override IEnumerable<ItemInfo> GetItems()
            {
                foreach (var pg in _Manager.PolicyGroups)
                {
                    yield return new ItemInfo(pg.Name, pg.Uri, ItemIcon);
                }
            }

            #endregion
        }

        #endregion

        #region Workgroup Report Handler

        private class WorkgroupReportHandler : ReportHandler
        {
            #region Constructor

            public WorkgroupReportHandler(SecurityManager manager)
            {
                _Manager = manager;
            }

            #endregion

            #region Fields

            private readonly SecurityManager _Manager;

            #endregion

            #region Properties

            public override System.Type Type => typeof(Workgroup);

            #endregion

            #region Methods

            public override bool CanHandle(System.Type type)
            {
                return base.CanHandle(type) || typeof(IEnumerable<Workgroup>).IsAssignableFrom(type);
            }

            public override bool Transform(ReportTask task)
            {
                // get data
                var list = task.GetDataAsEnumerable<Workgroup>();
                // get format
                switch (task.Format)
                {
                    // Same format dispatch as the policy group report, using the WORKGROUPS_
                    // template resources.
                    case ReportFormat.Html:
                        task.Result = ConvertToHtml(ConvertToXml(list).OuterXml,
                            ResModule.LoadResData("WORKGROUPS_HTML", System.Text.Encoding.UTF8));
                        return task.HasResult;
                    case ReportFormat.Pdf:
                        task.Result = ConvertToPdf(ConvertToXml(list).OuterXml,
                            ResModule.LoadResData("WORKGROUPS_PDF", System.Text.Encoding.UTF8));
                        return task.HasResult;
                    case ReportFormat.Csv:
                    case ReportFormat.Xls:
                    case ReportFormat.Xlsx:
                    case ReportFormat.Ods:
                        task.Result = ConvertToExcel(list);
                        return task.HasResult;
                    case ReportFormat.Xml:
                        task.Result = ConvertToXml(list).OuterXml;
                        return task.HasResult;

                    default:
                        return false;
                }
            }

            #endregion

            #region Protected

            protected override string RootElementName => "Workgroups";

            /// <summary>
            /// Writes each workgroup in full under the Workgroups section, and its policy groups
            /// and users in full to the shared PolicyGroups and Users sections at the root. The
            /// workgroup node itself keeps only Id references. For workgroup 3 with users 10 and
            /// 11, the Workgroup node gets Users/User Id='10' and Id='11'. The full User elements
            /// go to the root Users section, each checked by Id there.
            /// </summary>
            protected override XmlNode ConvertToXml<T>(IEnumerable<T> list)
            {
                var root = CreateRootNode();
                var node = root.AddNodeAtRoot(RootElementName);
                foreach (var wg in (IEnumerable<Workgroup>) list)
                {
                    var newNode = ExportToXml(node.AddNode(ElementName), wg);
                    // check node
                    if (newNode != null)
                    {
                        // These run against root, not the workgroup node, and only when
                        // ExportToXml returned a node, so a workgroup that did not export adds no
                        // shared entries and no references.
                        PolicyGroupReportHandler.ExportPolicyGroups(root, wg.PolicyGroups);
                        UserReportHandler.ExportUsers(root, wg.Users);
                        var groups = newNode.AddNode("PolicyGroups");
                        foreach (var group in wg.PolicyGroups)
                            groups.AddNode("PolicyGroup").AddAttribute("Id", group.Id.ToString());
                        // The same local is reused for the Users container once the PolicyGroups
                        // references are written.
                        groups = newNode.AddNode("Users");
                        foreach (var user in wg.Users)
                            groups.AddNode("User").AddAttribute("Id", user.Id.ToString());
                    }
                }
                return root;
            }

            #endregion
        }

        #endregion

        #region Workgroup ImportExport Handler

        private class WorkgroupImportExportHandler : ImportExportHandler
        {
            #region Constructor

            public WorkgroupImportExportHandler(SecurityManager manager)
            {
                _Manager = manager;
            }

            #endregion

            #region Fields

            private readonly SecurityManager _Manager;

            #endregion

            #region Properties

            public override TransformFormat Format => TransformFormat.GDMXGD41;

            public override System.Type Type => typeof(Workgroup);

            public override int ListIcon => 1608;

            public override int ItemIcon => 1609;

            /// <summary>
            /// Overrides the element names for this type: workGroup for an item and workGroups for
            /// the list.
            /// </summary>
            public override string ItemName => "workGroup";

            public override string ListName => "workGroups";

            #endregion

            #region Methods

            public override IEnumerable<ItemInfo> GetItems()
            {
                // Select is deferred, so the manager's Workgroups are read when the caller
                // enumerates the result, not when GetItems is called.
                return _Manager.Workgroups.Select(wg => new ItemInfo(wg.Name, wg.Uri, ItemIcon));
            }

            #endregion
        }

        #endregion

        #region User Report Handler

        private class UserReportHandler : ReportHandler
        {
            #region Properties

            public override System.Type Type => typeof(User);

            #endregion

            #region Methods

            public override bool CanHandle(System.Type type)
            {
                return base.CanHandle(type) || typeof(IEnumerable<User>).IsAssignableFrom(type);
            }

            /// <summary>
            /// Same format dispatch as the other report handlers, using the USERS_ template
            /// resources.
            /// </summary>
            public override bool Transform(ReportTask task)
            {
                // get data
                var list = task.GetDataAsEnumerable<User>();
                // get format
                switch (task.Format)
                {
                    case ReportFormat.Html:
                        task.Result = ConvertToHtml(ConvertToXml(list).OuterXml,
                            ResModule.LoadResData("USERS_HTML", System.Text.Encoding.UTF8));
                        return task.HasResult;
                    case ReportFormat.Pdf:
                        task.Result = ConvertToPdf(ConvertToXml(list).OuterXml,
                            ResModule.LoadResData("USERS_PDF", System.Text.Encoding.UTF8));
                        return task.HasResult;
                    case ReportFormat.Csv:
                    case ReportFormat.Xls:
                    case ReportFormat.Xlsx:
                    case ReportFormat.Ods:
                        task.Result = ConvertToExcel(list);
                        return task.HasResult;
                    case ReportFormat.Xml:
                        task.Result = ConvertToXml(list).OuterXml;
                        return task.HasResult;

                    default:
                        return false;
                }
            }

            #endregion

            #region Protected

            protected override string RootElementName => "Users";

            #endregion

            #region Internal Methods

            /// <summary>
            /// Adds each user once under the root's Users section, checking by Id. The lazy Where
            /// sees users added earlier in the same loop, so users 2, 5, 2 produce two User
            /// elements. Only the user's own fields are exported here, unlike
            /// UserPoliciesReportHandler, which also adds workgroups and policies.
            /// </summary>
            internal static XmlNode ExportUsers(XmlNode root, IEnumerable<User> list)
            {
                var users = root.AddNodeAtRoot("Users");
                foreach (var user in list.Where(
                    // check if not already there
                    u => users.SelectSingleNode($"User[@Id='{u.Id}']") == null))
                {
                    // add to users
                    ExportToXml(users.AddNode("User"), user);
                }
                return root;
            }

            #endregion
        }

        #endregion

        #region User ImportExport Handler

        private class UserImportExportHandler : ImportExportHandler
        {
            #region Constructor

            public UserImportExportHandler(SecurityManager manager)
            {
                _Manager = manager;
            }

            #endregion

            #region Fields

            private readonly SecurityManager _Manager;

            #endregion

            #region Properties

            public override TransformFormat Format => TransformFormat.GDMXGD41;

            public override System.Type Type => typeof(User);

            public override int ListIcon => 1602;

            public override int ItemIcon => 1603;

            #endregion

            #region Methods

            public override IEnumerable<ItemInfo> GetItems()
            {
                // Users are listed by Username, while the other import/export handlers here use
                // Name.
                return _Manager.Users.Select(user => new ItemInfo(user.Username, user.Uri, ItemIcon));
            }

            #endregion
        }

        #endregion

        #region Company Report Handler

        private class CompanyReportHandler : ReportHandler
        {
            #region Properties

            public override System.Type Type => typeof(CompanyInfo);

            #endregion

            #region Methods

            public override bool CanHandle(System.Type type)
            {
                return base.CanHandle(type) || typeof(IEnumerable<CompanyInfo>).IsAssignableFrom(type);
            }

            /// <summary>
            /// Same format dispatch as the other report handlers, using the COMPANIES_ template
            /// resources.
            /// </summary>
            public override bool Transform(ReportTask task)
            {
                // get data
                var list = task.GetDataAsEnumerable<CompanyInfo>();
                // get format
                switch (task.Format)
                {
                    case ReportFormat.Html:
                        task.Result = ConvertToHtml(ConvertToXml(list).OuterXml,
                            ResModule.LoadResData("COMPANIES_HTML", System.Text.Encoding.UTF8));
                        return task.HasResult;
                    case ReportFormat.Pdf:
                        task.Result = ConvertToPdf(ConvertToXml(list).OuterXml,
                            ResModule.LoadResData("COMPANIES_PDF", System.Text.Encoding.UTF8));
                        return task.HasResult;
                    case ReportFormat.Csv:
                    case ReportFormat.Xls:
                    case ReportFormat.Xlsx:
                    case ReportFormat.Ods:
                        task.Result = ConvertToExcel(list);
                        return task.HasResult;
                    case ReportFormat.Xml:
                        task.Result = ConvertToXml(list).OuterXml;
                        return task.HasResult;

                    default:
                        return false;
                }
            }

            #endregion

            #region Protected

            /// <summary>
            /// Root element name for the company report XML. This handler overrides no XML builder,
            /// unlike the policy group and workgroup handlers.
            /// </summary>
            protected override string RootElementName => "CompanyInfos";

            #endregion
        }

        #endregion

        #region Company ImportExport Handler

        private class CompanyImportExportHandler : ImportExportHandler
        {
            #region Constructor

            public CompanyImportExportHandler(SecurityManager manager)
            {
                _Manager = manager;
            }

            #endregion

            #region Fields

            private readonly SecurityManager _Manager;

            #endregion

            #region Properties

            public override TransformFormat Format => TransformFormat.GDMXGD41;

            public override System.Type Type => typeof(CompanyInfo);

            public override int ListIcon => 1640;

            public override int ItemIcon => 1641;

            /// <summary>
            /// Overrides the handler's Uri and the item and list element names for companies.
            /// </summary>
            public override string Uri => "company://*";

            public override string ItemName => "company";

            public override string ListName => "companies";

            #endregion

            #region Methods

            public override IEnumerable<ItemInfo> GetItems()
            {
                // The lambda parameter is named user, but each element is a company from
                // _Manager.Companies, whose Name and Uri fill the item.
                return _Manager.Companies.Select(user => new ItemInfo(user.Name, user.Uri, ItemIcon));
            }

            #endregion
        }

        #endregion

        #region AuditReportHandler

        private partial class AuditReportHandler : ReportHandlerUI
        {
            #region Properties

            /// <summary>
            /// Type is the audit search criteria class rather than a record type.
            /// </summary>
            public override System.Type Type => typeof (AuditSearchCriteria);

            #endregion

            #region Methods

            /// <summary>
            /// Returns false for every task, so no Result is produced through this path. This
            /// handler's output is driven by the paging commands in CmdExecute.
            /// </summary>
            public override bool Transform(ReportTask task)
            {
                return false;
            }
                        
            #endregion

            #region Protected

            /// <summary>
            /// Registers each paging command with its caption, tooltip and menu text. FetchPtr
            /// becomes the page edit box and LabelPtr the page count label. Stop reads its menu
            /// string from the Report section, unlike the other commands.
            /// </summary>
            protected override void InitializeActions(XtremeCommandBars.CommandBarActions control)
            {
                control.Add(CmdIds.FirstPtr, "First", "", ResModule.LoadResMenuString(CmdIds.FirstPtr), true, false, true);
                control.Add(CmdIds.PreviousPtr, "Previous", "", ResModule.LoadResMenuString(CmdIds.PreviousPtr), true, false, true);
                control.Add(CmdIds.FetchPtr, "Page:", "Current Page", ResModule.LoadResMenuString(CmdIds.FetchPtr), true, false, true);
                control.Add(CmdIds.LabelPtr, "", "Available Pages", ResModule.LoadResMenuString(CmdIds.LabelPtr), true, false, true);
                control.Add(CmdIds.NextPtr, "Next", "", ResModule.LoadResMenuString(CmdIds.NextPtr), true, false, true);
                control.Add(CmdIds.LastPtr, "Last", "", ResModule.LoadResMenuString(CmdIds.LastPtr), true, false, true);
                control.Add(CmdIds.ShowAll, "Show All", "", ResModule.LoadResMenuString(CmdIds.ShowAll), true, false, true);
                control.Add(CmdIds.Stop, "Stop", "", ResModule.LoadResMenuString("Report", CmdIds.Stop), true, false, true);
            }

            /// <summary>
            /// Builds in one Results ribbon group the same controls as InitializeToolBar. It also
            /// assigns _FetchPtr and _FetchLbl, which InitializeTask and CmdExecute depend on; the
            /// label starts as ' of 0'.
            /// </summary>
            protected override void InitializeRibbonBar(XtremeCommandBars.RibbonTab control)
            {
                // nav group
                var group = control.AddGroup("Results", CmdIds.ResultsMenu, RibbonGroupOption.Default);
                group.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.FirstPtr);
                group.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.PreviousPtr);
                _FetchPtr = (XtremeCommandBars.CommandBarEdit)group.AddEx(XtremeCommandBars.XTPControlType.xtpControlEdit, CmdIds.FetchPtr);
                _FetchLbl = group.AddEx(XtremeCommandBars.XTPControlType.xtpControlLabel, CmdIds.LabelPtr, " of 0");
                group.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.NextPtr);
                group.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.LastPtr);
                group.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.ShowAll);
                group.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.Stop);
            }

            /// <summary>
            /// Toolbar counterpart of InitializeRibbonBar, with the same command order and
            /// BeginGroup separators before First, Show All and Stop. Whichever of the two runs
            /// last holds the _FetchPtr and _FetchLbl references.
            /// </summary>
            protected override void InitializeToolBar(XtremeCommandBars.CommandBar control)
            {
                control.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.FirstPtr,
                              CommandBarControlOption.BeginGroup);
                control.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.PreviousPtr);
                _FetchPtr = (XtremeCommandBars.CommandBarEdit)control.AddEx(XtremeCommandBars.XTPControlType.xtpControlEdit,
                                                                            CmdIds.FetchPtr);
                _FetchLbl = control.AddEx(XtremeCommandBars.XTPControlType.xtpControlLabel, CmdIds.LabelPtr,
                                          " of 0");
                control.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.NextPtr);
                control.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.LastPtr);
                control.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.ShowAll,
                              CommandBarControlOption.BeginGroup);
                control.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.Stop,
                              CommandBarControlOption.BeginGroup);
            }

            /// <summary>
            /// Ctrl+Home and Ctrl+End go to the first and last page, and Ctrl+PageUp and
            /// Ctrl+PageDown step one page. Escape alone triggers Stop.
            /// </summary>
            protected override void InitializeShortcuts(XtremeCommandBars.KeyBindings control)
            {
                control.Add(System.Windows.Forms.Keys.Control, System.Windows.Forms.Keys.Home, CmdIds.FirstPtr);
                control.Add(System.Windows.Forms.Keys.Control, System.Windows.Forms.Keys.End, CmdIds.LastPtr);
                control.Add(System.Windows.Forms.Keys.Control, System.Windows.Forms.Keys.PageUp, CmdIds.PreviousPtr);
                control.Add(System.Windows.Forms.Keys.Control, System.Windows.Forms.Keys.PageDown, CmdIds.NextPtr);
                control.Add(System.Windows.Forms.Keys.Escape, CmdIds.Stop);
            }

            /// <summary>
            /// Sets the title. When an edit box was built, it resets the box to page 0 with
            /// right-aligned text and fixed widths. Both bar builders set _FetchLbl together with
            /// _FetchPtr, so only _FetchPtr is checked. The page size is copied from the global
            /// report setting on every task.
            /// </summary>
            protected override void InitializeTask(ReportTask task)
            {
                base.SetReportText("Report - Audit History");

                if (_FetchPtr != null)
                {
                    _FetchPtr.Text = "0";
                    _FetchPtr.EditStyle = XtremeCommandBars.XTPCommandBarEditStyle.xtpEditStyleRight;
                    _FetchPtr.Width = 75;
                    _FetchLbl.Width = 60;
                }

                _Navigator.PageSize = GlobalSettings.ReportPageSize;
            }

            #endregion

            #region Private

            /// <summary>
            /// Maps each paging command to the navigator. First, previous, next and last move the
            /// navigator and then fetch that page with ExecCriteria(true). A typed page or Show All
            /// may instead run InitCriteria over a range.
            /// </summary>
            protected override void CmdExecute(XtremeCommandBars.CommandBarControl control)
            {
                switch (control.Id)
                {
                    case CmdIds.FetchPtr:
                        // When SetPage accepts the typed text and it names a range, InitCriteria
                        // runs and the edit box's buddy button becomes Stop. A single page is
                        // fetched with ExecCriteria and the buddy button is cleared with 0. Text
                        // that SetPage rejects is replaced by the navigator's current PageText.
                        if (_Navigator.SetPage(_FetchPtr.Text))
                        {
                            if (_Navigator.IsRange)
                            {
                                InitCriteria();
                                _FetchPtr.BuddyButtonId = CmdIds.Stop;
                            }
                            else
                            {
                                // fetch results
                                ExecCriteria(true);
                                _FetchPtr.BuddyButtonId = 0;
                            }
                        }
                        else
                        {
                            _FetchPtr.Text = _Navigator.PageText;
                        }
                        break;
                    case CmdIds.ShowAll:
                        // Show All follows the range path: on success InitCriteria runs with Stop
                        // as the buddy button; otherwise the edit box reverts to PageText.
                        if (_Navigator.SetAllPages())
                        {
                            InitCriteria();
                            _FetchPtr.BuddyButtonId = CmdIds.Stop;
                        }
                        else
                        {
                            _FetchPtr.Text = _Navigator.PageText;
                        }
                        break;
                    case CmdIds.FirstPtr:
                        _Navigator.MoveFirst();
                        ExecCriteria(true);
                        break;
                    case CmdIds.PreviousPtr:
                        _Navigator.MovePrevious();
                        ExecCriteria(true);
                        break;
                    case CmdIds.NextPtr:
                        _Navigator.MoveNext();
                        ExecCriteria(true);
                        break;
                    case CmdIds.LastPtr:
                        _Navigator.MoveLast();
                        ExecCriteria(true);
                        break;
                    case CmdIds.Stop:
                        // The && order means CancelCriteria is called only while _Running is set,
                        // and ShowResults runs only when CancelCriteria returns true.
                        if (_Running && CancelCriteria())
                            ShowResults();
                        break;
                }
            }

            #endregion

            #region Fields 

            // These fields repeat those declared in AuditReportHandler.cs; built once there.
            // private readonly SecurityManager _Manager;
            // private AuditSearchCriteria _Criteria;
            // private SearchResultNavigator _Navigator;

            // private XtremeCommandBars.CommandBarEdit _FetchPtr;
            // private XtremeCommandBars.CommandBarControl _FetchLbl;
            // private bool _Aborted, _Running;
            // private int _Page;

            // private System.ComponentModel.BackgroundWorker ExpThread;

            #endregion
        }

        #endregion
	}
}
