using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ObteTo.Gdm.Controls
{
	/// <summary>
	/// Shows how strong a password is as three segments (Weak, Medium, Strong). The segments up to
	/// the strength are filled with the colour of that strength and labelled in the active text
	/// colour; the rest keep the back colour and the inactive text colour.
	/// </summary>
	[DesignerCategory("Generic")]
	public class PasswordStrengthBar : Control
	{
		private static readonly string[] _Labels = { "Weak", "Medium", "Strong" };

		private PasswordStrength _Strength = PasswordStrength.None;
		private Color _WeakBackColor = Color.LightSalmon;
		private Color _MediumBackColor = Color.Gold;
		private Color _StrongBackColor = Color.GreenYellow;
		private Color _ActiveTextColor = SystemColors.WindowText;
		private Color _InactiveTextColor = SystemColors.GrayText;

		public PasswordStrengthBar()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.Selectable, false);
		}

		public Color WeakBackColor { get => _WeakBackColor; set { _WeakBackColor = value; Invalidate(); } }
		public Color MediumBackColor { get => _MediumBackColor; set { _MediumBackColor = value; Invalidate(); } }
		public Color StrongBackColor { get => _StrongBackColor; set { _StrongBackColor = value; Invalidate(); } }
		public Color ActiveTextColor { get => _ActiveTextColor; set { _ActiveTextColor = value; Invalidate(); } }
		public Color InactiveTextColor { get => _InactiveTextColor; set { _InactiveTextColor = value; Invalidate(); } }

		public void SetStrength(PasswordStrength strength)
		{
			if (_Strength == strength) return;
			_Strength = strength;
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// VeryStrong fills all three segments as Strong does.
			var level = Math.Min((int)_Strength, _Labels.Length);
			var fill = level >= 3 ? _StrongBackColor : level == 2 ? _MediumBackColor : _WeakBackColor;
			var width = ClientSize.Width / _Labels.Length;
			for (var i = 0; i < _Labels.Length; i++)
			{
				var rect = new Rectangle(i * width, 0, i == _Labels.Length - 1 ? ClientSize.Width - i * width : width, ClientSize.Height);
				var active = i < level;
				if (active)
				{
					using var brush = new SolidBrush(fill);
					e.Graphics.FillRectangle(brush, rect);
				}
				ControlPaint.DrawBorder(e.Graphics, rect, SystemColors.ControlDark, ButtonBorderStyle.Solid);
				TextRenderer.DrawText(e.Graphics, _Labels[i], Font, rect, active ? _ActiveTextColor : _InactiveTextColor,
					TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
			}
		}
	}
}
