using ObteTo.Gdm.UI;
using System.ComponentModel;

namespace ObteTo.Gdm.Extensibility
{
	/// <summary>
	/// Implements the base class for an Excel interop plugin component.
	/// </summary>
	public abstract class ExcelPlugin : OfficePlugin, IExcelPlugin
	{
		/// <summary>
		/// This is set in Initialize and is null until then.
		/// </summary>
		private IdeExcel _IdeExcel;
		[Browsable(false)]
		protected internal virtual IdeExcel IdeExcel => _IdeExcel;
		[Browsable(false)]
		protected internal bool HasIdeExcel => _IdeExcel != null;

		///<inheritdoc/>
		[Browsable(false)]
		public Microsoft.Office.Interop.Excel._Application ExcelApp => _IdeExcel.ExcelApp;

		/// <summary>
		/// Processes data sent from message sender component.
		/// </summary>
		/// <param name="sender">Specifies the sender category.</param>
		/// <param name="e">Specifies the data associated with the message sender component.</param>
		protected internal override void ProcessMessage(object sender, OfficeMsgEventArgs e)
		{
			// Workbook and sheet messages are handled here; everything else falls through to
			// OfficePlugin.
			switch (e.Msg)
			{
				case OfficeMsg.WorkbookActivate:
					// WParam must be a MsgEventArgs. Another type throws InvalidCastException,
					// while null passes through to the handler.
					WorkbookActivate(sender, (MsgEventArgs)e.WParam);
					break;
				case OfficeMsg.WorkbookBeforeClose:
					WorkbookBeforeClose(sender, (MsgEventArgs)e.WParam);
					break;
				case OfficeMsg.WorkbookDeactivate:
					WorkbookDeactivate(sender, (MsgEventArgs)e.WParam);
					break;
				case OfficeMsg.WorkbookOpen:
					WorkbookOpen(sender, (MsgEventArgs)e.WParam);
					break;
				case OfficeMsg.RefreshSheets:
					RefreshSheets(sender, (MsgEventArgs)e.WParam);
					break;
				default:
					// Non-Excel messages such as commands and settings are handled by the base
					// class.
					base.ProcessMessage(sender, e);
					break;
			}
		}

		/// <summary>
		/// Called after receiving the <see cref="OfficeMsg.RefreshSheets"/> message.
		/// </summary>
		/// <param name="sender">Specifies the sender component.</param>
		/// <param name="e">Specifies the data associated with the message.</param>
		protected virtual void RefreshSheets(object sender, MsgEventArgs e)
		{
		}
		/// <summary>
		/// Called after receiving the <see cref="OfficeMsg.WorkbookActivate"/> message.
		/// </summary>
		/// <param name="sender">Specifies the sender component.</param>
		/// <param name="e">Specifies the data associated with the message.</param>
		protected virtual void WorkbookActivate(object sender, MsgEventArgs e)
		{
		}
		/// <summary>
		/// Called after receiving the <see cref="OfficeMsg.WorkbookBeforeClose"/> message.
		/// </summary>
		/// <param name="sender">Specifies the sender component.</param>
		/// <param name="e">Specifies the data associated with the message.</param>
		protected virtual void WorkbookBeforeClose(object sender, MsgEventArgs e)
		{
		}
		/// <summary>
		/// Called after receiving the <see cref="OfficeMsg.WorkbookDeactivate"/> message.
		/// </summary>
		/// <param name="sender">Specifies the sender component.</param>
		/// <param name="e">Specifies the data associated with the message.</param>
		protected virtual void WorkbookDeactivate(object sender, MsgEventArgs e)
		{
		}
		/// <summary>
		/// Called after receiving the <see cref="OfficeMsg.WorkbookOpen"/> message.
		/// </summary>
		/// <param name="sender">Specifies the sender component.</param>
		/// <param name="e">Specifies the data associated with the message.</param>
		protected virtual void WorkbookOpen(object sender, MsgEventArgs e)
		{
		}

		/// <summary>
		/// The explicit interface entry point forwards to the overridable Initialize.
		/// </summary>
		void IExcelPlugin.Initialize(IdeExcel ideExcel, IdeApp ideApp, IPluginInfo info)
		{
			Initialize(ideExcel, ideApp, info);
		}
		/// <summary>
		/// Called by Add-On on startup via SharedAddIn.
		/// </summary>
		protected virtual void Initialize(IdeExcel ideExcel, IdeApp ideApp, IPluginInfo info)
		{
			// This is set before the base Initialize runs, because that call ends in OnInitialize,
			// where overrides expect IdeExcel and ExcelApp to be available.
			_IdeExcel = ideExcel;
			((IOfficePlugin)this).Initialize(ideExcel, ideApp, info);
		}
	}
}
