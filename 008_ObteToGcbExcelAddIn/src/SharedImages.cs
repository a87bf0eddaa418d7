namespace ObteTo.Gcb.ExcelAddIn
{
	/// <summary>
	/// Shared report icons the delete dialogs use by name (used by frmDeleteContract;
	/// the numbers are the global resource icons frmDeleteProduct names as constants): the row icon,
	/// the checked, unchecked and mixed check states.
	/// </summary>
	internal enum SharedImages
	{
		Icon_Clear = 919,
		Icon_Positive = 1702,
		Check_Off = 1703,
		Yellow_check = 1747
	}
}
