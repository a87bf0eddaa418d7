using ObteTo.Gdm.Core;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml;

namespace ObteTo.Gdm.Base
{
    /// <summary>
    /// Holds one mapping row from the TIMEZONES resource; missing attributes become empty strings
    /// rather than null.
    /// </summary>
    [ComVisible(false)]
    public struct TimeZoneMap
    {
        public string WindowsId;
        public string JavaId;
        public string Territory;

        internal TimeZoneMap(XmlNode node)
        {
            WindowsId = node.GetAttributeValue("wId", string.Empty);
            JavaId = node.GetAttributeValue("jId", string.Empty);
            Territory = node.GetAttributeValue("territory", string.Empty);
        }
    }

    /// <summary>
    /// The struct is its own comparer so lists can be sorted by name with default(TimeZone) and no
    /// separate comparer type.
    /// </summary>
    [ComVisible(false)]
    public struct TimeZone : IComparer<TimeZone>
    {
        private static ReadOnlyCollection<TimeZone> _TimeZones;
        private string _Id;
        private string _Code;
        private string _Name;
        private string _Dst;
        private int _Flags;
        private static string _ServerTimeZone = "GMT";
        private const int IS_STOCK = 1;
        private const int IS_DEFINED = 2;

        /// <summary>
        /// Compares the specified x.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <returns>System.Int32.</returns>
        int IComparer<TimeZone>.Compare(TimeZone x, TimeZone y)
        {
            // Names are trimmed and compared ordinally, so sort order is case-sensitive and
            // ignores surrounding blanks.
            return string.Compare(Strings.Trim(x.Name), Strings.Trim(y.Name), StringComparison.Ordinal);
        }

        /// <summary>
        /// Gets the Time Zone Information.
        /// </summary>
        /// <returns></returns>
        public TimeZoneInfo GetTimeZoneInfo()
        {
            return GetTimeZoneInfo(Id);
        }

        /// <summary>
        /// Gets the Time Zone Information.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns></returns>
        public static TimeZoneInfo GetTimeZoneInfo(string id)
        {
            // Local is the fallback when the lookup throws, for example when the resolved id is
            // not a system zone.
            var info = TimeZoneInfo.Local;
            try
            {
                // A blank id resolves to the local zone; otherwise codes, DST codes and names are
                // first turned into a system id by GetId.
                info = TimeZoneInfo.FindSystemTimeZoneById(!string.IsNullOrEmpty(Strings.Trim(id))
                    ? GetId(id)
                    : TimeZoneInfo.Local.Id) ?? TimeZoneInfo.Local;
            }
            catch
            {
            }
            return info;
        }

        /// <summary>
        /// Gets the id.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>System.String.</returns>
        public static string GetId(int id)
        {
            // FirstOrDefault on a struct yields a default TimeZone when nothing matches, so an
            // unknown hash returns a null id instead of throwing.
            return TimeZones.FirstOrDefault(tz => tz.HashId == id).Id;
        }

        /// <summary>
        /// Gets the id.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns>System.String.</returns>
        public static string GetId(string id)
        {
            // See if the timezone belongs to internal recognized Ids
            if (CoreGlobals.IsTimeZoneDefined(id)) return id;

            // See if the timezone belongs to our standard codes
            foreach (var tz in TimeZones)
            {
                // Both the standard code and the DST code of a table entry map to the same system
                // id.
                if (string.Compare(tz.Code, id, StringComparison.OrdinalIgnoreCase) == 0
                    || string.Compare(tz.Dst, id, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return tz.Id;
                }
            }

            // See if the timezone matches with any in the system.
            var zoneList = TimeZoneInfo.GetSystemTimeZones();
            foreach (var zone in zoneList)
            {
                // System zones are matched by their standard or daylight names as a last resort
                // before falling back to local.
                if (string.Compare(zone.StandardName, id, StringComparison.OrdinalIgnoreCase) == 0 ||
                    string.Compare(zone.DaylightName, id, StringComparison.OrdinalIgnoreCase) == 0)
                    return zone.Id;
            }
            // Unrecognised input never yields null; it resolves to the local zone id.
            return TimeZoneInfo.Local.Id; // The default time zone
        }

        /// <summary>
        /// Gets the hash identifier.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>System.Int32.</returns>
        public static int GetHashId(string id)
        {
            // An unmatched id gives the default struct, whose HashId is computed from a null code.
            return TimeZones.FirstOrDefault(tz => string.Compare(tz.Id, id, StringComparison.OrdinalIgnoreCase) == 0
                                               || string.Compare(tz.Code, id, StringComparison.OrdinalIgnoreCase) == 0
                                               || string.Compare(tz.Name, id, StringComparison.OrdinalIgnoreCase) == 0
                                               || string.Compare(tz.DisplayName, id, StringComparison.OrdinalIgnoreCase) == 0
                                               || string.Compare(tz.Dst, id, StringComparison.OrdinalIgnoreCase) == 0).HashId;
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>System.String.</returns>
        public static string GetName(int id)
        {
            return TimeZones.FirstOrDefault(tz => tz.HashId == id).Name;
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns>System.String.</returns>
        public static string GetName(string id)
        {
            // The null-coalescing fallback returns the input itself when no entry matches, since
            // the default struct has a null name.
            return (TimeZones.FirstOrDefault(tz => string.Compare(tz.Id, id, StringComparison.OrdinalIgnoreCase) == 0
                                                || string.Compare(tz.Code, id, StringComparison.OrdinalIgnoreCase) == 0
                                                || string.Compare(tz.Name, id, StringComparison.OrdinalIgnoreCase) == 0
                                                || string.Compare(tz.DisplayName, id, StringComparison.OrdinalIgnoreCase) == 0
                                                || string.Compare(tz.Dst, id, StringComparison.OrdinalIgnoreCase) == 0).Name ?? id);
        }

        /// <summary>
        /// Gets the code.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>System.String.</returns>
        public static string GetCode(int id)
        {
            return TimeZones.FirstOrDefault(tz => tz.HashId == id).Code;
        }

        /// <summary>
        /// Gets the code.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns>System.String.</returns>
        public static string GetCode(string id)
        {
            return (TimeZones.FirstOrDefault(tz => string.Compare(tz.Id, id, StringComparison.OrdinalIgnoreCase) == 0
                                                || string.Compare(tz.Code, id, StringComparison.OrdinalIgnoreCase) == 0
                                                || string.Compare(tz.Name, id, StringComparison.OrdinalIgnoreCase) == 0
                                                || string.Compare(tz.DisplayName, id, StringComparison.OrdinalIgnoreCase) == 0
                                                || string.Compare(tz.Dst, id, StringComparison.OrdinalIgnoreCase) == 0).Code ?? id);
        }

        /// <summary>
        /// Gets the time zone.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns>ObteTo.Gdm.Base.TimeZone.</returns>
        public static TimeZone GetTimeZone(string id)
        {
            // Returns a default TimeZone, with all fields null and flags zero, when nothing
            // matches; check IsValid before use.
            return TimeZones.FirstOrDefault(tz => string.Compare(tz.Id, id, StringComparison.OrdinalIgnoreCase) == 0
                                               || string.Compare(tz.Code, id, StringComparison.OrdinalIgnoreCase) == 0
                                               || string.Compare(tz.Name, id, StringComparison.OrdinalIgnoreCase) == 0
                                               || string.Compare(tz.DisplayName, id, StringComparison.OrdinalIgnoreCase) == 0
                                               || string.Compare(tz.Dst, id, StringComparison.OrdinalIgnoreCase) == 0);
        }

        /// <summary>
        /// Gets the name of the display.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>System.String.</returns>
        public static string GetDisplayName(int id)
        {
            return TimeZones.FirstOrDefault(tz => tz.HashId == id).DisplayName;
        }

        /// <summary>
        /// Gets the name of the display.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>System.String.</returns>
        public static string GetDisplayName(string id)
        {
            // DisplayName is not compared here, unlike the other string lookups, and a miss
            // returns the input unchanged.
            return (TimeZones.FirstOrDefault(tz => string.Compare(tz.Id, id, StringComparison.OrdinalIgnoreCase) == 0
                                                || string.Compare(tz.Code, id, StringComparison.OrdinalIgnoreCase) == 0
                                                || string.Compare(tz.Name, id, StringComparison.OrdinalIgnoreCase) == 0
                                                || string.Compare(tz.Dst, id, StringComparison.OrdinalIgnoreCase) == 0).DisplayName
                    ?? id);
        }

        /// <summary>
        /// Gets the java ids.
        /// </summary>
        /// <returns>ReadOnlyCollection&lt;System.String&gt;.</returns>
        public static ReadOnlyCollection<string> GetJavaIds()
        {
            var ids = new List<string>(100);
            try
            {
                var xdoc = new XmlDocument();
                // The resource is parsed on every call; any load or parse failure leaves an empty
                // list.
                xdoc.LoadXml(ResModule.LoadResData("TIMEZONES"));
                ids.AddRange(xdoc.SelectNodes("//javaid").Cast<XmlNode>().Select(xn => xn.InnerText));
            }
            catch
            {
            }
            // Results are sorted with the default string comparer, so order depends on the current
            // culture.
            ids.Sort();
            return ids.AsReadOnly();
        }

        /// <summary>
        /// Gets the windows ids.
        /// </summary>
        /// <returns>ReadOnlyCollection&lt;System.String&gt;.</returns>
        public static ReadOnlyCollection<string> GetWindowsIds()
        {
            var ids = new List<string>(100);
            try
            {
                ids.AddRange(TimeZoneInfo.GetSystemTimeZones().Select(tz => tz.Id));
            }
            catch
            {
            }
            ids.Sort();
            return ids.AsReadOnly();
        }

        /// <summary>
        /// Gets the time zone mapping.
        /// </summary>
        /// <returns>ObteTo.Gdm.Base.TimeZoneMap[].</returns>
        public static TimeZoneMap[] GetTimeZoneMapping()
        {
            try
            {
                var xdoc = new XmlDocument();
                xdoc.LoadXml(ResModule.LoadResData("TIMEZONES"));
                // Any failure returns an empty array rather than null.
                return xdoc.SelectNodes("//timezonemap").Cast<XmlNode>().Select(xn => new TimeZoneMap(xn)).ToArray();
            }
            catch
            {
            }
            return new TimeZoneMap[] { };
        }

        /// <summary>
        /// Gets the codes.
        /// </summary>
        /// <returns>ReadOnlyCollection&lt;System.String&gt;.</returns>
        public static ReadOnlyCollection<string> GetCodes()
        {
            var ids = new List<string>(100);
            try
            {
                ids.AddRange(TimeZones.Select(tz => tz.Code));
            }
            catch
            {
            }
            ids.Sort();
            return ids.AsReadOnly();
        }

        /// <summary>
        /// Gets the time zones.
        /// </summary>
        /// <value>The time zones.</value>
        public static ReadOnlyCollection<TimeZone> TimeZones
        {
            get
            {
                // Lazy load without locking; concurrent first calls may each build the table, and
                // the last assignment wins.
                if (_TimeZones == null)
                {
                    InitializeTimeZones();
                }
                return _TimeZones;
            }
        }

        /// <summary>
        /// Initializes the time zones.
        /// </summary>
        internal static void InitializeTimeZones()
        {
            var list = new List<TimeZone>(30);
            try
            {
                var xdoc = new XmlDocument();
                xdoc.LoadXml(ResModule.LoadResData("TIMEZONES"));
                // A missing or malformed resource leaves the table empty rather than failing the
                // caller.
                list.AddRange(xdoc.SelectNodes("//timezone").Cast<XmlNode>().Select(xn => new TimeZone(xn)));
            }
            catch
            {
            }
            // The table is kept sorted by trimmed name, and every rebuild sorts again.
            list.Sort(default(TimeZone));
            _TimeZones = list.AsReadOnly();
        }

        /// <summary>
        /// This method is not meant to be useful for end users. 
        /// </summary>
        /// <param name="syncList">The synchronize list.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void SyncTimeZones(IEnumerable<TimeZone> syncList)
        {
            // A null list resets the table to the built-in resource contents, dropping earlier
            // synced entries.
            if (syncList != null)
            {
                var list = new List<TimeZone>(30);
                list.AddRange(TimeZones);
                foreach (var tz2 in syncList)
                {
                    var i = 0;
                    var isExists = false;
                    for (; i < list.Count; i++)
                    {
                        var tzN = list[i];
                        // A matching code keeps the table id, code and DST and takes only the
                        // incoming name; entries with blank id, code or name are skipped.
                        if (string.Compare(tzN.Code, tz2.Code, StringComparison.OrdinalIgnoreCase) == 0
                            && tz2.IsValid && !string.IsNullOrEmpty(Strings.Trim(tz2.Name)))
                        {
                            // Matched or added entries are marked defined so callers can tell
                            // synced zones from built-in ones.
                            list[i] = new TimeZone(tzN.Id, tzN.Code, tz2.Name, tzN.Dst, tzN.Flags | IS_DEFINED);
                            isExists = true;
                            break;
                        }
                    }
                    if (!isExists && tz2.IsValid && !string.IsNullOrEmpty(Strings.Trim(tz2.Name)))
                    {
                        // Incoming entries whose code is not in the table are appended as new
                        // defined zones.
                        list.Add(new TimeZone(tz2.Id, tz2.Code, tz2.Name, tz2.Dst, tz2.Flags | IS_DEFINED));
                    }
                }

                list.Sort(default(TimeZone));
                _TimeZones = list.AsReadOnly();
            }
            else
            {
                InitializeTimeZones();
            }
        }

        /// <summary>
        /// Sets the server time zone.
        /// </summary>
        /// <param name="timeZone">The time zone.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void SetServerTimeZone(string timeZone)
        {
            // Blank or whitespace input restores the GMT default, so ServerTimeZone is never null.
            _ServerTimeZone = string.IsNullOrWhiteSpace(timeZone) ? "GMT" : timeZone;
        }

        /// <summary>
        /// Gets the server time zone.
        /// </summary>
        /// <value>The server time zone.</value>
        public static string ServerTimeZone => _ServerTimeZone;

        /// <summary>
        /// Gets the local time zone.
        /// </summary>
        /// <value>The local time zone.</value>
        public static string LocalTimeZone => GetCode(TimeZoneInfo.Local.Id);

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>The id.</value>
        public string Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        /// <summary>
        /// Gets or sets the code.
        /// </summary>
        /// <value>The code.</value>
        public string Code
        {
            get { return _Code; }
            set { _Code = value; }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// Gets or sets the dst.
        /// </summary>
        /// <value>The dst.</value>
        public string Dst
        {
            get { return _Dst; }
            set { _Dst = value; }
        }

        /// <summary>
        /// Gets or sets the flags.
        /// </summary>
        /// <value>The flags.</value>
        public int Flags
        {
            get { return _Flags; }
            set { _Flags = value; }
        }

        /// <summary>
        /// Gets the hash identifier.
        /// </summary>
        /// <value>The hash identifier.</value>
        public int HashId
        {
            // HashId is derived from the code on every read, so changing Code changes the hash
            // lookups use.
            get { return CoreGlobals.ComputeId(_Code, true); }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is stock.
        /// </summary>
        /// <value><c>true</c> if this instance is stock; otherwise, <c>false</c>.</value>
        public bool IsStock
        {
            // Flag bits: 1 marks a stock zone and 2 a defined one; both may be set.
            get { return Flags.HasFlag(IS_STOCK); }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is defined.
        /// </summary>
        /// <value><c>true</c> if this instance is defined; otherwise, <c>false</c>.</value>
        public bool IsDefined
        {
            get { return Flags.HasFlag(IS_DEFINED); }
        }

        /// <summary>
        /// Gets the name of the display.
        /// </summary>
        /// <value>The name of the display.</value>
        public string DisplayName
        {
            get { return BaseGlobals.GetDisplayName(_Name, _Code); }
        }

        /// <summary>
        /// Gets the name of the system.
        /// </summary>
        /// <value>The name of the system.</value>
        public string SystemName
        {
            get
            {
                if (string.IsNullOrEmpty(_Id)) return DisplayName;
                try
                {
                    // Uses the system display name when the id is known on this machine, otherwise
                    // the table display name.
                    return TimeZoneInfo.FindSystemTimeZoneById(_Id).DisplayName;
                }
                catch
                {
                }
                return DisplayName;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is valid.
        /// </summary>
        /// <value><c>true</c> if this instance is valid; otherwise, <c>false</c>.</value>
        public bool IsValid
        {
            // Name is not required for validity; only trimmed id and code must be non-empty.
            get { return !string.IsNullOrEmpty(Strings.Trim(Id)) && !string.IsNullOrEmpty(Strings.Trim(Code)); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeZone" /> struct.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="code">The code.</param>
        /// <param name="name">The name.</param>
        /// <param name="dst">The DST.</param>
        public TimeZone(string id, string code, string name, string dst) : this(id, code, name, dst, 0)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeZone" /> struct.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="code">The code.</param>
        /// <param name="name">The name.</param>
        /// <param name="dst">The DST.</param>
        /// <param name="flags">The flags.</param>
        internal TimeZone(string id, string code, string name, string dst, int flags)
        {
            // Assigning default first is needed because a struct constructor must set all fields
            // before calling property setters.
            this = default(TimeZone);
            Id = id;
            Code = code;
            Name = name;
            Dst = dst;
            Flags = flags;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeZone"/> struct.
        /// </summary>
        /// <param name="node">The node.</param>
        internal TimeZone(XmlNode node)
        {
            this = default(TimeZone);
            Id = node.GetAttributeValue("id", string.Empty);
            Code = node.GetAttributeValue("code", string.Empty);
            Name = node.GetAttributeValue("name", string.Empty);
            Dst = node.GetAttributeValue("dst", string.Empty);
            Flags = node.GetAttributeValueAsInteger("flags", 0);
        }
    }
}
