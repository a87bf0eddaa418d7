using System;


namespace ObteTo.Gdm.Settings
{
	/// <summary>
	/// Each kind's comment names the value type it holds; TrueFalse, EnabledDisabled and YesNo all
	/// hold Boolean.
	/// </summary>
	internal enum SettingItemType
	{
		None = 0,			// Undefined
		TrueFalse,			// Boolean
		String,				// String
		EnumFlag,			// SettingItemFlagCollection
		Number,				// Integer
		Double,				// Double
		Button,				// Button
		ColorPicker,		// System.Drawing.Color
		DatePicker,			// System.DateTime
		EnabledDisabled,	// Boolean
		YesNo,				// Boolean
		Spinner,			// Integer
		Slider,				// Integer
		DropDown,			// SettingItemDropDown
		SectionGroup,		// Heading of a group of items; holds no value
		List,				// One entry picked from an item list
		MultiList,			// Several entries picked from an item list
		Set,				// A set of entries of an item list
	}
}
