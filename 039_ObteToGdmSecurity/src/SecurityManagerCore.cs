/*
 * Builds relationship graphs around a company, workgroup, policy group or user, and produces audit
 * and security reports. The nested SecurityRelationshipHandler's OnLoad picks a ShowRelationships
 * overload from the type of its source object. Each overload grows one RelationshipNodes set
 * through the Add* helpers and then passes the whole set to ShowRelationships(nodes). The Add*
 * helpers reuse any node already present with the same Uri-derived id. The ShowAuditReport
 * overloads turn URI lists and a user name into AuditSearchCriteria and hand a ReportTask to
 * Transforms.ShowReport. Two report handlers render server settings or user policy data as HTML,
 * PDF, Excel or XML, depending on the task format.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Ixbetia;
using Ixbetia.WinACL;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Base.API;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Transforms;

namespace ObteTo.Gdm.Security
{
  /// <summary>Manages security elements in the client/store.</summary>
  public partial class SecurityManager : Ixbetia.WinACL.Dialogs, IGdmBaseAPI, ISecurityLists, IManagedSecurityActions
  {
    #region RelationshipHandler class

    [CLSCompliant(false)]
    protected class SecurityRelationshipHandler : RelationshipHandler
    {
      #region Fields

      /// <summary>
      /// Image indexes into the flow graph's image list. They only line up because
      /// InitializeFlowGraph adds the keys in the order policy group, workgroup, user, company.
      /// </summary>
      private const int FCI_POLICYGROUP = 0;
      private const int FCI_WORKGROUP = 1;
      private const int FCI_USER = 2;
      private const int FCI_COMPANY = 3;

      /// <summary>
      /// Owning manager, read for Companies, Workgroups, PolicyControl and GetCompanyWorkgroup
      /// while the graph is built.
      /// </summary>
      private readonly SecurityManager _MngRef;
      /// <summary>
      /// Object whose runtime type decides which graph OnLoad draws. A type outside the four
      /// handled ones leaves the cleared graph empty.
      /// </summary>
      private readonly object _Source;

      #endregion
      #region Public Methods

      /// <summary>
      /// Accepts exactly the four types that OnLoad has a branch for. A null source returns false,
      /// because every is test fails on null.
      /// </summary>
      internal static bool CanHandle(object source)
      {
        return source is CompanyInfo || source is Workgroup || source is PolicyGroup || source is User;
      }

      #endregion
      #region Helpers - Relationships

      /// <summary>
      /// Puts the company at the root and links it to its workgroups. Each workgroup's policy
      /// groups link to the workgroup, and the workgroup links to its users. Only when this is the
      /// company named in PolicyControl.CompanyCode are all other companies linked under it as
      /// well.
      /// </summary>
      private void ShowRelationships(CompanyInfo company)
      {
        RelationshipNodes nodes = new RelationshipNodes();
        RelationshipNode parent = AddCompany(nodes, company);

        // The match ignores case, so a code "acme" matches a CompanyCode of "ACME".
        if (string.Compare(company.Code, _MngRef.PolicyControl.CompanyCode, StringComparison.OrdinalIgnoreCase) == 0)
        {
          // Add non-admin companies
          foreach (CompanyInfo x in _MngRef.Companies.Where(info => !(info.Id == company.Id)))
          {
            RelationshipNode sibling = AddCompany(nodes, x);
            // The Find check keeps one item and one link per target, even if the same company is
            // reached twice.
            if (parent.Items.Find(sibling.Id) == null)
            {
              parent.Items.Add(new RelationshipItem(sibling.Id, sibling.Name));
              parent.Links.Add(new RelationshipLink { ItemId = sibling.Id, TargetNodeId = sibling.Id });
            }
          }
        }

        // Add relevant workgroups
        foreach (Workgroup workgroup in _MngRef.Workgroups.Where(wg =>
                         string.Compare(wg.CompanyCode, company.Code, StringComparison.OrdinalIgnoreCase) == 0))
        {
          // Workgroups are selected by a case-insensitive match between their CompanyCode and this
          // company's Code.
          RelationshipNode child = AddWorkgroup(nodes, workgroup);
          if (parent.Items.Find(child.Id) == null)
          {
            parent.Items.Add(new RelationshipItem(child.Id, child.Name));
            parent.Links.Add(new RelationshipLink { ItemId = child.Id, TargetNodeId = child.Id });
          }

          // Add relevant policy groups
          foreach (PolicyGroup policyGroup in workgroup.PolicyGroups)
          {
            RelationshipNode grandChild = AddPolicyGroup(nodes, policyGroup);
            // The link runs from the policy group to the workgroup, not the other way round. A
            // policy group shared by two workgroups is one node that carries links to both.
            if (grandChild.Items.Find(child.Id) == null)
            {
              grandChild.Items.Add(new RelationshipItem(child.Id, child.Name));
              grandChild.Links.Add(new RelationshipLink { ItemId = child.Id, TargetNodeId = child.Id });
            }
          }

          // Add users
          foreach (User user in workgroup.Users)
          {
            RelationshipNode grandChild = AddUser(nodes, user);
            if (child.Items.Find(grandChild.Id) == null)
            {
              child.Items.Add(new RelationshipItem(grandChild.Id, grandChild.Name));
              child.Links.Add(new RelationshipLink { ItemId = grandChild.Id, TargetNodeId = grandChild.Id });
            }
          }
        }

        // Load relationships
        ShowRelationships(nodes);
      }

      /// <summary>
      /// The node id comes from CoreGlobals.ComputeId(Uri). If a node with that id already exists,
      /// it is returned unchanged, so text and color are set only on the first add. The first node
      /// added to an empty set gets ContextColor and marks the graph's root; later companies get
      /// SuccessColor.
      /// </summary>
      private RelationshipNode AddCompany(RelationshipNodes nodes, CompanyInfo company)
      {
        int id = CoreGlobals.ComputeId(company.Uri);
        var node = nodes.Find(id);
        if (node != null) { return node; }

        StringBuilder sb = new StringBuilder(1024);
        sb.AppendLine("Code:  " + company.Code);
        // Optional detail lines are written only when the trimmed value is not blank.
        if (Strings.Trim(company.City).Length > 0) { sb.AppendLine("City:  " + company.City); }
        if (Strings.Trim(company.County).Length > 0) { sb.AppendLine("County:  " + company.County); }
        if (Strings.Trim(company.Country).Length > 0) { sb.AppendLine("Country:  " + company.Country); }

        // The name falls back to the company code when Name is null.
        nodes.Add(node = new RelationshipNode
        {
          Id = id,
          Name = company.Name ?? company.Code,
          Description = company.Uri,
          Text = sb.ToString(),
          Color = nodes.Count == 0 ? RelationshipNode.ContextColor : RelationshipNode.SuccessColor,
          ImageIndex = FCI_COMPANY
        });
        return node;
      }

      /// <summary>
      /// Puts the policy group at the root, links it to every workgroup whose PolicyGroups contains
      /// its id, and links each of those workgroups to its users.
      /// </summary>
      private void ShowRelationships(PolicyGroup policyGroup)
      {
        RelationshipNodes nodes = new RelationshipNodes();
        RelationshipNode parent = AddPolicyGroup(nodes, policyGroup);

        // Add relevant workgroups
        foreach (Workgroup workgroup in _MngRef.Workgroups.Where(wg => wg.PolicyGroups.Contains(policyGroup.Id)))
        {
          RelationshipNode child = AddWorkgroup(nodes, workgroup);
          if (parent.Items.Find(child.Id) == null)
          {
            parent.Items.Add(new RelationshipItem(child.Id, child.Name));
            parent.Links.Add(new RelationshipLink { ItemId = child.Id, TargetNodeId = child.Id });
          }

          // Add users
          foreach (User user in workgroup.Users)
          {
            RelationshipNode grandChild = AddUser(nodes, user);
            if (child.Items.Find(grandChild.Id) == null)
            {
              child.Items.Add(new RelationshipItem(grandChild.Id, grandChild.Name));
              child.Links.Add(new RelationshipLink { ItemId = grandChild.Id, TargetNodeId = grandChild.Id });
            }
          }
        }

        // Load relationships
        ShowRelationships(nodes);
      }

      /// <summary>
      /// Builds the detail text for a policy group. For the admin group named in
      /// PolicyControl.AdminGroup it writes "*" instead of counting and listing its policies.
      /// </summary>
      private RelationshipNode AddPolicyGroup(RelationshipNodes nodes, PolicyGroup policyGroup)
      {
        int id = CoreGlobals.ComputeId(policyGroup.Uri);
        var node = nodes.Find(id);
        if (node != null) { return node; }

        StringBuilder sb = new StringBuilder(1024);
        sb.AppendLine("Permission:  " + policyGroup.Permission.GetPermissionText());
        // The comparison ignores case, so "ADMINS" matches an AdminGroup of "admins".
        if (policyGroup.Name.Equals(_MngRef.PolicyControl.AdminGroup, StringComparison.OrdinalIgnoreCase))
        {
          sb.AppendLine("Policies:  *");
        }
        else
        {
          // Policy URIs are sorted, lowercased and packed into lines joined by ",  ". A line is
          // extended only while the joined text stays under 61 characters. Example: a 30-character
          // line plus a 27-character URI gives 30+3+27=60, which is appended. A 28-character URI
          // gives 61, so the line is flushed and that URI starts a new one.
          sb.AppendLine("Policies:  " + policyGroup.Policies.Count);
          string line = null;
          foreach (Policy policy in policyGroup.Policies.OrderBy(pl => pl.Uri))
          {
            string uri = Strings.LCase(policy.Uri);
            if (string.IsNullOrEmpty(line)) { line = uri; }
            else if ((line + ",  " + uri).Length < 61) { line += ",  " + uri; }
            else
            {
              sb.AppendLine(line);
              line = uri;
            }
          }
          // Writes the last line that is still being built. When there are no policies, line stays
          // null and only the count line is written.
          if (line != null) { sb.AppendLine(line); }
        }

        // Policy groups that are not the root are drawn in SpecialColor. The description puts the
        // Uri and the Description on separate lines.
        nodes.Add(node = new RelationshipNode
        {
          Id = id,
          Name = policyGroup.Name,
          Description = policyGroup.Uri + "\r\n" + policyGroup.Description,
          Text = sb.ToString(),
          Color = nodes.Count == 0 ? RelationshipNode.ContextColor : RelationshipNode.SpecialColor,
          ImageIndex = FCI_POLICYGROUP
        });
        return node;
      }

      /// <summary>
      /// Puts the workgroup at the root. Each of its policy groups links to it, and it links to
      /// each of its users, so the graph shows policy groups above the workgroup and users below.
      /// </summary>
      private void ShowRelationships(Workgroup workgroup)
      {
        RelationshipNodes nodes = new RelationshipNodes();
        RelationshipNode parent = AddWorkgroup(nodes, workgroup);

        // Policy groups
        foreach (PolicyGroup policyGroup in workgroup.PolicyGroups)
        {
          RelationshipNode child = AddPolicyGroup(nodes, policyGroup);
          if (child.Items.Find(parent.Id) == null)
          {
            child.Items.Add(new RelationshipItem(parent.Id, parent.Name));
            child.Links.Add(new RelationshipLink { ItemId = parent.Id, TargetNodeId = parent.Id });
          }
        }

        // Users
        foreach (User user in workgroup.Users)
        {
          RelationshipNode child = AddUser(nodes, user);
          if (parent.Items.Find(child.Id) == null)
          {
            parent.Items.Add(new RelationshipItem(child.Id, child.Name));
            parent.Links.Add(new RelationshipLink { ItemId = child.Id, TargetNodeId = child.Id });
          }
        }

        // Load relationships
        ShowRelationships(nodes);
      }

      /// <summary>
      /// Workgroup nodes carry only counts of policy groups and users as text. Non-root workgroups
      /// are drawn in MixedColor.
      /// </summary>
      private RelationshipNode AddWorkgroup(RelationshipNodes nodes, Workgroup workgroup)
      {
        int id = CoreGlobals.ComputeId(workgroup.Uri);
        var node = nodes.Find(id);
        if (node != null) { return node; }

        nodes.Add(node = new RelationshipNode
        {
          Id = id,
          Name = workgroup.Name,
          Text = string.Format("Policy groups: {0}\r\nUsers: {1}", workgroup.PolicyGroups.Count, workgroup.Users.Count),
          Description = workgroup.Uri + "\r\n" + workgroup.Description,
          Color = nodes.Count == 0 ? RelationshipNode.ContextColor : RelationshipNode.MixedColor,
          ImageIndex = FCI_WORKGROUP
        });
        return node;
      }

      /// <summary>
      /// Puts the user at the root and finds the user's workgroups. Each workgroup links to the
      /// user, and each of the workgroup's policy groups links to the workgroup.
      /// </summary>
      private void ShowRelationships(User user)
      {
        RelationshipNodes nodes = new RelationshipNodes();
        RelationshipNode parent = AddUser(nodes, user);

        Workgroup[] workgroups;
        // On a tenant server that is not multi-tenant, a system user is shown with the single
        // workgroup from GetCompanyWorkgroup instead of a membership search.
        if (!ServerGlobals.IsMultiTenant && ServerGlobals.IsTenant && user.IsSystem)
        {
          workgroups = new[] { _MngRef.GetCompanyWorkgroup(user) };
        }
        else
        {
          workgroups = _MngRef.Workgroups.Where(wg => wg.Users.Contains(user.Id)).ToArray();
        }

        // Get workgroups
        foreach (Workgroup workgroup in workgroups)
        {
          RelationshipNode child = AddWorkgroup(nodes, workgroup);
          if (child.Items.Find(child.Id) == null)
          {
            // The link runs from the workgroup to the user, the same direction the workgroup and
            // policy-group graphs use for users.
            child.Items.Add(new RelationshipItem(parent.Id, parent.Name));
            child.Links.Add(new RelationshipLink { ItemId = parent.Id, TargetNodeId = parent.Id });
          }

          // Add relevant policy groups
          foreach (PolicyGroup policyGroup in workgroup.PolicyGroups)
          {
            RelationshipNode grandChild = AddPolicyGroup(nodes, policyGroup);
            if (grandChild.Items.Find(child.Id) == null)
            {
              grandChild.Items.Add(new RelationshipItem(child.Id, child.Name));
              grandChild.Links.Add(new RelationshipLink { ItemId = child.Id, TargetNodeId = child.Id });
            }
          }
        }

        ShowRelationships(nodes);
      }

      /// <summary>
      /// The user's full name is the node label and the username is its description. Department,
      /// job function and manager lines appear only when not blank.
      /// </summary>
      private RelationshipNode AddUser(RelationshipNodes nodes, User user)
      {
        int id = CoreGlobals.ComputeId(user.Uri);
        var node = nodes.Find(id);
        if (node != null) { return node; }

        StringBuilder sb = new StringBuilder(1024);
        sb.AppendLine("Username:  " + user.Username);
        sb.AppendLine("Authentication:  " + user.AuthenticationMethod.GetDescription());
        sb.AppendLine("Auditing:  " + (user.AuditDisabled ? "Disabled" : "Enabled"));
        if (Strings.Trim(user.Department).Length > 0) { sb.AppendLine("Department:  " + user.Department); }
        if (Strings.Trim(user.JobFunction).Length > 0) { sb.AppendLine("Job function:  " + user.JobFunction); }
        if (Strings.Trim(user.ManagerName).Length > 0) { sb.AppendLine("Manager:  " + user.ManagerName); }

        // Non-root users are drawn in DefaultColor.
        nodes.Add(node = new RelationshipNode
        {
          Id = id,
          Name = user.FullName,
          Description = user.Username,
          Text = sb.ToString(),
          Color = nodes.Count == 0 ? RelationshipNode.ContextColor : RelationshipNode.DefaultColor,
          ImageIndex = FCI_USER
        });
        return node;
      }

      #endregion
      #region RelationshipHandler overrides

      protected override void OnLoad()
      {
        // A wait cursor is shown while the graph is built.
        using (new WaitCursor())
        {
          // The graph is cleared first so nodes from an earlier load do not stay on screen.
          FlowGraph.Clear();

          if (_Source is PolicyGroup)
          {
            PolicyGroup source = (PolicyGroup)_Source;
            Icon = GlobalResources.LoadGlbResIcon(1607);
            Text = "Policy Group Relationships - " + source.Name;
            ShowRelationships(source);
          }
          else if (_Source is Workgroup)
          {
            Workgroup source = (Workgroup)_Source;
            Icon = GlobalResources.LoadGlbResIcon(1609);
            Text = "Workgroup Relationships - " + source.Name;
            ShowRelationships(source);
          }
          else if (_Source is CompanyInfo)
          {
            CompanyInfo source = (CompanyInfo)_Source;
            Icon = GlobalResources.LoadGlbResIcon(1641);
            Text = "Company Relationships - " + source.Name;
            ShowRelationships(source);
          }
          else if (_Source is User)
          {
            User source = (User)_Source;
            Icon = GlobalResources.LoadGlbResIcon(1603);
            Text = "User Relationships - " + source.FullName + " (" + source.Username + ")";
            ShowRelationships(source);
          }

          // The view is reset after the nodes are added, so that it fits the new graph.
          FlowGraph.ResetView();
        }
      }

      protected override void InitializeFlowGraph()
      {
        // The position of each key here sets the FCI_* index used by the Add* helpers. Reordering
        // the keys would give nodes the wrong icons.
        AddImages(new[] { "1607", "1609", "1603", "1641" });
      }

      #endregion

      public SecurityRelationshipHandler(SecurityManager manager, object source)
      {
        // The constructor only stores its arguments. No graph work happens until OnLoad.
        _MngRef = manager;
        _Source = source;
      }
    }

    #endregion

    #region Report callbacks

    /// <summary>Show the audit report.</summary>
    public DialogResult ShowAuditReport(IEnumerable<string> uris, string user, IWin32Window owner = null,
               bool modeless = false)
    {
      // When history reporting is turned off by group policy or the audit-history feature is off,
      // the method shows an access-denied error. It then sets this form's DialogResult to Abort
      // and returns Abort without running any search.
      if (GroupPolicies.DisableHistoryReport || !FeatureControl.AuditHistory)
      {
        ErrorDialog.Show(GenericError.AccessDenied,
                                 TaskDialogIcon.SecurityError, TaskDialogButton.OK);

        DialogResult = DialogResult.Abort;
        return DialogResult.Abort;
      }

      // Turns the URIs into a filter on the Uri property.
      string[] properties = uris.AsArray();
      AuditSearchCriteria criteria = new AuditSearchCriteria(new PropertyItems());

      if (properties.Length == 1)
      {
        // A single URI gives the criterion "AND LIKE <uri>".
        criteria.CustomCriteria.Add(new PropertyItem("Uri", BaseType.String, "AND LIKE " + properties[0]));
      }
      else
      {
        // Several URIs are joined as alternatives. For a, b, c the value becomes "AND LIKE a\n OR
        // LIKE b\n OR LIKE c", with no newline after the last one. An empty list also takes this
        // branch and adds a Uri criterion with an empty value.
        StringBuilder sb = new StringBuilder(512);
        for (int i = 0; i < properties.Length; i++)
        {
          if (i == 0) { sb.Append(@"AND LIKE " + properties[0] + "\n"); }
          else if (i == properties.Length - 1)
          {
            sb.Append(" OR LIKE " + properties[i]);
          }
          else
          {
            sb.Append(" OR LIKE " + properties[i] + "\n");
          }
        }
        criteria.CustomCriteria.Add(new PropertyItem("Uri", BaseType.String, sb.ToString()));
      }

      // A user filter "AND = <name>" is added only when the trimmed name is not empty. A blank
      // name searches all users.
      if (!string.IsNullOrEmpty(Strings.Trim(user)))
      {
        criteria.CustomCriteria.Add(new PropertyItem("User", BaseType.String, "AND = " + Strings.Trim(user)));
      }

      // The criteria overload checks the same policy and feature gate again before showing the
      // report.
      return ShowAuditReport(criteria, owner, modeless);
    }

    /// <summary>Show the audit report.</summary>
    public DialogResult ShowAuditReport(IEnumerable<AuditInfo> auditInfos, IWin32Window owner = null, bool modeless = false)
    {
      // Builds the report straight from the given audit records rather than from search criteria.
      return Transforms.ShowReport(new ReportTask(auditInfos), owner, modeless);
    }

    /// <summary>Show the audit report.</summary>
    public DialogResult ShowAuditReport(IWin32Window owner = null, bool modeless = false)
    {
      // Empty criteria place no Uri or User filter on the audit report.
      return ShowAuditReport(new AuditSearchCriteria(), owner, modeless);
    }

    /// <summary>Show the audit report.</summary>
    public DialogResult ShowAuditReport(AuditSearchCriteria criteria, IWin32Window owner = null, bool modeless = false)
    {
      // The report runs only when history reporting is allowed and the audit-history feature is
      // on. Otherwise the same access-denied and Abort path as the URI overload is taken.
      if (!GroupPolicies.DisableHistoryReport && FeatureControl.AuditHistory)
      {
        return Transforms.ShowReport(new ReportTask(criteria), owner, modeless);
      }

      ErrorDialog.Show(GenericError.AccessDenied,
                               TaskDialogIcon.SecurityError, TaskDialogButton.OK);

      DialogResult = DialogResult.Abort;
      return DialogResult.Abort;
    }

    #endregion

    #region Implmentation classes

    /// <summary>
    /// Renders server settings. It accepts a single ServerSetting through the base check, or any
    /// type that can be assigned to IEnumerable&lt;ServerSetting&gt;.
    /// </summary>
    private class ServerSettingReportHandler : ReportHandler
    {
      #region ReportHandler overrides

      public override Type Type { get { return typeof(ServerSetting); } }
      public override bool CanHandle(Type type)
      {
        return base.CanHandle(type) || typeof(IEnumerable<ServerSetting>).IsAssignableFrom(type);
      }

      protected override string RootElementName { get { return "ServerSettings"; } }

      /// <summary>
      /// HTML and PDF output transform the settings XML through a template loaded from resources.
      /// Excel is tested as a bit flag, so any format value carrying the Excel bit is handled
      /// there. A format matched by none of the branches returns false.
      /// </summary>
      public override bool Transform(ReportTask task)
      {
        IEnumerable<ServerSetting> settings = task.GetDataAsEnumerable<ServerSetting>();

        if (task.Format == ReportFormat.Html)
        {
          task.Result = ConvertToHtml(ConvertToXml(settings).OuterXml, ResModule.LoadResData("SERVERSETTINGS_HTML", System.Text.Encoding.UTF8));
          return task.HasResult;
        }

        if (task.Format == ReportFormat.Pdf)
        {
          task.Result = ConvertToPdf(ConvertToXml(settings).OuterXml, ResModule.LoadResData("SERVERSETTINGS_PDF", System.Text.Encoding.UTF8));
          return task.HasResult;
        }

        if ((task.Format & ReportFormat.Excel) != 0)
        {
          // The Excel sheet has two columns, DisplayName and Value.
          task.Result = ConvertToExcel(settings, "DisplayName", "Value");
          return task.HasResult;
        }

        if (task.Format == ReportFormat.Xml)
        {
          task.Result = ConvertToXml(settings).OuterXml;
          return task.HasResult;
        }

        return false;
      }

      #endregion
    }

    private partial class UserPoliciesReportHandler : ReportHandler
    {
      #region Fields

      /// <summary>
      /// Read by ConvertToXml to find a user's workgroups and the company workgroup.
      /// </summary>
      private readonly SecurityManager _Manager;

      #endregion
      #region ReportHandler overrides

      public override Type Type { get { return typeof(ReportData); } }
      /// <summary>
      /// Returns false when the task carries no ReportData. When Policies is set, the report covers
      /// only the first user with those policies; otherwise it lists all users in Users.
      /// </summary>
      public override bool Transform(ReportTask task)
      {
        ReportData data = task.GetData<ReportData>();
        if (data == null) { return false; }

        if (task.Format == ReportFormat.Html)
        {
          task.Result = ConvertToHtml(
              data.Policies != null ? ConvertToXml(data.Users[0], data.Policies).OuterXml : ConvertToXml(data.Users).OuterXml,
              ResModule.LoadResData("USERPOLICIES_HTML", System.Text.Encoding.UTF8));

          return task.HasResult;
        }

        if (task.Format == ReportFormat.Pdf)
        {
          task.Result = ConvertToPdf(
             data.Policies != null ? ConvertToXml(data.Users[0], data.Policies).OuterXml : ConvertToXml(data.Users).OuterXml,
              ResModule.LoadResData("USERPOLICIES_PDF", System.Text.Encoding.UTF8));

          return task.HasResult;
        }

        if ((task.Format & ReportFormat.Excel) != 0)
        {
          // In Excel output the policy sheet does not include the user details that the XML-based
          // formats carry.
          task.Result = data.Policies != null ? ConvertToExcel(data.Policies) : ConvertToExcel(data.Users);
          return task.HasResult;
        }

        if (task.Format == ReportFormat.Xml)
        {
          task.Result = data.Policies != null ? ConvertToXml(data.Users[0], data.Policies).OuterXml : ConvertToXml(data.Users).OuterXml;
          return task.HasResult;
        }

        return false;
      }

      #endregion
      #region Implementation

      /// <summary>
      /// Writes one User element under Users, holding references to the user's workgroups and a
      /// Policies list. The full workgroup elements go under a shared Workgroups element at the
      /// root.
      /// </summary>
      protected XmlNode ConvertToXml(User user, Policies policies)
      {
        XmlNode result = CreateRootNode();
        XmlNode workgroups = result.AddNodeAtRoot("Workgroups");
        XmlNode users = ExportToXml(result.AddNodeAtRoot("Users").AddNode("User"), user);

        XmlNode usersWorkgroups = users.AddNode("Workgroups");
        Workgroup[] array = _Manager.Workgroups.GetWorkgroups(user).ToArray();
        
        // If no workgroups on a single tenant system add the company workgroup
        if (array.Length == 0 && !ServerGlobals.IsMultiTenant && ServerGlobals.IsTenant)
        {
          array = new[] { _Manager.GetCompanyWorkgroup(user) };
        }

        foreach (Workgroup workgroup in array)
        {
          // The user element holds only the workgroup Id. The workgroup's details are written
          // once, under the root Workgroups element.
          usersWorkgroups.AddNode("Workgroup").AddAttribute("Id", Convert.ToString(workgroup.Id));
          // The XPath looks for a Workgroup whose Id attribute equals this id, so a workgroup
          // already written is not exported twice.
          if (workgroups.SelectSingleNode(string.Format("Workgroup[@Id='{0}']", workgroup.Id)) == null)
          {
            ExportToXml(workgroups.AddNode("Workgroup"), workgroup);
          }
        }

        XmlNode policiesNode = users.AddNode("Policies");
        // Sorts the passed collection itself before it is written, so the XML lists policies in
        // sorted order.
        policies.Sort();
        foreach (Policy policy in policies)
        {
          XmlNode policyNode = policiesNode.AddNode("Policy");
          policyNode.AddAttribute("Uri", policy.Uri);
          // Permissions holds the permission as its integer value; the next two attributes hold
          // the value itself and its display text.
          policyNode.AddAttribute("Permissions", Convert.ToString(Convert.ToInt32(policy.Permission)));
          policyNode.AddAttribute("Permission", policy.Permission);
          policyNode.AddAttribute("PermissionText", policy.PermissionText);
        }

        return result;
      }

      #endregion
    }

    #endregion
  }
}
