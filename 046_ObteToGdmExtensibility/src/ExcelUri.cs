using ObteTo.Gdm.UI;
using System;

namespace ObteTo.Gdm.Extensibility
{
	/// <summary>
	/// Short for Excel URI. This class associates a URI with an Excel interop object.
	/// </summary>
	public class ExcelUri
	{
		/// <summary>
		/// Gets the uri.
		/// </summary>
		public string Uri { get; }
		/// <summary>
		/// Gets or sets the index.
		/// </summary>
		/// <remarks>
		/// Not used at this time. May be used in the future.
		/// </remarks>
		public int Index { get; set; }

		/// <summary>
		/// Initializes a new instance of <see cref="ExcelUri"/>.
		/// </summary>
		/// <param name="uri">Specifies the uri.</param>
		public ExcelUri(string uri) : this(uri, 0)
		{
		}
		/// <summary>
		/// Initializes a new instance of <see cref="ExcelUri"/>.
		/// </summary>
		/// <param name="uri">Specifies the uri.</param>
		/// <param name="index">Specifies the index (unused).</param>
		public ExcelUri(string uri, int index)
		{
			// The uri is stored as given; no check is made here, so null or empty values pass
			// through.
			Uri = uri;
			// The single-argument constructor chains here with an index of 0, so 0 is the default.
			Index = index;
		}
	}
}
