using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ObteTo.Gdm.Core
{
    /// <summary>
    /// Applied at assembly level and read by AppInfo; when several assemblies carry it, the one
    /// with the highest Priority is consulted first.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public class AppInfoAttribute : Attribute
    {
        string _Title;
        public string Title { get { return _Title; } set { _Title = value; } }

        string _Acronym;
        public string Acronym { get { return _Acronym; } set { _Acronym = value; } }

        string _Culture;
        public string Culture { get { return _Culture; } set { _Culture = value; } }

        string _LogName;
        public string LogName { get { return _LogName; } set { _LogName = value; } }

        string _EventLogSource;
        public string EventLogSource { get { return _EventLogSource; } set { _EventLogSource = value; } }

        string _ServiceContext;
        public string ServiceContext { get { return _ServiceContext; } set { _ServiceContext = value; } }

        /// <summary>
        /// Ordering key used by AppInfo.GetAssemblies. When every value is below 1, assemblies keep
        /// load order.
        /// </summary>
        int _Priority;
        public int Priority { get { return _Priority; } set { _Priority = value; } }
    }

    /// <summary>
    /// Provides information about the app that can be accessed instead of passing a huge number of arguments into own app.
    /// </summary>
    public static class AppInfo
    {
        public const string GDM_APP = "GDM";
        public const string GCBRT_APP = "GCB";
        
        static string _Title;
        static string _Acronym;
        static string _Culture;
        static string _LogName;
        static string _EventLogSource;
        static string _ServiceContext;
        static System.Version _Version;
        
        /// <summary>
        /// Both checks are prefix matches, so an acronym such as "GDMX" also counts as GDM.
        /// </summary>
        public static bool IsGdm => Acronym.StartsWith(GDM_APP, StringComparison.OrdinalIgnoreCase);
        public static bool IsGcbRT => Acronym.StartsWith(GCBRT_APP, StringComparison.OrdinalIgnoreCase);
        
        /// <summary>
        /// Each value is cached on first read. A null result is looked up again on the next read,
        /// but the defaults below are never null, so those look-ups happen once.
        /// </summary>
        public static string Acronym => _Acronym ??= GetPropertyValue<string>(nameof(Acronym), "GAPP");
        public static string Title => _Title ??= GetPropertyValue<string>(nameof(Title), "Default App");
        public static string Culture => _Culture ??= GetPropertyValue<string>(nameof(Culture), "en-GB");
        /// <summary>
        /// Falls back to Acronym, so an app that only sets Acronym gets a log name of that acronym.
        /// </summary>
        public static string LogName => _LogName ??= GetPropertyValue<string>(nameof(LogName), Acronym);
        public static string EventLogSource => _EventLogSource ??= GetPropertyValue<string>(nameof(EventLogSource), Title);
        /// <summary>
        /// No default is given, so this stays null when no attribute sets it.
        /// </summary>
        public static string ServiceContext => _ServiceContext ??= GetPropertyValue<string>(nameof(ServiceContext));

        /// <summary>
        /// The version of this app.
        /// </summary>
        public static System.Version Version => _Version ??= (Assembly.GetEntryAssembly() ?? GetAssemblies()?.FirstOrDefault().Key ?? Assembly.GetExecutingAssembly()).GetName().Version.Clone() as System.Version;
        

        /// <summary>
        /// For this property to work, make sure this library is referenced in the executable project AND at least one Assembly level attribute called 'AppInfoAttribute' has been created.
        /// </summary>
        public static T GetPropertyValue<T>(string name, T defaultValue)
        {
            var value = GetPropertyValue<T>(name);

            // An empty string counts as unset, so Title = "" still yields "Default App".
            return value == null || (value is string && String.IsNullOrEmpty((string)(object)value)) ? defaultValue : value;
        }

        /// <summary>
        /// For this property to work, make sure this library is referenced in the executable project AND at least one Assembly level attribute called 'AppInfoAttribute' has been created.
        /// </summary>
        public static T GetPropertyValue<T>(string name) => GetPropertyValue<T>(name, out _);

        /// <summary>
        /// For this property to work, make sure this library is referenced in the executable project AND at least one Assembly level attribute called 'AppInfoAttribute' has been created.
        /// </summary>
        public static T GetPropertyValue<T>(string name, out Assembly assembly)
        {
            assembly = null;
            // In the development environment no attribute is read, so every property returns its
            // default.
            if (CoreGlobals.IsDevEnv()) { return default(T); }
            var type = typeof(AppInfoAttribute);
            // Returns the first assembly, in priority order, whose attribute holds a non-null
            // value of type T. A null property fails the "is T" test, so lower-priority assemblies
            // can fill it in.
            foreach (KeyValuePair<Assembly, AppInfoAttribute> kv in GetAssemblies())
            {
                try
                {
                    object value = type.InvokeMember(name, BindingFlags.GetProperty | BindingFlags.Instance | BindingFlags.Public | BindingFlags.Static, null, kv.Value, Array.Empty<object>());
                    if (value is T) {
                        assembly = kv.Key;
                        return (T)value;
                    }
                }
                catch { }
            }
            return default(T);
        }

        static IEnumerable<KeyValuePair<Assembly, AppInfoAttribute>> GetAssemblies()
        {
            List<int> priorities = new List<int>();
            var result = new List<KeyValuePair<Assembly, AppInfoAttribute>>();

            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies().Where(p => !p.IsDynamic && p.IsDefined(typeof(AppInfoAttribute))))
            {
                var att = asm.GetCustomAttribute<AppInfoAttribute>();
                priorities.Add(att.Priority);
                result.Add(new KeyValuePair<Assembly, AppInfoAttribute>(asm, att));
            }

            if (result.Count == 0) { return result; }

            int[] priorityArray = priorities.ToArray();
            KeyValuePair<Assembly, AppInfoAttribute>[] resultArray = result.ToArray();

            // With no priority of 1 or more, the list is left in AppDomain load order.
            if (priorityArray.Max() < 1) { return resultArray; }
            if (priorityArray.Length < 2) { return resultArray; }

            // Sorts the pairs by priority ascending, with the priorities as keys, then reverses
            // them so the highest comes first. For priorities 0, 5, 2 the order becomes 5, 2, 0.
            Array.Sort(priorityArray, resultArray);
            Array.Reverse(resultArray);

            return resultArray;
        }
    }
}
