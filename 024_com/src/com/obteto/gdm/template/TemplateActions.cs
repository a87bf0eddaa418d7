namespace com.obteto.gdm.template
{
	/// <summary>
	/// Template web service actions.
	/// </summary>
	public interface TemplateActions
	{
	}
}
