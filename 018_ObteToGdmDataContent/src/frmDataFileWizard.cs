/*
 * Part of a wizard form that moves values between its controls and three kinds of records: data
 * content files, data subscriptions and data output files. The Build methods copy control values
 * into the _DataSubscription or _DataOutputFile fields, or append name/value PropertyItems to
 * _DataFileProps. The Update methods then save those fields through ManagedAPI, creating the
 * record when its Id is 0 and updating it otherwise. The Get and Populate methods work the other
 * way: they fetch an existing record and fill the controls when chkBox marks an existing item.
 * CheckSecuritySettings picks a permission check from the selected option's control name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ixbetia.WinACL;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using XtremePropertyGrid;
using XtremeReportControl;

namespace ObteTo.Gdm.DataContent
{
    internal partial class frmDataFileWizard : Form
    {
        #region Private Methods       

        /// <summary>
        /// Builds the subscription.
        /// </summary>
        private void BuildSubscription()
        {
            // Only the name is trimmed here; the code is taken exactly as typed.
            var code = txtSubscriptionCode.Text;
            var name = txtSubscriptionName.Text.Trim();

            // With no current subscription a new one is built from the controls; otherwise the
            // existing instance is changed in place, so its Id and other unset members keep their
            // values.
            if (_DataSubscription == null)
            {
                var item = new DataSubscription
                {
                    Code = code,
                    Name = name,
                    Description = txtSubscriptionDesc.Text,
                    Message = txtSubscriptionMessage.Text,
                    MessageLocation = txtSubscriptionLocation.Text,
                    Email = txtSubscriptionEmail.Text,
                    IsActive = chkActive.Checked,
                    Properties = pCtl.Properties
                };

                _DataSubscription = item;
                return;
            }

            _DataSubscription.Code = code;
            _DataSubscription.Name = name;
            _DataSubscription.Code = txtSubscriptionCode.Text;
            _DataSubscription.Name = txtSubscriptionName.Text;
            _DataSubscription.Description = txtSubscriptionDesc.Text;
            _DataSubscription.Message = txtSubscriptionMessage.Text;
            _DataSubscription.MessageLocation = txtSubscriptionLocation.Text;
            _DataSubscription.Email = txtSubscriptionEmail.Text;
            _DataSubscription.IsActive = chkActive.Checked;
            _DataSubscription.Properties = pCtl.Properties;
        }

        /// <summary>
        /// Builds the output file.
        /// </summary>
        private void BuildOutputFile()
        {
            // Mirrors BuildSubscription: a new DataOutputFile is created when none is held,
            // otherwise the held instance is changed in place.
            var code = txtOutFileCode.Text;
            var name = txtOutFileName.Text.Trim();

            if (_DataOutputFile == null)
            {
                var item = new DataOutputFile
                {
                    Code = code,
                    Name = name,
                    Details = txtOutFileDetails.Text,
                    DeliveryCal = cmbOutFileDelCal.Text,
                    AsOfDate = dtpOutFileAsofDate.Value,
                    FileType = cmbOutFileType.Text,
                    Properties = pCtl.Properties
                };

                // ContentUri is resolved from the selected supplier file's id; with no selection
                // or no matching file the new item's ContentUri is left unset.
                if (cmbOutFileContentUri.SelectedItem != null)
                {
                    var file = _Manager.Types.DataSuppliers.FindFile(cmbOutFileContentUri.GetSelData<int>());
                    if (file != null)
                    {
                        item.ContentUri = file.Uri;
                    }
                }

                // TransformerUri is emptied when the transform combo is disabled, has no
                // selection, or its id matches no transform type, so only a usable selection
                // yields a URI.
                if (cmbOutFileTransformUri.Enabled && cmbOutFileTransformUri.SelectedItem != null)
                {
                    var transform = _Manager.Types.TransformTypes.Find(cmbOutFileTransformUri.GetSelData<int>());
                    item.TransformerUri = transform == null ? string.Empty : transform.Uri;
                }
                else
                {
                    item.TransformerUri = string.Empty;
                }

                item.RangeUri = txtOutFileRangeUri.Text.Trim();
                item.IsEnabled = cbOutFileEnabled.Checked;

                _DataOutputFile = item;
                return;
            }

            _DataOutputFile.Code = code;
            _DataOutputFile.Name = name;
            _DataOutputFile.Details = txtOutFileDetails.Text;
            _DataOutputFile.DeliveryCal = cmbOutFileDelCal.Text;
            _DataOutputFile.AsOfDate = dtpOutFileAsofDate.Value;

            // Unlike the transform URI, the content URI is not cleared when nothing matches, so an
            // existing file keeps its previous ContentUri.
            if (cmbOutFileContentUri.SelectedItem != null)
            {
                var file = _Manager.Types.DataSuppliers.FindFile(cmbOutFileContentUri.GetSelData<int>());
                if (file != null)
                {
                    _DataOutputFile.ContentUri = file.Uri;
                }
            }

            if (cmbOutFileTransformUri.Enabled && cmbOutFileTransformUri.SelectedItem != null)
            {
                var transform = _Manager.Types.TransformTypes.Find(cmbOutFileTransformUri.GetSelData<int>());
                _DataOutputFile.TransformerUri = transform == null ? string.Empty : transform.Uri;
            }
            else
            {
                _DataOutputFile.TransformerUri = string.Empty;
            }

            _DataOutputFile.RangeUri = txtOutFileRangeUri.Text.Trim();
            _DataOutputFile.FileType = cmbOutFileType.Text.Trim();
            _DataOutputFile.IsEnabled = cbOutFileEnabled.Checked;
            _DataOutputFile.Properties = pCtl.Properties;

            cbOutFileEnabled.Checked = _DataOutputFile.IsEnabled;
        }

        /// <summary>
        /// Updates the data file.
        /// </summary>
        /// <returns></returns>
        private bool UpdateDataFile()
        {
            // If there are properties in our file instance, update from _DataFileProps which represented what the
            // updated data profile should be, including the properties.
            if (_DataFile.HasProperties)
            {
                // Merges by property name: values of properties already on the file are
                // overwritten, and names it lacks are added as new PropertyItems copied from
                // _DataFileProps.
                foreach (var p1 in _DataFileProps)
                {
                    var p2 = _DataFile.Properties.Find(p1.Name);
                    if (p2 != null)
                    {
                        p2.Value = p1.Value;
                    }
                    else
                    {
                        _DataFile.Properties.Add(new PropertyItem(p1.Name, p1.Type, p1.Value));
                    }
                }

                // Remove properties no longer represented in the updated file properties
                for (var i = 0; i < _DataFile.Properties.Count; i++)
                {
                    var p1 = _DataFile.Properties[i];
                    var p2 = _DataFileProps.Find(p1.Name);

                    if (p2 == null)
                    {
                        _DataFile.Properties.Remove(p1);
                        i--;
                    }
                }
            }
            else
            {
                // If no properties, use the new file properties completely.
                _DataFile.Properties.AddRange(_DataFileProps);
            }

            // See if file exists or new.
            if (_DataFile.Id == 0)
            {
                if (_Manager.ManagedAPI.CreateDataContentFile(ref _DataFile))
                {
                    return true;
                }
            }
            else
            {
                if (_Manager.ManagedAPI.UpdateDataContentFile(ref _DataFile))
                {
                    return true;
                }
            }

            // Reached only when the create or update call reports failure.
            return false;
        }

        /// <summary>
        /// Saves _DataSubscription with the same rule as UpdateDataFile: create when Id is 0,
        /// update otherwise, returning false only when the API call fails. BuildSubscription must
        /// run first so the field is not null.
        /// </summary>
        private bool UpdateSubscription()
        {

            if (_DataSubscription.Id == 0)
            {
                if (_Manager.ManagedAPI.CreateDataSubscription(ref _DataSubscription))
                {
                    return true;
                }
            }
            else
            {
                if (_Manager.ManagedAPI.UpdateDataSubscription(ref _DataSubscription))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Saves _DataOutputFile along with the subscriptions ticked in the subscriptions grid,
        /// creating or updating it by the same Id rule as the other Update methods.
        /// </summary>
        private bool UpdateDataOutputFile()
        {
            // clear the subscriptions of an existing file
            if (_DataOutputFile.Id != 0)
            {
                _DataOutputFile.Subscriptions.Clear();
            }

            // build the selected subscriptions
            var subscriptions = new DataSubscriptions((from ReportRecord rc in rptSubscriptions.Records
                                                       where rc[1].Icon == 0x6A6
                                                       select (DataSubscription)rc.Tag));

            if (subscriptions.Count > 0)
            {
                _DataOutputFile.Subscriptions.AddRange(subscriptions);
            }

            if (_DataOutputFile.Id == 0)
            {
                if (_Manager.ManagedAPI.CreateDataOutputFile(ref _DataOutputFile))
                {
                    return true;
                }
            }
            else
            {
                if (_Manager.ManagedAPI.UpdateDataOutputFile(ref _DataOutputFile))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Sets the checkmark on each grid row whose subscription Id is in _DataOutputFile's
        /// subscription list and clears it on the rest. _DataOutputFile must be loaded first, and
        /// each row's Tag must hold a DataSubscription.
        /// </summary>
        private void PopulateSubscriptions()
        {
            foreach (ReportRecord rc in rptSubscriptions.Records)
            {
                var subscription = rc.Tag as DataSubscription;
                if (_DataOutputFile.Subscriptions.Find(subscription.Id) == null)
                {
                    // remove checkmark
                    rc[1].Icon = 0x6A7;
                }
                else
                {
                    // add checkmark
                    rc[1].Icon = 0x6A6;
                }
            }

            // Populate is called after the icons change so the grid redraws with the new
            // checkmarks.
            rptSubscriptions.Populate();
        }

        /// <summary>
        /// Builds the download info.
        /// </summary>
        private void BuildDownloadInfo()
        {
            // Each collector property row is copied as a new PropertyItem typed String, whatever
            // its original type, keeping its name and value.
            _DataFileProps.AddRange(from ReportRecord rc in rptCollectorProperty.Records
                                    select (PropertyItem)rc.Tag into item
                                    select new PropertyItem(item.Name, BaseType.String,
                                    item.Value));

            // CollectorClass is recorded only when at least one collector property exists, so an
            // empty grid adds nothing to the list.
            if (rptCollectorProperty.Records.Count > 0)
            {
                _DataFileProps.Add(new PropertyItem("CollectorClass", BaseType.String,
                    cmbCollector.GetSelItem<string>(null)));
            }
        }

        private void BuildPreTransformInfo()
        {
            // With no file type chosen nothing is added, even if a pre-transform parameter was
            // typed.
            if (string.IsNullOrEmpty(cmbFileType.Text))
                return;

            _DataFileProps.Add(new PropertyItem("FileType", BaseType.String,
                cmbFileType.Text));

            if (!string.IsNullOrEmpty(txtPreTransformParam.Text))
            {
                _DataFileProps.Add(new PropertyItem("PreTransformParam", BaseType.String,
                    txtPreTransformParam.Text));
            }

        }

        /// <summary>
        /// Builds the transform info.
        /// </summary>
        private void BuildTransformInfo()
        {
            // Without an XSL file name no transform properties are added, so XslParameters is only
            // written together with XslFilename.
            if (string.IsNullOrEmpty(cmbXslName.Text))
                return;

            _DataFileProps.Add(new PropertyItem("XslFilename", BaseType.String,
                cmbXslName.Text));

            // build xsl parameters
            foreach (PropertyGridItem item in _Item.Childs)
            {
                _XslParams.Append(item.Caption + "=");
                _XslParams.Append(((item.Value)?.ToString()) + ",");
            }

            // The trailing comma is removed before storing. Example: children a=1 and b=null give
            // "a=1,b=," which is stored as "a=1,b="; with no children the empty string is stored.
            _DataFileProps.Add(new PropertyItem("XslParameters", BaseType.String,
                _XslParams.Length != 0 ? _XslParams.ToString().Remove(_XslParams.Length - 1) :
                    string.Empty));
        }

        /// <summary>
        /// Builds the scheduling info.
        /// </summary>
        private void BuildSchedulingInfo()
        {
            // Convert.ToInt32 rounds a fractional value to the nearest integer, with ties going to
            // the even number, so 2.5 becomes 2; each value is then stored as text with a Numeric
            // type.
            _DataFileProps.Add(new PropertyItem("RetryNumber", BaseType.Numeric,
                Convert.ToInt32(txtRetry.Value).ToString()));
            _DataFileProps.Add(new PropertyItem("RetryDelay", BaseType.Numeric,
                Convert.ToInt32(txtRetryDelay.Value).ToString()));
            _DataFileProps.Add(new PropertyItem("SplitGdmx", BaseType.Numeric,
                Convert.ToInt32(txtSplit.Value).ToString()));
        }

        /// <summary>
        /// Checks the security settings.
        /// </summary>
        /// <returns></returns>
        private DialogResult CheckSecuritySettings()
        {
            // Stays None when the check passes or when the option name matches none of the cases
            // below.
            var result = DialogResult.None;

            switch (_Option.Name)
            {
                #region Subscription Security check

                case "rbSubscription":
                    // When an existing subscription is chosen, the message concerns that
                    // subscription; otherwise the user needs permission to create subscriptions.
                    if (chkBox.Checked && chkBox.Enabled)
                    {
                        var ds = _Manager.Types.DataSubscriptions.Find(cmbDataFile.GetSelData<int>());
                        if (ds != null)
                            result = _Manager.ShowSecurityMessage(ds);
                    }
                    else
                    {
                        // Reached when chkBox is unchecked or disabled, that is when a new
                        // subscription is being made rather than an existing one picked.
                        if (!this._Manager.PolicyControl.CanCreate(MetaType.DataSubscriptions))
                        {
                            result = _Manager.ShowSecurityMessage();
                        }
                    }

                    break;

                #endregion Subscription Security check

                #region Content Security check

                case "rbDataFile":
                    if (chkBox.Checked && chkBox.Enabled)
                    {
                        // The root supplier of the selected content file is checked rather than
                        // the file itself.
                        var sp = _Manager.Types.DataSuppliers.FindRoot(cmbDataFile.GetSelData<int>(),
                            OriginKind.DataContentFile);
                        if (sp != null)
                            result = _Manager.ShowSecurityMessage(sp);
                    }
                    else
                    {
                        // This branch tests update rights on data suppliers, whereas the other two
                        // options test create rights on their own type.
                        if (!this._Manager.PolicyControl.CanUpdate(MetaType.DataSuppliers))
                        {
                            result = _Manager.ShowSecurityMessage();
                        }
                    }

                    break;

                #endregion Content Security check
                #region Output File Security check

                case "rbDataOutputFile":
                    if (chkBox.Checked && chkBox.Enabled)
                    {
                        // The selected output file is looked up by the id held in the same
                        // cmbDataFile combo used by the other two options.
                        var of = _Manager.Types.DataOutputFiles.Find(cmbDataFile.GetSelData<int>());
                        if (of != null)
                            result = _Manager.ShowSecurityMessage(of);
                    }
                    else
                    {
                        if (!this._Manager.PolicyControl.CanCreate(MetaType.DataOutputFiles))
                        {
                            result = _Manager.ShowSecurityMessage();
                        }
                    }

                    break;

                #endregion Output File Security check

            }

            // The value is whatever ShowSecurityMessage returned, or None when no message was
            // shown.
            return result;
        }

        /// <summary>
        /// Gets the data content file.
        /// </summary>
        private void GetDataContentFile()
        {
            // Nothing is fetched unless an existing file was chosen, so _DataFile keeps its
            // previous value.
            if (!chkBox.Checked) return;
            // Pending window messages are handled before the blocking fetch so the form can
            // repaint first.
            Application.DoEvents();
            // The using block disposes the WaitCursor when the fetch ends, even if the call
            // throws.
            using (new WaitCursor())
            {
                _DataFile = _Manager.API.GetDataContentFile(cmbDataFile.GetSelData<int>());
            }
        }

        /// <summary>
        /// Gets the data output file.
        /// </summary>
        private void GetDataOutputFile()
        {
            // Same pattern as GetDataContentFile, but for the output file chosen in cmbDataFile.
            if (!chkBox.Checked) return;
            Application.DoEvents();
            using (new WaitCursor())
            {
                _DataOutputFile = _Manager.API.GetDataOutputFile(cmbDataFile.GetSelData<int>());
            }
        }

        /// <summary>
        /// Populates the file info.
        /// </summary>
        private void PopulateFileInfo()
        {
            // Fills the file page from _DataFile; does nothing when chkBox is disabled or no file
            // was loaded.
            if (!chkBox.Enabled || _DataFile == null) return;

            // StartTime and EndTime hold minutes, so 90 becomes 01:30:00 and is parsed into a
            // DateTime with that time of day.
            var start = TimeSpan.FromMinutes(_DataFile.StartTime);
            var end = TimeSpan.FromMinutes(_DataFile.EndTime);

            // The code box is locked so the code of a stored file cannot be changed.
            txtCode.Enabled = false;
            txtCode.Text = _DataFile.Code;
            txtName.Text = _DataFile.Name;
            txtDetails.Text = _DataFile.Details;
            txtCalendar.Text = _DataFile.DeliveryCal;
            dateTimePicker1.Value = DateTime.Parse(start.ToString());
            dateTimePicker2.Value = DateTime.Parse(end.ToString());
            txtMaxFileSize.Text = _DataFile.MaxFileSize.ToString();
            txtMinFileSize.Text = _DataFile.MinFileSize.ToString();
            txtMaxModelCount.Value = _DataFile.MaxModelCount;
            txtMinModelCount.Value = _DataFile.MinModelCount;
            txtMaxProfileCount.Value = _DataFile.MaxProfileCount;
            txtMinProfileCount.Value = _DataFile.MinProfileCount;

            txtDateIndex.Text = _DataFile.IndexDate;
            // DateTime.MinValue is treated as "no date" and shown as the current time instead.
            dtpAsofDate.Value = _DataFile.AsOfDate == DateTime.MinValue ? DateTime.Now : _DataFile.AsOfDate;
            chkMultipleLoads.Checked = _DataFile.IsMultipleLoad;
            chkEnabled.Checked = _DataFile.IsEnabled;
            cmbContent.SelectByData(_DataFile.ContentId);
            // The content is locked as well, so a stored file stays tied to its content.
            cmbContent.Enabled = false;
        }

        /// <summary>
        /// Fills the subscription page from _DataSubscription, with the code box locked; it does
        /// nothing when chkBox is disabled or no subscription is held.
        /// </summary>
        private void PopulateSubscriptionInfo()
        {
            if (!chkBox.Enabled || _DataSubscription == null) return;

            txtSubscriptionCode.Enabled = false;
            txtSubscriptionCode.Text = _DataSubscription.Code;
            txtSubscriptionName.Text = _DataSubscription.Name;
            txtSubscriptionDesc.Text = _DataSubscription.Description;
            txtSubscriptionLocation.Text = _DataSubscription.MessageLocation;
            txtSubscriptionEmail.Text = _DataSubscription.Email;
            txtSubscriptionMessage.Text = _DataSubscription.Message;
            chkActive.Checked = _DataSubscription.IsActive;
        }

        /// <summary>
        /// Populates the output file info.
        /// </summary>
        private void PopulateOutputFileInfo()
        {
            // This reads _DataOutputFileInfo, a separate field from the _DataOutputFile that
            // BuildOutputFile writes.
            if (!chkBox.Enabled || _DataOutputFileInfo == null) return;

            txtOutFileCode.Enabled = false;
            txtOutFileCode.Text = _DataOutputFileInfo.Code;
            txtOutFileName.Text = _DataOutputFileInfo.Name;
            txtOutFileDetails.Text = _DataOutputFileInfo.Details;
            cmbOutFileDelCal.Text = _DataOutputFileInfo.DeliveryCal;
            dtpOutFileAsofDate.Value = _DataOutputFileInfo.AsOfDate == DateTime.MinValue ? DateTime.Now : _DataOutputFileInfo.AsOfDate;
            
            // If the stored file type is not in the list, the first entry is selected so the combo
            // never stays blank.
            cmbOutFileType.SelectByItem(_DataOutputFileInfo.FileType, true);
            if (cmbOutFileType.SelectedIndex == -1)
            {
                cmbOutFileType.SelectedIndex = 0;
            }

            // The first fragment of TransformerUri is mapped to a transform type id, and the combo
            // is set to the entry with that id.
            var ti = _Manager.Types.TransformTypes.GetId(_DataOutputFileInfo.TransformerUri.GetFragment(0));
            cmbOutFileTransformUri.SelectByData(ti);

            // Get source file and set up UI properly
            var cf = _Manager.Types.DataSuppliers.FindFile(_DataOutputFileInfo.ContentUri, FindByMethod.Uri, int.MinValue, true);
            if (cf != null)
            {
                cmbOutFileContentUri.SelectByData(cf.Id);
            }

            txtOutFileRangeUri.Text = _DataOutputFileInfo.RangeUri;
            cbOutFileEnabled.Checked = _DataOutputFileInfo.IsEnabled;
        }

        #endregion
    }
}
