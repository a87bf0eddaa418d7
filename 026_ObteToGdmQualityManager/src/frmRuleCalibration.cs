/*
 * Edits a copy of one rule calibration as a grid and can run the rule's quality check on the
 * server with the edited values. Each parameter of the calibration becomes a numeric column. A
 * frozen first row marked "*" holds each parameter's own value, and the other rows hold per-step
 * values, taken either from a fixed step list or from the steps already stored. LoadTable fills
 * the grid on Load, CheckTable validates Min/Max pairs, and CommitChanges writes the grid back
 * into the calibration. That happens before OK hands the calibration to the manager, or before
 * RunRule sends it with the check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Settings;
using Ixbetia.WinACL;

namespace ObteTo.Gdm.QualityManager {
    internal partial class frmRuleCalibration : Form {
        private readonly QualityManager _Manager;
        private readonly AutomaticDataQuality _Check;
        private readonly NodeItem _Calibration;
        private readonly bool _ReadOnly;
        /// <summary>
        /// Sixteen step names, split on ";", that become the rows when no parameter holds per-step
        /// values yet.
        /// </summary>
        private readonly StringCollection _List = new StringCollection( "DA;DA*;BOW;WKD;WDNW;BOM;W*;M*;Q*;S*;Y*;20*W*;20*M*;20*Q*;20*S*;20*Y*", ";", SplitOptions.None );

        /// <summary>
        /// True while LoadTable rebuilds the grid; CheckTable then returns true without checking
        /// anything.
        /// </summary>
        private bool _ByCode;

        private IContainer components;
        private DataGridView dataGridView1;
        private PictureBox pbCalibration;
        private Label lblInfo;
        protected Button btnCancel;
        protected Button btnOK;
        private Button btnTest;

        /// <summary>
        /// Works on copies of the check and calibration, or on new empty ones when null, so Cancel
        /// leaves the caller's objects as they were; only OK passes the edited calibration on to
        /// the manager.
        /// </summary>
        public frmRuleCalibration( QualityManager manager, AutomaticDataQuality check, NodeItem selCalibration, bool readOnly ) {
            InitializeComponent();

            _Manager = manager;
            //create a copy
            _Check = check != null ? check.Clone() : new AutomaticDataQuality();
            _Calibration = selCalibration != null ? selCalibration.Clone() : new NodeItem();
            _ReadOnly = readOnly;
        }

        protected override void Dispose( bool disposing ) {
            if( disposing && components != null ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Designer layout. OK starts disabled and is enabled by edits; Cancel closes through its
        /// DialogResult; Test opens its command menu on mouse-up rather than on click.
        /// </summary>
        private void InitializeComponent() {
            var dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.dataGridView1 = new DataGridView();
            this.pbCalibration = new PictureBox();
            this.lblInfo = new Label();
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.btnTest = new Button();
            ( (ISupportInitialize)this.dataGridView1 ).BeginInit();
            ( (ISupportInitialize)this.pbCalibration ).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataGridView1.BackgroundColor = SystemColors.Window;
            this.dataGridView1.BorderStyle = BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Window;
            dataGridViewCellStyle1.Font = new Font( "Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0 );
            dataGridViewCellStyle1.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.Location = new Point( 8, 46 );
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new Size( 426, 268 );
            this.dataGridView1.TabIndex = 1;
            this.dataGridView1.CellParsing += this.dataGridView1_CellParsing;
            this.dataGridView1.CellValueChanged += this.dataGridView1_CellValueChanged;
            this.dataGridView1.DataError += this.dataGridView1_DataError;
            this.dataGridView1.SelectionChanged += this.dataGridView1_SelectionChanged;
            this.dataGridView1.UserDeletingRow += this.dataGridView1_UserDeletingRow;
            // 
            // pbCalibration
            // 
            this.pbCalibration.Location = new Point( 8, 8 );
            this.pbCalibration.Name = "pbCalibration";
            this.pbCalibration.Size = new Size( 32, 32 );
            this.pbCalibration.TabIndex = 1;
            this.pbCalibration.TabStop = false;
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new Point( 46, 8 );
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new Size( 336, 32 );
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Text = "info...";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point( 354, 320 );
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size( 80, 24 );
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.Enabled = false;
            this.btnOK.Location = new Point( 268, 320 );
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size( 80, 24 );
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += this.btnOK_Click;
            // 
            // btnTest
            // 
            this.btnTest.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnTest.Location = new Point( 8, 320 );
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new Size( 80, 24 );
            this.btnTest.TabIndex = 4;
            this.btnTest.Text = "Test";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.MouseUp += this.btnTest_MouseUp;
            // 
            // frmRuleCalibration
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF( 6F, 13F );
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size( 442, 352 );
            this.Controls.Add( this.btnTest );
            this.Controls.Add( this.btnCancel );
            this.Controls.Add( this.btnOK );
            this.Controls.Add( this.lblInfo );
            this.Controls.Add( this.pbCalibration );
            this.Controls.Add( this.dataGridView1 );
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRuleCalibration";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Rule Calibration";
            this.FormClosing += this.frmRuleCalibration_FormClosing;
            this.FormClosed += this.frmRuleCalibration_FormClosed;
            this.Load += this.frmRuleCalibration_Load;
            ( (ISupportInitialize)this.dataGridView1 ).EndInit();
            ( (ISupportInitialize)this.pbCalibration ).EndInit();
            this.ResumeLayout( false );
        }

        /// <summary>
        /// The calibration is written back only if the table passes; otherwise the dialog stays
        /// open, with the per-row error texts set by CheckTable and focus on the grid.
        /// </summary>
        private void btnOK_Click( object sender, System.EventArgs e ) {
            //sync grid with calibration object
            if( CheckTable() ) {
                CommitChanges();

                _Manager.SelRuleCalibration = _Calibration;
                DialogResult = DialogResult.OK;
                Close();
            }
            else {
                TaskDialog.Show( GqmGlobals.LoadResString( 103 ), TaskDialogIcon.Warning, TaskDialogButton.OK, null, null ); //The table has inconsistencies
                dataGridView1.Select();
            }
        }

        /// <summary>
        /// Runs the check for the selected step using the unsaved grid values. Order matters:
        /// validate, check permission, then CommitChanges, because the property list is built from
        /// _Calibration and not from the grid.
        /// </summary>
        private void RunRule( int cmdId ) {
            //check table first
            if( CheckTable() ) {
                if( !_Manager.PolicyControl.CanExecute( _Check.Uri ) ) {
                    ErrorDialog.Show( GenericError.AccessDenied, TaskDialogIcon.None );

                    return;
                }

                QualityCheck xcQualityCheck = null;

                using( new WaitCursor() ) {
                    //asign the calibrations
                    CommitChanges();

                    //get selected range
                    var step = dataGridView1.SelectedRows[0].Cells[0].Value.ToString();

                    //get calibration variables
                    var calDef = new PropertyItems();

                    // Each parameter gives one property for its own value, keyed Name^Param^*, and
                    // one per stored step, keyed Name^Param^step, all with the parameter's type.
                    // E.g. calibration R with parameter Min=1 and step W*=2 yields R^Min^*=1 and
                    // R^Min^W*=2.
                    foreach( var pm in _Calibration.ChildItems ) {
                        //the first variable is the rule name
                        calDef.Add( new PropertyItem( _Calibration.Name + "^" + pm.Name + "^*", pm.Type, pm.Value ) );

                        calDef.AddRange( pm.ChildItems.Select( xn => new PropertyItem( _Calibration.Name + "^" + pm.Name + "^" + xn.Name, pm.Type, xn.Value ) ) );
                    }

                    // Limits the check to this one calibration's rule and replaces its properties;
                    // only the dialog's copy of the check is changed.
                    _Check.Rules = new StringCollection( _Calibration.Name );
                    _Check.Properties = calDef;

                    // The actions client gets the long-process timeout from the global settings.
                    var actions = _Manager.API.NewInstance<DataQualityActions>( ServerUri.GetTimeout( GlobalSettings.LongProcessTimeout ) );

                    switch( cmdId ) {
                        case 1512:
                            // The result is discarded, so xcQualityCheck stays null and a
                            // successful run ends in the no-exceptions message below.
                            actions.CheckHistory( _Check, step, RangeUri.GetDefault(), false );

                            break;

                        case 1520:
                            // Only this command keeps the returned check; when it is non-null it
                            // is opened through the manager below.
                            xcQualityCheck = actions.CheckHistory( _Check, step, RangeUri.GetDefault(), true );

                            break;
                    }

                    // Returning here leaves the using block, so the wait cursor is still disposed.
                    if( actions.HasException ) {
                        TaskDialog.Show( "Quality Checks", GqmGlobals.LoadResString( 151 ), actions.Exception, TaskDialogIcon.SecurityError, TaskDialogButton.OK, null, null ); //Error Checking Rule
                        return;
                    }
                }

                if( xcQualityCheck != null ) {
                    _Manager.ShowQualityCheck( xcQualityCheck, null, false );
                }
                else {
                    TaskDialog.Show( "Quality Checks", GqmGlobals.LoadResString( 109 ), TaskDialogIcon.SecuritySuccess, TaskDialogButton.OK, null, null ); //Rule has no exceptions
                }
            }
            else {
                TaskDialog.Show( "Quality Checks", GqmGlobals.LoadResString( 103 ), TaskDialogIcon.SecurityWarning, TaskDialogButton.OK, null, null ); //The table has inconsistencies
                dataGridView1.Select();
            }
        }

        /// <summary>
        /// Rebuilds every parameter's per-step values from the grid. Per-step children are cleared
        /// first, so steps removed or blanked in the grid disappear. Rows with a blank step cell
        /// are skipped entirely, and with no parameters nothing is changed.
        /// </summary>
        private void CommitChanges() {
            if( !_Calibration.HasChildren ) return;

            //remove all children
            _Calibration.ChildItems.ForEach( pm => pm.ChildItems.Clear() );

            foreach( var rc in dataGridView1.Rows.Cast<DataGridViewRow>().Where( row => !row.IsNewRow && !string.IsNullOrWhiteSpace( row.Cells[0].Value?.ToString() ) ) ) {
                // The frozen "*" row sets each parameter's own value, found by column name; blank
                // cells are skipped rather than written, so they don't overwrite the existing
                // value.
                if( rc.Frozen ) {
                    //default values
                    for( var c = 1; c < rc.Cells.Count; c++ ) {
                        if( !string.IsNullOrWhiteSpace( rc.Cells[c].Value?.ToString() ) )
                            _Calibration.ChildItems.SetValueAsDouble( dataGridView1.Columns[rc.Cells[c].ColumnIndex].Name, rc.Cells[c].Value.ToString().ParseDouble() );
                    }
                }
                else {
                    // Step rows rely on column c holding the c-th parameter, the order in which
                    // LoadTable added the columns; each filled cell becomes a child of that
                    // parameter named after the step.
                    var c = 1;

                    foreach( var pm in _Calibration.ChildItems ) {
                        if( !string.IsNullOrWhiteSpace( rc.Cells[c].Value?.ToString() ) ) {
                            pm.ChildItems.SetValueAsDouble( rc.Cells[0].Value.ToString(), rc.Cells[c].Value.ToString().ParseDouble() );
                        }
                        c++;
                    }
                }
            }
        }

        /// <summary>
        /// Validates only when there are exactly two parameters whose names match *Min* and *Max*;
        /// any other shape passes. ErrorText is cleared on every row before that row is checked, so
        /// old errors vanish once fixed. Returns false if any row failed.
        /// </summary>
        private bool CheckTable() {
            if( _ByCode || _Calibration.ChildItems.Count != 2 ) return true;

            var cols = _Calibration.ChildItems.Select( p => p.Name ).ToArray();

            //only checks table for Ranges and Profiles with two columns
            if( !cols.ContainsLike( p => p, "*Min*", false ) || !cols.ContainsLike( p => p, "*Max*", false ) ) return true;

            var hasError = false;
            // Seeded with "*" so a step row named * counts as a duplicate of the default row. The
            // comparison ignores case, so w* duplicates W*.
            var list = new HashSet<string>( System.StringComparer.OrdinalIgnoreCase ) { "*" };
            // Picks the grid column holding the minimum: column 1 if the first parameter's name
            // contains "Min" (case-sensitive here), otherwise column 2.
            var minCol = cols.First().Contains( "Min" ) ? 1 : 2;
            var maxCol = minCol == 1 ? 2 : 1;

            foreach( DataGridViewRow rc in dataGridView1.Rows ) {
                rc.ErrorText = null;

                if( rc.IsNewRow ) continue;

                //step
                if( !rc.Frozen && rc.Cells[0].Value != null && !DBNull.Value.Equals( rc.Cells[0].Value ) && rc.Cells[0].Value.ToString().Trim().Length > 0 ) {
                    //check for repeated steps
                    var stepValue = rc.Cells[0].Value.ToString().Trim();

                    // The duplicate is reported on the later row; the first occurrence stays
                    // valid.
                    if( list.Contains( stepValue ) ) {
                        rc.ErrorText = GqmGlobals.LoadResString( 107 ); //Duplicated step
                        hasError = true;
                        continue;
                    }

                    if( stepValue.GetLetters().Length == 0 ) {
                        rc.ErrorText = GqmGlobals.LoadResString( 108 ); //Invalid Step
                        hasError = true;
                        continue;
                    }
                    list.Add( stepValue );
                }

                // The frozen row skips the step checks above, but its Min/Max pair is still
                // checked below.
                var minvalue = rc.Cells[minCol].Value;
                var maxvalue = rc.Cells[maxCol].Value;

                if( minvalue == null && maxvalue == null ) continue;

                // Values without a step name are an error; the frozen row always holds "*", so it
                // passes this.
                if( rc.Cells[0].Value == null || rc.Cells[0].Value.ToString().Trim().Length == 0 ) {
                    rc.ErrorText = GqmGlobals.LoadResString( 106 );// Missing step
                    hasError = true;
                    continue;
                }

                // Filling only one of the pair is an error; Min and Max must be given together.
                if( minvalue != null && minvalue.ToString().Trim().Length > 0 ) {
                    if( maxvalue == null || maxvalue.ToString().Trim().Length == 0 ) {
                        rc.ErrorText = GqmGlobals.LoadResString( 104 ); //Min or Max value is nulll
                        hasError = true;
                        continue;
                    }
                }

                if( maxvalue != null && maxvalue.ToString().Trim().Length > 0 ) {
                    if( minvalue == null || minvalue.ToString().Trim().Length == 0 ) {
                        rc.ErrorText = GqmGlobals.LoadResString( 104 ); //Min or Max value is nulll
                        hasError = true;
                        continue;
                    }
                }

                // E.g. Min 5 and Max 3 flags the row; equal values pass.
                if( minvalue.ToString().Trim().Length != 0 && maxvalue.ToString().Trim().Length != 0 && System.Convert.ToDouble( minvalue ) > System.Convert.ToDouble( maxvalue ) ) {
                    rc.ErrorText = GqmGlobals.LoadResString( 105 ); //Min is greater than Max Value
                    hasError = true;
                    continue;
                }
            }

            return !hasError;
        }

        /// <summary>
        /// Rebuilds all columns and rows from _Calibration. Values assigned here raise
        /// CellValueChanged, which is why the Load handler disables OK again afterwards.
        /// </summary>
        private void LoadTable() {
            _ByCode = true;

            //init datarows
            dataGridView1.Rows.Clear();
            dataGridView1.Columns.Clear();

            //headers
            DataGridViewColumn column = new DataGridViewTextBoxColumn();
            
            //remove "@" if exists in calibration
            column.Name = _Calibration.Name.StartsWith( "@", StringComparison.Ordinal ) ? _Calibration.Name.Substring( 1 ) : _Calibration.Name;
            column.HeaderText = column.Name;
            // Freezing the step column keeps it in view when the parameter columns scroll.
            column.Frozen = true;
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            column.ValueType = typeof( string );
            dataGridView1.Columns.Add( column );

            var twoColumns = false;

            foreach( var ru in _Calibration.ChildItems ) {
                column = new DataGridViewTextBoxColumn {
                    Name = ru.Name,
                    HeaderText = ru.Name,
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader,
                    ValueType = typeof( double ),
                    DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleRight }
                };
                dataGridView1.Columns.Add( column );

                // Ends true if any parameter already has per-step children; this decides where the
                // step rows come from.
                if( !twoColumns ) twoColumns = ru.HasChildren;
            }

            //data rows
            //the first row is for default values
            var dataRow = dataGridView1.Rows[ dataGridView1.Rows.Add() ];
            // Frozen is how CommitChanges and CheckTable recognise the default row, and how
            // UserDeletingRow blocks its deletion.
            dataRow.Frozen = true;
            dataRow.Cells[ 0 ].Value = "*";
            dataRow.Cells[ 0 ].ReadOnly = true;
            dataRow.DefaultCellStyle.BackColor = ControlPaint.Light( Color.WhiteSmoke );

            var c = 1;

            foreach( var ru in _Calibration.ChildItems ) {
                // A parameter with no value leaves its default cell blank.
                if( !ru.IsEmpty() ) {
                    dataRow.Cells[ c ].Value = ru.ValueAsDouble;
                }
                c++;
            }

            //other rows are based on quality list
            if( !twoColumns ) {
                // Rows from the fixed step list start with empty value cells.
                foreach( var step in _List ) {
                    dataRow = dataGridView1.Rows[ dataGridView1.Rows.Add() ];
                    dataRow.Cells[ 0 ].Value = step;
                }
            }
            else {
                // Step names come from all parameters, so every stored step gets one row.
                foreach( var stName in _Calibration.ChildItems.SelectMany( pm => pm.ChildItems ).Select( xn => xn.Name ).Distinct() ) {
                    //values
                    dataRow = dataGridView1.Rows[ dataGridView1.Rows.Add() ];
                    dataRow.Cells[ 0 ].Value = stName;

                    c = 1;

                    foreach( var pm in _Calibration.ChildItems ) {
                        // Column c is filled from the c-th parameter, matching the column order
                        // added above.
                        dataRow.Cells[ c ].Value = pm.ChildItems.GetValueAsDouble( stName );
                        c++;
                    }
                }
            }

            _ByCode = false;

            // Runs after _ByCode is cleared, so errors already present in stored data are marked
            // on load.
            CheckTable();

            // Called directly so the Test button matches whichever row is selected after the
            // rebuild.
            dataGridView1_SelectionChanged( dataGridView1, System.EventArgs.Empty );
        }

        /// <summary>
        /// Test needs exactly one selected, committed row with a step name. When parameters exist,
        /// that row's first parameter cell must also hold a value, since RunRule reads the step
        /// from this row.
        /// </summary>
        private void dataGridView1_SelectionChanged( object sender, System.EventArgs e ) {
            if( dataGridView1.SelectedRows.Count == 1 && !dataGridView1.SelectedRows[ 0 ].IsNewRow && dataGridView1.SelectedRows[ 0 ].Cells[ 0 ].Value != null && !DBNull.Value.Equals( dataGridView1.SelectedRows[ 0 ].Cells[ 0 ].Value ) && dataGridView1.SelectedRows[ 0 ].Cells[ 0 ].Value.ToString().Trim().Length > 0 ) {
                btnTest.Enabled = !_Calibration.HasChildren || dataGridView1.SelectedRows[ 0 ].Cells[ 1 ].Value != null && !DBNull.Value.Equals( dataGridView1.SelectedRows[ 0 ].Cells[ 1 ].Value );
            }
            else {
                btnTest.Enabled = false;
            }
        }

        private void dataGridView1_UserDeletingRow( object sender, DataGridViewRowCancelEventArgs e ) {
            //don't allow to delete default row
            e.Cancel = e.Row.Frozen;
        }

        /// <summary>
        /// Drops the bad edit and restores the cell's previous value; handling the event keeps the
        /// grid's own error dialog from appearing.
        /// </summary>
        private void dataGridView1_DataError( object sender, System.Windows.Forms.DataGridViewDataErrorEventArgs e ) {
            dataGridView1.CancelEdit();
        }

        /// <summary>
        /// Parameter cells take doubles in the current culture's format. Text that doesn't parse
        /// becomes null and clears the cell instead of raising an error: "abc" empties it, while
        /// "2.5" stores 2.5 where the culture uses a dot. ParsingApplied stops the grid's own
        /// conversion.
        /// </summary>
        private void dataGridView1_CellParsing( object sender, DataGridViewCellParsingEventArgs e ) {
            //check if the value is a number
            if( e.ColumnIndex < 1 ) return;

            if( e.Value != null && double.TryParse( e.Value.ToString(), out var val ) ) {
                e.Value = val;
            }
            else {
                e.Value = null;
            }

            e.ParsingApplied = true;
        }

        /// <summary>
        /// Any cell change, including those made by LoadTable, enables OK unless the dialog is
        /// read-only.
        /// </summary>
        private void dataGridView1_CellValueChanged( object sender, DataGridViewCellEventArgs e ) {
            btnOK.Enabled = !_ReadOnly;
        }

        private void frmRuleCalibration_Load( object sender, System.EventArgs e ) {
            // The size saved when the dialog last closed is put back, then the grid is filled
            // from the calibration.
            SettingsManager.RestoreState( this );
            LoadTable();
            // Reset because filling the grid fired CellValueChanged.
            btnOK.Enabled = false;
        }

        private void btnTest_MouseUp( object sender, MouseEventArgs e ) {
            if( e.Button != MouseButtons.Left ) return;
            // As the check editor's add buttons: the commands drop down under the button; 1512
            // only checks the rule, 1520 also shows the exceptions found.
            var popup = _Manager.Dialogs.CmdPopup;
            // The popup is shared through the manager's dialogs, so it is emptied before it is
            // filled and again after use.
            popup.Clear();
            popup.AddEx( XtremeCommandBars.XTPControlType.xtpControlButton, 1512, "Check Rule" );
            popup.AddEx( XtremeCommandBars.XTPControlType.xtpControlButton, 1520, "Check Rule and Show Exceptions" );
            // Converts the button's bottom-left corner to screen coordinates so the menu opens
            // just below it.
            Point pnt = btnTest.Parent.PointToScreen( new Point( btnTest.Left, btnTest.Bottom ) );
            // TPM_RETURNCMD makes ShowPopup return the chosen command id; any value other than the
            // two ids runs nothing.
            int cmdId = popup.ShowPopup( XtremeCommandBars.XTPTrackPopupFlags.TPM_RETURNCMD, pnt.X, pnt.Y );
            popup.Clear();
            if( cmdId == 1512 || cmdId == 1520 ) RunRule( cmdId );
        }

        private void frmRuleCalibration_FormClosing( object sender, FormClosingEventArgs e ) {
            // Saves the state that the Load handler restores the next time the dialog opens.
            SettingsManager.SaveState( this );
        }

        private void frmRuleCalibration_FormClosed( object sender, FormClosedEventArgs e ) {
            // Brings the owner forward after close; when there is no owner nothing happens.
            Owner?.Activate();
        }
    }
}
