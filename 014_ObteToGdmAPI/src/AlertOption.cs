/*
 * Flags for how an alert is delivered; the values combine with bitwise or.
 */
namespace ObteTo.Gdm.API
{
	using System;
	using System.Web.Services;
	using System.Web.Services.Protocols;
	using System.Xml.Serialization;
	using ObteTo.Gdm.Base;

	/// <summary>
	/// Represents alert option.
	/// </summary>
	[System.Runtime.InteropServices.Guid("6FB0746F-2096-419F-B13B-10DCF802011F")]	
	[Serializable, Flags]
	public enum AlertOption
	{
		None = 0,
		DirectEmail = 1,
		DigestEmail = 2,
		SummaryEmail = 4,
		DirectAlert = 8,
		/// <summary>
		/// All is 15, the four delivery bits 1, 2, 4 and 8 together.
		/// </summary>
		All = 15,
	}
}
