using System.Windows.Forms;
using Ixbetia.WinACL;

namespace ObteTo.Gdm.Controls
{
	/// <summary>
	/// Password strength level
	/// </summary>
	public enum PasswordStrength
	{
		/// <summary>
		/// Ordered by value, so levels compare numerically.
		/// </summary>
		None = 0,
		Weak = 1,
		Medium = 2,
		Strong = 3,
		VeryStrong = 4,
	}
}
