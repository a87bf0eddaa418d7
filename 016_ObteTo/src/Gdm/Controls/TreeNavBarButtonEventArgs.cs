namespace ObteTo.Gdm.Controls
{
	/// <summary>
	/// Handler type for TreeNavBar.ButtonClick.
	/// </summary>
	public delegate void TreeNavBarButtonEventHandler(object sender, TreeNavBarButtonEventArgs e);

	/// <summary>
	/// Names the TreeNavBar button that was clicked.
	/// </summary>
	public class TreeNavBarButtonEventArgs : System.EventArgs
	{
		private readonly TreeNavBarButton _Button;

		public TreeNavBarButtonEventArgs(TreeNavBarButton button) { _Button = button; }

		public TreeNavBarButton Button { get { return _Button; } }
	}
}
