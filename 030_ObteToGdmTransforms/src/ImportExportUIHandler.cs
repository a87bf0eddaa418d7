/*
 * Presents import/export items as a checkable tree in a report control and turns the user's check
 * marks into the URIs to transfer. Column 1 of each record holds the check glyph (checked,
 * unchecked or indeterminate), column 2 holds the URI and column 3 the name. A check change is
 * applied to a record and its visible descendants first. Then each ancestor's glyph is recomputed
 * from its children, then the column-1 header glyph from the rows. The control is repopulated
 * last. GetSelUris walks the finished check state, and the selection-rule methods check records
 * that a rule set matches.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using System.Collections;
using ObteTo.Gdm.Core;
using GdmBase = ObteTo.Gdm.Base;
using GdmDialogs = ObteTo.Gdm.Dialogs;
using GdmResources = ObteTo.Gdm.Resources;

namespace ObteTo.Gdm.Transforms
{

  internal abstract class ImportExportUIHandler
  {
 
    #region Private static data section ******************************************

    /// <summary>
    /// Shared image strip, built on first read of CloseStrip and reused by every instance
    /// afterwards.
    /// </summary>
    private static ImageList _CloseStrip;
    #endregion Private static data

    #region Private instance data section ****************************************

    private readonly ImportExportFormatHandler   _FormatHandler;
    
    private readonly GdmBase.TransformFormat     _Format;

    private readonly TransformManager            _Manager;
    
    private readonly AxXtremeReportControl.AxReportControl _Control;

    /// <summary>
    /// The last rules and options accepted in the selection-rules dialog; they are shown again when
    /// the dialog is next opened.
    /// </summary>
    private SelectionRules                       _SelRules;

    private SelectionRuleOption                  _SelOptions;

    private object                               _Tag;
    #endregion Private instance data

    #region Public virtual methods section ***************************************

    
    public virtual void Populate (ExportTask task)
    {
    }

    public virtual void Populate (ImportTask task)
    {
    }

    public virtual void ExpandAll ()
    {
    }

    public virtual void Search ()
    {
    }

    public virtual void Paste ()
    {
    }

    /// <summary>
    /// Only selected top-level rows are removed, together with everything beneath them. The header
    /// glyph is then recomputed for the rows that remain, and the control is repopulated to show
    /// the result.
    /// </summary>
    public virtual void Remove ()
    {
      List<XtremeReportControl.ReportRow> selRows = GetSelRootRows();

      foreach (XtremeReportControl.ReportRow xRow in selRows)
      {
        Control.RemoveRowEx(xRow);
      }

      UpdateCheckHeader();

      Populate();
    }

    /// <summary>
    /// Fills a partial record lazily from its handler, whose items are returned in place of the
    /// record's existing children. It returns false when the record is not partial or its handler
    /// is not browsable, and leaves the tree unchanged in that case.
    /// </summary>
    protected virtual bool Expand (XtremeReportControl.ReportRecord parent)
    {
      if (!parent.IsPartialRecord())
      {
        return false;
      }

      // A partial record is expected to carry its ImportExportHandler in Tag.
      ImportExportHandler  ieHdlr = (ImportExportHandler) parent.Tag;

      if (!ieHdlr.Options.HasFlag(ImportExportOption.Browsable))
      {
        return false;
      }

      // New children take the parent's current check glyph, so expanding a checked node yields
      // checked children.
      int pItems = parent[1].Icon;

      // Old children are cleared first, so that repeated expansion does not add the same items
      // twice.
      parent.Childs.DeleteAll();

      foreach (TransformHandler.ItemInfo item in ieHdlr.GetItems())
      {
        XtremeReportControl.ReportRecord cld = parent.Childs.Add();

        // Column layout matches the rest of the class: 0 item icon, 1 check glyph, 2 URI, 3 name;
        // the ItemInfo is kept in Tag.
        cld.AddItem(string.Empty).Icon = item.IconId;
        
        cld.AddItem(string.Empty).Icon = pItems;

        cld.AddItem(Strings.Trim (item.Uri));
        
        cld.AddItem(Strings.Trim (item.Name));

        cld.Tag = item;
      }

      parent.Expanded = true;

      return true;
    }

    /// <summary>
    /// Same fill as the overload above, but only for the items the handler returns for the given
    /// URIs. A null parent is accepted and gives false. The handler's Browsable option is not
    /// tested, and the record is not marked expanded.
    /// </summary>
    protected virtual bool Expand (XtremeReportControl.ReportRecord parent, IEnumerable<string> uris)
    {
      if (parent == null || !parent.IsPartialRecord())
      {
        return false;
      }

      ImportExportHandler  ieHdlr = (ImportExportHandler) parent.Tag;

      int pItems = parent[1].Icon;

      parent.Childs.DeleteAll();
    
      foreach (TransformHandler.ItemInfo item in ieHdlr.GetItems(uris))
      {
        XtremeReportControl.ReportRecord cld = parent.Childs.Add();

        cld.AddItem(string.Empty).Icon = item.IconId;
        
        cld.AddItem(string.Empty).Icon = pItems;

        cld.AddItem(Strings.Trim (item.Uri));
        
        cld.AddItem(Strings.Trim (item.Name));

        cld.Tag = item;
      }

      return true;
    }
    
    /// <summary>
    /// True when any visible top-level record is checked or indeterminate; deeper records are not
    /// examined.
    /// </summary>
    public virtual bool HasSelUris()
    {
      return Control.Records.Cast<XtremeReportControl.ReportRecord>().Any (
        rc => rc.Visible && (rc[1].Icon != Glyphs.Unchecked));
    }

    public virtual IEnumerable<string> GetSelUris ()
    {
      GdmBase.StringCollection selUris = new GdmBase.StringCollection();

      // With a filter active, the top-level records themselves are not tested; each one's children
      // are walked instead.
      if (_Control.IsFiltered())
      {
        foreach (XtremeReportControl.ReportRecord record in _Control.Records)
        {
          GetSelUris (record.Childs, selUris);
        }
      }
      else
      {
        GetSelUris (_Control.Records, selUris);
      }

      // One URI can be collected through several records, so duplicates are dropped before
      // returning.
      selUris.RemoveDuplicates();

      return selUris;
    }
    
    /// <summary>
    /// Depth-first collection of URIs. A checked record contributes its own URI or its subtree, an
    /// indeterminate record is descended into, and an unchecked record is skipped together with all
    /// its children.
    /// </summary>
    private void GetSelUris (XtremeReportControl.ReportRecords records, GdmBase.StringCollection uris)
    {
      foreach (XtremeReportControl.ReportRecord record in records)
      {
        if (record[1].Icon == Glyphs.Checked)
        {
          if (record.Tag is ImportExportHandler)
          {
            ImportExportHandler   ieHdlr = (ImportExportHandler) record.Tag;
            
            if (ieHdlr.Options.HasFlag (ImportExportOption.Browsable))
            {
              // A checked partial, interactive node takes the URIs straight from its handler,
              // because its children may never have been loaded.
              if (record.IsPartialRecord() && ieHdlr.Options.HasFlag (ImportExportOption.Interactive))
              {
                uris.AddRange (ieHdlr.GetUris());
              }
              else if (!record.IsPartialRecord() && record.Childs.Count > 0)
              {
                GetSelUris (record.Childs, uris);
              }
              else if (ieHdlr.Format.EqualsAny (GdmBase.TransformFormat.None, GdmBase.TransformFormat.None))
              {
                uris.Add(ieHdlr.Uri);
              }
            }
            else // (!ieHdlr.Options.HasFlag (ImportExportOption.Browsable))
            {
              // Non-browsable handlers contribute the URI text in column 2, and only when it
              // parses as a URI.
              string  uri  = record[2].Value as string;

              if (GdmBase.UriBase.IsUri (uri))
              {
                uris.Add(uri);
              }
            }           
          }
          else  // (!(record.Tag is ImportExportHandler))
          {
            string  uri  = record[2].Value as string;

            if (GdmBase.UriBase.IsUri (uri))
            {
              uris.Add(uri);
            }
          }
        }
        else if (record[1].Icon == Glyphs.Indeterminate)
        {
          if (record.Childs.Count > 0)
          {
            GetSelUris (record.Childs, uris);
          }
        }
      }
    }

    /// <summary>
    /// URIs of the top-level rows, in row order; rows whose column 2 is not a URI are dropped.
    /// </summary>
    public virtual IEnumerable<string> GetRootUris()
    {
      return Control.Rows.Cast<XtremeReportControl.ReportRow>()
        .Where (rw => rw.ParentRow == null)
        .Select (rw => rw.Record[2].Value as string)
        .Where (GdmBase.UriBase.IsUri);
    }

    public virtual void ApplySelectionRules ()
    {
      // A cancelled dialog leaves the stored rules and the current checks as they were.
      if (((GdmDialogs.CommonDialogs) Manager.Dialogs).ShowSelectionRules (_SelRules, _SelOptions, null) != DialogResult.OK)
      {
        return;
      }

      _SelOptions = ((GdmDialogs.CommonDialogs) Manager.Dialogs).SelSelectionOptions;
      _SelRules   = ((GdmDialogs.CommonDialogs) Manager.Dialogs).SelSelectionRules;

      ApplySelectionRules (_SelRules, _SelOptions);
    }

    /// <summary>
    /// DoEvents runs first so that pending window messages, such as the dialog closing, are handled
    /// before the wait cursor appears.
    /// </summary>
    public void ApplySelectionRules (SelectionRules rules, SelectionRuleOption options)
    {
      Application.DoEvents();

      using (new WaitCursor())
      {
        // Without ResetSelection, matches are added to the existing checks; with it, everything is
        // unchecked first.
        if (options.HasFlag (SelectionRuleOption.ResetSelection))
        {
          UncheckAll();
        }

        // Parents are gathered in a set, so ten matched siblings cause one ancestor update instead
        // of ten.
        HashSet<XtremeReportControl.ReportRecord>  parents = new HashSet<XtremeReportControl.ReportRecord>();

        foreach (XtremeReportControl.ReportRecord record in GetSelRecords (rules))
        {
          // A matched record is checked along with all its visible descendants.
          SetCheckIcon (record, Glyphs.Checked);

          if (record.ParentRecord != null)
          {
            parents.Add (record.ParentRecord);
          }
        }

        foreach (XtremeReportControl.ReportRecord parent in parents)
        {
          // UpdateCheckParent starts from a child's parent, so passing the first child recomputes
          // this parent and every ancestor above it.
          UpdateCheckParent (parent.Childs[0]);
        }

        // The header is recomputed only after all ancestors are settled, because it is derived
        // from the row glyphs.
        UpdateCheckHeader();

        Populate();
      }
    }
    #endregion Public virtual methods

    #region Public instance methods section **************************************

    public void Populate ()
    {
      _Control.Populate();
    }

    /// <summary>
    /// Expands the selected rows that are not yet expanded. A partial record has its first child
    /// row removed through RemoveRowEx instead of having Expanded set. The control is repopulated
    /// only if at least one row changed.
    /// </summary>
    public virtual void Expand()
    {
      List<XtremeReportControl.ReportRow> rows = GetSelRows();

      bool  doPopulate  = false;

      foreach (XtremeReportControl.ReportRow row in rows.Where (rw => !rw.Record.Expanded))
      {
        if (row.Record.IsPartialRecord())
        {
          Control.RemoveRowEx (row.Childs[0]);
        }
        else
        {
          row.Record.Expanded = true;
        }

        doPopulate = true;
      }

      if (doPopulate)
      {
        Populate();
      }
    }
    
    /// <summary>
    /// Collapses the selected expanded rows and repopulates only if at least one changed.
    /// </summary>
    public virtual void Collapse ()
    {
      List<XtremeReportControl.ReportRow> rows = GetSelRows();

      bool  doPopulate = false;

      foreach (XtremeReportControl.ReportRow row in rows.Where (rw => rw.Record.Expanded))
      {
        row.Record.Expanded = false;

        doPopulate = true;
      }

      if (doPopulate)
      {
        Populate();
      }
    }

    /// <summary>
    /// Checks every visible row and its descendants. The header is set directly, with no
    /// recomputation, since every visible record is now checked.
    /// </summary>
    public virtual void CheckAll ()
    {
      SetCheckIcon (_Control.Rows, Glyphs.Checked);
      SetCheckHeaderIcon (Glyphs.Checked);
    }

    /// <summary>
    /// Checks each selected row with its descendants, then recomputes each affected ancestor once,
    /// then the header, then repopulates.
    /// </summary>
    public virtual void CheckSelected ()
    {
      HashSet<XtremeReportControl.ReportRecord>  parents = new HashSet<XtremeReportControl.ReportRecord>();

      foreach (XtremeReportControl.ReportRow row in GetSelRows())
      {
        SetCheckIcon (row, Glyphs.Checked);
          
        if (row.Record.ParentRecord != null)
        {
          parents.Add (row.Record.ParentRecord);
        }
      }

      foreach (XtremeReportControl.ReportRecord parent in parents)
      {
        UpdateCheckParent (parent.Childs[0]);
      }

      UpdateCheckHeader();

      Populate();
    }

    /// <summary>
    /// Counterpart of CheckAll: every visible row and descendant is unchecked, and the header is
    /// set directly.
    /// </summary>
    public virtual void UncheckAll ()
    {
      SetCheckIcon (_Control.Rows, Glyphs.Unchecked);
      SetCheckHeaderIcon (Glyphs.Unchecked);
    }

    /// <summary>
    /// Same sequence as CheckSelected, but with the unchecked glyph.
    /// </summary>
    public virtual void UncheckSelected ()
    {
      HashSet<XtremeReportControl.ReportRecord>  parents = new HashSet<XtremeReportControl.ReportRecord>();

      foreach (XtremeReportControl.ReportRow row in GetSelRows())
      {
        SetCheckIcon (row, Glyphs.Unchecked);
        
        if (row.Record.ParentRecord != null)
        {
          parents.Add (row.Record.ParentRecord);
        }
      }

      foreach (XtremeReportControl.ReportRecord parent in parents)
      {
        UpdateCheckParent (parent.Childs[0]);
      }

      UpdateCheckHeader();

      Populate();
    }
    
    /// <summary>
    /// Single-row form of Expand(): a partial record has its first child row removed rather than
    /// being flagged expanded, and the control is not repopulated here.
    /// </summary>
    public virtual void Expand (XtremeReportControl.ReportRow row)
    {
      if (row.Record.IsPartialRecord())
      {
        Control.RemoveRowEx (row.Childs[0]);
      }
      else
      {
        row.Record.Expanded = true;
      }
    }

    public void KeyUpEvent (AxXtremeReportControl._DReportControlEvents_KeyUpEvent e)
    {
      // Space toggles the focused row; it does nothing when no row has focus.
      if ((e.GetKeyCode() == Keys.Space) && (_Control.FocusedRow != null))
      {
        ToggleCheck (_Control.FocusedRow);
      }
    }

    public void MouseDownEvent (XtremeReportControl.ReportHitTestInfo e)
    {
      // Only clicks on the check column (item index 1) are handled.
      if (e.Column == null || e.Column.ItemIndex != 1)
      {
        return;
      }

      if (e.GetLocation() == XtremeReportControl.XTPReportHitTestInfoCode.xtpHitTestHeader)
      {
        // A header glyph that is unchecked or indeterminate leads to check all; only a fully
        // checked header leads to uncheck all.
        if (e.Column.Icon != Glyphs.Checked)
        {
          CheckAll();
        }
        else
        {
          UncheckAll();
        }
      }
      else if ((e.GetLocation() == XtremeReportControl.XTPReportHitTestInfoCode.xtpHitTestReportArea) && (e.Row != null))
      {
        ToggleCheck (e.Row);
      }
    }

    /// <summary>
    /// Checked becomes unchecked; unchecked and indeterminate both become checked. The new glyph
    /// reaches all visible descendants, and after that the ancestors and the header are recomputed.
    /// </summary>
    public void ToggleCheck (XtremeReportControl.ReportRow row)
    {
      SetCheckIcon (row, (row.Record[1].Icon == Glyphs.Checked) ? Glyphs.Unchecked : Glyphs.Checked);

      UpdateCheckParent(row);
      
      UpdateCheckHeader();

      Populate();
    }

    /// <summary>
    /// Walks from the row's parent up to the root, nearest first, so each level is computed from
    /// children that are already updated. The children flag is false, so only the ancestor's own
    /// glyph changes. Example: with children Checked and Unchecked, the parent becomes
    /// Indeterminate, and so does its own parent.
    /// </summary>
    private void UpdateCheckParent (XtremeReportControl.ReportRow row)
    {
      for (XtremeReportControl.ReportRow parent = row.ParentRow; parent != null; parent = parent.ParentRow)
      {
        XtremeReportControl.ReportRecord rec = parent.Record;

        switch (GetCheckState (parent))
        {
          case GdmBase.TriState.True:
            SetCheckIcon (rec, Glyphs.Checked, false);
            break;
          
          case GdmBase.TriState.False:
            SetCheckIcon (rec, Glyphs.Unchecked, false);
            break;
          
          default:
            SetCheckIcon (rec, Glyphs.Indeterminate, false);
            break;
        }
      }
    }

    /// <summary>
    /// Recomputes the glyph of each top-level record that has children, from its direct children
    /// only. Deeper levels are not recomputed, so they should already be correct before this is
    /// called.
    /// </summary>
    public void UpdateChecks()
    {
      foreach (XtremeReportControl.ReportRecord record in _Control.Records)
      {
        if (record.Childs.Count == 0)
        {
          continue;
        }

        switch (GetCheckState(record))
        {
          case GdmBase.TriState.True:
            SetCheckIcon (record, Glyphs.Checked, false);
            break;
          
          case GdmBase.TriState.False:
            SetCheckIcon (record, Glyphs.Unchecked, false);
            break;
          
          default:
            SetCheckIcon (record, Glyphs.Indeterminate, false);
            break;
        }
      }
    }

    /// <summary>
    /// Record-based twin of the row walk above: it climbs ParentRecord instead of ParentRow, and
    /// each ancestor's glyph is set without touching descendants.
    /// </summary>
    private void UpdateCheckParent (XtremeReportControl.ReportRecord child)
    {
      for (XtremeReportControl.ReportRecord parent = child.ParentRecord; parent != null; parent = parent.ParentRecord)
      {
        switch (GetCheckState (parent))
        {
          case GdmBase.TriState.True:
            SetCheckIcon (parent, Glyphs.Checked, false);
            break;
          
          case GdmBase.TriState.False:
            SetCheckIcon (parent, Glyphs.Unchecked, false);
            break;
          
          default:
            SetCheckIcon (parent, Glyphs.Indeterminate, false);
            break;
        }
      }
    }

    public void SetCheckIcon (string uri, int icon)
    {
      SetCheckIcon (new[] { uri }, icon);
    }
    
    public void SetCheckIcon (string uri, int icon, bool children)
    {
      SetCheckIcon (new[] { uri }, icon, children);
    }

    /// <summary>
    /// Searches the whole tree, descending into children, for records whose URI is listed.
    /// </summary>
    public void SetCheckIcon (IEnumerable<string> uris, int icon)
    {
      SetCheckIcon (_Control.Records, uris, icon, true);
    }

    public void SetCheckIcon (IEnumerable<string> uris, int icon, bool children)
    {
      SetCheckIcon (_Control.Records, uris, icon, children);
    }
    
    /// <summary>
    /// Applies the glyph to each record whose column-2 URI, with parameters removed by
    /// ClearParameters, equals one of the given strings exactly. The URIs are materialised once
    /// into an array, so a lazy sequence is not enumerated again on each record or recursion. The
    /// children flag controls only whether the search descends into child records. Ancestors of
    /// matched records are recomputed at each level of the recursion.
    /// </summary>
    public void SetCheckIcon (XtremeReportControl.ReportRecords records, IEnumerable<string> uris, int icon, bool children)
    {
      HashSet<XtremeReportControl.ReportRecord>  parents = new HashSet<XtremeReportControl.ReportRecord>();

      string[]  items = uris.AsArray();
      
      foreach (XtremeReportControl.ReportRecord record in records)
      {     
        if (items.Contains (GdmBase.UriBase.ClearParameters (Convert.ToString (record[2].Value))))
        {
          // A match is checked together with all its visible descendants, whatever the children
          // flag says.
          SetCheckIcon (record, icon);
          
          if (record.ParentRecord != null)
          {
            parents.Add (record.ParentRecord);
          }
        }
 
        if (children && (record.Childs.Count > 0))
        {
          SetCheckIcon (record.Childs, items, icon, true);
        }
      }

      foreach (XtremeReportControl.ReportRecord parent in parents)
      {
        UpdateCheckParent (parent.Childs[0]);
      }
    }

    public void SetCheckIcon (XtremeReportControl.ReportRow row, int icon)
    {
      SetCheckIcon (row, icon, true);
    }

    /// <summary>
    /// The row's own record is set even when hidden. Descendants are reached through child rows,
    /// and only visible ones are changed.
    /// </summary>
    public void SetCheckIcon (XtremeReportControl.ReportRow row, int icon, bool children)
    {
      XtremeReportControl.ReportRecord record = row.Record;

      record[1].Icon = icon;

      SetCheckValue(record, icon);

      if (children && (row.Childs.Count > 0))
      {
        SetCheckIcon (row.Childs, icon);
      }
    }

    public void SetCheckIcon (XtremeReportControl.ReportRecord record, int icon)
    {
      SetCheckIcon (record, icon, true);
    }

    /// <summary>
    /// As the row form, but descendants are reached through child records; the record itself is set
    /// even if not visible.
    /// </summary>
    public void SetCheckIcon (XtremeReportControl.ReportRecord record, int icon, bool children)
    {
      record[1].Icon = icon;

      SetCheckValue(record, icon);

      if (children && (record.Childs.Count > 0))
      {
        SetCheckIcon (record.Childs, icon);
      }
    }

    /// <summary>
    /// Sets the glyph on every visible row's record and on all visible descendant records, whatever
    /// their depth.
    /// </summary>
    private void SetCheckIcon (XtremeReportControl.ReportRows rows, int icon)
    {
      foreach (XtremeReportControl.ReportRecord record in
        rows.Cast<XtremeReportControl.ReportRow>().Where (rw => rw.Record.Visible).Select (rw => rw.Record))
      {
        record[1].Icon = icon;

        SetCheckValue(record, icon);

        if (record.Childs.Count > 0)
        {
          SetCheckIcon (record.Childs, icon);
        }
      }
    }
    
    /// <summary>
    /// Hidden records are skipped, and so is everything beneath them.
    /// </summary>
    private void SetCheckIcon (XtremeReportControl.ReportRecords records, int icon)
    {
      foreach (XtremeReportControl.ReportRecord record in records.Cast<XtremeReportControl.ReportRecord>().Where (rc => rc.Visible))
      {
        record[1].Icon = icon;

        SetCheckValue(record, icon);

        if (record.Childs.Count > 0)
        {
          SetCheckIcon (record.Childs, icon);
        }
      }
    }
    
    /// <summary>
    /// Keeps the sort and group ranks of column 1 in step with its glyph: checked 1, indeterminate
    /// 2, unchecked 3. Any other icon value leaves both ranks as they were.
    /// </summary>
    private static void SetCheckValue (XtremeReportControl.ReportRecord record, int icon)
    {
      switch (icon)
      {
        case Glyphs.Checked:
          record[1].SortPriority = 1;
          record[1].GroupPriority = 1;
          break;
        case Glyphs.Indeterminate:
          record[1].SortPriority = 2;
          record[1].GroupPriority = 2;
          break;
        case Glyphs.Unchecked:
          record[1].SortPriority = 3;
          record[1].GroupPriority = 3;
          break;
      }
    }

    private void SetCheckHeaderIcon (int icon)
    {
      _Control.Columns.Find (1).Icon = icon;
    }

    /// <summary>
    /// The header glyph summarises the top-level rows, using the same tri-state rule as
    /// GetCheckState.
    /// </summary>
    public void UpdateCheckHeader()
    {
      switch (GetCheckState (_Control.Rows))
      {
        case GdmBase.TriState.True:
          SetCheckHeaderIcon (Glyphs.Checked);
          break;
        
        case GdmBase.TriState.False:
          SetCheckHeaderIcon (Glyphs.Unchecked);
          break;
        
        default:
          SetCheckHeaderIcon (Glyphs.Indeterminate);
          break;
      }
    }

    public GdmBase.TriState GetCheckState (XtremeReportControl.ReportRecord record)
    {
      return GetCheckState (record.Childs);
    }

    /// <summary>
    /// An empty collection counts as False. Among visible records, all checked gives True and all
    /// unchecked gives False. A mix, or any indeterminate record, gives Default; so does a
    /// collection with no visible records. Example: [Checked, Checked] gives True and [Checked,
    /// Unchecked] gives Default. Icon values other than the three glyphs are not counted.
    /// </summary>
    public GdmBase.TriState GetCheckState (XtremeReportControl.ReportRecords records)
    {
      bool  hasChecked = false;

      bool  hasUnchecked = false;

      bool  hasIndeterminate = false;

      if (records.Count == 0)
      {
        return GdmBase.TriState.False;
      }

      foreach (XtremeReportControl.ReportRecord record in records.Cast<XtremeReportControl.ReportRecord>().Where (rc => rc.Visible))
      {
        int   iconId  = record[1].Icon;

        if (iconId == Glyphs.Checked)
        {
          hasChecked = true;
        }

        if (iconId == Glyphs.Unchecked)
        {
          hasUnchecked = true;
        }

        if (iconId == Glyphs.Indeterminate)
        {
          hasIndeterminate = true;
        }

        // Once all three glyphs have been seen the result can only be Default, so the scan stops
        // early.
        if (hasChecked && hasUnchecked && hasIndeterminate)
        {
          break;
        }
      }
      
      if (hasChecked && !hasUnchecked && !hasIndeterminate)
      {
        return GdmBase.TriState.True;
      }
      
      if (hasUnchecked && !hasChecked && !hasIndeterminate)
      {
        return GdmBase.TriState.False;
      }
      
      return GdmBase.TriState.Default;
    }

    public GdmBase.TriState GetCheckState (XtremeReportControl.ReportRow row)
    {
      return GetCheckState (row.Childs);
    }

    /// <summary>
    /// Same rule as the record overload, applied to the records behind the given rows.
    /// </summary>
    public GdmBase.TriState GetCheckState (XtremeReportControl.ReportRows rows)
    {
      bool  hasChecked = false;

      bool  hasUnchecked = false;

      bool  hasIndeterminate = false;

      if (rows.Count == 0)
      {
        return GdmBase.TriState.False;
      }

      foreach (XtremeReportControl.ReportRecord record in rows.Cast<XtremeReportControl.ReportRow>()
        .Where (rw => rw.Record.Visible).Select (rw => rw.Record))
      {
        int   iconId  = record[1].Icon;

        if (iconId == Glyphs.Checked)
        {
          hasChecked = true;
        }

        if (iconId == Glyphs.Unchecked)
        {
          hasUnchecked = true;
        }

        if (iconId == Glyphs.Indeterminate)
        {
          hasIndeterminate = true;
        }

        if (hasChecked && hasUnchecked && hasIndeterminate)
        {
          break;
        }
      }
      
      if (hasChecked && !hasUnchecked && !hasIndeterminate)
      {
        return GdmBase.TriState.True;
      }
      
      if (hasUnchecked && !hasChecked && !hasIndeterminate)
      {
        return GdmBase.TriState.False;
      }
      
      return GdmBase.TriState.Default;
    }

    /// <summary>
    /// Returns the visible records that the rules match, anywhere in the tree, with each parent
    /// listed before its descendants.
    /// </summary>
    public List<XtremeReportControl.ReportRecord> GetSelRecords (SelectionRules rules)
    {
      List<XtremeReportControl.ReportRecord>  selRecords = new List<XtremeReportControl.ReportRecord>();

      GetSelRecords (rules, _Control.Records, selRecords);

      return selRecords;
    }

    private void GetSelRecords (SelectionRules rules, XtremeReportControl.ReportRecords records,
      List<XtremeReportControl.ReportRecord> selRecords)
    {
      // A hidden record is neither tested nor descended into, so matches under it are never
      // returned.
      foreach (XtremeReportControl.ReportRecord record in records.Cast<XtremeReportControl.ReportRecord>().Where (rc => rc.Visible))
      {
        // Matching a record does not stop the walk, so its children are tested too and can be
        // added as well.
        if (rules.Test (record))
        {
          selRecords.Add (record);
        }

        if (record.Childs.Count > 0)
        {
          GetSelRecords (rules, record.Childs, selRecords);
        }
      }
    }

    /// <summary>
    /// Records of the selected rows, leaving out those not visible.
    /// </summary>
    public List<XtremeReportControl.ReportRecord> GetSelRecords()
    {
      return new List<XtremeReportControl.ReportRecord>(
        _Control.SelectedRows.Cast<XtremeReportControl.ReportRow>().Where(rw => rw.Record.Visible)
          .Select (rw => rw.Record));
    }

    public List<XtremeReportControl.ReportRow> GetSelRows()
    {
      return _Control.SelectedRows.Cast<XtremeReportControl.ReportRow>().ToList();
    }
    /// <summary>
    /// Selected rows at tree level 0 only; selected child rows are left out.
    /// </summary>
    public List<XtremeReportControl.ReportRow> GetSelRootRows()
    {
      return _Control.SelectedRows.Cast<XtremeReportControl.ReportRow>().Where(rw => rw.RowTreeLevel == 0).ToList();
    }

    public void ClearAll()
    {
      _Control.Records.DeleteAll();

      _Control.Populate();
    }
  
    #endregion Public instance methods

    #region Internal properties section ******************************************

    /// <summary>
    /// Lazily loads the small close image strip on first read and returns its image collection on
    /// every read.
    /// </summary>
    internal static ImageList.ImageCollection         CloseStrip
    {
      get {
        if (_CloseStrip == null)
        {
          _CloseStrip = GdmResources.GlobalResources.NewImageStrip(
            GdmResources.GlobalResources.LoadGlbResImage("CLOSE_STRIP", ImageSize.Small));          
        }

        return _CloseStrip.Images;
      }
    }
    #endregion Internal properties
    
    #region Public instance properties section ***********************************

    public object                                     Tag
    {
      get {
        return _Tag;
      }
      set {
        _Tag = value;
      }
    }

    public GdmBase.TransformFormat                    Format
    {
      get {
        return _Format;
      }
    }

    public ImportExportFormatHandler                  FormatHandler
    {
      get {
        return _FormatHandler;
      }
    }
    #endregion Public instance properties

    #region Internal instance properties section *********************************

    protected internal AxXtremeReportControl.AxReportControl     Control
    {
      get {
        return _Control;
      }
    }
    
    protected internal TransformManager               Manager
    {
      get {
        return _Manager;
      }
    }
    #endregion Internal instance properties

    #region Initialization and disposal ******************************************

    /// <summary>
    /// The format handler is resolved from the format here, and the control is emptied and
    /// repopulated, so each handler starts with an empty tree.
    /// </summary>
    protected ImportExportUIHandler (TransformManager manager, AxXtremeReportControl.AxReportControl control,
      GdmBase.TransformFormat format)
    {
      _Manager    = manager;
      _Control    = control;
      _Format     = format;
      _FormatHandler = ImportExportFormatHandler.GetHandler (format);

      _Control.Records.DeleteAll();

      _Control.Populate();
    }
    #endregion Initialization and disposal
	}
}
