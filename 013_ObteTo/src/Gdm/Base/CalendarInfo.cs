using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

using System.Collections.ObjectModel;
using System.Runtime.InteropServices;


using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Base
{
    /// <summary>
    /// Provides information regarding a calendar.
    /// </summary>
    [ComVisible(false)]
	public struct CalendarInfo : ICalendarInfo, IComparer<CalendarInfo>
	{
		#region "Members"

		private static System.Collections.ObjectModel.ReadOnlyCollection<CalendarInfo> _Calendars;

        private CalendarBaseType _BaseType;

        private string _Code;
        private string _Name;
        private string _Algorithm;
        private string _Description;
        private int _Flags;

        private const int STOCK_CAL = 1;
        private const int USE_CODE = 2;
        #endregion 

        #region "IComparer<CalendarInfo>"
        /// <summary>
        /// Entries are ordered by base type, then by trimmed name using an ordinal, case-sensitive
        /// comparison. Entries with equal keys are not further ordered.
        /// </summary>
        int IComparer<CalendarInfo>.Compare(CalendarInfo x, CalendarInfo y)
        {
            var r = x.BaseType.CompareTo(y.BaseType);
            if (r == 0)
            {
                // Names are trimmed before comparing, so leading or trailing spaces do not affect
                // the order.
                r = String.Compare(Strings.Trim(x.Name), Strings.Trim(y.Name), StringComparison.Ordinal);
            }

            return r;
        }
        #endregion
        #region "Table Declarations"
        /// <summary>
        /// Gets a <see cref="HolidayRules"/> for a <see cref="CalendarBaseType.Holiday"/> item.
        /// </summary>
        /// <param name="code">The desired holiday rules code.</param>
        /// <returns></returns>
        public static HolidayRules GetHolidayRules(string code)
        {
            // Holiday rules are looked up only among Holiday-type calendars, using code, then
            // algorithm, then display name.
            var ci = GetCalendar(CalendarBaseType.Holiday, code);
            if (!ci.IsValid)
            {
                // An unknown code yields empty rules instead of an exception.
                return new HolidayRules();
            }
            // The algorithm text of a holiday calendar is handed to HolidayRules with ';' as the
            // separator.
            return new HolidayRules(ci.Algorithm,";");
        }

		#endregion

		#region "Public Helpers"
	
        /// <summary>
		/// Determines whether the controlling <see cref="CalendarInfo"/> has a calendar.
		/// </summary>
		/// <param name="baseType">Base type to check.</param>
		/// <param name="code">Calendar code.</param>
		/// <returns><c>true</c> if the <see cref="CalendarInfo"/> contains calendar.</returns>
        public static bool HasCalendar(CalendarBaseType baseType, string code)
        {
            return Calendars.Any(info => (info.BaseType == baseType) && (String.Compare(info.Code, code, StringComparison.OrdinalIgnoreCase) == 0));
        }

		/// <summary>
		/// Determines whether the controlling <see cref="CalendarInfo"/> has an algorithm.
		/// </summary>
		/// <param name="baseType">Base type to check.</param>
		/// <param name="algorithm">Calendar algorithm or code.</param>
		/// <returns><c>true</c> if the <see cref="CalendarInfo"/> has an algorithm.</returns>
        public static bool HasAlgorithm(CalendarBaseType baseType, string algorithm)
		{
            // The || sits outside the base-type test. An entry flagged USE_CODE therefore matches
            // on its code whatever its base type, while algorithm matches must also share
            // baseType.
            return Calendars.Any(info => ((info.BaseType == baseType) && (String.Compare(info.Algorithm, algorithm, StringComparison.OrdinalIgnoreCase) == 0))
                                             || (info.CanUseCode && (String.Compare(info.Code, algorithm, StringComparison.OrdinalIgnoreCase) == 0)));
		}

        internal static bool HasAlgorithm(IEnumerable<CalendarInfo> list, CalendarBaseType baseType, string algorithm)
        {
            return list.Any(info => ((info.BaseType == baseType) && (String.Compare(info.Algorithm, algorithm, StringComparison.OrdinalIgnoreCase) == 0))
                                            || (info.CanUseCode && (String.Compare(info.Code, algorithm, StringComparison.OrdinalIgnoreCase) == 0)));
        }
		/// <summary>
		/// Gets the calendar name.
		/// </summary>
		/// <param name="id">Calendar id to find.</param>
		/// <returns>Calendar name, if found.</returns>
		public static string GetName(int id)
		{
			// FirstOrDefault on a struct yields a default CalendarInfo when no id matches, so this
			// returns null rather than throwing. The same holds for the other id and code lookups
			// below.
			return Calendars.FirstOrDefault(tz => tz.HashId == id).Name;
		}
		
        /// <summary>
		/// Gets the calendar code.
		/// </summary>
		/// <param name="id">Calendar id to find.</param>
		/// <returns>Calendar code, if found.</returns>
		public static string GetCode(int id)
		{
            return Calendars.FirstOrDefault(tz => tz.HashId == id).Code;
		}
		
        /// <summary>
		/// Gets the calendar display name.
		/// </summary>
		/// <param name="id">Calendar id to find.</param>
		/// <returns>Calendar display name, if found.</returns>
		public static string GetDisplayName(int id)
		{
            return Calendars.FirstOrDefault(tz => tz.HashId == id).DisplayName;
		}

        /// <summary>
		/// Gets the calendar display name.
		/// </summary>
		/// <param name="code">Calendar code, name or algorithm to find.</param>
		/// <returns>Calendar display name, if found.</returns>
		public static string GetDisplayName(string code)
		{
            // Any of code, name, algorithm or display name may match, and the first entry in
            // sorted order that matches any of them wins.
            return
                Calendars.FirstOrDefault(
                    info => (String.Compare(info.Code, code, StringComparison.OrdinalIgnoreCase) == 0)
                    || (String.Compare(info.Name, code, StringComparison.OrdinalIgnoreCase) == 0)
                    || (String.Compare(info.Algorithm, code, StringComparison.OrdinalIgnoreCase) == 0)
                    || (String.Compare(info.DisplayName, code, StringComparison.OrdinalIgnoreCase) == 0))
                    .DisplayName;
        }

		/// <summary>
		/// Gets the calendar algorithm.
		/// </summary>
		/// <param name="id">Calendar id to find.</param>
		/// <returns>Calendar algorithm, if found.</returns>
		public static string GetAlgorithm(int id)
		{
            return Calendars.FirstOrDefault(info => info.HashId == id).Algorithm;
		}

        /// <summary>
        /// Gets the calendar algorithm.
        /// </summary>
        /// <param name="code">Calendar code to find.</param>
        /// <returns>Calendar algorithm, if found.</returns>
        public static string GetAlgorithm(string code)
        {
            return Calendars.FirstOrDefault(info => String.Compare(info.Code, code, StringComparison.OrdinalIgnoreCase) == 0).Algorithm;
        }

		/// <summary>
		/// Gets the calendar algorithm.
		/// </summary>
		/// <param name="baseType">Calendar base type to search.</param>
		/// <param name="id">Calendar id to find.</param>
		/// <returns>Calendar algorithm, if found.</returns>
		public static string GetAlgorithm(CalendarBaseType baseType, int id)
		{
            return 
                Calendars.FirstOrDefault(info =>
					info.BaseType == baseType && info.HashId == id).Algorithm;
		}

        /// <summary>
        /// Gets the calendar algorithm.
        /// </summary>
        /// <param name="baseType">Calendar base type to search.</param>
        /// <param name="code">Calendar code to find.</param>
        /// <returns>Calendar algorithm, if found.</returns>
        public static string GetAlgorithm(CalendarBaseType baseType, string code)
        {
            return
                Calendars.FirstOrDefault(
                    info =>
                    info.BaseType == baseType && (String.Compare(info.Code, code, StringComparison.OrdinalIgnoreCase) == 0)).Algorithm;
        }

		/// <summary>
		/// Gets the calendar id.
		/// </summary>
		/// <param name="code">Calendar code or algorithm to find.</param>
		/// <returns>Calendar Hash Id.</returns>
		public static int GetHashId(string code)
		{
            // When nothing matches, the result is the HashId of a default instance, whose Code is
            // null.
            return 
                Calendars.FirstOrDefault(info => (String.Compare(info.Code, code, StringComparison.OrdinalIgnoreCase) == 0)
                    || (String.Compare(info.Name, code, StringComparison.OrdinalIgnoreCase) == 0)
                    || (String.Compare(info.Algorithm, code, StringComparison.OrdinalIgnoreCase) == 0)
                    || (String.Compare(info.DisplayName, code, StringComparison.OrdinalIgnoreCase) == 0)).HashId;
		}
		/// <summary>
		/// Gets an existing <see cref="CalendarInfo"/> of <see cref="CalendarBaseType"/>
		/// </summary>
		/// <param name="id">Calendar Hash id to find.</param>
		/// <returns>The matching calendar, if found.</returns>
		public static CalendarInfo GetCalendar(int id)
		{
			return (from info in Calendars
					where info.HashId == id
					select info).FirstOrDefault();
		}

        /// <summary>
        /// Gets an existing <see cref="CalendarInfo"/> of <see cref="CalendarBaseType"/>
        /// </summary>
        /// <param name="code">Calendar code, algorithm or display name to find.</param>
        /// <returns>The matching calendar, if found.</returns>
        public static CalendarInfo GetCalendar(string code)
        {
            // Lookup order is code first, then algorithm, then display name. A code match anywhere
            // in the list wins over an algorithm match on an earlier entry.
            foreach (CalendarInfo info in Calendars)
            {
                if (String.Compare(info.Code, code, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return info;
                }
            }

            foreach (CalendarInfo info in Calendars)
            {
                if (String.Compare(info.Algorithm, code, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return info;
                }
            }

            foreach (CalendarInfo info in Calendars)
            {
                if (String.Compare(info.DisplayName, code, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return info;
                }
            }

            // When nothing matches, the result is a default instance. Its Code is null, so IsValid
            // is false; callers should check IsValid rather than compare against null.
            return new CalendarInfo();
        }


		/// <summary>
		/// Gets an existing <see cref="CalendarInfo"/> of <see cref="CalendarBaseType"/>
		/// </summary>
		/// <param name="baseType">Calendar base type to search.</param>
		/// <returns>The default calendar of the base type, if found.</returns>
		public static CalendarInfo GetCalendar(CalendarBaseType baseType)
		{
            // Each base type's default calendar is the entry whose code is "default", compared
            // without regard to case. If there is none, a default instance is returned.
            return
                Calendars.FirstOrDefault(info => info.BaseType == baseType && (String.Compare(info.Code, "default", StringComparison.OrdinalIgnoreCase) == 0));
		}


		/// <summary>
		/// Gets an existing <see cref="CalendarInfo"/> of <see cref="CalendarBaseType"/>
		/// </summary>
		/// <param name="baseType">Calendar base type to search.</param>
		/// <param name="id">Calendar Hash id to find.</param>
		/// <returns>The matching calendar, if found.</returns>
		public static CalendarInfo GetCalendar(CalendarBaseType baseType, int id)
		{
            return
                Calendars.FirstOrDefault(info => info.BaseType == baseType && info.HashId == id);
		}

        /// <summary>
        /// Gets an existing <see cref="CalendarInfo"/> of <see cref="CalendarBaseType"/>
        /// </summary>
        /// <param name="baseType">Calendar base type to search.</param>
        /// <param name="code">Calendar code, algorithm or display name to find.</param>
        /// <returns>The matching calendar, if found.</returns>
        public static CalendarInfo GetCalendar(CalendarBaseType baseType, string code)
        {
            // This works like GetCalendar(string), but each pass is limited to the given base
            // type.
            foreach (CalendarInfo info in Calendars)
            {
                if (info.BaseType == baseType && String.Compare(info.Code, code, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return info;
                }
            }

            foreach (CalendarInfo info in Calendars)
            {
                if (info.BaseType == baseType && String.Compare(info.Algorithm, code, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return info;
                }
            }

            foreach (CalendarInfo info in Calendars)
            {
                if (info.BaseType == baseType && String.Compare(info.DisplayName, code, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return info;
                }
            }

            return new CalendarInfo();
        }


		/// <summary>
		/// A collection of <see cref="CalendarInfo"/> objects.
		/// </summary>
		public static ReadOnlyCollection<CalendarInfo> Calendars
		{
			get
			{
                // Loading happens on first access. After that, the same read-only collection is
                // returned until SyncCalendars replaces it.
                if (_Calendars == null)
                {
                    InitializeCalendars();
                }
                return _Calendars;
			}
		}

        /// <summary>
        /// Synchronizes the static collection of <see cref="CalendarInfo"/>.
        /// </summary>
        /// <param name="syncList">Items to update or add to the existing list.</param>
        /// <remarks>The operation is done once in the application runtime.</remarks>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static void SyncCalendars(IEnumerable<CalendarInfo> syncList)
        {
            // The input is materialized once here. Passing a null syncList is not handled.
            var syncItems = syncList.AsArray();
            List<CalendarInfo> list = new List<CalendarInfo>(syncItems);
            if (list.Count > 0)
            {
                // The rebuilt list starts from all current standard calendars and the current
                // non-standard calendars whose code and base type both match an item in syncList.
                // Non-standard calendars that are not matched are left out, so after a sync the
                // collection holds the standard, matched or newly added entries.
                List<CalendarInfo> calendars = new List<CalendarInfo>(30);
                calendars.AddRange(Calendars.Where(p => p.BaseType == CalendarBaseType.Standard));

                foreach (CalendarInfo ci in Calendars.Where(p => !(p.BaseType == CalendarBaseType.Standard)))
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        CalendarInfo sci = list[i];
                        // Codes are compared without regard to case, but the base type must also
                        // match. An item with the same code and a different base type is not kept
                        // here.
                        if (String.Compare(sci.Code, ci.Code, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            if (sci.BaseType == ci.BaseType)
                            {
                                calendars.Add(ci);
                                break;
                            }
                        }
                    }
                }

                // This pass walks syncItems, not list. The array was materialized at the start so
                // that syncList is enumerated only once.
                foreach (CalendarInfo sci in syncItems)
                {
                    bool found = false;
                    for (int i = 0; i < calendars.Count; i++)
                    {
                        CalendarInfo ci = calendars[i];
                        if (String.Compare(ci.Code, sci.Code, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            // Sync items that are invalid or have a blank name never overwrite an
                            // entry. They still count as found, so they are not added as new
                            // entries either.
                            if (sci.IsValid && !String.IsNullOrEmpty(Strings.Trim(sci.Name)))
                            {
                                if (ci.BaseType == CalendarBaseType.Standard)
                                {
                                    if (!ci.IsValid)
                                    {
                                        calendars[i] = new CalendarInfo(ci.BaseType, ci.Code, Strings.Trim(sci.Name),
                                                                        Strings.Trim(sci.Algorithm), Strings.Trim(sci.Description));
                                    }
                                }
                                else
                                {
                                    // The existing code, base type and flags are kept. Name,
                                    // algorithm and description are replaced by the trimmed values
                                    // from the sync item.
                                    calendars[i] = new CalendarInfo(ci.BaseType, ci.Code, Strings.Trim(sci.Name),
                                                                    Strings.Trim(sci.Algorithm),
                                                                    Strings.Trim(sci.Description)) { Flags = ci.Flags };
                                }
                            }
                            found = true;
                            break;
                        }
                    }

                    if (!found)
                    {
                        if (sci.IsValid && !String.IsNullOrEmpty(Strings.Trim(sci.Name)))
                        {
                            // New entries are stored with trimmed code, name, algorithm and
                            // description. Flags are not carried over, because this constructor
                            // does not set them.
                            calendars.Add(new CalendarInfo(sci.BaseType, Strings.Trim(sci.Code), Strings.Trim(sci.Name),
                                                            Strings.Trim(sci.Algorithm),
                                                            Strings.Trim(sci.Description)));
                        }
                    }
                }

                // The list is sorted with the same order as at load time: base type first, then
                // trimmed name compared ordinally.
                calendars.Sort(new CalendarInfo());
                _Calendars = calendars.AsReadOnly();
            }
            else
            {
                // An empty sync list reloads the embedded resource, so any earlier sync is
                // discarded.
                InitializeCalendars();
            }

        }
        #endregion

        #region "Private Methods"
        private static void InitializeCalendars()
        {
            var list = new List<CalendarInfo>(30);
            try
            {
                XmlDocument doc = new XmlDocument();
                // The resource's root element must hold one child node per calendar. Each child is
                // read by the XmlNode constructor.
                doc.LoadXml(ResModule.LoadResData("CALENDARS"));
                list.AddRange(from XmlNode xn in doc.ChildNodes[0].ChildNodes
                              select new CalendarInfo(xn));

            }
            catch
            {
            }


            // Sorting fixes which entry FirstOrDefault finds when several match: lower base types
            // first, then by trimmed name.
            list.Sort(new CalendarInfo());
            _Calendars = list.AsReadOnly();
        }



		/// <summary>
        /// Gets an <see cref="FrequencyMethod"/> from a calendar algorithm.
		/// </summary>
		/// <param name="algorithm">Calendar algorithm.</param>
		/// <returns>The resulting frequency.</returns>
		public static string GetFrequency(string algorithm)
		{
			// Only the second comma-separated field is examined. For example, "1, d: Mon, Tues"
			// gives "d: Mon" and so Daily, "1, db: 2, 12" gives Business, and "1, H5" returns
			// "H5".
			string[] sa = Strings.Split(Strings.Trim(algorithm), ",", StringSplitOptions.None);

			// A null, empty or single-field algorithm such as "1" is treated as Business.
			if (sa.Length <= 1)
			{
				return FrequencyMethod.Business.ToString();
			}

			string code = Strings.Trim(sa[1]);

			// A second field of exactly "1", as in "1, 1", means Daily.
			if (string.CompareOrdinal(code, "1") == 0)
			{
				return FrequencyMethod.Daily.ToString();
			}

			if (string.Compare(code, "daily", StringComparison.OrdinalIgnoreCase) == 0)
			{
				return FrequencyMethod.Daily.ToString();
			}

			if (code.StartsWith("d:", StringComparison.OrdinalIgnoreCase))
			{
				return FrequencyMethod.Daily.ToString();
			}

			if (string.Compare(code, "business", StringComparison.OrdinalIgnoreCase) == 0)
			{
				return FrequencyMethod.Business.ToString();
			}

			if (code.StartsWith("db:", StringComparison.OrdinalIgnoreCase))
			{
				return FrequencyMethod.Business.ToString();
			}


			// Any other value not starting with H falls back to Business.
			if (!Strings.Trim(sa[1]).StartsWith("H", StringComparison.OrdinalIgnoreCase))
			{
				return FrequencyMethod.Business.ToString();
			}

			// For holiday algorithms the trimmed field itself is returned, for example "H5",
			// instead of a FrequencyMethod name.
			return Strings.Trim(sa[1]);
		}

        #endregion

        #region "Public Properties"

        /// <summary>
        /// Calculation base type.
        /// </summary>
        public CalendarBaseType BaseType
        {
            get { return _BaseType; }
            set { _BaseType = value; }
        }

        /// <summary>
        /// Gets or sets the calendar code.
        /// </summary>
        public string Code
        {
            get { return _Code; }
            set { _Code = value; }
        }

        /// <summary>
        /// Gets or sets the calendar user name.
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// Gets or sets the calendar description.
        /// </summary>
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }


        /// <summary>
        /// Gets the calendar display name.
        /// </summary>
        public string DisplayName
        {
            // The display name is built from name and code with the "{0} ({1})" pattern and no
            // case change.
            get { return BaseGlobals.GetDisplayName(_Name, _Code, "{0} ({1})", TextCasing.None, TextCasing.None); }
        }

        /// <summary>
        /// Gets or sets the calendar algorithm.
        /// </summary>
        /// <remarks>Calendar support multiple algorithm styles.  They are:
        /// <para>Frequency style:</para><para>n = daily</para>
        /// <para>Daily style: "1, d: Mon, Tues, Wed, Thurs, Fri"</para>
        /// <para>Business cycle: "1, db: 2, 12, 25"</para>
        /// <para>Holiday: "1, H5"</para>.
        /// </remarks>
        public string Algorithm
        {
            get { return _Algorithm; }
            set { _Algorithm = value; }
        }

        /// <summary>
        /// Gets or sets flag bits.
        /// </summary>
        public int Flags
        {
            get { return _Flags; }
            set { _Flags = value; }
        }

        
        /// <summary>
        /// Gets a hashed id value of the <see cref="Code"/>.
        /// </summary>
        public int HashId
        {
            get
            {
                // The id is derived from Code alone. Two entries with the same code share an id,
                // whatever their base type.
                return CoreGlobals.ComputeId(_Code);
            }
        }

        internal bool CanUseCode
        {
            get
            {
                // Bit value 2 lets an entry be matched by its code in HasAlgorithm.
                return Flags.HasFlag(USE_CODE);
            }
        }

        #endregion
        #region "Public Properties"

        bool ICalendarInfo.IsSystem
        {
            get { return IsStock; }
        }

        /// <summary>
        /// Gets whether the calendar is a financial service reserved resource.
        /// </summary>
        public bool IsStock
        {
            // Bit value 1 marks a stock calendar, which is also reported as
            // ICalendarInfo.IsSystem.
            get { return Flags.HasFlag(STOCK_CAL); }
        }


        /// <summary>
        /// Gets whether the entry is valid.
        /// </summary>
        public bool IsValid
        {
            get
            {
                // A code is always required. Manual calendars are the only type allowed a blank
                // algorithm.
                return ((!String.IsNullOrEmpty(Strings.Trim(Code)))
                        && ((BaseType == CalendarBaseType.Manual) || (!String.IsNullOrEmpty(Strings.Trim(Algorithm)))));
            }
        }

        #endregion

        #region "Constructors"


        /// <summary>
        /// Initializes a new instance of the <see cref="CalendarInfo"/> class.
        /// </summary>
        /// <param name="info"></param>
        public CalendarInfo(ICalendarInfo info) : this(info.BaseType, info.Code, info.Name, info.Algorithm, info.Description) { }


		/// <summary>
		/// Initializes a new instance of the <see cref="CalendarInfo"/> class.
		/// </summary>
		/// <param name="baseType">Calendar base algorithm type.</param>
		/// <param name="code">Calendar code.</param>
		/// <param name="name">Calendar name.</param>
		/// <param name="algorithm">Calendar algorithm.</param>
		/// <param name="description">Calendar description.</param>
        public CalendarInfo(CalendarBaseType baseType, string code, string name, string algorithm, string description)
        {
            // Assigning the default value first fully initializes the struct, which the property
            // setters below require. It also leaves Flags at zero.
            this = new CalendarInfo();
            BaseType = baseType;
            Code = code;
            Name = name;
            Algorithm = algorithm;
            Description = description;
        }

        internal CalendarInfo(XmlNode node)
        {
            this = new CalendarInfo();
            // Missing flags or type attributes default to 0, and missing text attributes default
            // to an empty string. The algorithm is the element's inner text.
            Flags = node.GetAttributeValueAsInteger("flags", 0);
            BaseType = (CalendarBaseType)node.GetAttributeValueAsInteger("type", 0);
            Code = node.GetAttributeValue("code", string.Empty);
            Name = node.GetAttributeValue("name", string.Empty);
            Description = node.GetAttributeValue("description", String.Empty);
            Algorithm = node.InnerText;
        }

        #endregion


    }
}
