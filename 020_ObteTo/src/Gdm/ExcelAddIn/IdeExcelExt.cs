/*
 * Subclass of IdeExcel that redeclares the base host, component, image-list and ribbon members
 * with new, and each accessor simply forwards to the base member. HostApp and Components get
 * internal setters, so only this assembly can assign them through this type. A caller holding the
 * object as IdeExcel binds to the base members instead, which reach the same values.
 * IsDisconnecting and IsShuttingDown are overridden to report the static flags kept in MyApp, so
 * the base class sees the add-in's shutdown state.
 */
using ObroVik.MSO;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Office;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Types;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using Ixbetia.WinACL;
using System.ComponentModel;
using System.Resources;
using System.Runtime.InteropServices;
using _Excel = Microsoft.Office.Interop.Excel;

namespace ObteTo.Gdm.ExcelAddIn
{
	[ComVisible(false)]
	public sealed class IdeExcelExt : IdeExcel
	{
		#region Properties

		public new object HostApp
		{
			get => base.HostApp;
			internal set => base.HostApp = value;
		}

		public new IContainer Components
		{
			get => base.Components;
			internal set => base.Components = value;
		}

		public new System.Windows.Forms.ImageList SmallImageList
		{
			get => base.SmallImageList;
			set => base.SmallImageList = value;
		}

		public new System.Windows.Forms.ImageList LargeImageList
		{
			get => base.LargeImageList;
			set => base.LargeImageList = value;
		}

		public new OBDELIXRibbonTab HomeRibbonTab
		{
			get => base.HomeRibbonTab;
			set => base.HomeRibbonTab = value;
		}

		public new OBDELIXRibbonGroup ServerRibbonGroup
		{
			get => base.ServerRibbonGroup;
			set => base.ServerRibbonGroup = value;
		}

		public new OBDELIXRibbonGroup DataRibbonGroup
		{
			get => base.DataRibbonGroup;
			set => base.DataRibbonGroup = value;
		}

		public new OBDELIXRibbonGroup ToolsRibbonGroup
		{
			get => base.ToolsRibbonGroup;
			set => base.ToolsRibbonGroup = value;
		}

		public override bool IsDisconnecting => MyApp.IsDisconnecting;
		public override bool IsShuttingDown => MyApp.IsShuttingDown;
		#endregion
	}
}
