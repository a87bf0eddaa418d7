/*
 * Bit flags naming themed control kinds; single bits combine into the composite members below.
 */
using System;


namespace ObteTo.Gdm.Settings
{
	[Flags]
	public enum ThemeControlKind
	{
		None = 0,
		CommandBars = 0x1,
		DockingPanes = 0x2,
		TaskPanel = 0x4,
		PropertyGrid = 0x8,
		ReportControl = 0x10,
		TreeView = 0x20,
		ListView = 0x40,
		DataGridView = 0x80,
		ErrorListView = 0x100,
		FlowGraph = 0x200,
		CaptionBar = 0x400,
		Label = 0x800,
		Button = 0x1000,
		TextBox = 0x2000,
		List = 0x4000,
		Spinner = 0x8000,
		Picker = 0x10000,
		TabControl = 0x20000,
		GroupBox = 0x40000,
		TaskManager = 0x80000,
		FiltersView = 0x100000,
		/// <summary>
		/// IntrinsicControls ORs the six bits from Label to Picker, giving 0x1F800.
		/// </summary>
		IntrinsicControls = Label | Button | TextBox | List | Spinner | Picker,
		/// <summary>
		/// CommonControls is 0x7F860, leaving out CommandBars, DockingPanes, DataGridView,
		/// SyntaxEditor, Form and other single bits.
		/// </summary>
		CommonControls = IntrinsicControls | TreeView | ListView | TabControl | GroupBox,
		SyntaxEditor = 0x200000,
		Form = 0x400000,
	}
}
