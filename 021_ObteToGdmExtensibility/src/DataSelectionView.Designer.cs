using System.Linq;
using ObteTo.Gdm; 
using ObteTo.Gdm.Base;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Extensibility
{
    public partial class DataSelectionView: System.Windows.Forms.UserControl
    {
        #region Properties

        private readonly System.Collections.Generic.HashSet<string> _Labels = new System.Collections.Generic.HashSet<string>(System.StringComparer.OrdinalIgnoreCase);
        private readonly System.Collections.Generic.HashSet<string> _Uris = new System.Collections.Generic.HashSet<string>(System.StringComparer.OrdinalIgnoreCase);

        // Options...
        private int _Options = ((1 << 0) | (1 << 1) | (1 << 2) | (1 << 3) | ALLOW_SELDATA | ALLOW_REORDER | SHOW_URIPICKER);

        // Search...
        private SearchOption _SearchOptions = SearchOption.None;
        private SearchKind _SearchBy = SearchKind.Models;

        #endregion Properties

        #region Constructor

        public DataSelectionView()
        {
            InitializeComponent();
            InitializeControls();

            _Models = new System.Collections.Generic.Dictionary<string, ModelItemInfo>(300, System.StringComparer.OrdinalIgnoreCase);
            _Attributes = BaseTypeAttribute.None; // 013 has no ValidImport attribute; nothing reads the field
        }

        #endregion Constructor

        #region Templates

        [System.ComponentModel.DefaultValue(false)]
        public bool AllowSelectTemplates
        {
            get
            {
                return _Options.HasFlag(ALLOW_TEMPLATES);
            }

            set
            { 
                _Options = (value ? (_Options | ALLOW_TEMPLATES) : (_Options & (~ALLOW_TEMPLATES)));
                ToggleCmds();
            }
        }

        private int _SelTemplateId = -1;

        #endregion Templates

        #region Events

        [System.ComponentModel.DefaultValue(false)]
        public bool AllowConversions
        {
            get
            {
                return _Options.HasFlag(ALLOW_CONVERSIONS);
            }

            set
            {
                _Options = (value ? (_Options | ALLOW_CONVERSIONS) : (_Options & (~ALLOW_CONVERSIONS)));
                ToggleCmds();
            }
        }

        [System.ComponentModel.DefaultValue(false)]
        public bool AllowFormulas
        {
            get
            {
                return _Options.HasFlag(ALLOW_FORMULAS);
            }

            set
            {
                _Options = (value ? (_Options | ALLOW_FORMULAS) : (_Options & (~ALLOW_FORMULAS)));
                ToggleCmds();
            }
        }

        [System.ComponentModel.DefaultValue(false)]
        public bool AllowLabels
        {
            get
            {
                return _Options.HasFlag(ALLOW_LABELS);
            }

            set
            {
                _Options = (value ? (_Options | ALLOW_LABELS) : (_Options & (~ALLOW_LABELS)));
                ToggleCmds();
            }
        }

        [System.ComponentModel.DefaultValue(true)]
        public bool AllowSelectData
        {
            get
            {
                return _Options.HasFlag(ALLOW_SELDATA);
            }

            set
            {
                _Options = (value ? (_Options | ALLOW_SELDATA) : (_Options & (~ALLOW_SELDATA)));
                ToggleCmds();
            }
        }

        [System.ComponentModel.DefaultValue(false)]
        public bool AllowSelectionRules
        {
            get
            {
                return _Options.HasFlag(ALLOW_SELRULES);
            }

            set
            {
                _Options = (value ? (_Options | ALLOW_SELRULES) : (_Options & (~ALLOW_SELRULES)));
                ToggleCmds();
            }
        }

        [System.ComponentModel.DefaultValue(false)]
        public bool AllowExpand
        {
            get
            {
                return _Options.HasFlag(1 << 4);
            }

            set
            {
                _Options = (value ? (_Options | (1 << 4)) : (_Options & (~(1 << 4))));
                ToggleCmds();
            }
        }

        [System.ComponentModel.DefaultValue(true)]
        public bool AllowReorder
        {
            get
            {
                return _Options.HasFlag(ALLOW_REORDER);
            }

            set
            {
                _Options = (value ? (_Options | ALLOW_REORDER) : (_Options & (~ALLOW_REORDER)));
                ToggleCmds();
            }
        }

        [System.ComponentModel.DefaultValue(true)]
        public bool AllowRemove
        {
            get
            {
                return _Options.HasFlag(1 << 3);
            }

            set
            {
                _Options = (value ? (_Options | (1 << 3)) : (_Options & (~(1 << 3))));
                ToggleCmds();
            }
        }

        [System.ComponentModel.DefaultValue(true)]
        public bool AllowPaste
        {
            get
            {
                return _Options.HasFlag(1 << 2);
            }

            set
            {
                _Options = (value ? (_Options | (1 << 2)) : (_Options & (~(1 << 2))));
                ToggleCmds();
            }
        }
        
        [System.ComponentModel.DefaultValue(true)]
        public bool AllowSearch
        {
            get
            {
                return _Options.HasFlag(1 << 1);
            }

            set
            {
                _Options = (value ? (_Options | (1 << 1)) : (_Options & (~(1 << 1))));
                ToggleCmds();
            }
        }

        [System.ComponentModel.DefaultValue(true)]
        public bool ShowUriPicker
        {
            get
            {
                return _Options.HasFlag(SHOW_URIPICKER);
            }

            set
            {
                _Options = (value ? (_Options | SHOW_URIPICKER) : (_Options & (~SHOW_URIPICKER)));
                ToggleCmds();
            }
        }

        [System.ComponentModel.DefaultValue(false)]
        public bool ShowDatedVersions
        {
            get
            {
                return _Options.HasFlag(SHOW_DATEDVERSIONS);
            }

            set
            {
                _Options = (value ? (_Options | SHOW_DATEDVERSIONS) : (_Options & (~SHOW_DATEDVERSIONS)));
            }
        }

        [System.ComponentModel.DefaultValue(true)]
        public bool ShowToolbar
        {
            get
            {
                return _Options.HasFlag(1 << 0);
            }

            set
            {
                _Options = (value ? (_Options | (1 << 0)) : (_Options & (~(1 << 0))));
                ToggleCmds();
            }
        }

        [System.ComponentModel.DefaultValue(SearchOption.None)]
        public SearchOption SearchOptions
        {
            get
            {
                return _SearchOptions;
            }

            set
            {
                _SearchOptions = value;
            }
        }

        [System.ComponentModel.DefaultValue(SearchKind.Models)]
        public SearchKind SearchBy
        {
            get
            {
                return _SearchBy;
            }

            set
            {
                _SearchBy = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DefaultValue(BaseType.Formula)]
        public BaseType FormulaType
        {
            get
            {
                return ((_FormulaType == BaseType.None) ? BaseType.Formula : _FormulaType);
            }

            set
            {
                _FormulaType = ((value == BaseType.Formula) ? BaseType.None : value);
            }
        }
        
        private void ToggleCmds()
        {
            tsDataCmds.Visible = ShowToolbar && (_Options > 1);
            rptItems.EnableDragDrop("extensibility.dataselectionview.rptitems", 
                                    (AllowReorder) ? (XtremeReportControl.XTPReportDragDrop.xtpReportAllowDragCopy |
                                                      XtremeReportControl.XTPReportDragDrop.xtpReportAllowDrop) : 0);

            if (ShowUriPicker)
            {
                pnlUriBase.Visible = true;
                rptItems.SetBounds(0, pnlUriBase.Bottom - 1, Width, (Height - (pnlUriBase.Bottom - 1)));
            }
            else
            {
                pnlUriBase.Visible = false;
                rptItems.SetBounds(0, pnlUriBase.Top, Width, (Height - pnlUriBase.Top));
            }

            tbSearch.Visible = AllowSearch;
            tbFormulas.Visible = AllowFormulas;
            tbConversions.Visible = AllowConversions;
            tbRemove.Visible = AllowRemove;

            tbPaste.Visible = AllowPaste && (!AllowSelectTemplates);
            tbExpand.Visible = AllowExpand;
            tbCollapse.Visible = AllowExpand;

            tbSelRules.Visible = AllowSelectionRules;
            tbCheck.Visible = AllowSelectionRules;
            tbUncheck.Visible = AllowSelectionRules;

            tbSep1.Visible = tbSearch.Visible;
            tbSep2.Visible = (tbFormulas.Visible || tbConversions.Visible);
            tbSep3.Visible = (tbPaste.Visible || tbRemove.Visible);
            tbSep4.Visible = tbExpand.Visible;
            tbSep5.Visible = tbSelRules.Visible;
            tbSep6.Visible = tbSelRules.Visible;

            if (rptItems.Columns.Count > 0)
            {
                rptItems.Columns[(int)ReportRecordColumn.Label].Visible = AllowLabels;
                rptItems.Columns[(int)ReportRecordColumn.Description].TreeColumn = AllowExpand;
                rptItems.Columns[(int)ReportRecordColumn.Model].Visible = AllowSelectData;
                rptItems.Columns[(int)ReportRecordColumn.Version].Visible = AllowSelectData;
                rptItems.Columns[(int)ReportRecordColumn.Validation].Visible = (AllowFormulas || AllowConversions);
            }

            if (AllowSelectTemplates)
            {
                tbSearch.Enabled = ((_SelTemplateId > 0) ? true : false);
                _TemplatesHost.Visible = true;
            }
            else
            {
                tbSearch.Enabled = true;
                _TemplatesHost.Visible = false;
            }
        }

        protected internal void RaiseTemplateChanged(object sender, System.EventArgs e)
        {
            e_TemplateChanged?.ForEach((h) =>
            {
                h?.Invoke(sender, e);
            });
        }

        public event System.EventHandler TemplateChanged
        {
            add
            {
                if (e_TemplateChanged == null)
                    e_TemplateChanged = new System.Collections.Generic.List<System.EventHandler>();

                e_TemplateChanged.Add(value);
            }

            remove
            {
                e_TemplateChanged?.Remove(value);
            }
        }

        protected internal void RaiseSelectionChanged(object sender, System.EventArgs e)
        {
            e_SelectionChanged?.ForEach((h) =>
            {
                h?.Invoke(sender, e);
            });
        }

        public event System.EventHandler SelectionChanged
        {
            add
            {
                if (e_SelectionChanged == null)
                    e_SelectionChanged = new System.Collections.Generic.List<System.EventHandler>();
                e_SelectionChanged.Add(value);
            }

            remove
            {
                e_SelectionChanged?.Remove(value);
            }
        }

        protected internal void RaiseItemsChanged(object sender, System.EventArgs e)
        {
            e_ItemsChanged?.ForEach((h) =>
            {
                h?.Invoke(sender, e);
            });
        }

        public event System.EventHandler ItemsChanged
        {
            add
            {
                if (e_ItemsChanged == null)
                    e_ItemsChanged = new System.Collections.Generic.List<System.EventHandler>();
                e_ItemsChanged.Add(value);
            }

            remove
            {
                e_ItemsChanged?.Remove(value);
            }
        }

        protected internal void RaiseUriPickerGotFocus(object sender, System.EventArgs e)
        {
            e_UriPickerGotFocus?.ForEach((h) =>
            {
                h?.Invoke(sender, e);
            });
        }

        public event System.EventHandler UriPickerGotFocus
        {
            add
            {
                if (e_UriPickerGotFocus == null)
                    e_UriPickerGotFocus = new System.Collections.Generic.List<System.EventHandler>();
                e_UriPickerGotFocus.Add(value);
            }

            remove
            {
                e_UriPickerGotFocus?.Remove(value);
            }
        }

        protected internal void RaiseUriPickerLostFocus(object sender, System.EventArgs e)
        {
            e_UriPickerLostFocus?.ForEach((h) =>
            {
                h?.Invoke(sender, e);
            });
        }

        public event System.EventHandler UriPickerLostFocus
        {
            add
            {
                if (e_UriPickerLostFocus == null)
                    e_UriPickerLostFocus = new System.Collections.Generic.List<System.EventHandler>();
                e_UriPickerLostFocus.Add(value);
            }

            remove
            {
                e_UriPickerLostFocus?.Remove(value);
            }
        }

        protected internal void RaiseLoadStart(object sender, System.EventArgs e)
        {
            SetCtlsState(false);
            e_LoadStart?.ForEach((h) =>
            {
                h?.Invoke(sender, e);
            });
        }

        public event System.EventHandler LoadStart
        {
            add
            {
                if (e_LoadStart == null)
                    e_LoadStart = new System.Collections.Generic.List<System.EventHandler>();
                e_LoadStart.Add(value);
            }

            remove
            {
                e_LoadStart?.Remove(value);
            }
        }

        protected internal void RaiseLoadEnd(object sender, System.EventArgs e)
        {
            SetCtlsState(true);
            e_LoadEnd?.ForEach((h) =>
            {
                h?.Invoke(sender, e);
            });
        }

        public event System.EventHandler LoadEnd
        {
            add
            {
                if (e_LoadEnd == null)
                    e_LoadEnd = new System.Collections.Generic.List<System.EventHandler>();
                e_LoadEnd.Add(value);
            }

            remove
            {
                e_LoadEnd?.Remove(value);
            }
        }

        #region Items Events

        private void rptItems_ValueChanged(object sender, AxXtremeReportControl._DReportControlEvents_ValueChangedEvent e)
        {
            XtremeReportControl.ReportRecordItem I;
            ModelUri MU;
            PropertyItem P = (PropertyItem)((XtremeReportControl.ReportRow)e.row).Record.Tag;
            
            switch (((XtremeReportControl.ReportRecordItem)e.item).Index)
            {
                case 2: // Label...
                    if (P.Name != null)
                        _Labels.Remove(P.Name);
                    P.Name = ObteTo.Gdm.Core.Strings.Trim(System.Convert.ToString(e.item.Value));
                    _Labels.Add(P.Name);
                    RaiseSelectionChanged(this, System.EventArgs.Empty);
                    break;
                case 4: // Model...
                    MU = new ModelUri(P.Value);
                    if (_Models.ContainsKey(MU.GetModelUri()) && 
                        (string.CompareOrdinal(MU.Profile, ObteTo.Gdm.Core.Strings.Trim(System.Convert.ToString(e.item.Value))) != 0))
                    {
                        I = ((XtremeReportControl.ReportRecordItem)e.row.Record[(int)ReportRecordColumn.Version]);
                        MU.ClearParameters();
                        MU.Profile = ObteTo.Gdm.Core.Strings.Trim(System.Convert.ToString(e.item.Value));
                        MU.Version = null;
                        I.EditOptions.Constraints.DeleteAll();
                        I.Value = null;

                        if (MU.HasProfile && _Models[MU.GetModelUri()].Profiles.ContainsKey(MU.Profile))
                        {
                            string V;
                            var L = new System.Collections.Generic.List<string>();

                            foreach(var profile in _Models[MU.GetModelUri()].Profiles[MU.Profile].Uris.Where(vu =>!L.Contains(vu.Version)))
                            {
                                L.Add(profile.Version);
                                I.EditOptions.Constraints.Add(profile.Version, 0); 
                            }

                            V = MU.Version;
                            if (string.IsNullOrEmpty(V))
                            {
                                V = GetDefaultVersion(MU);
                                if((V == null) && (L.Count  > 0))
                                    V = L[0];
                            }

                            MU.Version = V;
                            I.SelectItemByText(V, true);
                        }

                        P.Value = MU.GetUri();
                        ((XtremeReportControl.ReportRecordItem)e.row.Record[(int)ReportRecordColumn.Validation]).Icon = -1;
                        ((XtremeReportControl.ReportRecordItem)e.row.Record[(int)ReportRecordColumn.Validation]).Tooltip = string.Empty;
                        SetTypeIcon(e.row.Record, MU);

                        RaiseSelectionChanged(this, System.EventArgs.Empty);
                    }
                    break;
                case 5: // Version...
                    MU = new ModelUri(P.Value);
                    if (string.CompareOrdinal(MU.Version, ObteTo.Gdm.Core.Strings.Trim(System.Convert.ToString(e.item.Value))) != 0)
                    {
                        MU.ClearParameters();
                        MU.Version = ObteTo.Gdm.Core.Strings.Trim(System.Convert.ToString(e.item.Value));
                        P.Value = MU.GetUri();
                        ((XtremeReportControl.ReportRecordItem)e.row.Record[(int)ReportRecordColumn.Validation]).Icon = -1;
                        ((XtremeReportControl.ReportRecordItem)e.row.Record[(int)ReportRecordColumn.Validation]).Tooltip = string.Empty;
                        SetTypeIcon(e.row.Record, MU);

                        RaiseSelectionChanged(this, System.EventArgs.Empty);
                    }
                    break;
                default:
                    return;
            }
        }

        private void rptItems_ValueChanging(object sender, AxXtremeReportControl._DReportControlEvents_ValueChangingEvent e)
        {
            if (e.item.Index != (int)ReportRecordColumn.Label)
                return;

            if (string.IsNullOrEmpty(ObteTo.Gdm.Core.Strings.Trim(System.Convert.ToString(e.newValue))))
            {
                e.cancel = true;
                return;
            }

            if (_Labels.Contains(ObteTo.Gdm.Core.Strings.Trim(System.Convert.ToString(e.newValue))))
            {
                e.cancel = true;
                Ixbetia.WinACL.TaskDialog.Show(ResModule.LoadResString(226),
                                      Ixbetia.WinACL.TaskDialogIcon.Warning,
                                      Ixbetia.WinACL.TaskDialogButton.OK, null, null);
            }

        }

        private void rptItems_MouseDownEvent(object sender, AxXtremeReportControl._DReportControlEvents_MouseDownEvent e)
        {
            if (e.GetMouseButtons() != System.Windows.Forms.MouseButtons.Left)
                return;

            XtremeReportControl.ReportHitTestInfo H = rptItems.HitTest(e.x, e.y);
            if (H.GetLocation() == XtremeReportControl.XTPReportHitTestInfoCode.xtpReportHitTestHeader)
            {
                if(H.Column == null || ((XtremeReportControl.ReportColumn)H.Column).ItemIndex != (int)ReportRecordColumn.CheckBox)
                    return;

                if (((XtremeReportControl.ReportColumn)H.Column).Icon != 1702)
                    CheckAll();
                else
                    UncheckAll();
            }
            else if (H.GetLocation() == XtremeReportControl.XTPReportHitTestInfoCode.xtpReportHitTestItemButton)
            {
                if ((H.Column == null) || (H.Row == null) || ((XtremeReportControl.ReportColumn)H.Column).ItemIndex != (int)ReportRecordColumn.CheckBox)
                    return;

                ToggleCheck(((XtremeReportControl.ReportRow)H.Row).Record);
            }
        }

        private void rptItems_MouseUpEvent(object sender, AxXtremeReportControl._DReportControlEvents_MouseUpEvent e)
        {
            if (e.GetMouseButtons() != System.Windows.Forms.MouseButtons.Left)
                return;

            XtremeReportControl.ReportHitTestInfo H = rptItems.HitTest(e.x, e.y);
            if (H.GetLocation() == XtremeReportControl.XTPReportHitTestInfoCode.xtpReportHitTestItemButton)
            {
                if ((H.Column == null) || (H.Row == null) || ((XtremeReportControl.ReportRecordItem)H.Item).Index != (int)ReportRecordColumn.Validation || ((XtremeReportControl.ReportRecordItem)H.Item).Icon < 0)
                    return;

                EditItem(((XtremeReportControl.ReportRow)H.Row).Record);
            }
        }

        private void rptItems_KeyUpEvent(object sender, AxXtremeReportControl._DReportControlEvents_KeyUpEvent e)
        {
            bool C = true;
            if (e.IsShiftPressed())
            {
                if (System.Convert.ToInt32(e.keyCode) == (int)System.Windows.Forms.Keys.V)
                {
                    if (AllowPaste && tbPaste.Enabled)
                        tbSearch_Click(tbPaste, System.EventArgs.Empty);
                }
                else
                    C = false;
            }
            else if (System.Convert.ToInt32(e.keyCode) == (int)System.Windows.Forms.Keys.F3)
            {
                if(AllowSearch && tbSearch.Enabled)
                    tbSearch_Click(tbSearch, System.EventArgs.Empty);
            }
            else
                C = false;

            if (!C && (e.GetKeyCode() == System.Windows.Forms.Keys.Space) && (rptItems.FocusedRow != null))
                ToggleCheck(((XtremeReportControl.ReportRow)rptItems.FocusedRow).Record);

        }

        #endregion Items Events

        #endregion Events

        #region Initialize

        private bool Initialized => _Initialized;

        public void Initialize(IdeAppExt ideApp)
        {
            if (_Initialized || (ideApp == null))
                return;

            _IdeApp = ideApp;
            _Initialized = true;

            Gdm.Settings.SettingsManager.ApplyTheme(rptItems);
            UriTextBox1.Initialize(ideApp);
            UriTextBox1.AddUri("model://", "Insert model uri");
        }

        private void InitializeControls()
        {
            SuspendLayout();

            tbSearch.Image = ObteTo.Gdm.Resources.GlobalResources.LoadGlbResImage(834, ImageSize.Small16);
            tbFormulas.Image = ObteTo.Gdm.Resources.GlobalResources.LoadGlbResImage(905, ImageSize.Small16);
            tbConversions.Image = ObteTo.Gdm.Resources.GlobalResources.LoadGlbResImage(910, ImageSize.Small16);
            tbPaste.Image = ObteTo.Gdm.Resources.GlobalResources.LoadGlbResImage(768, ImageSize.Small16);
            tbRemove.Image = ObteTo.Gdm.Resources.GlobalResources.LoadGlbResImage(1726, ImageSize.Small16);
            tbExpand.Image = ObteTo.Gdm.Resources.GlobalResources.LoadGlbResImage(1772, ImageSize.Small16);
            tbCollapse.Image = ObteTo.Gdm.Resources.GlobalResources.LoadGlbResImage(1770, ImageSize.Small16);
            tbSelRules.Image = ObteTo.Gdm.Resources.GlobalResources.LoadGlbResImage(1144, ImageSize.Small16);
            tbCheck.Image = ObteTo.Gdm.Resources.GlobalResources.LoadGlbResImage(1767, ImageSize.Small16);
            tbUncheck.Image = ObteTo.Gdm.Resources.GlobalResources.LoadGlbResImage(1768, ImageSize.Small16);
            tbStop.Image = ObteTo.Gdm.Resources.GlobalResources.LoadGlbResImage(953, ImageSize.Small16);
            tbStatus.Image = ObteTo.Gdm.Resources.GlobalResources.LoadGlbResImage("ProgressReveal", ImageSize.Small16);             

            _TemplatesHost = new System.Windows.Forms.ToolStripControlHost(pnlTemplate);
            tsDataCmds.Items.Insert(0, _TemplatesHost);
            _TemplatesHost.Visible = false;

            cmbTemplate.Items.Clear();
            cmbTemplate.Items.AddRange(new object[] { 
                new Ixbetia.WinACL.ItemData("<Browse Template...>", -3),
                new Ixbetia.WinACL.ItemData("<Browse View...>", -2)
            });

            rptItems.AllowEdit = true;
            rptItems.EditOnClick = true;
            rptItems.AllowColumnRemove = false;
            rptItems.AllowColumnReorder = false;
            rptItems.SortRecordChildren = true;
            rptItems.Icons = ObteTo.Gdm.Resources.ResourceManager.ReportIcons;
            rptItems.PaintManager.ShowNonActiveInPlaceButton = true;
            rptItems.PaintManager.TreeIndent = 10;
            rptItems.Columns.Add((int)ReportRecordColumn.Icon, "Icon", 1700, string.Empty, (ReportColumnOption)(ReportColumnOption.Movable));
            rptItems.Columns.Add((int)ReportRecordColumn.CheckBox, "Check", 1703, "Check/uncheck", (ReportColumnOption)(ReportColumnOption.Movable |
                                                                                                                       ReportColumnOption.Resizable));
            rptItems.Columns.Add((int)ReportRecordColumn.Label, "Label", 25, (ReportColumnOption)(ReportColumnOption.Movable |
                                                                                                  ReportColumnOption.Resizable)).EditOptions.SelectTextOnEdit = true;
            rptItems.Columns.Add((int)ReportRecordColumn.Description, "Model", 100, (ReportColumnOption)(ReportColumnOption.Movable |
                                                                                                          ReportColumnOption.Resizable | 
                                                                                                          ReportColumnOption.TreeColumn |
                                                                                                          ReportColumnOption.AutoSize));
            rptItems.Columns.Add((int)ReportRecordColumn.Model, "Data", 50, (ReportColumnOption)(ReportColumnOption.Movable |
                                                                                                  ReportColumnOption.Resizable |
                                                                                                  ReportColumnOption.Editable | 
                                                                                                  ReportColumnOption.xtpColumnDropDown));
            rptItems.Columns.Add((int)ReportRecordColumn.Version, "Version/OnDate", 50, (ReportColumnOption)(ReportColumnOption.Movable |
                                                                                                              ReportColumnOption.Resizable |
                                                                                                              ReportColumnOption.Editable | 
                                                                                                              ReportColumnOption.xtpColumnDropDown));
            rptItems.Columns.Add((int)ReportRecordColumn.Validation, string.Empty, 1721, "Edit", ReportColumnOption.None);

            ToggleCmds();
            ResumeLayout();
        }

        #endregion Initialize

        private void DataSelectionView_EnabledChanged(object sender, System.EventArgs e)
        {
            tsDataCmds.Enabled = Enabled;
            rptItems.Enabled = Enabled;
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && (components != null))
                    components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
    }
}
