/*
 * Lists the ways data can be converted: none, time series or sparse series.
 */
using System;
using System.Runtime.InteropServices;

namespace ObteTo.DataLibrary;

/// <summary>
/// None is 0, so a value left unset means no conversion.
/// </summary>
[Serializable]
[Guid("AB51F44B-4FD5-46BF-87D7-D2F06EF8E993")]
public enum DataConversionMethod
{
	None,
	TimeSeries,
	SparseSeries
}
