/*
 * Fills the IDE task panel for the folder-tree node described by the event arguments, choosing
 * content by the node's reference type. The panel has two parts, a command list of numbered groups
 * and commands, and a list of detail lines. For most types the command list is rebuilt only when
 * TaskPanel.NewKey returns true for the key passed to it, while the details are cleared and
 * refilled on every call. Details come from the node text, from lookups in Workspace, Data and
 * Types by the node's Id or Code, or from resource strings. A reference type with no case here
 * leaves the panel as it was.
 */
using System;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Extensibility;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Settings;

namespace ObteTo.Gdm.Ide
{
	internal partial class FolderManager : IdeHandlerExt
	{
		public void ShowTaskCmds(IdeFolderNodeEventArgs e)
		{
			// info and e.NodeInfo are the same object, so the cases that read e.NodeInfo.Id read
			// the same Id as info.Id.
			KeyInfo info = e.NodeInfo;
			switch (info.RefType) {
				case KeyRefType.Server:
					// The server commands are rebuilt only when NewKey returns true for this
					// node's own key. The details below are refreshed on every call whatever it
					// returns.
					if (TaskPanel.NewKey(e.Key)) {
						TaskPanel.Clear();
						TaskPanel.AddGroup(1, "Server");
						// The first argument of AddCommand matches the number given to AddGroup,
						// which places the command under that group. Every command in this method
						// is added with the SecurityDenied state.
						TaskPanel.AddCommand(1, 915, "Disconnect", 915, IdeCmdActionState.SecurityDenied);
						// Change Password is offered only when not in market view and when the
						// server uses the Veldelia authentication method. If either test fails,
						// the group has just Disconnect and Server Registrations.
						if (!ServerGlobals.IsMarketView && ServerUri.AuthenticationMethod == AuthenticationMethod.Veldelia) {
							TaskPanel.AddCommand(1, 1629, "Change Password", 1629, IdeCmdActionState.SecurityDenied);
						}
						TaskPanel.AddCommand(1, 914, "Server Registrations", 914, IdeCmdActionState.SecurityDenied);
						// The File and Others groups are added only in the extended version. In
						// other versions the panel shows just the Server group.
						if (CommandLineArgs.Current.IsExtendedVersion) {
							TaskPanel.AddGroup(2, "File");
							TaskPanel.AddCommand(2, 649, "New File", 649, IdeCmdActionState.SecurityDenied);
							TaskPanel.AddCommand(2, 501, "Open File", 501, IdeCmdActionState.SecurityDenied);
							TaskPanel.AddGroup(3, "Others");
							TaskPanel.AddCommand(3, 912, "Scheduled Tasks", 912, IdeCmdActionState.SecurityDenied);
						}
					}
					// ClearDetails clears only the detail lines, so the command list built above,
					// or the one kept from an earlier call, stays in place.
					TaskPanel.ClearDetails();
					TaskPanel.AddDetail(MyApp.ServerUri.Name);
					TaskPanel.AddDetail("Version", MyApp.IdeApp.Version);
					// The server URL line is left out when the group policy hides server URLs. The
					// version and user lines are shown either way.
					if (!GroupPolicies.HideServerUrls) {
						TaskPanel.AddDetail("Url", MyApp.ServerUri.GetServerUrl());
					}
					TaskPanel.AddDetail("User Details");
					TaskPanel.AddDetail("Login", PolicyControl.LoginId);
					TaskPanel.AddDetail("Name", PolicyControl.FullName);
					TaskPanel.AddDetail("Company", PolicyControl.Company);
					TaskPanel.AddDetail("Department", PolicyControl.Department);
					TaskPanel.AddDetail("Email", PolicyControl.Email);
					break;
				case KeyRefType.AutoGroup:
					// Folder nodes like this one get no commands, just a title and a resource
					// string. Both are written only when NewKey returns true, so a repeat call for
					// the same key changes nothing.
					if (TaskPanel.NewKey(e.Key)) {
						TaskPanel.Clear();
						TaskPanel.AddDetail("Auto Groups");
						TaskPanel.AddDetail(string.Empty, ResModule.LoadResString(206));
					}
					break;
				case KeyRefType.ByDate:
					// ByDate nodes with a positive Id show Model commands and a data supplier's
					// content. Nodes with Id 0 or less fall to the else branch and show the By
					// Category text instead.
					if (e.NodeInfo.Id > 0) {
						// The key checked here is built from DataSupplier and 0, not from this
						// node. It therefore has the same value for every positive-Id ByDate node,
						// whichever one is selected.
						if (TaskPanel.NewKey(KeyInfo.GetKey(KeyRefType.DataSupplier, 0))) {
							TaskPanel.Clear();
							TaskPanel.AddGroup(1, "Model");
							TaskPanel.AddCommand(1, 603, "New Model", 603, IdeCmdActionState.SecurityDenied);
							TaskPanel.AddCommand(1, 2001, "Model Wizard", 2001, IdeCmdActionState.SecurityDenied);
						}
						TaskPanel.ClearDetails();
						TaskPanel.AddDetail(e.Node.Text);
						// The content is looked up by the node's Id. If nothing is found, only the
						// node text is shown.
						DataContent content = Types.DataSuppliers.FindContent(e.NodeInfo.Id);
						if (content != null) {
							TaskPanel.AddDetail("Code", content.Code);
							TaskPanel.AddDetail("Description", content.Details);
						}
					} else if (TaskPanel.NewKey(e.Key)) {
						TaskPanel.Clear();
						TaskPanel.AddDetail("By Category");
						TaskPanel.AddDetail(string.Empty, ResModule.LoadResString(207));
					}
					break;
				case KeyRefType.ByProvider:
					if (TaskPanel.NewKey(e.Key)) {
						TaskPanel.Clear();
						TaskPanel.AddDetail("By Supplier");
						TaskPanel.AddDetail(string.Empty, ResModule.LoadResString(208));
					}
					break;
				case KeyRefType.ByPackage:
					if (TaskPanel.NewKey(e.Key)) {
						TaskPanel.Clear();
						TaskPanel.AddDetail("By Package");
						TaskPanel.AddDetail(string.Empty, ResModule.LoadResString(460));
					}
					break;
				case KeyRefType.ByTemplate:
					if (TaskPanel.NewKey(e.Key)) {
						TaskPanel.Clear();
						TaskPanel.AddDetail("By Template");
						TaskPanel.AddDetail(string.Empty, ResModule.LoadResString(209));
					}
					break;
				case KeyRefType.ByView:
					if (TaskPanel.NewKey(e.Key)) {
						TaskPanel.Clear();
						TaskPanel.AddDetail("By View");
						TaskPanel.AddDetail(string.Empty, ResModule.LoadResString(224));
					}
					break;
				case KeyRefType.SearchResult:
					if (TaskPanel.NewKey(e.Key)) {
						TaskPanel.Clear();
						TaskPanel.AddDetail("Search Results");
						TaskPanel.AddDetail(string.Empty, ResModule.LoadResString(210));
					}
					break;
				case KeyRefType.Models:
					// Unlike most cases, the Models details are written inside the NewKey block,
					// so they are not refreshed on a repeat call for the same key.
					if (TaskPanel.NewKey(e.Key)) {
						TaskPanel.Clear();
						TaskPanel.AddGroup(1, "Models");
						TaskPanel.AddCommand(1, 603, "New Model", 603, IdeCmdActionState.SecurityDenied);
						TaskPanel.AddCommand(1, 2001, "Model Wizard", 2001, IdeCmdActionState.SecurityDenied);
						TaskPanel.AddDetail("Models");
						TaskPanel.AddDetail(string.Empty, ResModule.LoadResString(402));
					}
					break;
				case KeyRefType.Model:
					// This key is built from the reference type alone, not from e.Key, so it has
					// the same value for every Model node. The details below always show the
					// selected model.
					if (TaskPanel.NewKey(KeyInfo.GetKey(KeyRefType.Model))) {
						TaskPanel.Clear();
						TaskPanel.AddGroup(1, "Model");
						TaskPanel.AddCommand(1, 604, "New Profile", 604, IdeCmdActionState.SecurityDenied);
						TaskPanel.AddCommand(1, 623, "New Curve", 623, IdeCmdActionState.SecurityDenied);
						TaskPanel.AddCommand(1, 631, "New Matrix", 631, IdeCmdActionState.SecurityDenied);
						TaskPanel.AddCommand(1, 606, "New Event", 606, IdeCmdActionState.SecurityDenied);
						TaskPanel.AddCommand(1, 607, "New Identity", 607, IdeCmdActionState.SecurityDenied);
					}
					TaskPanel.ClearDetails();
					TaskPanel.AddDetail(e.Node.Text);
					// If no model matches the Id, the panel shows only the node text and no Type
					// or Template lines.
					Model model = Workspace.Models.Find(info.Id);
					if (model != null) {
						TaskPanel.AddDetail(string.Empty, model.Description);
						TaskPanel.AddDetail("Type", Data.ModelTypes.GetDisplayName(model.TypeId));
						TaskPanel.AddDetail("Template", Types.Templates.GetDisplayName(model.TemplateId));
					}
					break;
				case KeyRefType.Profile:
					if (TaskPanel.NewKey(KeyInfo.GetKey(KeyRefType.Profile))) {
						TaskPanel.Clear();
						TaskPanel.AddGroup(1, "Profile");
						TaskPanel.AddCommand(1, 605, "New Version", 605, IdeCmdActionState.SecurityDenied);
						TaskPanel.AddCommand(1, 606, "New Event", 606, IdeCmdActionState.SecurityDenied);
						TaskPanel.AddCommand(1, 607, "New Identity", 607, IdeCmdActionState.SecurityDenied);
					}
					TaskPanel.ClearDetails();
					TaskPanel.AddDetail(e.Node.Text);
					Profile profile = Workspace.Models.FindProfile(info.Id);
					if (profile != null) {
						TaskPanel.AddDetail("Type", Data.DataTypes.GetDisplayName(profile.DataTypeId));
					}
					break;
				case KeyRefType.Option:
					if (TaskPanel.NewKey(KeyInfo.GetKey(KeyRefType.Option))) {
						TaskPanel.Clear();
						TaskPanel.AddGroup(1, "Option");
						TaskPanel.AddCommand(1, 606, "New Event", 606, IdeCmdActionState.SecurityDenied);
						TaskPanel.AddCommand(1, 607, "New Identity", 607, IdeCmdActionState.SecurityDenied);
					}
					TaskPanel.ClearDetails();
					TaskPanel.AddDetail(e.Node.Text);
					Option option = Workspace.Models.FindOption(info.Id);
					if (option != null) {
						TaskPanel.AddDetail("Type", Data.DataTypes.GetDisplayName(option.DataTypeId));
					}
					break;
				case KeyRefType.Structure:
					// Structure, event and tenor nodes call Clear without a NewKey check. Each
					// call empties both commands and details and shows no commands at all.
					TaskPanel.Clear();
					TaskPanel.AddDetail(e.Node.Text);
					Structure structure = Workspace.Models.FindStructure(info.Id);
					if (structure != null) {
						TaskPanel.AddDetail("Type", Data.DataTypes.GetDisplayName(structure.DataTypeId));
					}
					break;
				case KeyRefType.Curve:
					if (TaskPanel.NewKey(KeyInfo.GetKey(KeyRefType.Curve))) {
						TaskPanel.Clear();
						TaskPanel.AddGroup(1, "Curve");
						TaskPanel.AddCommand(1, 606, "New Event", 606, IdeCmdActionState.SecurityDenied);
						TaskPanel.AddCommand(1, 607, "New Identity", 607, IdeCmdActionState.SecurityDenied);
					}
					TaskPanel.ClearDetails();
					TaskPanel.AddDetail(e.Node.Text);
					Curve curve = Workspace.Models.FindCurve(e.NodeInfo.Id);
					if (curve != null) {
						TaskPanel.AddDetail("Type", Data.DataTypes.GetDisplayName(curve.DataTypeId));
					}
					break;
				case KeyRefType.Matrix:
					if (TaskPanel.NewKey(KeyInfo.GetKey(KeyRefType.Matrix))) {
						TaskPanel.Clear();
						TaskPanel.AddGroup(1, "Matrix");
						TaskPanel.AddCommand(1, 606, "New Event", 606, IdeCmdActionState.SecurityDenied);
						TaskPanel.AddCommand(1, 607, "New Identity", 607, IdeCmdActionState.SecurityDenied);
					}
					TaskPanel.ClearDetails();
					TaskPanel.AddDetail(e.Node.Text);
					Matrix matrix = Workspace.Models.FindMatrix(e.NodeInfo.Id);
					if (matrix != null) {
						TaskPanel.AddDetail("Type", Data.DataTypes.GetDisplayName(matrix.DataTypeId));
					}
					break;
				case KeyRefType.Event:
				case KeyRefType.MatrixEvent:
				case KeyRefType.OptionEvent:
				case KeyRefType.StructureEvent:
					TaskPanel.Clear();
					TaskPanel.AddDetail("OnDate");
					TaskPanel.AddDetail(string.Empty, e.Node.Text);
					break;
				case KeyRefType.CurveTenors:
					TaskPanel.Clear();
					TaskPanel.AddDetail("Tenors");
					TaskPanel.AddDetail(string.Empty, "Tenors for the curve.");
					break;
				case KeyRefType.MatrixTenors:
					TaskPanel.Clear();
					TaskPanel.AddDetail("Tenors");
					TaskPanel.AddDetail(string.Empty, "Tenors for the matrix.");
					break;
				case KeyRefType.OptionTenors:
					TaskPanel.Clear();
					TaskPanel.AddDetail("Tenors");
					TaskPanel.AddDetail(string.Empty, "Tenors for the option.");
					break;
				case KeyRefType.CurveTenor:
				case KeyRefType.MatrixTenor:
				case KeyRefType.OptionTenor:
					TaskPanel.Clear();
					TaskPanel.AddDetail("Tenor");
					TaskPanel.AddDetail(string.Empty, e.Node.Text);
					break;
				case KeyRefType.Version:
					if (TaskPanel.NewKey(KeyInfo.GetKey(KeyRefType.Version))) {
						TaskPanel.Clear();
						TaskPanel.AddGroup(1, "Version");
						TaskPanel.AddCommand(1, 606, "New Event", 606, IdeCmdActionState.SecurityDenied);
					}
					TaskPanel.ClearDetails();
					TaskPanel.AddDetail(e.Node.Text);
					ObteTo.Gdm.API.Version version = Workspace.Models.FindVersion(e.NodeInfo.Id);
					if (version != null) {
						TaskPanel.AddDetail(string.Empty, version.RangeUri);
						TaskPanel.AddDetail("Resource", version.Resource);
						// A formula version shows the literal {Formula} as its source. Otherwise
						// the version's Source value is shown.
						TaskPanel.AddDetail("Source", version.IsFormula ? "{Formula}" : version.Source);
						TaskPanel.AddDetail("Range", version.RangeUri);
					}
					break;
				case KeyRefType.LocalGroup:
				case KeyRefType.LocalGroups:
				case KeyRefType.SharedGroup:
				case KeyRefType.SharedGroups:
				case KeyRefType.GlobalGroup:
				case KeyRefType.GlobalGroups:
					// All six group reference types check one shared key built from LocalGroup.
					// They share the same command set, and only the details that follow differ
					// between them.
					if (TaskPanel.NewKey(KeyInfo.GetKey(KeyRefType.LocalGroup))) {
						TaskPanel.Clear();
						TaskPanel.AddGroup(1, "Group");
						TaskPanel.AddCommand(1, 602, "New Group", 602, IdeCmdActionState.SecurityDenied);
						TaskPanel.AddCommand(1, 603, "New Model", 603, IdeCmdActionState.SecurityDenied);
						TaskPanel.AddCommand(1, 2001, "Model Wizard", 2001, IdeCmdActionState.SecurityDenied);
						TaskPanel.AddCommand(1, 606, "New Event", 606, IdeCmdActionState.SecurityDenied);
						TaskPanel.AddCommand(1, 607, "New Identity", 607, IdeCmdActionState.SecurityDenied);
					}
					TaskPanel.ClearDetails();
					// The inner switch chooses the details for the group nodes. The singular types
					// show a fixed title and resource text, and the plural types look up a group
					// by Id.
					switch (info.RefType) {
						case KeyRefType.LocalGroup:
							TaskPanel.AddDetail("My Groups");
							TaskPanel.AddDetail(string.Empty, ResModule.LoadResString(201));
							break;
						case KeyRefType.LocalGroups:
							// A null lookup breaks out of the inner switch with the details
							// already cleared, so the panel shows commands and no detail lines.
							Group localGroup = Data.LocalGroups.FindChild(info.Id);
							if (localGroup == null)
								break;
							TaskPanel.AddDetail(localGroup.Name);
							TaskPanel.AddDetail("Type", Data.GroupTypes.GetDisplayName(localGroup.TypeId));
							// The modified date is formatted by GlobalSettings.FormatLongDateTime
							// and passed through Convert.ToString before display.
							TaskPanel.AddDetail("Modified", Convert.ToString(GlobalSettings.FormatLongDateTime(localGroup.ModifiedDate)));
							TaskPanel.AddDetail("Description", localGroup.Description);
							break;
						case KeyRefType.SharedGroup:
							TaskPanel.AddDetail("Shared Groups");
							TaskPanel.AddDetail(string.Empty, ResModule.LoadResString(202));
							break;
						case KeyRefType.SharedGroups:
							Group sharedGroup = Data.SharedGroups.FindChild(info.Id);
							if (sharedGroup == null)
								break;
							// Shared groups with a positive Id show full details, and Ids below -1
							// show the name plus resource text 406. An Id of -1 or 0 matches
							// neither branch, so for example Id -1 leaves the details empty.
							if (sharedGroup.Id > 0) {
								TaskPanel.AddDetail(sharedGroup.Name);
								TaskPanel.AddDetail("Type", Data.GroupTypes.GetDisplayName(sharedGroup.TypeId));
								TaskPanel.AddDetail("Modified", Convert.ToString(GlobalSettings.FormatLongDateTime(sharedGroup.ModifiedDate)));
								TaskPanel.AddDetail("Description", sharedGroup.Description);
							} else if (sharedGroup.Id < -1) {
								TaskPanel.AddDetail(sharedGroup.Name);
								TaskPanel.AddDetail(string.Empty, ResModule.LoadResString(406));
							}
							break;
						case KeyRefType.GlobalGroup:
							TaskPanel.AddDetail("Global Groups");
							TaskPanel.AddDetail(string.Empty, ResModule.LoadResString(203));
							break;
						case KeyRefType.GlobalGroups:
							Group globalGroup = Data.GlobalGroups.FindChild(info.Id);
							if (globalGroup == null)
								break;
							TaskPanel.AddDetail(globalGroup.Name);
							TaskPanel.AddDetail("Type", Data.GroupTypes.GetDisplayName(globalGroup.TypeId));
							TaskPanel.AddDetail("Modified", Convert.ToString(GlobalSettings.FormatLongDateTime(globalGroup.ModifiedDate)));
							TaskPanel.AddDetail("Description", globalGroup.Description);
							break;
					}
					break;
				case KeyRefType.ByCategory:
					if (TaskPanel.NewKey(e.Key)) {
						TaskPanel.Clear();
						TaskPanel.AddGroup(1, "Model");
						TaskPanel.AddCommand(1, 603, "New Model", 603, IdeCmdActionState.SecurityDenied);
						TaskPanel.AddCommand(1, 2001, "Model Wizard", 2001, IdeCmdActionState.SecurityDenied);
					}
					TaskPanel.ClearDetails();
					TaskPanel.AddDetail(e.Node.Text);
					// Categories are looked up by the node's Code, not its Id. The resource text
					// line below is added whether or not a category is found.
					CategoryInfo category = Data.Categories.Find(info.Code);
					if (category != null) {
						TaskPanel.AddDetail("Code", category.Code);
						TaskPanel.AddDetail("Supplier", category.Supplier);
					}
					TaskPanel.AddDetail(string.Empty, ResModule.LoadResString(211));
					break;
				case KeyRefType.DataSupplier:
					if (TaskPanel.NewKey(KeyInfo.GetKey(KeyRefType.DataSupplier))) {
						TaskPanel.Clear();
						TaskPanel.AddGroup(1, "Model");
						TaskPanel.AddCommand(1, 603, "New Model", 603, IdeCmdActionState.SecurityDenied);
						TaskPanel.AddCommand(1, 2001, "Model Wizard", 2001, IdeCmdActionState.SecurityDenied);
					}
					TaskPanel.ClearDetails();
					TaskPanel.AddDetail(e.Node.Text);
					// This key is built from DataSupplier alone, without the 0 used in the ByDate
					// case. The two cases add the same Model commands.
					DataSupplier supplier = Types.DataSuppliers.Find(info.Id);
					if (supplier != null) {
						TaskPanel.AddDetail("Code", supplier.Code);
						TaskPanel.AddDetail("Description", supplier.Details);
					}
					break;
				case KeyRefType.CMPart:
					// Commodity and market nodes clear the panel without adding commands. Each
					// shows a single detail line that pairs a fixed label with the node text.
					if (TaskPanel.NewKey(KeyInfo.GetKey(KeyRefType.CMPart))) {
						TaskPanel.Clear();
					}
					TaskPanel.ClearDetails();
					TaskPanel.AddDetail("By Commodity", e.Node.Text);
					break;
				case KeyRefType.MarketPart:
					if (TaskPanel.NewKey(KeyInfo.GetKey(KeyRefType.MarketPart))) {
						TaskPanel.Clear();
					}
					TaskPanel.ClearDetails();
					TaskPanel.AddDetail("By Market", e.Node.Text);
					break;
				case KeyRefType.DataPackage:
					if (TaskPanel.NewKey(KeyInfo.GetKey(KeyRefType.DataPackage))) {
						TaskPanel.Clear();
					}
					TaskPanel.ClearDetails();
					TaskPanel.AddDetail(e.Node.Text);
					// A package is found by the node's Id through Types.DataPackages. If none is
					// found, only the node text is shown.
					DatasetPackage package = Types.DataPackages.FindDatasetPackage(info.Id);
					if (package != null) {
						TaskPanel.AddDetail("Code", package.Code);
						TaskPanel.AddDetail("Description", package.Details);
					}
					break;
				case KeyRefType.Formula:
					// The formula description resource is added inside the NewKey block with no
					// ClearDetails, so it is written only when the command list is rebuilt.
					if (TaskPanel.NewKey(KeyInfo.GetKey(KeyRefType.Formula))) {
						TaskPanel.Clear();
						TaskPanel.AddGroup(1, "Formula");
						TaskPanel.AddCommand(1, 659, "New Formula", 659, IdeCmdActionState.SecurityDenied);
						TaskPanel.AddDetail(string.Empty, ResModule.LoadResString(236));
					}
					break;
				case KeyRefType.FormulaGroup:
					if (TaskPanel.NewKey(KeyInfo.GetKey(KeyRefType.FormulaGroup))) {
						TaskPanel.Clear();
					}
					TaskPanel.ClearDetails();
					TaskPanel.AddDetail(e.Node.Text);
					// If no formula matches the Id, only the node text remains in the details.
					FormulaInfo formula = Types.Formulas.Find(info.Id);
					if (formula != null)
						TaskPanel.AddDetail(string.Empty, formula.Description);
					break;
				case KeyRefType.Template:
					if (TaskPanel.NewKey(KeyInfo.GetKey(KeyRefType.Template))) {
						TaskPanel.Clear();
						TaskPanel.AddGroup(1, "Template");
						TaskPanel.AddCommand(1, 603, "New Model", 603, IdeCmdActionState.SecurityDenied);
						TaskPanel.AddCommand(1, 2001, "Model Wizard", 2001, IdeCmdActionState.SecurityDenied);
					}
					TaskPanel.ClearDetails();
					TaskPanel.AddDetail(e.Node.Text);
					// A template is looked up by Id among Data.Templates children. When found, its
					// model type id is turned into a display name.
					Template template = Data.Templates.FindChild(e.NodeInfo.Id);
					if (template != null) {
						TaskPanel.AddDetail(string.Empty, template.Description);
						TaskPanel.AddDetail("Type", Data.ModelTypes.GetDisplayName(template.ModelTypeId));
					}
					break;
				case KeyRefType.TemplateView:
					if (TaskPanel.NewKey(KeyInfo.GetKey(KeyRefType.TemplateView))) {
						TaskPanel.Clear();
					}
					TaskPanel.ClearDetails();
					TaskPanel.AddDetail(e.Node.Text);
					// A template view is looked up by the node's Id in Data.TemplateViews. A found
					// view adds its description and model type, and a missing one leaves just the
					// node text.
					TemplateView templateView = Data.TemplateViews.Find(info.Id);
					if (templateView != null) {
						TaskPanel.AddDetail(string.Empty, templateView.Description);
						TaskPanel.AddDetail("Type", Data.ModelTypes.GetDisplayName(templateView.ModelTypeId));
					}
					break;
				case KeyRefType.ModelProperties:
					// Both model property cases offer save command 503 under different captions.
					// Property rows also offer new row command 500.
					if (TaskPanel.NewKey(KeyInfo.GetKey(KeyRefType.ModelProperties))) {
						TaskPanel.Clear();
						TaskPanel.AddGroup(1, "Model Properties");
						TaskPanel.AddCommand(1, 503, "Save Model Properties", 503, IdeCmdActionState.SecurityDenied);
					}
					TaskPanel.ClearDetails();
					TaskPanel.AddDetail(e.Node.Text);
					TaskPanel.AddDetail(string.Empty, ResModule.LoadResString(233));
					break;
				case KeyRefType.ModelPropertyRows:
					if (TaskPanel.NewKey(KeyInfo.GetKey(KeyRefType.ModelPropertyRows))) {
						TaskPanel.Clear();
						TaskPanel.AddGroup(1, "Model Property Rows");
						TaskPanel.AddCommand(1, 500, "New Property Row", 500, IdeCmdActionState.SecurityDenied);
						TaskPanel.AddCommand(1, 503, "Save Property Rows", 503, IdeCmdActionState.SecurityDenied);
					}
					TaskPanel.ClearDetails();
					TaskPanel.AddDetail(e.Node.Text);
					TaskPanel.AddDetail(string.Empty, ResModule.LoadResString(234));
					break;
				case KeyRefType.Plugins:
					// The Plugins and Workspace cases work like the other folder nodes. They show
					// only a title and resource text, written when NewKey returns true.
					if (TaskPanel.NewKey(e.Key)) {
						TaskPanel.Clear();
						TaskPanel.AddDetail("Plugins");
						TaskPanel.AddDetail(string.Empty, ResModule.LoadResString(235));
					}
					break;
				case KeyRefType.Workspace:
					if (TaskPanel.NewKey(e.Key)) {
						TaskPanel.Clear();
						TaskPanel.AddDetail("Workspace");
						TaskPanel.AddDetail(string.Empty, ResModule.LoadResString(405));
					}
					break;
				case KeyRefType.MyFolders:
					// MyFolders keeps an empty command list built from a type-only key. Its
					// details are rewritten on every call.
					if (TaskPanel.NewKey(KeyInfo.GetKey(KeyRefType.MyFolders))) {
						TaskPanel.Clear();
					}
					TaskPanel.ClearDetails();
					TaskPanel.AddDetail("Saved Folders");
					TaskPanel.AddDetail(string.Empty, ResModule.LoadResString(441));
					break;
				case KeyRefType.MyFile:
					if (TaskPanel.NewKey(KeyInfo.GetKey(KeyRefType.MyFile))) {
						TaskPanel.Clear();
					}
					TaskPanel.ClearDetails();
					// The node Code picks the detail text: 528 shows saved data charts and 527
					// shows saved workspaces. Any other code leaves the details empty after
					// ClearDetails.
					switch (info.Code) {
						case "528":
							TaskPanel.AddDetail("Saved DataCharts");
							TaskPanel.AddDetail(string.Empty, ResModule.LoadResString(442));
							break;
						case "527":
							TaskPanel.AddDetail("Saved Workspaces");
							TaskPanel.AddDetail(string.Empty, ResModule.LoadResString(443));
							break;
					}
					break;
			}
		}

	}
}
