/*
 * Exposes a context's QuickFindReplace, naming its type through a Gui alias for this same
 * namespace.
 */
using Gui = ObteTo.Gdm.Extensibility;
namespace ObteTo.Gdm.Extensibility{
	public interface IQuickFindContext
	{
		Gui.QuickFindReplace QuickFindReplace { get; }
	}
}
