namespace ObteTo.Gdm.Controls
{
	/// <summary>
	/// Handler type for TreeNavBar.ButtonClick.
	/// </summary>
	public delegate void TreeNavBarButtonEventHandler(object sender, TreeNavBarButtonEventArgs e);
}
