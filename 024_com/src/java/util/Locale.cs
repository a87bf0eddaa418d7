/*
 * Represents java.util.Locale without storing a language, country or variant. The constructors
 * discard their strings, and every getter and display or ISO lookup returns null, as do getDefault
 * and getAvailableLocales. equals is always true and hashCode is 1.
 */
using System;

namespace java.util
{
	#region Locale

	/// <summary>
	/// Wrapper class for java.util.Locale
	/// </summary>
	public class Locale : java.lang.Cloneable, java.io.Serializable
    {
		#region Constructors

		/// <summary>
		/// Neither argument is kept, so getLanguage and getCountry return null even for a locale
		/// built with values.
		/// </summary>
		public Locale(java.lang.String language, java.lang.String country) { }

		public Locale(java.lang.String language) { }

		public Locale(java.lang.String language, java.lang.String country, java.lang.String variant) { }

		#endregion Constructors

		#region Methods

		/// <summary>
		/// Returns true for any argument, including null or a non-Locale, so two locales built from
		/// different languages compare equal. The fixed hashCode of 1 is consistent with that.
		/// </summary>
		public bool  equals(java.lang.Object obj) { return true; }

		public java.lang.String toString() { return null; }

		public int hashCode() { return 1; }

		public java.lang.Object clone() { return null; }

		/// <summary>
		/// Returns null, so callers must handle a missing default locale.
		/// </summary>
		public static Locale getDefault() { return null; }

		public java.lang.String getLanguage() { return null; }

		public static Locale[] getAvailableLocales() { return null; }

		public java.lang.String getCountry() { return null; }

		public java.lang.String getDisplayCountry() { return null; }

		public java.lang.String getDisplayCountry(Locale inLocale) { return null; }

		public java.lang.String getDisplayLanguage(Locale inLocale) { return null; }

		public java.lang.String getDisplayLanguage() { return null; }

		public java.lang.String getDisplayName() { return null; }

		public java.lang.String getDisplayName(Locale inLocale) { return null; }

		public java.lang.String getDisplayVariant() { return null; }

		public java.lang.String getDisplayVariant(Locale inLocale) { return null; }

		public java.lang.String getISO3Country() { return null; }

		public java.lang.String getISO3Language() { return null; }

		public static java.lang.String[] getISOCountries() { return null; }

		public static java.lang.String[] getISOLanguages() { return null; }

		public java.lang.String getVariant() { return null; }
		#endregion Methods
	}
	#endregion Locale
}
