using ObteTo.Gdm.Base;
namespace ObteTo.Gdm.API
{
	/// <summary>
	/// Flag represents features that contributed to a version.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public enum FeatureKind
	{
        /// <summary>
        /// The attribute ties this feature to the version that introduced it.
        /// </summary>
        [GdmVersion("3.3.0.324")]
        DefaultRescale = 1
	}
}
