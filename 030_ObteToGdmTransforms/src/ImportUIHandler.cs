/*
 * Fills the import dialog's report control with the sources found in the task's input URIs, as
 * parent rows with child rows for their items. Populate asks each import/export handler of the
 * dialog's format whether it recognises the URIs. A matching handler then lists either itself and
 * its items, or the format handler's hosts and their expanded items.
 */
namespace ObteTo.Gdm.Transforms
{
	using System;
	using System.Linq;
	using AxXtremeReportControl;
	using XtremeReportControl;
	using ObteTo.Gdm.Resources;
	using ObteTo.Gdm.Dialogs;
    using ObteTo.Gdm.Core;
    using ObteTo.Gdm.Base;

    #region Internal Classes
    internal class ImportUIHandler : ImportExportUIHandler
	{
		/// <summary>
		/// Returns at once, without refreshing the control or the check header, when the task
		/// yields no URIs.
		/// </summary>
		public override void Populate(ImportTask task)
		{
			using (new WaitCursor())
			{
				task.ReadInputUris();
				if (!task.HasUris)
				{
					return;
				}

				try
				{
					foreach (ImportExportHandler handler in ImportExportHandler.GetHandlers(Format).Where(handler => handler.HasUris(task.Uris)))
					{
						// Browsable is tested first, so a handler with both options is shown as
						// browsable. The parent row's Tag holds the handler and each child row's
						// Tag holds its ItemInfo.
						if (handler.Options.HasFlag(ImportExportOption.Browsable))
						{
							ReportRecord record = Control.Records.Add();
							// Every row gets four cells: its own icon, a fixed second icon, the
							// URI and the trimmed name.
							record.AddItem(string.Empty).Icon = handler.ListIcon;
							record.AddItem(string.Empty).Icon = 1702;
							record.AddItem(handler.Uri);
							record.AddItem(Strings.Trim(handler.DisplayName));
							record.Tag = handler;
							foreach (TransformHandler.ItemInfo info in handler.GetItems(handler.GetUris(task.Uris)))
							{
								ReportRecord child = record.Childs.Add();
								child.AddItem(string.Empty).Icon = handler.ItemIcon;
								child.AddItem(string.Empty).Icon = 1702;
								child.AddItem(info.Uri);
								child.AddItem(Strings.Trim(info.Name));
								child.Tag = info;
							}
						}
						else if (handler.Options.HasFlag(ImportExportOption.Populate))
						{
							// This branch lists items from FormatHandler rather than from the
							// matching handler, which only supplies the row icon.
							foreach (TransformHandler.ItemInfo host in FormatHandler.GetItems(task.Uris))
							{
								ReportRecord record2 = Control.Records.Add();
								record2.AddItem(string.Empty).Icon = handler.ItemIcon;
								record2.AddItem(string.Empty).Icon = 1702;
								record2.AddItem(host.Uri);
								record2.AddItem(Strings.Trim(host.Name));
								record2.Tag = host;
								if (FormatHandler.CanExpand)
								{
									foreach (TransformHandler.ItemInfo info2 in FormatHandler.ExpandItems(task.Uris, host.Uri))
									{
										ReportRecord child2 = record2.Childs.Add();
										child2.AddItem(string.Empty).Icon = info2.IconId;
										child2.AddItem(string.Empty).Icon = 1702;
										child2.AddItem(info2.Uri);
										child2.AddItem(Strings.Trim(info2.Name));
										child2.Tag = info2;
									}
								}
							}
						}
					}
				}
				catch (Exception exc)
				{
					// An exception stops the listing where it occurred and is logged. Rows already
					// added stay, and the control is still refreshed below.
					Logger.Add(exc, "ImportUIHandler.Populate");
				}
				this.Populate();
			}
			// Runs after the wait cursor has been disposed.
			this.UpdateCheckHeader();
		}

		public ImportUIHandler(TransformManager manager, AxReportControl control, TransformFormat format)
			:
			base(manager, control, format)
		{
		}
    }
    #endregion //internal Classes
}
