/*
 * Keeps a Windows Forms tree of models in step with option data changes, and fills in curve dates,
 * tenors and their versions on demand. The two event handlers add, relabel or remove nodes whose
 * names are keys built by KeyInfo, and nodes are always found again by those keys. Curves get
 * their dates and tenors at once when these are already loaded or the data type is not simulated.
 * Otherwise a partial placeholder child is added, and a Load method later fetches the data from
 * API, rebuilds the children and sets flag 1 in the node key so the load runs only once. The
 * removal methods delete nodes by key and prune any CurveOnDates grouping nodes they leave empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Threading.Tasks;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Settings;

namespace ObteTo.Gdm.Extensibility
{
    public partial class IdeModels : Models, IAppExt, IApp, IGdmAPI, IGdmBaseAPI, IPersistence
    {
        /// <summary>
        /// Custom model extension for options dates.
        /// </summary>
        /// <param name="sender">Triggers event.</param>
        /// <param name="e">Execution arguments.</param>
        void Data_OnOptionDate(object sender, ExecutionEventArgs e)
        {
            // The handler is shared with other item types; anything that is not an OptionDate
            // leaves the tree unchanged.
            var target = e.Item as OptionDate;

            if (target == null)
                return;

            // The empty catch swallows any exception from a lookup or a tree change, so a failure
            // stops the update at that point without any report.
            try
            {
                switch (e.Method)
                {
                    case ExecutionMethod.Created:
                        // The new date node goes under the option node found by a recursive key
                        // search. If there is no option node, the null-conditional skips the add.
                        // The text uses the global short date format, and "1283" is passed as both
                        // the image key and the selected image key.
                        ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.Option, target.OptionId), true)?.Nodes.Add(
                            KeyInfo.GetKey(KeyRefType.OptionOnDate, target.Id), target.OnDate.ToString(
                            GlobalSettings.ShortDateFormat), "1283", "1283");
                        break;
                    case ExecutionMethod.Updated:
                        // On update only the date text changes. When version display is on, the
                        // default marker of each direct version child is also recomputed, because
                        // DefaultVersion may have changed.
                        TreeNode onDateNode = ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.OptionOnDate, target.Id), true);
                        if (onDateNode != null)
                        {
                            onDateNode.Text = target.OnDate.ToString(GlobalSettings.ShortDateFormat);
                            if (_Options.HasFlag(IdeModelOption.ShowOptionVersions))
                            {
                                foreach (TreeNode versionNode in onDateNode.FindNodes(KeyRefType.OptionVersion, false))
                                {
                                    // A version id that no longer resolves falls back to an empty
                                    // OptionVersion, so SetVersionStatus still runs. Default means
                                    // a case-insensitive name match, so "base" matches a
                                    // DefaultVersion of "Base".
                                    OptionVersion version = FindOptionVersion(KeyInfo.GetId(versionNode.Name)) ?? new OptionVersion();
                                    SetVersionStatus(versionNode, version, string.Compare(version.Name, target.DefaultVersion,
                                        StringComparison.OrdinalIgnoreCase) == 0);
                                }
                            }
                        }
                        break;
                    case ExecutionMethod.Deleted:
                        // After the date node is removed, grouping ancestors that it leaves empty
                        // are pruned as well.
                        TreeNode dateNode = ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.OptionOnDate, target.Id), true);
                        if (dateNode != null)
                        {
                            TreeNode parentNode = dateNode.Parent;
                            dateNode.Remove();
                            // An OptionOnDates parent left with no children is removed. The same
                            // test then runs once on the grandparent, so two levels of grouping
                            // are cleaned up at most.
                            if (parentNode != null && 
                                KeyInfo.GetRefType(parentNode.Name) == KeyRefType.OptionOnDates && 
                                parentNode.Nodes.Count == 0)
                            {
                                TreeNode grandparentNode = parentNode.Parent;
                                parentNode.Remove();
                                if (grandparentNode != null &&
                                    KeyInfo.GetRefType(grandparentNode.Name) == KeyRefType.OptionOnDates &&
                                    grandparentNode.Nodes.Count == 0)
                                {
                                    grandparentNode.Remove();
                                }
                            }
                        }
                        break;
                }
            }
            catch { }
        }

        /// <summary>
        /// Custom model extension for options.
        /// </summary>
        /// <param name="sender">Triggers event.</param>
        /// <param name="e">Execution arguments.</param>
        void Data_OnOption(object sender, ExecutionEventArgs e)
        {
            // Items that are not Option objects are ignored, as in the option date handler.
            var target = e.Item as Option;

            if (target == null)
                return;

            try
            {
                switch (e.Method)
                {
                    case ExecutionMethod.Created:
                        // The model's template properties supply the display name used for the new
                        // option node.
                        Model model = Find(target.ModelId);
                        TemplateProperties modelProperties = Types.Templates.GetDistinctProperties(model.TemplateId);
                        TreeNode modelNode = ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.Model, target.ModelId), true);
                        if (modelNode != null)
                        {
                            // If a ModelReferences node exists, the option node is inserted at its
                            // index, which keeps the references node after the options. Otherwise
                            // the option node is appended.
                            TreeNode cashFlowGraphNode = modelNode.FindNode(KeyRefType.ModelReferences, false);
                            // Each existing option node under the model has its default marker
                            // recomputed against model.DefaultProfile. An id that no longer
                            // resolves uses an empty Option.
                            foreach (TreeNode optionNode in modelNode.FindNodes(KeyRefType.Option, false))
                            {
                                Option profile = FindOption(KeyInfo.GetId(optionNode.Name)) ?? new Option();
                                SetProfileStatus(optionNode, profile, string.Compare(profile.Name, model.DefaultProfile,
                                    StringComparison.OrdinalIgnoreCase) == 0);
                            }

                            // modelNode is reassigned to the new option node here, so the Strikes
                            // child and the status call below apply to the option and not to the
                            // model.
                            modelNode = cashFlowGraphNode != null ? modelNode.Nodes.Insert(cashFlowGraphNode.Index, KeyInfo.GetKey(KeyRefType.Option, target.Id),
                                modelProperties.GetDisplayName(target.Name, target.DataTypeId, false), "1280", "1280") :
                                modelNode.Nodes.Add(KeyInfo.GetKey(KeyRefType.Option, target.Id),
                                modelProperties.GetDisplayName(target.Name, target.DataTypeId, false), "1280", "1280");
                            modelNode.Nodes.Add(KeyInfo.GetKey(KeyRefType.OptionStrikes, target.Id),
                                GetOptionTenorText(modelProperties, target.Name, "Strikes"), "1288", "1288");
                            // The new option is marked as default when its name matches
                            // DefaultProfile, ignoring case. The model is then refreshed.
                            SetProfileStatus(modelNode, target, string.Compare(target.Name, model.DefaultProfile, StringComparison.OrdinalIgnoreCase) == 0);
                            RefreshModel(model);
                        }
                        break;
                    case ExecutionMethod.Updated:
                        // On update only the node text is refreshed. Default markers on sibling
                        // options are not recomputed on this path.
                        Model mdl = Find(target.ModelId);
                        TemplateProperties modelProps = Types.Templates.GetDistinctProperties(mdl.TemplateId);
                        TreeNode node = ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.Option, target.Id), true);
                        if (node != null)
                            node.Text = modelProps.GetDisplayName(target.Name, target.DataTypeId, false);
                        break;
                    case ExecutionMethod.Deleted:
                        // Removing the option node also drops all of its child nodes. No grouping
                        // nodes are pruned on this path.
                        ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.Option, target.Id), true)?.Remove();
                        break;
                }
            }
            catch { }
        }

        /// <summary>
        /// Gets the current selected tenor version URI.
        /// </summary>
        /// <value>The current selected tenor version URI.</value>
        public string SelTenorVersionUri { get { return _SelTenorVersion == null ? string.Empty : _SelTenorVersion.Uri; } }

        /// <summary>
        /// Gets the current selected tenor version.
        /// </summary>
        /// <value>The current selected tenor version.</value>
        public TenorVersion SelTenorVersion { get { return _SelTenorVersion; } }

        /// <summary>
        /// Gets the current selected tenor URI.
        /// </summary>
        /// <value>The current selected tenor URI.</value>
        public string SelTenorUri { get { return _SelTenor == null ? string.Empty : _SelTenor.Uri; } }

        /// <summary>
        /// Gets the current selected tenor.
        /// </summary>
        /// <value>The current selected tenor.</value>
        public Tenor SelTenor { get { return _SelTenor; } }

        /// <summary>
        /// Gets the current selected curve version URI.
        /// </summary>
        /// <value>The current selected curve version URI.</value>
        public string SelCurveVersionUri { get { return _SelCurveVersion == null ? string.Empty : _SelCurveVersion.Uri; } }

        /// <summary>
        /// Gets the current selected curve version.
        /// </summary>
        /// <value>The current selected curve version.</value>
        public CurveVersion SelCurveVersion { get { return _SelCurveVersion; } }

        /// <summary>
        /// Gets the current selected curve date URI.
        /// </summary>
        /// <value>The current selected curve date URI.</value>
        public string SelCurveDateUri { get { return _SelCurveDate == null ? string.Empty : _SelCurveDate.Uri; } }

        /// <summary>
        /// Gets the current selected curve date.
        /// </summary>
        /// <value>The current selected curve date.</value>
        public CurveDate SelCurveDate { get { return _SelCurveDate; } }

        /// <summary>
        /// Gets the current selected curve URI.
        /// </summary>
        /// <value>The current selected curve URI.</value>
        public string SelCurveUri { get { return _SelCurve == null ? string.Empty : _SelCurve.Uri; } }

        /// <summary>
        /// Gets the current selected curve.
        /// </summary>
        /// <value>The current selected curve.</value>
        public Curve SelCurve { get { return _SelCurve; } }

        /// <summary>
        /// Selects the specified curve.
        /// </summary>
        /// <param name="id">Specifies the curve ID.</param>
        public void SelectCurve(int id)
        {
            // Whatever FindCurve returns is passed on, and the overload ignores a null curve.
            SelectCurve(FindCurve(id));
        }

        /// <summary>
        /// Selects the specified curve.
        /// </summary>
        /// <param name="curve">Specifies the curve to select.</param>
        public void SelectCurve(Curve curve)
        {
            // Selection goes by tree key, so it has an effect only once the curve's node exists
            // under ModelsNode.
            if (curve != null)
                Folders.SelectNode(ModelsNode, KeyInfo.GetKey(KeyRefType.Curve, curve.Id));
        }

        /// <summary>
        /// Selects the specified curve date.
        /// </summary>
        /// <param name="id">Specifies the curve date ID.</param>
        public void SelectCurveDate(int id)
        {
            // Whatever FindCurveDate returns is passed on, and the overload ignores a null date.
            SelectCurveDate(FindCurveDate(id));
        }

        /// <summary>
        /// Selects the specified curve date.
        /// </summary>
        /// <param name="curveDate">Specifies the curve date to select.</param>
        public void SelectCurveDate(CurveDate curveDate)
        {
            // A date inside an unloaded placeholder has no node yet, so selecting it depends on
            // that node having been built.
            if (curveDate != null)
                Folders.SelectNode(ModelsNode, KeyInfo.GetKey(KeyRefType.CurveOnDate, curveDate.Id));
        }

        /// <summary>
        /// Adds the curves.
        /// </summary>
        private void AddCurves(TreeNode parent, Model model, TemplateProperties properties)
        {
            // Adds one node per curve, with its display name from the template properties and a
            // default marker when its name matches DefaultProfile, ignoring case.
            foreach (var curve in model.Curves)
            {
                TreeNode curveNode = parent.Nodes.Add(KeyInfo.GetKey(KeyRefType.Curve, curve.Id),
                    properties.GetDisplayName(curve.Name, curve.DataTypeId, false), "1235", "1235");

                SetProfileStatus(curveNode, curve, string.Compare(curve.Name, model.DefaultProfile, StringComparison.OrdinalIgnoreCase) == 0);
                // Children are built now when dates or tenors are already present or the type is
                // not simulated. Otherwise a partial placeholder stands in until
                // LoadCurveDatesAndTenors replaces the children.
                if (curve.HasCurveDates || curve.HasTenors || !IsSimulated(curve.DataTypeId))
                {
                    AddCurveDates(curveNode, curve);
                    AddCurveTenors(curveNode, curve);
                }
                else
                    curveNode.AddPartialNode(false);
            }
        }

        /// <summary>
        /// Loads the curve dates and tenors.
        /// </summary>
        /// <param name="parent">Specifies the parent node.</param>
        /// <param name="curve">Specifies the curve.</param>
        private void LoadCurveDatesAndTenors(TreeNode parent, Curve curve)
        {
            // Non-simulated curves get their dates and tenors built in AddCurves, so there is
            // nothing to load.
            if (!IsSimulated(curve.DataTypeId))
                return;

            KeyInfo info = new KeyInfo(parent.Name);

            // Flag 1 in the node's key means this node was already loaded, and it is set at the
            // end of this method, so repeat calls return here.
            if (info.Flags.HasFlag(1))
                return;

            BeforeProcessStart();
            // These shared fields hold state for this load only. The finally block disposes the
            // token source and resets both fields to null.
            _Exceptions = new List<Exception>(5);
            _CancellationSource = new CancellationTokenSource();
            API.OnException += new ExceptionEventHandler(Batch_OnException);

            try
            {
                // Dates and tenors are fetched in parallel on pool threads, while WaitAll blocks
                // the calling thread until both tasks end. A failed task surfaces as an
                // AggregateException, which the catch below logs. The dates are sorted and then
                // reversed, so they end up in the opposite of their sort order.
                Task.WaitAll(Task.Run(() =>
                {
                    curve.CurveDates = API.GetCurveDates(curve.Uri);
                    curve.CurveDates.Sort();
                    curve.CurveDates.Reverse();
                }, _CancellationSource.Token),
                Task.Run(() =>
                {
                    // Each tenor info from the API is wrapped in a Tenor, and the collection is
                    // sorted by its own comparison.
                    curve.Tenors = new Tenors(API.GetTenorInfos(curve.Uri).Select(p => new Tenor(p)));
                    curve.Tenors.Sort();
                }, _CancellationSource.Token));
            }
            catch (Exception ex)
            {
                _Exceptions.Add(ex);
                Logger.Add(ex, "IdeModels.LoadCurveDatesAndTenors");
            }
            finally
            {
                // Collected exceptions are shown in the error list only when one exists.
                if (_Exceptions.Count > 0)
                    ErrorList?.AddRange(_Exceptions, ErrorKind.Error);

                _CancellationSource?.Dispose();
                _CancellationSource = null;
                _Exceptions = null;

                // Relations are enforced first. Ids are then derived from each URI, and the node
                // keys built by AddCurveDates and AddCurveTenors use those ids.
                curve.EnforceRelations();
                curve.CurveDates.ForEach(cd => cd.Id = CoreGlobals.ComputeId(cd.Uri));
                curve.Tenors.ForEach(tn => tn.Id = CoreGlobals.ComputeId(tn.Uri));
            }

            // Unsubscribing with a new delegate instance works because delegates compare equal by
            // target and method.
            API.OnException -= new ExceptionEventHandler(Batch_OnException);

            // BeginUpdate and EndUpdate suppress repainting while the placeholder children are
            // cleared and rebuilt.
            Folders.BeginUpdate();
            parent.Nodes.Clear();
            AddCurveDates(parent, curve);
            AddCurveTenors(parent, curve);
            Folders.EndUpdate();
            // The loaded state lives in the key string, so the updated key must be written back
            // into the node's Name for the flag check to see it next time.
            info.Flags = 1;
            parent.Name = info.ToString();
            AfterProcessEnd();
            return;
        }

        /// <summary>
        /// Adds the curve dates.
        /// </summary>
        /// <param name="parent">Specifies the parent node.</param>
        /// <param name="curve">Specifies the curve.</param>
        private void AddCurveDates(TreeNode parent, Curve curve)
        {
            bool simulated = IsSimulated(curve.DataTypeId);

            // In categorized mode the first _MaxOnDates dates are listed flat and the rest are
            // grouped by year and month. With _MaxOnDates 3 and 10 dates, indexes 0 to 2 are flat
            // and 3 to 9 are grouped.
            if (_Options.HasFlag(IdeModelOption.CategorizeOnDates))
            {
                int index = 0;
                // Add date nodes only for the first parts that are allowed
                for (; index < _MaxOnDates && index < curve.CurveDates.Count; index++)
                {
                    CurveDate curveDate = curve.CurveDates[index];
                    TreeNode dateNode = parent.Nodes.Add(KeyInfo.GetKey(KeyRefType.CurveOnDate, curveDate.Id),
                        curveDate.OnDate.ToString(_OnDateFormat), "1239", "1239");
                    if (_Options.HasFlag(IdeModelOption.ShowCurveVersions))
                    {
                        // Flat date nodes get their versions built when these are already loaded
                        // or the type is not simulated. Otherwise they get a placeholder for
                        // LoadCurveVersions.
                        if (curveDate.HasVersions || !simulated)
                            AddCurveVersions(dateNode, curveDate);
                        else
                            dateNode.AddPartialNode(false);
                    }
                }
                // Categorize on year & month
                if (index >= curve.CurveDates.Count)
                    return;
                // These hold the most recent year and month nodes. A date whose year or month
                // differs from the previous date opens a new group node, even if an earlier node
                // for that year exists, so groups stay merged only when the dates arrive in date
                // order.
                TreeNode yearNode = null;
                TreeNode monthNode = null;
                for (; index < curve.CurveDates.Count; index++)
                {
                    CurveDate curveDate = curve.CurveDates[index];
                    if (yearNode == null || new KeyInfo(yearNode.Name).GetParameterAsInteger("Year") != curveDate.OnDate.Year)
                    {
                        // The year node key carries a Year parameter that is read back for the
                        // comparison above. Year and month nodes share the CurveOnDates type,
                        // which the removal pruning depends on.
                        yearNode = parent.Nodes.Add(KeyInfo.GetKey(KeyRefType.CurveOnDates, curve.Id, null, "Year=" + curveDate.OnDate.Year.ToString()),
                            curveDate.OnDate.ToString("yyyy"), "1238", "1238");
                    }
                    // Both year and month are compared, because the same month number recurs under
                    // every year.
                    if (monthNode == null || new KeyInfo(monthNode.Name).GetParameterAsInteger("Year") != curveDate.OnDate.Year ||
                        new KeyInfo(monthNode.Name).GetParameterAsInteger("Month") != curveDate.OnDate.Month)
                    {
                        monthNode = yearNode.Nodes.Add(KeyInfo.GetKey(KeyRefType.CurveOnDates, curve.Id, null, "Year=" + curveDate.OnDate.Year.ToString() +
                            "&Month=" + curveDate.OnDate.Month.ToString()), curveDate.OnDate.ToString("MMMM"), "1238", "1238");
                    }
                    // Day nodes keep the CurveOnDate key type with the date's id, so select and
                    // remove find them just as they find flat date nodes.
                    TreeNode dayNode = monthNode.Nodes.Add(KeyInfo.GetKey(KeyRefType.CurveOnDate, curveDate.Id), curveDate.OnDate.ToString(_OnDayFormat),
                        "1239", "1239");
                    if (_Options.HasFlag(IdeModelOption.ShowCurveVersions))
                    {
                        // Here and in uncategorized mode a simulated date always gets a
                        // placeholder, even when its versions are already loaded. The flat part
                        // above checks HasVersions instead.
                        if (simulated)
                            dayNode.AddPartialNode(false);
                        else
                            AddCurveVersions(dayNode, curveDate);
                    }
                }
            }
            else
            {
                // Without categorization every date is listed flat with _OnDateFormat.
                foreach (CurveDate curveDate in curve.CurveDates)
                {
                    TreeNode dateNode = parent.Nodes.Add(KeyInfo.GetKey(KeyRefType.CurveOnDate, curveDate.Id),
                        curveDate.OnDate.ToString(_OnDateFormat), "1239", "1239");
                    if (_Options.HasFlag(IdeModelOption.ShowCurveVersions))
                    {
                        if (simulated)
                            dateNode.AddPartialNode(false);
                        else
                            AddCurveVersions(dateNode, curveDate);
                    }
                }
            }
        }

        /// <summary>
        /// Loads the curve versions.
        /// </summary>
        /// <param name="parent">Specifies the parent node.</param>
        /// <param name="curveDate">Specifies the curve date.</param>
        private void LoadCurveVersions(TreeNode parent, CurveDate curveDate)
        {
            // Same loaded-once check as for curves: a key flag of 1 means this node has already
            // been filled.
            KeyInfo info = new KeyInfo(parent.Name);

            if (info.Flags.HasFlag(1))
                return;

            // Versions are fetched only when they are missing, and the wait cursor is shown for
            // the duration of the blocking call.
            if (!curveDate.HasVersions)
            {
                using (var wait = new WaitCursor())
                {
                    curveDate.Versions = API.GetCurveVersions(curveDate.Uri);
                    // API failures are reported through HasException instead of being thrown, and
                    // relations and ids are still computed afterwards.
                    if (API.HasException)
                        ErrorList?.Add(API.Exception, ErrorKind.Error);
                    curveDate.EnforceRelations();
                    curveDate.Versions.ForEach(cv => cv.Id = CoreGlobals.ComputeId(cv.Uri));
                }
            }
            // Children are rebuilt only when version display is on, but the node is still flagged
            // as loaded, so turning the option on later will not rebuild this node.
            if (_Options.HasFlag(IdeModelOption.ShowCurveVersions))
            {
                Folders.BeginUpdate();
                parent.Nodes.Clear();
                AddCurveVersions(parent, curveDate);
                Folders.EndUpdate();
            }
            info.Flags = 1;
            parent.Name = info.ToString();
        }

        /// <summary>
        /// Adds the curve versions.
        /// </summary>
        /// <param name="parent">Specifies the parent node.</param>
        /// <param name="curveDate">Specifies the curve date.</param>
        private void AddCurveVersions(TreeNode parent, CurveDate curveDate)
        {
            // Version nodes get no image key. The default version is found by a case-insensitive
            // name comparison with DefaultVersion.
            foreach (CurveVersion version in curveDate.Versions)
            {
                TreeNode childNode = parent.Nodes.Add(KeyInfo.GetKey(KeyRefType.CurveVersion, version.Id), version.Name);
                SetVersionStatus(childNode, version, string.Compare(version.Name, curveDate.DefaultVersion, StringComparison.OrdinalIgnoreCase) == 0);
            }
        }

        /// <summary>
        /// Adds the tenors.
        /// </summary>
        /// <param name="parent">Specifies the curve node.</param>
        /// <param name="curve">Specifies the curve.</param>
        private void AddCurveTenors(TreeNode parent, Curve curve)
        {
            bool simulated = IsSimulated(curve.DataTypeId);
            // The Tenors group node is always added, even when the curve has no tenors.
            TreeNode tenorsNode = parent.Nodes.Add(KeyInfo.GetKey(KeyRefType.CurveTenors, curve.Id), "Tenors", "1241", "1241");
            foreach (Tenor tenor in curve.Tenors)
            {
                TreeNode tenorNode = tenorsNode.Nodes.Add(KeyInfo.GetKey(KeyRefType.CurveTenor, tenor.Id), tenor.Name, "1242", "1242");
                if (_Options.HasFlag(IdeModelOption.ShowTenorVersions))
                {
                    // Tenor versions follow the same rule as flat dates: build them when loaded or
                    // not simulated, otherwise add a placeholder.
                    if (tenor.HasVersions || !simulated)
                        AddCurveTenorVersions(tenorNode, tenor);
                    else
                        tenorNode.AddPartialNode(false);
                }
            }
        }

        /// <summary>
        /// Loads the tenor versions.
        /// </summary>
        /// <param name="parent">Specifies the parent node.</param>
        /// <param name="tenor">Specifies the tenor.</param>
        private void LoadTenorVersions(TreeNode parent, Tenor tenor)
        {
            // Loaded-once check by key flag, the same as in LoadCurveVersions.
            KeyInfo info = new KeyInfo(parent.Name);

            if (info.Flags.HasFlag(1))
                return;

            if (!tenor.HasVersions)
            {
                using (var wait = new WaitCursor())
                {
                    // API errors are reported through HasException, and ids are then derived from
                    // each version's URI.
                    tenor.Versions = API.GetTenorVersions(tenor.Uri);
                    if (API.HasException)
                        ErrorList?.Add(API.Exception, ErrorKind.Error);
                    tenor.EnforceRelations();
                    tenor.Versions.ForEach(tv => tv.Id = CoreGlobals.ComputeId(tv.Uri));
                }
            }
            // The node is flagged as loaded even when tenor version display is off and its
            // children are left untouched.
            if (_Options.HasFlag(IdeModelOption.ShowTenorVersions))
            {
                Folders.BeginUpdate();
                parent.Nodes.Clear();
                AddCurveTenorVersions(parent, tenor);
                Folders.EndUpdate();
            }
            info.Flags = 1;
            parent.Name = info.ToString();
        }

        /// <summary>
        /// Adds the tenor versions.
        /// </summary>
        /// <param name="parent">Specifies the parent node.</param>
        /// <param name="tenor">Specifies the tenor.</param>
        private void AddCurveTenorVersions(TreeNode parent, Tenor tenor)
        {
            foreach (TenorVersion tenorVersion in tenor.Versions)
            {
                // The default marker is set by comparing each version name with
                // tenor.DefaultVersion, ignoring case.
                TreeNode childNode = parent.Nodes.Add(KeyInfo.GetKey(KeyRefType.CurveTenorVersion, tenorVersion.Id), tenorVersion.Name);
                SetVersionStatus(childNode, tenorVersion, string.Compare(tenorVersion.Name, tenor.DefaultVersion, StringComparison.OrdinalIgnoreCase) == 0);
            }
        }

        /// <summary>
        /// Removes the curve date.
        /// </summary>
        /// <param name="id">Specifies the curve date ID.</param>
        public void RemoveCurveDate(int id)
        {
            // The single-id form goes through the batch method, so both share the same pruning.
            RemoveCurveDates(new int[] { id} );
        }

        /// <summary>
        /// Removes the curve dates.
        /// </summary>
        /// <param name="ids">Specifies the curve date IDs.</param>
        public void RemoveCurveDates(IEnumerable<int> ids)
        {
            // The ids are turned into an array once, and an empty input returns without searching
            // the tree.
            var collection = ids.AsArray();
            if (collection.Length == 0)
                return;

            foreach (var id in collection)
            {
                // Each id is searched recursively, and ids that have no node are skipped.
                TreeNode node = ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.CurveOnDate, id), true);
                if (node != null)
                {
                    TreeNode parentNode = node.Parent;
                    node.Remove();
                    // Removing the last day of a month empties the month's CurveOnDates node,
                    // which is removed. If that leaves the year node empty, it is removed too,
                    // while flat date parents are kept.
                    if (parentNode != null && KeyInfo.GetRefType(parentNode.Name) == KeyRefType.CurveOnDates && parentNode.Nodes.Count == 0)
                    {
                        TreeNode grandNode = parentNode.Parent;
                        parentNode.Remove();
                        if (grandNode != null && KeyInfo.GetRefType(grandNode.Name) == KeyRefType.CurveOnDates && grandNode.Nodes.Count == 0)
                            grandNode.Remove();
                    }
                }
            }
        }

        /// <summary>
        /// Removes the curve.
        /// </summary>
        /// <param name="id">Specifies the curve ID.</param>
        public void RemoveCurve(int id)
        {
            RemoveCurves(new int[] { id });
        }

        /// <summary>
        /// Removes the curves.
        /// </summary>
        /// <param name="ids">Specifies the curve IDs.</param>
        public void RemoveCurves(IEnumerable<int> ids)
        {
            // An empty input returns without touching the tree.
            var collection = ids.AsArray();
            if (collection.Length == 0)
                return;
            foreach (var id in collection)
                ModelsNode.RemoveNode(KeyInfo.GetKey(KeyRefType.Curve, id), true);
        }
    }
}
