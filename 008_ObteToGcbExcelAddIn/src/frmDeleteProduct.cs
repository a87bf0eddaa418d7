/*
 * A dialog that has the user pick products, lists them in a report grid with a check column, and
 * deletes the checked ones through the API. On load it rebuilds the columns and runs LoadProducts,
 * which opens the selection dialog straight away; Get Products runs LoadProducts again. Check
 * state lives only in the icon of item 1 of each record and in the icon of column 1's header. The
 * mouse handlers and helper methods change those icons, and btnDelete_Click reads them back, using
 * each record's Tag to find its product.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AxXtremeReportControl;
using ObteTo.Gdm;
using ObteTo.Gcb.API;
using System.ComponentModel;
using ObteTo.Gdm.Resources;
using Ixbetia.WinACL;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Settings;
using XtremeReportControl;

namespace ObteTo.Gcb.ExcelAddIn;

internal partial class frmDeleteProduct : Form
{
    /// <summary>
    /// Icon ids in the set assigned to rptDelEntity.Icons at load. The last three are the only
    /// values GetCheckState recognises as checked, unchecked and mixed.
    /// </summary>
    private const int IconSelectState = 919;
    private const int IconHeader = 1700;
    private const int IconChecked = 1702;
    private const int IconUnchecked = 1703;
    private const int IconUndefinedState = 1747;

    /// <summary>
    /// Supplies the product selection dialog and its results, the API used to query and delete, and
    /// the column chooser dialog.
    /// </summary>
    private readonly GcbOfficeManager _Manager;
    private IContainer components;
    private Button btnClose;
    private Button btnDelete;
    private AxReportControl rptDelEntity;
    private Button btnRemove;
    private Button btnGetProducts;
    private Panel pnlClient;

    public frmDeleteProduct(GcbOfficeManager manager)
    {
        InitializeComponent();
        _Manager = manager;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components is not null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    // NOTE: The following procedure is required by the Windows Form Designer
    // It can be modified using the Windows Form Designer.  
    // Do not modify it using the code editor.
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(frmDeleteProduct));
        rptDelEntity = new AxReportControl();
        btnClose = new Button();
        btnDelete = new Button();
        btnRemove = new Button();
        btnGetProducts = new Button();
        pnlClient = new Panel();
        ((System.ComponentModel.ISupportInitialize)rptDelEntity).BeginInit();
        pnlClient.SuspendLayout();
        SuspendLayout();
        // 
        // rptDelEntity
        // 
        rptDelEntity.Dock = DockStyle.Fill;
        rptDelEntity.Location = new System.Drawing.Point(0, 0);
        rptDelEntity.Name = "rptDelEntity";
        rptDelEntity.OcxState = (AxHost.State)resources.GetObject("rptDelEntity.OcxState");
        rptDelEntity.Size = new System.Drawing.Size(667, 311);
        rptDelEntity.TabIndex = 0;
        rptDelEntity.MouseDownEvent += rpt_MouseDownEvent;
        rptDelEntity.MouseUpEvent += rptDelEntity_MouseUpEvent;
        // 
        // btnClose
        // 
        btnClose.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
        btnClose.DialogResult = DialogResult.Cancel;
        btnClose.Location = new System.Drawing.Point(595, 329);
        btnClose.Name = "btnClose";
        btnClose.Size = new System.Drawing.Size(80, 24);
        btnClose.TabIndex = 3;
        btnClose.Text = "Close";
        btnClose.UseVisualStyleBackColor = true;
        // 
        // btnDelete
        // 
        btnDelete.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
        btnDelete.Location = new System.Drawing.Point(509, 329);
        btnDelete.Name = "btnDelete";
        btnDelete.Size = new System.Drawing.Size(80, 24);
        btnDelete.TabIndex = 2;
        btnDelete.Text = "Delete";
        btnDelete.UseVisualStyleBackColor = true;
        btnDelete.Click += btnDelete_Click;
        // 
        // btnRemove
        // 
        btnRemove.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left);
        btnRemove.Location = new System.Drawing.Point(112, 329);
        btnRemove.Name = "btnRemove";
        btnRemove.Size = new System.Drawing.Size(80, 24);
        btnRemove.TabIndex = 1;
        btnRemove.Text = "Remove";
        btnRemove.UseVisualStyleBackColor = true;
        btnRemove.Click += btnRemove_Click;
        // 
        // btnGetProducts
        // 
        btnGetProducts.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left);
        btnGetProducts.Location = new System.Drawing.Point(8, 329);
        btnGetProducts.Name = "btnGetProducts";
        btnGetProducts.Size = new System.Drawing.Size(98, 24);
        btnGetProducts.TabIndex = 0;
        btnGetProducts.Text = "Get Products";
        btnGetProducts.UseVisualStyleBackColor = true;
        btnGetProducts.Click += btnRead_Click;
        // 
        // pnlClient
        // 
        pnlClient.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
        pnlClient.Controls.Add(rptDelEntity);
        pnlClient.Location = new System.Drawing.Point(8, 12);
        pnlClient.Name = "pnlClient";
        pnlClient.Size = new System.Drawing.Size(667, 311);
        pnlClient.TabIndex = 0;
        // 
        // frmDeleteProduct
        // 
        AutoScaleMode = AutoScaleMode.Inherit;
        CancelButton = btnClose;
        ClientSize = new System.Drawing.Size(684, 361);
        Controls.Add(pnlClient);
        Controls.Add(btnGetProducts);
        Controls.Add(btnRemove);
        Controls.Add(btnDelete);
        Controls.Add(btnClose);
        MaximizeBox = false;
        MinimizeBox = false;
        MinimumSize = new System.Drawing.Size(400, 200);
        Name = "frmDeleteProduct";
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterScreen;
        Text = @"Delete Product";
        Load += frmDelete_Load;
        ((System.ComponentModel.ISupportInitialize)rptDelEntity).EndInit();
        pnlClient.ResumeLayout(false);
        ResumeLayout(false);
    }

    /// <summary>
    /// Returns without touching the grid when GetProducts returns null, which means the user
    /// cancelled or an error was logged. Otherwise it appends one record per product.
    /// </summary>
    private void LoadProducts()
    {
        var dfs = GetProducts();
        if (dfs is null)
        {
            return;
        }

        foreach (var df in dfs)
        {
            var rec = rptDelEntity.Records.Add();
            // Items are added in column item-index order, 0 to 12, so they match the columns
            // created in frmDelete_Load. Item 1 must stay the check cell.
            rec.AddItem(string.Empty).Icon = IconSelectState;
            // New records start checked, so pressing Delete straight after loading targets every
            // visible record.
            rec.AddItem(string.Empty).Icon = IconChecked;
            rec.AddItem(df.Source);
            rec.AddItem(df.Category);
            rec.AddItem(df.Code);
            rec.AddItem(df.Name);
            rec.AddItem(df.Commodity);
            rec.AddItem(df.MarketBasis);
            rec.AddItem(df.Product);
            rec.AddItem(df.Supplier);
            rec.AddItem(df.Currency);
            rec.AddItem(df.Units);
            rec.AddItem(df.DefaultProfile);
            // btnDelete_Click reads the ProductInfo back from Tag to build the delete keys.
            rec.Tag = df;
        } //foreach

        // Populate rebuilds Rows from Records. Without it, the Rows count and first-row focus
        // below would not reflect the new records.
        rptDelEntity.Populate();

        if (rptDelEntity.Rows.Count < 1)
        {
            return;
        }

        rptDelEntity.FocusedRow = rptDelEntity.Rows[0];
        rptDelEntity.FocusedRow.Selected = true;
        rptDelEntity.FocusedRow.EnsureVisible();
    } //LoadProducts

    /// <summary>
    /// Returns null on cancel or on any exception, and the exception is logged as critical. If
    /// selection criteria are set, the API is queried for page 1 with a page size of int.MaxValue,
    /// so all matches come back in one call. Otherwise the explicitly selected products are used.
    /// </summary>
    private ProductInfos GetProducts()
    {
        try
        {
            if (_Manager.IdeApp.Manager.ShowSelectProduct() != DialogResult.OK)
            {
                return null;
            }

            var cri = _Manager.IdeApp.Manager.SelCriteria;
            ProductInfos res;
            if (cri is not null)
            {
                res = _Manager.GcbAPI.GetProducts(cri.Source, cri, 1, int.MaxValue).Products.ToProductInfos();
            } //if
            else
            {
                res = _Manager.IdeApp.Manager.SelProducts;
            } //else

            return res;
        }
        catch (Exception ex)
        {
            Logger.Add(LoggingLevel.Critical, ex, ResModule.LoadResString(149, "reading the products"));
            return null;
        }
    } //GetProducts

    /// <summary>
    /// Asks for confirmation, gathers every visible record whose check icon is IconChecked, and
    /// sends all their keys in one DeleteProducts call. On an API exception it shows the error and
    /// leaves the grid as it is. If the call returns false, nothing is removed and no message is
    /// shown.
    /// </summary>
    private void btnDelete_Click(object sender, EventArgs e)
    {
        if (TaskDialog.Show(ResModule.LoadResString(150), TaskDialogIcon.WarningQuestion, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No)
        {
            return;
        } //if

        var itemKeys = new ObteTo.Gdm.Base.StringCollection();
        var recs = new List<ReportRecord>();
        for (var i = 0; i < rptDelEntity.Records.Count; i++)
        {
            var rec = rptDelEntity.Records[i];
            // Hidden records are skipped even when their icon is IconChecked.
            if (rec.Visible && rec[1].Icon == IconChecked)
            {
                var prd = rec.Tag as ProductInfo;
                // The delete key is the product's ToString() result.
                itemKeys.Add(prd.ToString());
                recs.Add(rec);
            } //if
        } //foreach

        if (itemKeys.Count > 0)
        {
            var deleted = _Manager.GcbAPI.DeleteProducts(itemKeys);
            if (_Manager.GcbAPI.HasException)
            {
                TaskDialog.Show("Products", ResModule.LoadResString(129), _Manager.GcbAPI.Exception, TaskDialogIcon.Stop,
                    TaskDialogButton.OK);
                return;
            } //if

            if (deleted)
            {
                foreach (var rec in recs)
                {
                    // Only records collected above are removed, and only after the API reports
                    // success. Populate then refreshes the rows.
                    rptDelEntity.RemoveRecordEx(rec);
                } //foreach

                rptDelEntity.Populate();
                if (rptDelEntity.Rows.Count <= 0)
                {
                    return;
                } //if

                rptDelEntity.FocusedRow = rptDelEntity.Rows[0];
                rptDelEntity.FocusedRow.Selected = true;
                rptDelEntity.FocusedRow.EnsureVisible();
            }
        } //if
        else
        {
            // Reached only when no visible record was checked.
            TaskDialog.Show(ResModule.LoadResString(130), TaskDialogIcon.Information, TaskDialogButton.OK);
        } //else
    } //btnDelete_Click

    /// <summary>
    /// Handles only the left button. A click on the column 1 header checks everything unless the
    /// header already shows IconChecked; for example, a mixed header becomes all checked. A click
    /// on a row's check cell toggles that record.
    /// </summary>
    private void rpt_MouseDownEvent(object sender, _DReportControlEvents_MouseDownEvent e)
    {
        if (e.GetMouseButtons() != MouseButtons.Left)
        {
            return;
        } //if

        var rpt = sender as AxReportControl;
        var ht = rpt.HitTest(e.x, e.y);
        if (ht.GetLocation() == XTPReportHitTestInfoCode.xtpHitTestHeader)
        {
            if (ht.Column is null ||
                ht.Column.ItemIndex != 1)
            {
                return;
            } //if

            if (ht.Column.Icon != IconChecked)
            {
                CheckAll(rpt);
            } //if
            else
            {
                UncheckAll(rpt);
            } //else
        } //if
        else if (ht.GetLocation() == XTPReportHitTestInfoCode.xtpHitTestReportArea)
        {
            if (ht.Column is not null &&
                ht.Row is not null)
            {
                if (ht.Column.ItemIndex == 1)
                {
                    ToggleCheck(rpt, ht.Row.Record);
                } //if
            } //if
        } //if

        return;
    } //rpt_MouseDownEvent

    /// <summary>
    /// Sets the icon on all visible records and their visible descendants, then the header, and
    /// repopulates so the new icons show.
    /// </summary>
    public void CheckAll(AxReportControl repControl)
    {
        SetCheckIcon(repControl.Records, IconChecked);
        SetCheckHeaderIcon(repControl, IconChecked);
        repControl.Populate();
    } //CheckAll

    public void UncheckAll(AxReportControl repControl)
    {
        SetCheckIcon(repControl.Records, IconUnchecked);
        SetCheckHeaderIcon(repControl, IconUnchecked);
        repControl.Populate();
    } //UncheckAll

    /// <summary>
    /// The record itself is always set, whether visible or not. Its children go through the
    /// collection overload, which skips hidden ones.
    /// </summary>
    private void SetCheckIcon(ReportRecord record, int icon)
    {
        record[1].Icon = icon;
        if (record.Childs.Count > 0)
        {
            SetCheckIcon(record.Childs, icon);
        } //if
    } //SetCheckIcon

    /// <summary>
    /// A hidden record is skipped together with its whole subtree.
    /// </summary>
    private void SetCheckIcon(ReportRecords records, int icon)
    {
        foreach (var rec in records.Cast<ReportRecord>().Where(rc => rc.Visible))
        {
            rec[1].Icon = icon;
            if (rec.Childs.Count > 0)
            {
                SetCheckIcon(rec.Childs, icon);
            } //if
        } //foreach
    } //SetCheckIcon

    private void SetCheckHeaderIcon(AxReportControl repControl, int icon)
    {
        repControl.Columns[1].Icon = icon;
    } //SetCheckHeaderIcon

    /// <summary>
    /// A mixed record becomes checked, as does an unchecked one; only a checked record becomes
    /// unchecked. Parents are updated before the header because the header state is computed from
    /// the top-level records' icons.
    /// </summary>
    private void ToggleCheck(AxReportControl repControl, ReportRecord record)
    {
        SetCheckIcon(record, record[1].Icon == IconChecked ? IconUnchecked : IconChecked);
        UpdateCheckParent(record);
        UpdateCheckHeader(repControl);
        repControl.Populate();
    } //ToggleCheck

    private void UpdateCheckHeader(AxReportControl repControl)
    {
        switch (GetCheckState(repControl.Records))
        {
            case TriState.True:
                SetCheckHeaderIcon(repControl, IconChecked);
                break;
            case TriState.False:
                SetCheckHeaderIcon(repControl, IconUnchecked);
                break;
            default:
                SetCheckHeaderIcon(repControl, IconUndefinedState);
                break;
        } //switch
    } //UpdateCheckHeader

    /// <summary>
    /// Walks up from the immediate parent to the root. Going upward means each ancestor sees the
    /// icons already updated for the level below it.
    /// </summary>
    private void UpdateCheckParent(ReportRecord child)
    {
        for (var par = child.ParentRecord; par is not null; par = par.ParentRecord)
        {
            var col = par[1];
            int icon;
            switch (GetCheckState(par))
            {
                case TriState.True:
                    icon = IconChecked;
                    break;
                case TriState.False:
                    icon = IconUnchecked;
                    break;
                default:
                    icon = IconUndefinedState;
                    break;
            } //switch

            col.Icon = icon;
        } //for
    } //UpdateCheckParent

    private TriState GetCheckState(ReportRecord record)
    {
        return GetCheckState(record.Childs);
    } //GetCheckState

    /// <summary>
    /// An empty collection counts as False. Among visible records, all checked gives True and all
    /// unchecked gives False. Anything else gives Default, for example {checked, unchecked}, any
    /// mixed icon, or records that are all hidden. Icons other than the three check icons are
    /// ignored.
    /// </summary>
    private TriState GetCheckState(ReportRecords records)
    {
        var trueFound = false;
        var falseFound = false;
        var undefFound = false;
        if (records.Count == 0)
        {
            return TriState.False;
        } //if

        var recs = records.Cast<ReportRecord>().Where(rc => rc.Visible);
        foreach (var rec in recs)
        {
            var chk = rec[1].Icon;
            if (chk == IconChecked)
            {
                trueFound = true;
            } //if
            else if (chk == IconUnchecked)
            {
                falseFound = true;
            } //else if
            else if (chk == IconUndefinedState)
            {
                undefFound = true;
            } //else if
        } //foreach

        if (trueFound && !falseFound && !undefFound)
        {
            return TriState.True;
        } //if

        if (falseFound && !trueFound && !undefFound)
        {
            return TriState.False;
        } //if

        return TriState.Default;
    } //GetCheckState

    /// <summary>
    /// A right-click on the header opens the column chooser for this grid.
    /// </summary>
    private void rptDelEntity_MouseUpEvent(object sender, _DReportControlEvents_MouseUpEvent e)
    {
        if (e.GetMouseButtons() != MouseButtons.Right)
        {
            return;
        } //if

        var ht = rptDelEntity.HitTest(e.x, e.y);
        if (ht.ht == XTPReportHitTestInfoCode.xtpHitTestHeader)
        {
            _Manager.Dialogs.ShowSelectColumns(rptDelEntity);
        } //if
    } //rptDelEntity_MouseUpEvent

    private void btnRead_Click(object sender, EventArgs e)
    {
        LoadProducts();
    }

    private void btnRemove_Click(object sender, EventArgs e)
    {
        rptDelEntity.ExecSelCmd(ListSelectMethod.Remove);
    }

    /// <summary>
    /// Applies the theme and icon set, then recreates all columns before loading. This way the item
    /// indices 0 to 12 always match what LoadProducts adds. Columns created hidden still hold data
    /// and can be shown through the column chooser.
    /// </summary>
    private void frmDelete_Load(object sender, EventArgs e)
    {
        SuspendLayout();
        SettingsManager.ApplyTheme(this);
        rptDelEntity.Icons = ResourceManager.ReportIcons;
        rptDelEntity.Columns.DeleteAll();
        rptDelEntity.Columns.Add(0, "Icon", IconHeader, string.Empty, ReportColumnOption.IconOnly);
        // The header starts with IconUnchecked even though new records start checked. It is only
        // recalculated on the first header or cell click.
        rptDelEntity.Columns.Add(1, "Check", IconUnchecked, "Check/uncheck", ReportColumnOption.FixedSize | ReportColumnOption.IconOnly);
        rptDelEntity.Columns.Add(2, "Source", 100, ReportColumnOption.TreeColumn).Visible = false;
        rptDelEntity.Columns.Add(3, "Category", 100, ReportColumnOption.TreeColumn);
        rptDelEntity.Columns.Add(4, "Code", 100, ReportColumnOption.TreeColumn);
        rptDelEntity.Columns.Add(5, "Name", 100, ReportColumnOption.TreeColumn);
        rptDelEntity.Columns.Add(6, "Commodity", 100, ReportColumnOption.TreeColumn);
        rptDelEntity.Columns.Add(7, "MarketBasis", 100, ReportColumnOption.TreeColumn);
        rptDelEntity.Columns.Add(8, "Product", 100, ReportColumnOption.TreeColumn);
        rptDelEntity.Columns.Add(9, "Supplier", 100, ReportColumnOption.TreeColumn).Visible = false;
        rptDelEntity.Columns.Add(10, "Currency", 100, ReportColumnOption.TreeColumn).Visible = false;
        rptDelEntity.Columns.Add(11, "Units", 100, ReportColumnOption.TreeColumn).Visible = false;
        rptDelEntity.Columns.Add(12, "DefaultProfile", 100, ReportColumnOption.TreeColumn).Visible = false;

        ResumeLayout();
        LoadProducts();
    } //frmDelete_Load
} //frmDeleteProduct
