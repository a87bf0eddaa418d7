/*
 * Turns a node selected in a folder tree of models into a set of selection fields, and builds and
 * refreshes that tree. When a node is selected, the handler reads the node's key and calls Reset.
 * It then looks up the item by its id and walks stored parent ids upward to fill the date, tenor,
 * curve, matrix, option, structure, profile and model fields plus a URI. Selecting or expanding
 * certain curve nodes also loads their child nodes on demand. ToString renders the filled fields
 * for the error log, GetUri resolves a URI from any node without touching the selection, Refresh
 * picks a reload based on the selected node's kind, and AddToWorkspace adds one node per model
 * with its child folders.
 */
using System;
using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
namespace ObteTo.Gdm.Extensibility
{
    /// <summary>
    /// GDM Models
    /// </summary>
    public partial class IdeModels : Models, IAppExt
    {
        /// <summary>
        /// Handles a folder-tree selection by mapping the node's key kind to a lookup, so a
        /// maintainer adding a new KeyRefType must add a case here and usually matching cases in
        /// GetUri and Refresh. A lookup that returns null leaves that field and every field above
        /// it in the chain unset.
        /// </summary>
        private void Folders_AfterSelect(object sender, IdeFolderNodeEventArgs e)
        {
            // Sets only the model, taken from the ModelId of the passed profile-like object.
            // Curves, matrices, options and structures are passed here as IProfileInfo too, and
            // only their ModelId is read. A null argument returns early and leaves _SelModel as it
            // was.
            void SetSelProfileModel(IProfileInfo profile)
            {
                if(profile == null)
                    return;
                this._SelModel = this.Find(profile.ModelId);
            }

            // Selects a model by id and then pre-selects its default child, which is searched by
            // the DefaultProfile name in a fixed order: profiles, curves, matrices, options, then
            // structures. The first hit wins; for example, if the name matches no profile but does
            // match a matrix, only _SelMatrix is set and options and structures are never
            // searched.
            void SetSelModel(int id)
            {
                // An unknown id stops here with _SelModel null and _SelUri left untouched.
                if((this._SelModel = this.Find(id)) == null)
                    return;
                this._SelUri = this._SelModel.Uri;
                // With no default name, the selection stays at the model and its URI.
                if(string.IsNullOrEmpty(this._SelModel.DefaultProfile))
                    return;
                // A profile hit also selects that profile's default version. _SelUri still holds
                // the model's URI rather than the profile's.
                if((this._SelProfile = this._SelModel.Profiles.Find(this._SelModel.DefaultProfile)) != null)
                {
                    this._SelVersion = this._SelProfile.Versions.Find(this._SelProfile.DefaultVersion);
                    return;
                }
                // The remaining kinds are tried with the same DefaultProfile name, so a name
                // shared by two kinds resolves to whichever comes first in this chain.
                if((this._SelCurve = this._SelModel.Curves.Find(this._SelModel.DefaultProfile)) != null)
                    return;
                if((this._SelMatrix = this._SelModel.Matrices.Find(this._SelModel.DefaultProfile)) != null)
                    return;
                if((this._SelOption = this._SelModel.Options.Find(this._SelModel.DefaultProfile)) != null)
                    return;
                this._SelStructure = this._SelModel.Structures.Find(this._SelModel.DefaultProfile);
            }

            // The key comes from the event's NodeInfo, while GetUri parses node.Name instead.
            KeyInfo key = e.NodeInfo;
            // Reset runs before the switch, so every selection field is assigned only after it,
            // including when the kind is None.
            this.Reset();
            // A node of kind None leaves the selection at whatever Reset produced and skips the
            // lookups.
            if(key.RefType == KeyRefType.None)
                return;

            // Any exception from a lookup or a loader is caught and logged below. Fields set
            // before the failure keep their values.
            try
            {
                switch(key.RefType)
                {
                    // A model node carries its own id, so the default-child logic of SetSelModel
                    // applies.
                    case KeyRefType.Model:
                        SetSelModel(key.Id);
                        break;
                    // A Profiles folder has no id of its own; the owning model's id is parsed from
                    // the parent node's name, which AddToWorkspace sets to the model key. A
                    // missing parent is logged as a created, never thrown, NullReferenceException,
                    // and the selection stays empty.
                    case KeyRefType.Profiles:
                        if(e.Node.Parent != null)
                            SetSelModel(KeyInfo.GetId(e.Node.Parent.Name));
                        else
                            Logger.Add(new NullReferenceException(string.Format("key:{0}, node:{1}",key, e.Node.FullPath)), "IdeModels.Folders_AfterSelect");
                        break;
                    // A Curves folder sits one level deeper, so the model key is read from the
                    // grandparent's name. The null-conditional check covers both a missing parent
                    // and a missing grandparent.
                    case KeyRefType.Curves:
                        if(e.Node.Parent?.Parent != null)
                            SetSelModel(KeyInfo.GetId(e.Node.Parent.Parent.Name));
                        else
                            Logger.Add(new NullReferenceException(string.Format("key:{0}, node:{1}",key, e.Node.FullPath)), "IdeModels.Folders_AfterSelect");
                        break;
                    // A profile fills its own URI, its model and its default version. Curve and
                    // other fields stay unset.
                    case KeyRefType.Profile:
                        this._SelProfile = this.FindProfile(key.Id);
                        if(this._SelProfile != null)
                        {
                            this._SelUri = this._SelProfile.Uri;
                            this._SelModel = this.Find(this._SelProfile.ModelId);
                            this._SelVersion = this._SelProfile.Versions.Find(this._SelProfile.DefaultVersion);
                        }
                        break;
                    // The chain here is version, then profile by ProfileId, then model. If the
                    // profile lookup misses, SetSelProfileModel receives null and the model stays
                    // unset.
                    case KeyRefType.Version:
                        this._SelVersion = this.FindVersion(key.Id);
                        if(this._SelVersion != null)
                        {
                            this._SelUri = this._SelVersion.Uri;
                            SetSelProfileModel(this._SelProfile = this.FindProfile(this._SelVersion.ProfileId));
                        }
                        break;
                    // Curves and surfaces share one lookup, but only a Curve node that is still
                    // partial loads its dates and tenors on select. This is the same load
                    // Folders_BeforeExpand performs on expand.
                    case KeyRefType.Curve:
                    case KeyRefType.Surface:
                        this._SelCurve = this.FindCurve(key.Id);
                        if(this._SelCurve != null)
                        {
                            this._SelUri = this._SelCurve.Uri;
                            this._SelModel = this.Find(this._SelCurve.ModelId);
                            if(key.RefType == KeyRefType.Curve && e.Node.IsPartialNode())
                                this.LoadCurveDatesAndTenors(e.Node, this._SelCurve);
                        }
                        break;
                    // A curve date resolves its curve and, through it, the model.
                    case KeyRefType.CurveDate:
                        this._SelCurveDate = this.FindCurveDate(key.Id);
                        if(this._SelCurveDate != null)
                        {
                            this._SelUri = this._SelCurveDate.Uri;
                            SetSelProfileModel(this._SelCurve = this.FindCurve(this._SelCurveDate.CurveId));
                            // Versions under a date are loaded on select (013 names no MOST_RECENT
                            // accessor kind to limit this to); versions already held are reused.
                            this.LoadCurveVersions(e.Node, this._SelCurveDate);
                        }
                        break;
                    // A CurveDates folder is keyed by its parent curve node's name. It selects
                    // that curve and model but no date.
                    case KeyRefType.CurveDates:
                        if(e.Node.Parent != null)
                        {
                            this._SelCurve = this.FindCurve(KeyInfo.GetId(e.Node.Parent.Name));
                            if(this._SelCurve != null)
                            {
                                this._SelUri = this._SelCurve.Uri;
                                this._SelModel = this.Find(this._SelCurve.ModelId);
                            }
                        }
                        break;
                    // A tenor resolves its curve and model, then loads the tenor's versions under
                    // the selected node.
                    case KeyRefType.CurveTenor:
                        this._SelTenor = this.FindTenor(key.Id);
                        if(this._SelTenor != null)
                        {
                            this._SelUri = this._SelTenor.Uri;
                            SetSelProfileModel(this._SelCurve = this.FindCurve(this._SelTenor.CurveId));
                            this.LoadTenorVersions(e.Node, this._SelTenor);
                        }
                        break;
                    // A curve version is two levels below the curve: version, then date by
                    // CurveDateId, then curve. If the date is not found, the curve and model stay
                    // unset even though the version and URI are set.
                    case KeyRefType.CurveVersion:
                        this._SelCurveVersion = this.FindCurveVersion(key.Id);
                        if(this._SelCurveVersion != null)
                        {
                            this._SelUri = this._SelCurveVersion.Uri;
                            this._SelCurveDate = this.FindCurveDate(this._SelCurveVersion.CurveDateId);
                            if(this._SelCurveDate != null)
                                SetSelProfileModel(this._SelCurve = this.FindCurve(this._SelCurveDate.CurveId));
                        }
                        break;
                    // The tenor-version chain is tenor version, then tenor by TenorId, then curve
                    // and model; it stops at the first lookup that returns null.
                    case KeyRefType.CurveTenorVersion:
                        this._SelTenorVersion = this.FindTenorVersion(key.Id);
                        if(this._SelTenorVersion != null)
                        {
                            this._SelUri = this._SelTenorVersion.Uri;
                            this._SelTenor = this.FindTenor(this._SelTenorVersion.TenorId);
                            if(this._SelTenor != null)
                                SetSelProfileModel(this._SelCurve = this.FindCurve(this._SelTenor.CurveId));
                        }
                        break;
                    // The matrix, option and structure cases below follow the same pattern as
                    // curves: item, then date or tenor, then version. They load no child nodes on
                    // select.
                    case KeyRefType.Matrix:
                    case KeyRefType.MatrixStd:
                        this._SelMatrix = this.FindMatrix(key.Id);
                        if(this._SelMatrix != null)
                        {
                            this._SelUri = this._SelMatrix.Uri;
                            this._SelModel = this.Find(this._SelMatrix.ModelId);
                        }
                        break;
                    // A matrix date fills the matrix and its model, not a version.
                    case KeyRefType.MatrixDate:
                        this._SelMatrixDate = this.FindMatrixDate(key.Id);
                        if(this._SelMatrixDate != null)
                        {
                            this._SelUri = this._SelMatrixDate.Uri;
                            SetSelProfileModel(this._SelMatrix = this.FindMatrix(this._SelMatrixDate.MatrixId));
                        }
                        break;
                    // Like CurveDates, the matrix id is read from the parent node's name.
                    case KeyRefType.MatrixDates:
                        if(e.Node.Parent != null)
                        {
                            this._SelMatrix = this.FindMatrix(KeyInfo.GetId(e.Node.Parent.Name));
                            if(this._SelMatrix != null)
                            {
                                this._SelUri = this._SelMatrix.Uri;
                                this._SelModel = this.Find(this._SelMatrix.ModelId);
                            }
                        }
                        break;
                    case KeyRefType.MatrixTenor:
                        this._SelMatrixTenor = this.FindMatrixTenor(key.Id);
                        if(this._SelMatrixTenor != null)
                        {
                            this._SelUri = this._SelMatrixTenor.Uri;
                            SetSelProfileModel(this._SelMatrix = this.FindMatrix(this._SelMatrixTenor.MatrixId));
                        }
                        break;
                    // A matrix version walks version, then date, then matrix, then model.
                    case KeyRefType.MatrixVersion:
                        this._SelMatrixVersion = this.FindMatrixVersion(key.Id);
                        if(this._SelMatrixVersion != null)
                        {
                            this._SelUri = this._SelMatrixVersion.Uri;
                            this._SelMatrixDate = this.FindMatrixDate(this._SelMatrixVersion.MatrixDateId);
                            if(this._SelMatrixDate != null)
                                SetSelProfileModel(this._SelMatrix = this.FindMatrix(this._SelMatrixDate.MatrixId));
                        }
                        break;
                    case KeyRefType.MatrixTenorVersion:
                        this._SelMatrixTenorVersion = this.FindMatrixTenorVersion(key.Id);
                        if(this._SelMatrixTenorVersion != null)
                        {
                            this._SelUri = this._SelMatrixTenorVersion.Uri;
                            this._SelMatrixTenor = this.FindMatrixTenor(this._SelMatrixTenorVersion.TenorId);
                            if(this._SelMatrixTenor != null)
                                SetSelProfileModel(this._SelMatrix = this.FindMatrix(this._SelMatrixTenor.MatrixId));
                        }
                        break;
                    // The option cases mirror the matrix cases one for one, with option ids in
                    // place of matrix ids.
                    case KeyRefType.Option:
                    case KeyRefType.OptionStd:
                        this._SelOption = this.FindOption(key.Id);
                        if(this._SelOption != null)
                        {
                            this._SelUri = this._SelOption.Uri;
                            this._SelModel = this.Find(this._SelOption.ModelId);
                        }
                        break;
                    case KeyRefType.OptionDate:
                        this._SelOptionDate = this.FindOptionDate(key.Id);
                        if(this._SelOptionDate != null)
                        {
                            this._SelUri = this._SelOptionDate.Uri;
                            SetSelProfileModel(this._SelOption = this.FindOption(this._SelOptionDate.OptionId));
                        }
                        break;
                    case KeyRefType.OptionDates:
                        if(e.Node.Parent != null)
                        {
                            this._SelOption = this.FindOption(KeyInfo.GetId(e.Node.Parent.Name));
                            if(this._SelOption != null)
                            {
                                this._SelUri = this._SelOption.Uri;
                                this._SelModel = this.Find(this._SelOption.ModelId);
                            }
                        }
                        break;
                    case KeyRefType.OptionTenor:
                        this._SelOptionTenor = this.FindOptionTenor(key.Id);
                        if(this._SelOptionTenor != null)
                        {
                            this._SelUri = this._SelOptionTenor.Uri;
                            SetSelProfileModel(this._SelOption = this.FindOption(this._SelOptionTenor.OptionId));
                        }
                        break;
                    case KeyRefType.OptionVersion:
                        this._SelOptionVersion = this.FindOptionVersion(key.Id);
                        if(this._SelOptionVersion != null)
                        {
                            this._SelUri = this._SelOptionVersion.Uri;
                            this._SelOptionDate = this.FindOptionDate(this._SelOptionVersion.OptionDateId);
                            if(this._SelOptionDate != null)
                                SetSelProfileModel(this._SelOption = this.FindOption(this._SelOptionDate.OptionId));
                        }
                        break;
                    case KeyRefType.OptionTenorVersion:
                        this._SelOptionTenorVersion = this.FindOptionTenorVersion(key.Id);
                        if(this._SelOptionTenorVersion != null)
                        {
                            this._SelUri = this._SelOptionTenorVersion.Uri;
                            this._SelOptionTenor = this.FindOptionTenor(this._SelOptionTenorVersion.TenorId);
                            if(this._SelOptionTenor != null)
                                SetSelProfileModel(this._SelOption = this.FindOption(this._SelOptionTenor.OptionId));
                        }
                        break;

                    // Structures have dates and versions but no tenor or folder-of-dates case, so
                    // those kinds fall through the switch with nothing selected.
                    case KeyRefType.Structure:
                    case KeyRefType.StructureStd:
                        this._SelStructure = this.FindStructure(key.Id);
                        if(this._SelStructure != null)
                        {
                            this._SelUri = this._SelStructure.Uri;
                            this._SelModel = this.Find(this._SelStructure.ModelId);
                        }
                        break;
                    case KeyRefType.StructureDate:
                        this._SelStructureDate = this.FindStructureDate(key.Id);
                        if(this._SelStructureDate != null)
                        {
                            this._SelUri = this._SelStructureDate.Uri;
                            SetSelProfileModel(this._SelStructure = this.FindStructure(this._SelStructureDate.StructureId));
                        }
                        break;
                    // A structure version walks version, then date by StructureDateId, then
                    // structure, then model.
                    case KeyRefType.StructureVersion:
                        this._SelStructureVersion = this.FindStructureVersion(key.Id);
                        if(this._SelStructureVersion != null)
                        {
                            this._SelUri = this._SelStructureVersion.Uri;
                            this._SelStructureDate = this.FindStructureDate(this._SelStructureVersion.StructureDateId);
                            if(this._SelStructureDate != null)
                                SetSelProfileModel(this._SelStructure = this.FindStructure(this._SelStructureDate.StructureId));
                        }
                        break;
                }
            }
            catch(Exception ex)
            {
                // The log entry carries the key and the selection text from ToString, split into
                // its non-empty CRLF-separated lines and passed through Join with ", ". This
                // records which fields had been filled when the failure happened.
                Logger.Add(ex, string.Format("IdeModels.Folders_AfterSelect[Key: {0}, {1}]", key, this.ToString().Split(new[] {"\r\n"}, StringSplitOptions.RemoveEmptyEntries).Join(", ")));
            }
        }

        /// <summary>
        /// Loads a partial curve node's dates and tenors just before it expands. Every other kind,
        /// and any node that is not partial, returns at once.
        /// </summary>
        private void Folders_BeforeExpand(object sender, IdeFolderNodeEventArgs e)
        {
            KeyInfo key = e.NodeInfo;
            // The None check comes first, so a keyless node is never tested with IsPartialNode.
            if(key.RefType == KeyRefType.None || !e.Node.IsPartialNode())
                return;
            if(key.RefType == KeyRefType.Curve)
                this.LoadCurveDatesAndTenors(e.Node, this.FindCurve(key.Id));
        }

        /// <summary>
        /// Renders the current selection as one "label: value" line per non-null field, each ending
        /// in CRLF, in a fixed order: uri, model, profile, version, then the curve, matrix, option
        /// and structure groups. For example, with only a URI "u" and a model "m" set, the result
        /// is "uri: u\r\nmodel: m\r\n". Null fields contribute empty strings, so an empty selection
        /// gives no lines.
        /// </summary>
        public override string ToString()
        {
            return new[]
            {
                this._SelUri != null ? "uri: " + this._SelUri + "\r\n" : string.Empty,
                _SelModel != null ? string.Format("model: {0}\r\n", this._SelModel) : string.Empty,
                _SelProfile != null ? string.Format("profile: {0}\r\n", this._SelProfile) : string.Empty,
                _SelVersion != null ? string.Format("version: {0}\r\n", this._SelVersion) : string.Empty,
                _SelCurve != null ? string.Format("curve: {0}\r\n", this._SelCurve) : string.Empty,
                _SelCurveDate != null ? string.Format("curve_date: {0}\r\n", this._SelCurveDate) : string.Empty,
                _SelCurveVersion != null ? string.Format("curve_version: {0}\r\n", this._SelCurveVersion) : string.Empty,
                _SelTenor != null ? string.Format("tenor: {0}\r\n", this._SelTenor) : string.Empty,
                _SelTenorVersion != null ? string.Format("tenor_version: {0}\r\n", this._SelTenorVersion) : string.Empty,
                _SelMatrix != null ? string.Format("matrix: {0}\r\n", this._SelMatrix) : string.Empty,
                _SelMatrixDate != null ? string.Format("matrix_date: {0}\r\n", this._SelMatrixDate) : string.Empty,
                _SelMatrixVersion != null ? string.Format("matrix_version: {0}\r\n", this._SelMatrixVersion) : string.Empty,
                _SelMatrixTenor != null ? string.Format("matrix_tenor: {0}\r\n", this._SelMatrixTenor) : string.Empty,
                _SelMatrixTenorVersion != null ? string.Format("matrix_tenor_version: {0}\r\n", this._SelMatrixTenorVersion) : string.Empty,
                _SelOption != null ? string.Format("option: {0}\r\n", this._SelOption) : string.Empty,
                _SelOptionDate != null ? string.Format("option_date: {0}\r\n", this._SelOptionDate) : string.Empty,
                _SelOptionVersion != null ? string.Format("option_version: {0}\r\n", this._SelOptionVersion) : string.Empty,
                _SelOptionTenor != null ? string.Format("option_tenor: {0}\r\n", this._SelOptionTenor) : string.Empty,
                _SelOptionTenorVersion != null ? string.Format("option_tenor_version: {0}\r\n", this._SelOptionTenorVersion) : string.Empty,
                _SelStructure != null ? string.Format("structure: {0}\r\n", this._SelStructure) : string.Empty,
                _SelStructureDate != null ? string.Format("structure_date: {0}\r\n", this._SelStructureDate) : string.Empty,
                _SelStructureVersion != null ? string.Format("structure_version: {0}\r\n", this._SelStructureVersion) : string.Empty
            }.Join(string.Empty, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Resolves a node's URI from its key without changing any selection field. A null node, a
        /// folder or other kind not listed, a lookup miss or any exception all give null.
        /// </summary>
        public string GetUri( TreeNode node )
        {
            if(node == null)
                return null;
            // The key is parsed from the node's Name, which for model nodes is the string from
            // KeyInfo.GetKey in AddToWorkspace.
            KeyInfo key = new KeyInfo(node.Name);
            try
            {
                // The kinds and lookups match Folders_AfterSelect, but only the item's own URI is
                // returned, with no walk to parents.
                switch(key.RefType)
                {
                    case KeyRefType.Model:
                        return this.Find(key.Id)?.Uri;
                    case KeyRefType.Profile:
                        return this.FindProfile(key.Id)?.Uri;
                    case KeyRefType.Version:
                        return this.FindVersion(key.Id)?.Uri;
                    case KeyRefType.Curve:
                    case KeyRefType.Surface:
                        return this.FindCurve(key.Id)?.Uri;
                    case KeyRefType.CurveDate:
                        return this.FindCurveDate(key.Id)?.Uri;
                    case KeyRefType.CurveTenor:
                        return this.FindTenor(key.Id)?.Uri;
                    case KeyRefType.CurveVersion:
                        return this.FindCurveVersion(key.Id)?.Uri;
                    case KeyRefType.CurveTenorVersion:
                        return this.FindTenorVersion(key.Id)?.Uri;
                    case KeyRefType.Matrix:
                    case KeyRefType.MatrixStd:
                        return this.FindMatrix(key.Id)?.Uri;
                    case KeyRefType.MatrixDate:
                        return this.FindMatrixDate(key.Id)?.Uri;
                    case KeyRefType.MatrixTenor:
                        return this.FindMatrixTenor(key.Id)?.Uri;
                    case KeyRefType.MatrixVersion:
                        return this.FindMatrixVersion(key.Id)?.Uri;
                    case KeyRefType.MatrixTenorVersion:
                        return this.FindMatrixTenorVersion(key.Id)?.Uri;
                    case KeyRefType.Option:
                    case KeyRefType.OptionStd:
                        return this.FindOption(key.Id)?.Uri;
                    case KeyRefType.OptionDate:
                        return this.FindOptionDate(key.Id)?.Uri;
                    case KeyRefType.OptionTenor:
                        return this.FindOptionTenor(key.Id)?.Uri;
                    case KeyRefType.OptionVersion:
                        return this.FindOptionVersion(key.Id)?.Uri;
                    case KeyRefType.OptionTenorVersion:
                        return this.FindOptionTenorVersion(key.Id)?.Uri;
                    case KeyRefType.Structure:
                    case KeyRefType.StructureStd:
                        return this.FindStructure(key.Id)?.Uri;
                    case KeyRefType.StructureDate:
                        return this.FindStructureDate(key.Id)?.Uri;
                    case KeyRefType.StructureVersion:
                        return this.FindStructureVersion(key.Id)?.Uri;
                }
            }
            catch { }
            // Reached for any kind the switch does not return from, and after a swallowed
            // exception.
            return null;
        }

        /// <summary>
        /// Reloads based on the kind of the currently selected folder node. The models folder
        /// reloads all models, any model or child item reloads through RefreshModel, and the
        /// Profiles and Curves folders call RaiseOnAfterSelect instead of reloading. Any other kind
        /// does nothing.
        /// </summary>
        public void Refresh()
        {
            // The WaitCursor is disposed by the using block when the switch finishes or throws.
            using(new WaitCursor())
            {
                // The key is read once, so the branch depends on the node selected when Refresh
                // starts.
                KeyInfo Key = this.Folders.SelNodeInfo;
                switch(Key.RefType)
                {
                    // Only the root models folder takes the full RefreshModels path.
                    case KeyRefType.ModelFolder:
                        this.RefreshModels();
                        break;
                    // The item groups below all call RefreshModel; they are kept as separate case
                    // lists by kind.
                    case KeyRefType.Model:
                    case KeyRefType.Profile:
                    case KeyRefType.Version:
                        this.RefreshModel();
                        break;
                    case KeyRefType.CurveDates:
                    case KeyRefType.Curve:
                    case KeyRefType.Surface:
                    case KeyRefType.CurveVersion:
                    case KeyRefType.CurveTenor:
                    case KeyRefType.CurveDate:
                    case KeyRefType.CurveTenorVersion:
                        this.RefreshModel();
                        break;
                    case KeyRefType.MatrixDates:
                    case KeyRefType.Matrix:
                    case KeyRefType.MatrixStd:
                    case KeyRefType.MatrixVersion:
                    case KeyRefType.MatrixTenor:
                    case KeyRefType.MatrixDate:
                    case KeyRefType.MatrixTenorVersion:
                        this.RefreshModel();
                        break;
                    case KeyRefType.OptionDates:
                    case KeyRefType.Option:
                    case KeyRefType.OptionStd:
                    case KeyRefType.OptionVersion:
                    case KeyRefType.OptionTenor:
                    case KeyRefType.OptionDate:
                    case KeyRefType.OptionTenorVersion:
                        this.RefreshModel();
                        break;
                    case KeyRefType.Structure:
                    case KeyRefType.StructureStd:
                    case KeyRefType.StructureVersion:
                    case KeyRefType.StructureDate:
                        this.RefreshModel();
                        break;
                    // These two folder kinds have no item of their own to reload, so the selection
                    // logic is driven again through the folder's after-select.
                    case KeyRefType.Profiles:
                    case KeyRefType.Curves:
                        this.Folders.RaiseOnAfterSelect();
                        break;
                }
            }

        }

        /// <summary>
        /// Adds one tree node per model under ModelsNode, then fills its child folders. The node's
        /// name is the model key, which Folders_AfterSelect and GetUri later parse back into a
        /// model id.
        /// </summary>
        private void AddToWorkspace(Models models)
        {
            // No models node or an empty list leaves the tree untouched, and BeginUpdate is not
            // called.
            if(this.ModelsNode == null || models.Count == 0)
                return;
            // BeginUpdate and EndUpdate bracket the loop so the tree is not redrawn for each added
            // node.
            this.Folders.BeginUpdate();
            foreach(Model model in models)
            {
                // Distinct template properties are fetched once per model and shared by the five
                // folder builders that take them.
                TemplateProperties properties = this.Types.Templates.GetDistinctProperties(model.TemplateId);
                // The node text is the model's Uri when the ShowUris option bit is set, otherwise
                // its Name. The two branches differ only in the image key, chosen by whether the
                // model has Create permission.
                TreeNode node = model.HasPermission(Permission.Create) ?
                    this.ModelsNode.Nodes.Add(KeyInfo.GetKey(KeyRefType.Model, model.Id), ((this._Options & IdeModelOption.ShowUris) != 0 ? model.Uri : model.Name), "1204", "1204") :
                    this.ModelsNode.Nodes.Add(KeyInfo.GetKey(KeyRefType.Model, model.Id), ((this._Options & IdeModelOption.ShowUris) != 0 ? model.Uri : model.Name), "1222", "1222");
                // Child folders are added in a fixed order: profiles, curves, matrices, options,
                // structures, then properties, and that order is their order under the model node.
                this.AddProfiles(node, model, properties);
                this.AddCurves(node, model, properties);
                this.AddMatrices(node, model, properties);
                this.AddOptions(node, model, properties);
                this.AddStructures(node, model, properties);
                // Properties are added from the model alone, without the template properties
                // fetched above.
                this.AddProperties(node, model);
            }
            this.Folders.EndUpdate();
        }
    }
}
