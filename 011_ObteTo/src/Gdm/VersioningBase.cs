/*
 * Default implementation of IVersioning for a concrete owner of versions to derive from. Every
 * interface member is implemented explicitly and forwards to a protected member of the same name.
 * Callers therefore reach these members only through an IVersioning reference, while subclasses
 * override the protected ones. Subclasses must supply Versions and Options; each action returns
 * false by default, GetUserFullName returns the name it was given, and Icon, Image and Text return
 * null. The nested Comparer orders versions newest first.
 */
namespace ObteTo.Gdm {public abstract class VersioningBase : ObteTo.Gdm.IVersioning {
	/// <summary>
	/// May be null; HasVersions treats null the same as an empty list.
	/// </summary>
	protected abstract System.Collections.Generic.List<ObteTo.Gdm.Base.IVersioningInfo> Versions {get;}

    protected abstract VersioningOption Options { get; }

    System.Collections.Generic.List<ObteTo.Gdm.Base.IVersioningInfo> IVersioning.Versions => Versions;

    VersioningOption IVersioning.Options => Options;

    /// <summary>
    /// False when Versions is null or has 0 entries, true from one entry on; the null check must
    /// come first or reading Count would throw.
    /// </summary>
    protected bool HasVersions => Versions != null && Versions.Count > 0;

    bool IVersioning.Compare(ObteTo.Gdm.Base.IVersioningInfo source, ObteTo.Gdm.Base.IVersioningInfo destination, System.Windows.Forms.IWin32Window owner) {
        return Compare(source, destination, owner);
    }

    protected virtual bool Compare(ObteTo.Gdm.Base.IVersioningInfo source,
        ObteTo.Gdm.Base.IVersioningInfo destination,
        System.Windows.Forms.IWin32Window owner) {
        // The base action does nothing and returns false; override the protected method to support
        // it.
        return false;
    }

    bool IVersioning.Deploy(ObteTo.Gdm.Base.IVersioningInfo version, ObteTo.Gdm.Base.DeployState state) {
        return Deploy(version, state);
    }

    protected virtual bool Deploy(ObteTo.Gdm.Base.IVersioningInfo version, ObteTo.Gdm.Base.DeployState state) {
        return false;
    }

    bool IVersioning.Refresh() {
        return Refresh();
    }

    protected virtual bool Refresh() {
        return false;
    }

    bool IVersioning.Rollback() {
        return Rollback();
    }

    protected virtual bool Rollback() {
        return false;
    }

    bool IVersioning.Revert(ObteTo.Gdm.Base.IVersioningInfo version) {
        return Revert(version);
    }

    protected virtual bool Revert(ObteTo.Gdm.Base.IVersioningInfo version) {
        return false;
    }

    bool IVersioning.ViewDetails(ObteTo.Gdm.Base.IVersioningInfo version, System.Windows.Forms.IWin32Window owner) {
        return ViewDetails(version, owner);
    }

    protected virtual bool ViewDetails(ObteTo.Gdm.Base.IVersioningInfo version, System.Windows.Forms.IWin32Window owner) {
        return false;
    }

    bool IVersioning.Delete(ObteTo.Gdm.Base.IVersioningInfo version) {
        return Delete(version);
    }

    protected virtual bool Delete(ObteTo.Gdm.Base.IVersioningInfo version) {
        return false;
    }

    bool IVersioning.Delete(System.Collections.Generic.IEnumerable<ObteTo.Gdm.Base.IVersioningInfo> versions) {
        return Delete(versions);
    }

    protected virtual bool Delete(System.Collections.Generic.IEnumerable<ObteTo.Gdm.Base.IVersioningInfo> versions) {
        return false;
    }

    string IVersioning.GetUserFullName(string username) {
        return GetUserFullName(username);
    }
    
    protected virtual string GetUserFullName(string username) {
        // Returns the name unchanged, null included, unless a lookup is overridden.
        return username;
    }

    System.Drawing.Icon IVersioning.Icon => Icon;

    /// <summary>
    /// Null means no icon; Image and Text below also default to null.
    /// </summary>
    protected virtual System.Drawing.Icon Icon => null;

    System.Drawing.Bitmap IVersioning.Image => Image;

    protected virtual System.Drawing.Bitmap Image => null;

    string IVersioning.Text => Text;

    protected virtual string Text => null;

    /// <summary>
    /// Protected, so only subclasses construct it.
    /// </summary>
    protected VersioningBase() {
    }

    public class Comparer : System.Collections.Generic.IComparer<ObteTo.Gdm.Base.IVersioningInfo> {

        int System.Collections.Generic.IComparer<ObteTo.Gdm.Base.IVersioningInfo>.Compare(ObteTo.Gdm.Base.IVersioningInfo x, ObteTo.Gdm.Base.IVersioningInfo y) {
            // Forwards to the static method; the class has no state, so one instance can serve any
            // sort.
            return Compare(x, y);
        }

        private static int Compare(ObteTo.Gdm.Base.IVersioningInfo x, ObteTo.Gdm.Base.IVersioningInfo y) {
            // The arguments are swapped so that larger versions sort first: versions 1, 3, 2 sort
            // to 3, 2, 1. Neither argument may be null.
            return y.Version.CompareTo(x.Version);
        }
    }
}
    /// <summary>
    /// What the previous-versions dialog works on: the versions of one item and the actions the
    /// owner allows on them (see <see cref="VersioningBase"/> for the default answers).
    /// </summary>
    public interface IVersioning
    {
        System.Collections.Generic.List<ObteTo.Gdm.Base.IVersioningInfo> Versions { get; }
        VersioningOption Options { get; }

        bool Compare(ObteTo.Gdm.Base.IVersioningInfo source, ObteTo.Gdm.Base.IVersioningInfo destination, System.Windows.Forms.IWin32Window owner);
        bool Deploy(ObteTo.Gdm.Base.IVersioningInfo version, ObteTo.Gdm.Base.DeployState state);
        bool Refresh();
        bool Rollback();
        bool Revert(ObteTo.Gdm.Base.IVersioningInfo version);
        bool ViewDetails(ObteTo.Gdm.Base.IVersioningInfo version, System.Windows.Forms.IWin32Window owner);
        bool Delete(ObteTo.Gdm.Base.IVersioningInfo version);
        bool Delete(System.Collections.Generic.IEnumerable<ObteTo.Gdm.Base.IVersioningInfo> versions);
        string GetUserFullName(string username);

        System.Drawing.Icon Icon { get; }
        System.Drawing.Bitmap Image { get; }
        string Text { get; }
    }

    /// <summary>The actions an <see cref="IVersioning"/> owner allows in the versions dialog.</summary>
    [System.Flags]
    public enum VersioningOption
    {
        None = 0,
        CanView = 0x1,
        CanSetState = 0x2,
        CanRevert = 0x4,
        CanRollback = 0x8,
        CanDelete = 0x10,
        CanRefresh = 0x20,
        CanCompare = 0x40,
        /// <summary>Deploying offers production only, no testing state.</summary>
        NoTestingState = 0x80,
        /// <summary>Versions deploy and roll back by whole bucket.</summary>
        OnlyWholeBuckets = 0x100,
        /// <summary>A rollback keeps the id of the version it replaces.</summary>
        CloningOnRollback = 0x200,
        /// <summary>
        /// All is 0x7F, the seven Can* flags only; NoTestingState, OnlyWholeBuckets,
        /// CloningOnRollback and the flags from 0x400 up must be added separately.
        /// </summary>
        All = CanView | CanSetState | CanRevert | CanRollback | CanDelete | CanRefresh | CanCompare,
        ShowUndeployAction = 0x400,
        DisableViewDetails = 0x800,
        DisableCompare = 0x1000,
        DisableDeploy = 0x2000,
    }
}
