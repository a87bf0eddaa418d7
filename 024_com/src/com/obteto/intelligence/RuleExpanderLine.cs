namespace com.obteto.intelligence
{
	/// <summary>
	/// A line of a rule expander.
	/// </summary>
	public class RuleExpanderLine
	{
		public RuleExpanderLine() { }
	}
}
