using System;
using System.Linq;
using System.Windows.Forms;
using Ixbetia.WinAPI;

namespace Ixbetia.WinACL
{
	/// <summary>
	/// Sizing helpers for the standard combo and list boxes.
	/// </summary>
	public static class ListControlExtensions
	{
		private const int CB_INITSTORAGE = 0x0161;
		private const int LB_INITSTORAGE = 0x01A8;

		/// <summary>
		/// Widens the drop-down list to the widest item text under the control's font (plus the
		/// scroll bar when there are more items than MaxDropDownItems); never narrower than the
		/// control.
		/// </summary>
		public static void AutoSizeDropDownList(this ComboBox control)
		{
			int width = 0;
			foreach (var item in control.Items)
				width = Math.Max(width, TextRenderer.MeasureText(control.GetItemText(item), control.Font).Width);
			if (control.Items.Count > control.MaxDropDownItems)
				width += SystemInformation.VerticalScrollBarWidth;
			control.DropDownWidth = Math.Max(control.Width, width);
		}

		/// <summary>
		/// Reserves room in the native list for count items before a large add (CB_INITSTORAGE).
		/// itemBytes is the string memory to reserve: a negative value is bytes per item (-100 gives
		/// 100 bytes for each), a positive one the total.
		/// </summary>
		public static void SetCapacity(this ComboBox control, int count, int itemBytes)
		{
			if (control.IsHandleCreated)
				WinDeclarations.SendMessageByVal(control.Handle, CB_INITSTORAGE, count, StorageBytes(count, itemBytes));
		}

		/// <summary>
		/// Reserves room in the native list for count items before a large add (LB_INITSTORAGE);
		/// itemBytes as for the combo box.
		/// </summary>
		public static void SetCapacity(this ListBox control, int count, int itemBytes)
		{
			if (control.IsHandleCreated)
				WinDeclarations.SendMessageByVal(control.Handle, LB_INITSTORAGE, count, StorageBytes(count, itemBytes));
		}

		private static int StorageBytes(int count, int itemBytes) => itemBytes < 0 ? count * -itemBytes : itemBytes;
	}
}
