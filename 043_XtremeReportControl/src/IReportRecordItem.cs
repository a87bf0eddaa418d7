using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace XtremeReportControl
{
	/// <summary>
	/// Single item (cell) of a record.
	/// </summary>
	[Guid("C0DE1910-E015-4F87-885D-DE3326A63BEA")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(4096)]
	[ComImport()]
	public interface IReportRecordItem
	{
		/// <summary>
		/// Edit options are made on demand; call this before using the item's edit options.
		/// </summary>
		[DispId(18)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void CreateEditOptions();
	}
}
