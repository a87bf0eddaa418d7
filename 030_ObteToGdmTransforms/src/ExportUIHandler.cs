/*
 * Fills an XtremeReportControl grid with export items and marks the ones a task or the clipboard
 * names. The constructor adds a partial root row for each browsable handler that has items.
 * Populate(task), Search and Paste add item rows tagged with ItemInfo, each with a type icon, a
 * check icon, the URI and the trimmed name. ExpandRows loads children for these rows or for
 * handler roots. CheckUris then sets check icons on matching rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using XtremeReportControl;

namespace ObteTo.Gdm.Transforms
{
	internal class ExportUIHandler : ImportExportUIHandler
	{
		/// <summary>
		/// Second-column icon on added item rows, and the check icon that CheckUris applies to
		/// matches.
		/// </summary>
		private const int ICON_ID = 1702;
		/// <summary>
		/// Second-column icon for criteria rows in Populate and for handler root rows.
		/// </summary>
		private const int CRITERIA_ICON_ID = 1703;

		public override void Populate(ExportTask task)
		{
			if (!task.HasUris) return;
			System.Windows.Forms.Application.DoEvents();
			using (new WaitCursor())
			{
				if (task.HasUris)
				{
					try
					{
						foreach (ImportExportHandler handler in ImportExportHandler.GetHandlers(Format).Where(handler => handler.Options.HasFlag(ImportExportOption.Populate)))
						{
							foreach (var itemInfo in handler.GetItems(task.Uris))
							{
								ReportRecord rc = Control.Records.Add();
								rc.AddItem(string.Empty).Icon = itemInfo.IconId;
								rc.AddItem(string.Empty).Icon = ICON_ID;
								rc.AddItem(itemInfo.Uri);
								rc.AddItem(Strings.Trim(itemInfo.Name));
								rc.Tag = itemInfo;
								if (itemInfo.Uri.Like("criteria://*"))
								{
									rc[1].Icon = CRITERIA_ICON_ID;
									rc[2].Bold = true;
								}
								// The partial record is what ExpandRows looks for when it decides
								// whether a row can load children.
								if (FormatHandler.CanExpand && !itemInfo.Uri.Like("criteria://*"))
								{
									rc.AddPartialRecord(false);
								}
							}
						}
					}
					catch (Exception e)
					{
						Logger.Add(e, nameof(ExportUIHandler) + "." + nameof(Populate));
					}
					Populate();
				}
				// Runs after the item rows exist, so matching task URIs can be found and checked.
				CheckUris(task.Uris);
				UpdateCheckHeader();
				Populate();
			}
		}

		/// <summary>
		/// If any result has a criteria URI, only that first one is inserted at the top, bolded and
		/// selected. Otherwise every non-criteria result is appended.
		/// </summary>
		public override void Search()
		{
			var items = FormatHandler.Search().ToArray();
			// item is the first result with a criteria URI, and null when there is none.
			var item = items.FirstOrDefault(i => i.Uri.Like("criteria://*"));
			if (item != null)
			{
				var existing = GetRootUris();
				if (existing.Contains("criteria://*")) return;
				ReportRecord rc = Control.Records.Insert(0);
				rc.AddItem(string.Empty).Icon = item.IconId;
				rc.AddItem(string.Empty).Icon = ICON_ID;
				rc.AddItem(item.Uri);
				rc.AddItem(Strings.Trim(item.Name));
				rc.Tag = item;
				rc[2].Bold = true;
				Populate();
				Control.SelectRow(rc);
			}
			else
			{
				foreach (var itemInfo in items.Where(info => !info.Uri.Like("criteria://*")))
				{
					ReportRecord rc = Control.Records.Add();
					rc.AddItem(string.Empty).Icon = itemInfo.IconId;
					rc.AddItem(string.Empty).Icon = ICON_ID;
					rc.AddItem(itemInfo.Uri);
					rc.AddItem(Strings.Trim(itemInfo.Name));
					rc.Tag = itemInfo;
					if (FormatHandler.CanExpand)
					{
						rc.AddPartialRecord(false);
					}
				}
				Populate();
			}
		}

		/// <summary>
		/// When pasting is not supported, clipboard URIs only set check icons on existing rows.
		/// PasteItems is given the current root URIs together with the clipboard URIs.
		/// </summary>
		public override void Paste()
		{
			if (FormatHandler.CanPaste)
			{
				foreach (var itemInfo in FormatHandler.PasteItems(GetRootUris(), ClipboardManager.GetUris()))
				{
					ReportRecord rc = Control.Records.Add();
					rc.AddItem(string.Empty).Icon = itemInfo.IconId;
					rc.AddItem(string.Empty).Icon = ICON_ID;
					rc.AddItem(itemInfo.Uri);
					rc.AddItem(Strings.Trim(itemInfo.Name));
					rc.Tag = itemInfo;
					if (FormatHandler.CanExpand)
					{
						rc.AddPartialRecord(false);
					}
				}
				Populate();
			}
			else
			{
				CheckUris(ClipboardManager.GetUris());
				return;
			}
		}

		/// <summary>
		/// For each browsable handler, URIs are first matched against the handler URI, with its
		/// parameters cleared, as a pattern. If none match, the handler's GetUris is asked instead.
		/// Empty input returns at once.
		/// </summary>
		private void CheckUris(IEnumerable<string> uris)
		{
			string[] uriArray = uris.AsArray();
			if (uriArray.Length == 0) return;
			foreach (ImportExportHandler handler in ImportExportHandler.GetHandlers(Format).Where(handler => handler.Options.HasFlag(ImportExportOption.Browsable)))
			{
				string[] matches = uriArray.Like(handler.Uri.ClearParameters(), true).ToArray();
				if (matches.Length == 0)
				{
					matches = handler.GetUris(uriArray).ToArray();
				}
				if (matches.Length != 0)
				{
					CheckUris(matches, handler.Uri);
				}
			}
		}

		/// <summary>
		/// Does nothing without the handler's root row. If the list holds the bare wildcard itself,
		/// the whole root is checked. Otherwise the root is expanded and its matching children are
		/// checked.
		/// </summary>
		private void CheckUris(IEnumerable<string> uris, string wildcard)
		{
			ReportRecord rootRecord = FindRoot(wildcard);
			string[] uriArray = uris.AsArray();
			if (uriArray.Length == 0 || rootRecord == null) return;
			wildcard = wildcard.ClearParameters();
			if (uriArray.Contains(wildcard, true))
			{
				SetCheckIcon(wildcard, ICON_ID, false);
				return;
			}
			if (Expand(rootRecord)) Populate();
			SetCheckIcon(rootRecord.Childs, uriArray, ICON_ID, true);
		}

		/// <summary>
		/// Falls back to the base expand when no selected root could be expanded here.
		/// </summary>
		public override void Expand()
		{
			if (ExpandRows(GetSelRootRows()))
				Populate();
			else
				base.Expand();
		}

		public override void ExpandAll()
		{
			if (ExpandRows(Control.Rows.Cast<ReportRow>()))
				Populate();
		}

		public override void Expand(ReportRow row)
		{
			if (ExpandRows(new[] { row }))
				Populate();
		}

		/// <summary>
		/// With an expandable format, all partial ItemInfo rows are loaded in one ExpandItems call.
		/// Their children are rebuilt from info.Items using the parent's second-column icon, and a
		/// row opens only when it has items. Otherwise partial browsable handler rows are expanded
		/// one by one.
		/// </summary>
		private bool ExpandRows(IEnumerable<ReportRow> rows)
		{
			if (FormatHandler.CanExpand)
			{
				List<ReportRow> items = new List<ReportRow>(rows.Where(rw => rw.Record.IsPartialRecord() && rw.Record.Tag is TransformHandler.ItemInfo));
				IReadOnlyCollection<TransformHandler.ItemInfo> uris = items.Select(rw => (TransformHandler.ItemInfo)rw.Record.Tag).ToList().AsReadOnly();
				// No candidates or a failed ExpandItems returns false, and the handler-row path
				// below is not tried.
				if (uris.Count == 0 || !FormatHandler.ExpandItems(uris))
				{
					return false;
				}
				foreach (var rw in items)
				{
					rw.Record.Childs.DeleteAll();
					TransformHandler.ItemInfo info = (TransformHandler.ItemInfo)rw.Record.Tag;
					if (info.HasItems)
					{
						var itmRc = rw.Record;
						int iconItem = itmRc[1].Icon;
						foreach (var itemInfo in info.Items)
						{
							ReportRecord rc = itmRc.Childs.Add();
							rc.AddItem(string.Empty).Icon = itemInfo.IconId;
							rc.AddItem(string.Empty).Icon = iconItem;
							rc.AddItem(Strings.Trim(itemInfo.Uri));
							rc.AddItem(Strings.Trim(itemInfo.Name));
							rc.Tag = itemInfo;
						}
						itmRc.Expanded = true;
					}
				}
				return true;
			}
			bool expanded = false;
			foreach (var rw in rows.Where(rw => rw.Record.IsPartialRecord() && rw.Record.Tag is ImportExportHandler && ((ImportExportHandler)rw.Record.Tag).Options.HasFlag(ImportExportOption.Browsable)))
			{
				if (Expand(rw.Record))
					expanded = true;
			}
			return expanded;
		}

		/// <summary>
		/// Returns null when no top-level row's handler URI equals the wildcard, ignoring case.
		/// </summary>
		protected ReportRecord FindRoot(string wildcard)
		{
			return (from ReportRecord rc in Control.Records
					where rc.Tag is ImportExportHandler && string.Compare(((ImportExportHandler)rc.Tag).Uri, wildcard, StringComparison.OrdinalIgnoreCase) == 0
					select rc).FirstOrDefault();
		}

		/// <summary>
		/// Each root row is tagged with its handler, so FindRoot and ExpandRows can recognise it.
		/// Errors are logged and the grid is redrawn anyway.
		/// </summary>
		private void PopulateItems()
		{
			try
			{
				foreach (ImportExportHandler handler in ImportExportHandler.GetHandlers(Format).Where(handler => handler.Options.HasFlag(ImportExportOption.Browsable) && handler.HasItems()))
				{
					ReportRecord rc = Control.Records.Add();
					rc.AddItem(string.Empty).Icon = handler.ListIcon;
					rc.AddItem(string.Empty).Icon = CRITERIA_ICON_ID;
					rc.AddItem(handler.Uri);
					rc.AddItem(handler.DisplayName);
					rc.Tag = handler;
					rc.AddPartialRecord(false);
				}
			}
			catch (Exception e)
			{
				Logger.Add(e, nameof(ExportUIHandler) + "." + nameof(PopulateItems));
			}
			Populate();
		}

		/// <summary>
		/// Roots are built at once, so CheckUris can find them before any Populate call.
		/// </summary>
		public ExportUIHandler(TransformManager manager, AxXtremeReportControl.AxReportControl control, TransformFormat format) : base(manager, control, format)
		{
			PopulateItems();
		}
	}
}
