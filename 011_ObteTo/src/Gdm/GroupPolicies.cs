using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Imaging;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm
{
	/// <summary>
	/// Holds every policy flag as a static field. The static constructor loads them from the
	/// registry before first use, and RefreshPolicies reloads them. Each public property reads its
	/// "_"-prefixed field, which InitializePolicies finds by name.
	/// </summary>
	public abstract class GroupPolicies
	{
		private static bool _DisableNotificationsService;

		private static bool _DisableNotificationsManager;

		private static bool _DisableServerRegistrations;

		private static bool _HideServerUrls;

		private static bool _DisableEditingVersionSource;

		private static bool _DisableServerAdministration;

		private static bool _DisableAuditManager;

		private static bool _DisableTemplatesManager;

		private static bool _DisableTypesManager;

		private static bool _DisableResourceManager;

		private static bool _DisableHistoryReport;

		private static bool _DisableFormulaViewer;

		private static bool _DisableFileManagement;

		private static bool _DisableBatchUpdates;

		private static bool _DisableExportWizard;

		private static bool _DisableImportWizard;

		private static bool _DisableScheduledTasks;

		private static bool _DisableDataContentManager;

		private static bool _DisableDataQualityManager;

		private static bool _DisableDeploymentsManager;

		private static bool _DisableWorkflowPlugin;

		private static bool _DisableRiskSimulatorPlugin;

		private static bool _DisableMatrixBuilderPlugin;

		private static bool _DisableIntelligencePlugin;

		private static bool _DisableDataContentPlugin;

		private static bool _DisableQualityManagerPlugin;

		private static bool _DisableCurveBuilderPlugin;

		private static bool _DisableGcbRTPlugin;

		private static bool _DisablePluginManager;

		private static bool _DisableDayViewMonitor;

		private static bool _DisableHistoryMonitor;

		private static bool _DisableDataMonitor;

		private static bool _DisableCurveMonitor;

		private static bool _DisableMatrixMonitor;

		private static bool _DisableProcessMonitor;

		private static bool _DisableCpuMonitor;

		private static bool _DisableHddMonitor;

		private static bool _DisableRamMonitor;

		private static bool _DisableDashboard;

		private static bool _DisableActionScripts;

		private static bool _DisableVeldeliaScripts;

		private static bool _DisableSaveWorksheetData;

		/// <summary>
		/// Gets a value indicating whether Notifications Service is disabled or not.
		/// </summary>
		[GroupPolicy("ObteTo\\DataManager")]
		public static bool DisableNotificationsService => _DisableNotificationsService;

		/// <summary>
		/// Gets a value indicating whether Notifications Manager is disabled or not.
		/// </summary>
		[GroupPolicy("ObteTo\\DataManager")]
		public static bool DisableNotificationsManager => _DisableNotificationsManager;

		/// <summary>
		/// Gets a value indicating whether Server Registrations is disabled or not.
		/// </summary>
		[GroupPolicy("ObteTo\\DataManager")]
		public static bool DisableServerRegistrations => _DisableServerRegistrations;

		/// <summary>
		/// Gets a value indicating whether Server URLs are hidden or not.
		/// </summary>
		[GroupPolicy("ObteTo\\DataManager")]
		public static bool HideServerUrls => _HideServerUrls;

		/// <summary>
		/// Gets a value indicating whether Editing Version Source is disabled or not.
		/// </summary>
		[GroupPolicy("ObteTo\\DataManager")]
		public static bool DisableEditingVersionSource => _DisableEditingVersionSource;

		/// <summary>
		/// Gets a value indicating whether Server Administration is disabled or not.
		/// </summary>
		[GroupPolicy("ObteTo\\DataManager")]
		public static bool DisableServerAdministration => _DisableServerAdministration;

		/// <summary>
		/// Gets a value indicating whether Audit Manager is disabled or not.
		/// </summary>
		[GroupPolicy("ObteTo\\DataManager")]
		public static bool DisableAuditManager => _DisableAuditManager;

		/// <summary>
		/// Gets a value indicating whether Templates Manager is disabled or not.
		/// </summary>
		[GroupPolicy("ObteTo\\DataManager")]
		public static bool DisableTemplatesManager => _DisableTemplatesManager;

		/// <summary>
		/// Gets a value indicating whether Types Manager is disabled or not.
		/// </summary>
		[GroupPolicy("ObteTo\\DataManager")]
		public static bool DisableTypesManager => _DisableTypesManager;

		/// <summary>
		/// Gets a value indicating whether Resource Manager is disabled or not.
		/// </summary>
		[GroupPolicy("ObteTo\\DataManager")]
		public static bool DisableResourceManager => _DisableResourceManager;

		/// <summary>
		/// Gets a value indicating whether History Report is disabled or not.
		/// </summary>
		[GroupPolicy("ObteTo\\DataManager")]
		public static bool DisableHistoryReport => _DisableHistoryReport;

		/// <summary>
		/// Gets a value indicating whether Formula Viewer is disabled or not.
		/// </summary>
		[GroupPolicy("ObteTo\\DataManager")]
		public static bool DisableFormulaViewer => _DisableFormulaViewer;

		/// <summary>
		/// Gets a value indicating whether File Management is disabled or not.
		/// </summary>
		[GroupPolicy("ObteTo\\DataManager")]
		public static bool DisableFileManagement => _DisableFileManagement;

		/// <summary>
		/// Gets a value indicating whether Batch Updates are disabled or not.
		/// </summary>
		[GroupPolicy("ObteTo\\DataManager")]
		public static bool DisableBatchUpdates => _DisableBatchUpdates;

		/// <summary>
		/// Gets a value indicating whether Export Wizard is disabled or not.
		/// </summary>
		[GroupPolicy("ObteTo\\DataManager")]
		public static bool DisableExportWizard => _DisableExportWizard;

		/// <summary>
		/// Gets a value indicating whether Import Wizard is disabled or not.
		/// </summary>
		[GroupPolicy("ObteTo\\DataManager")]
		public static bool DisableImportWizard => _DisableImportWizard;

		/// <summary>
		/// Gets a value indicating whether Scheduled Tasks is disabled or not.
		/// </summary>
		[GroupPolicy("ObteTo\\DataManager")]
		public static bool DisableScheduledTasks => _DisableScheduledTasks;

		/// <summary>
		/// Gets a value indicating whether Data Content Manager is disabled or not.
		/// </summary>
		[GroupPolicy("ObteTo\\Plugins")]
		public static bool DisableDataContentManager => _DisableDataContentManager;

		/// <summary>
		/// Gets a value indicating whether Data Quality Manager is disabled or not.
		/// </summary>
		[GroupPolicy("ObteTo\\Plugins")]
		public static bool DisableDataQualityManager => _DisableDataQualityManager;

		/// <summary>
		/// Gets a value indicating whether Deployments Manager is disabled or not.
		/// </summary>
		[GroupPolicy("ObteTo\\Plugins")]
		public static bool DisableDeploymentsManager => _DisableDeploymentsManager;

		/// <summary>
		/// Gets a value indicating whether Workflow Plugin is disabled or not.
		/// </summary>
		[GroupPolicy("ObteTo\\Plugins")]
		public static bool DisableWorkflowPlugin => _DisableWorkflowPlugin;

		/// <summary>
		/// Gets a value indicating whether Risk Simulator Plugin is disabled or not.
		/// </summary>
		[GroupPolicy("ObteTo\\Plugins")]
		public static bool DisableRiskSimulatorPlugin => _DisableRiskSimulatorPlugin;

		/// <summary>
		/// Gets a value indicating whether Matrix Builder Plugin is disabled or not.
		/// </summary>
		[GroupPolicy("ObteTo\\Plugins")]
		public static bool DisableMatrixBuilderPlugin => _DisableMatrixBuilderPlugin;

		/// <summary>
		/// Gets a value indicating whether Intelligence Plugin is disabled or not.
		/// </summary>
		[GroupPolicy("ObteTo\\Plugins")]
		public static bool DisableIntelligencePlugin => _DisableIntelligencePlugin;

		/// <summary>
		/// Gets a value indicating whether Data Content Plugin is disabled or not.
		/// </summary>
		[GroupPolicy("ObteTo\\Plugins")]
		public static bool DisableDataContentPlugin => _DisableDataContentPlugin;

		/// <summary>
		/// Gets a value indicating whether Quality Manager Plugin is disabled or not.
		/// </summary>
		[GroupPolicy("ObteTo\\Plugins")]
		public static bool DisableQualityManagerPlugin => _DisableQualityManagerPlugin;

		/// <summary>
		/// Gets a value indicating whether Curve Builder Plugin is disabled or not.
		/// </summary>
		[GroupPolicy("ObteTo\\Plugins")]
		public static bool DisableCurveBuilderPlugin => _DisableCurveBuilderPlugin;

		/// <summary>
		/// Gets a value indicating whether GCB Real-Time Plugin is disabled or not.
		/// </summary>
		[GroupPolicy("ObteTo\\Plugins")]
		public static bool DisableGcbRTPlugin => _DisableGcbRTPlugin;

		/// <summary>
		/// Gets a value indicating whether Plugin Manager is disabled or not.
		/// </summary>
		[GroupPolicy("ObteTo\\Plugins")]
		public static bool DisablePluginManager => _DisablePluginManager;

		/// <summary>
		/// Gets a value indicating whether Day View Monitor is disabled or not.
		/// </summary>
		[GroupPolicy("ObteTo\\\\DashBoard")]
		public static bool DisableDayViewMonitor => _DisableDayViewMonitor;

		/// <summary>
		/// Gets a value indicating whether History Monitor is disabled or not.
		/// </summary>
		[GroupPolicy("ObteTo\\DashBoard")]
		public static bool DisableHistoryMonitor => _DisableHistoryMonitor;

		/// <summary>
		/// Gets a value indicating whether Data Monitor is disabled or not.
		/// </summary>
		[GroupPolicy("ObteTo\\DashBoard")]
		public static bool DisableDataMonitor => _DisableDataMonitor;

		/// <summary>
		/// Gets a value indicating whether Curve Monitor is disabled or not.
		/// </summary>
		[GroupPolicy("ObteTo\\DashBoard")]
		public static bool DisableCurveMonitor => _DisableCurveMonitor;

		/// <summary>
		/// Gets a value indicating whether Matrix Monitor is disabled or not.
		/// </summary>
		[GroupPolicy("ObteTo\\DashBoard")]
		public static bool DisableMatrixMonitor => _DisableMatrixMonitor;

		/// <summary>
		/// Gets a value indicating whether Process Monitor is disabled or not.
		/// </summary>
		[GroupPolicy("ObteTo\\DashBoard")]
		public static bool DisableProcessMonitor => _DisableProcessMonitor;

		/// <summary>
		/// Gets a value indicating whether CPU Monitor is disabled or not.
		/// </summary>
		[GroupPolicy("ObteTo\\DashBoard")]
		public static bool DisableCpuMonitor => _DisableCpuMonitor;

		/// <summary>
		/// Gets a value indicating whether HDD Monitor is disabled or not.
		/// </summary>
		[GroupPolicy("ObteTo\\DashBoard")]
		public static bool DisableHddMonitor => _DisableHddMonitor;

		/// <summary>
		/// Gets a value indicating whether RAM Monitor is disabled or not.
		/// </summary>
		[GroupPolicy("ObteTo\\DashBoard")]
		public static bool DisableRamMonitor => _DisableRamMonitor;

		/// <summary>
		/// Gets a value indicating whether DashBoard is disabled or not.
		/// </summary>
		[GroupPolicy("ObteTo\\DashBoard")]
		public static bool DisableDashboard => _DisableDashboard;

		/// <summary>
		/// Gets a value indicating whether Action Scripts is disabled or not.
		/// </summary>
		[GroupPolicy("ObteTo\\Scripting")]
		public static bool DisableActionScripts => _DisableActionScripts;

		/// <summary>
		/// Gets a value indicating whether Normeza in scripts are disabled or not.
		/// </summary>
		[GroupPolicy("ObteTo\\Scripting")]
		public static bool DisableVeldeliaScripts => _DisableVeldeliaScripts;

		/// <summary>
		/// Gets a value indicating whether Save Worksheet Data is disabled or not.
		/// </summary>
		[GroupPolicy("ObteTo\\ExcelAddIn")]
		public static bool DisableSaveWorksheetData => _DisableSaveWorksheetData;

		/// <summary>
		/// Returns the cached value of a property on this class. It does not read the registry
		/// again, so a change appears only after RefreshPolicies.
		/// </summary>
		public static T GetPolicyValue<T>(string name, T @default = default(T))
		{
			return GetPolicyValue(typeof(GroupPolicies), name, @default);
		}

		/// <summary>
		/// Looks up a static property by name on the given type and returns its backing field's
		/// current value. It returns the default when the name is empty, the property lacks
		/// GroupPolicyAttribute, no field is found, or the field type is not exactly T.
		/// </summary>
		public static T GetPolicyValue<T>(Type type, string name, T @default = default(T))
		{
			if (string.IsNullOrEmpty(name))
			{
				return @default;
			}
			PropertyInfo property = type.GetProperty(name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
			GroupPolicyAttribute groupPolicyAttribute = property?.GetCustomAttribute<GroupPolicyAttribute>();
			if (groupPolicyAttribute == null)
			{
				return @default;
			}
			FieldInfo fieldInfo;
			// Without an explicit backing field, this uses the same naming rule as
			// InitializePolicies: first a field with the property's own name, then "_" plus that
			// name.
			if (string.IsNullOrEmpty(groupPolicyAttribute.BackingField))
			{
				fieldInfo = type.GetField(property.Name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic) ?? type.GetField("_" + property.Name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
			}
			else
			{
				fieldInfo = type.GetField(groupPolicyAttribute.BackingField, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
			}
			// The type must match exactly, with no conversion: asking for an int from a bool field
			// gives the default.
			if (fieldInfo != null && fieldInfo.FieldType == typeof(T))
			{
				return (T)fieldInfo.GetValue(null);
			}
			return @default;
		}

		/// <summary>
		/// Reads the policy described by a GroupPolicyAttribute placed on the type itself. The
		/// registry is read directly, not any cached field.
		/// </summary>
		public static T GetPolicyValue<T>(Type type, T @default = default(T))
		{
			GroupPolicyAttribute groupPolicyAttribute = type?.GetCustomAttribute<GroupPolicyAttribute>();
			if (groupPolicyAttribute == null)
			{
				return @default;
			}
			return GetPolicyValue<T>(groupPolicyAttribute, @default);
		}

		/// <summary>
		/// Builds a one-off policy and reads it from the registry on every call, so the result is
		/// never cached.
		/// </summary>
		public static T GetPolicyValue<T>(string section, string key, T @default = default(T))
		{
			return GetPolicyValue<T>(new GroupPolicyAttribute(section, key, @default));
		}

		/// <summary>
		/// Reads one policy straight from the registry. It mutates the attribute passed in: Reset
		/// clears it first, then the hive lookup fills Value and Kind.
		/// </summary>
		public static T GetPolicyValue<T>(GroupPolicyAttribute policy, T @default = default(T))
		{
			if (policy == null)
			{
				return @default;
			}
			// False means no hive held the value, so the caller's default is returned even when
			// the attribute has its own DefaultValue.
			if (!InitializePolicies(new GroupPolicyAttribute[1] { policy }))
			{
				return @default;
			}
			if (policy.Value == null)
			{
				return @default;
			}
			object value = null;
			// Only these five types are converted through CoreGlobals. Any other T gets the raw
			// registry object only if it is already a T, or if T is object.
			if (typeof(T) == typeof(string))
			{
				value = CoreGlobals.GetRegValueAsString(policy.Value);
			}
			else if (typeof(T) == typeof(bool))
			{
				value = CoreGlobals.GetRegValueAsBoolean(policy.Value);
			}
			else if (typeof(T) == typeof(int))
			{
				value = CoreGlobals.GetRegValueAsInteger(policy.Value);
			}
			else if (typeof(T) == typeof(double))
			{
				value = CoreGlobals.GetRegValueAsDouble(policy.Value);
			}
			else if (typeof(T) == typeof(DateTime))
			{
				value = CoreGlobals.GetRegValueAsDateTime(policy.Value);
			}
			else if (policy.Value is T || typeof(T) == typeof(object))
			{
				value = policy.Value;
			}
			// A null result means no branch matched T, so the default is returned instead of
			// casting null.
			if (value != null)
			{
				return (T)value;
			}
			return @default;
		}

		/// <summary>
		/// Initializes all the group policies defined by the member field.
		/// </summary>
		public static bool InitializePolicies(Type type)
		{
			// Reflects over the type's static fields and its [GroupPolicy] properties, reads every
			// policy in one pass, and writes each result into the property's backing field. It
			// returns true if at least one field was assigned.
			Logger.Add("Initializing Group Policies...");
			// Field lookup ignores case, so a BackingField name given in different case still
			// resolves.
			Dictionary<string, FieldInfo> fieldsByName = new Dictionary<string, FieldInfo>(StringComparer.OrdinalIgnoreCase);
			List<GroupPolicyAttribute> policies = new List<GroupPolicyAttribute>();
			bool result = false;
			FieldInfo[] fields = type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
			foreach (FieldInfo fieldInfo in fields)
			{
				fieldsByName.Add(fieldInfo.Name, fieldInfo);
			}
			foreach (PropertyInfo property in from info in type.GetProperties(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
				where info.IsDefined(typeof(GroupPolicyAttribute))
				select info)
			{
				GroupPolicyAttribute attribute = property.GetCustomAttribute<GroupPolicyAttribute>();
				// An attribute given only a section takes the property name as its registry value
				// name. For example, DisableDashboard is read from the value "DisableDashboard".
				if (string.IsNullOrEmpty(attribute.Key))
				{
					attribute.SetKey(property.Name);
				}
				// A field named exactly like the property is preferred over the "_"-prefixed one.
				if (string.IsNullOrEmpty(attribute.BackingField))
				{
					if (fieldsByName.ContainsKey(property.Name))
					{
						attribute.SetBackingField(property.Name);
					}
					else if (fieldsByName.ContainsKey("_" + property.Name))
					{
						attribute.SetBackingField("_" + property.Name);
					}
				}
				policies.Add(attribute);
			}
			// The return value is not used. Policies missing from every hive keep the Value set by
			// Reset, which is their DefaultValue, and that value is still written to the field
			// below.
			InitializePolicies(policies);
			// Properties with no matching field are read but never stored.
			foreach (GroupPolicyAttribute policy in policies.Where((GroupPolicyAttribute pl) => !string.IsNullOrEmpty(pl.BackingField) && fieldsByName.ContainsKey(pl.BackingField)))
			{
				FieldInfo backingField = fieldsByName[policy.BackingField];
				try
				{
					// Only string, bool, int, double, DateTime and object fields are filled. A
					// field of any other type keeps its previous value and does not set the
					// result.
					if (backingField.FieldType == typeof(string))
					{
						backingField.SetValue(null, CoreGlobals.GetRegValueAsString(policy.Value));
						result = true;
					}
					else if (backingField.FieldType == typeof(bool))
					{
						backingField.SetValue(null, CoreGlobals.GetRegValueAsBoolean(policy.Value));
						result = true;
					}
					else if (backingField.FieldType == typeof(int))
					{
						backingField.SetValue(null, CoreGlobals.GetRegValueAsInteger(policy.Value));
						result = true;
					}
					else if (backingField.FieldType == typeof(double))
					{
						backingField.SetValue(null, CoreGlobals.GetRegValueAsDouble(policy.Value));
						result = true;
					}
					else if (backingField.FieldType == typeof(DateTime))
					{
						backingField.SetValue(null, CoreGlobals.GetRegValueAsDateTime(policy.Value));
						result = true;
					}
					else if (backingField.FieldType == typeof(object))
					{
						backingField.SetValue(null, policy.Value);
						result = true;
					}
				}
				catch
				{
					// If conversion fails, the field falls back to the attribute's default when
					// that default has the field's exact type.
					if (policy.DefaultValue != null && policy.DefaultValue.GetType() == backingField.FieldType)
					{
						backingField.SetValue(null, policy.DefaultValue);
					}
					else
					{
						backingField.SetValue(null, null);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Initializes specified policies.
		/// </summary>
		/// <param name="policies">An enumeration of group policies.</param>
		public static bool InitializePolicies(IEnumerable<GroupPolicyAttribute> policies)
		{
			// Groups policies by registry section, ignoring case, so each section key is opened
			// once per hive. Invalid policies are skipped entirely and are not reset.
			Dictionary<string, List<GroupPolicyAttribute>> policiesBySection = new Dictionary<string, List<GroupPolicyAttribute>>(StringComparer.OrdinalIgnoreCase);
			int hivesWithValues = 0;
			foreach (GroupPolicyAttribute item in policies.Where((GroupPolicyAttribute pl) => pl.IsValid))
			{
				if (!policiesBySection.ContainsKey(item.Section))
				{
					policiesBySection.Add(item.Section, new List<GroupPolicyAttribute>());
				}
				policiesBySection[item.Section].Add(item);
				// Reset sets Kind to None and Value to DefaultValue. Only policies with Kind None
				// are filled below, so this is what makes a refresh re-read them.
				item.Reset();
			}
			// The order sets precedence. A value found under machine policies marks its policy as
			// Machine, so later hives skip it. Machine policies therefore override user policies,
			// which override user preferences.
			if (InitializePolicies(Registry.LocalMachine, policiesBySection, GroupPolicyKind.Machine))
			{
				hivesWithValues++;
			}
			if (InitializePolicies(Registry.CurrentUser, policiesBySection, GroupPolicyKind.User))
			{
				hivesWithValues++;
			}
			if (InitializePolicies(Registry.CurrentUser, policiesBySection, GroupPolicyKind.Preference))
			{
				hivesWithValues++;
			}
			// True when any hive supplied at least one value.
			return hivesWithValues > 0;
		}

		/// <summary>
		/// Fills still-unresolved policies from one hive. For example, Machine with section
		/// "ObteTo\DataManager" opens HKLM\SOFTWARE\Policies\ObteTo\DataManager.
		/// </summary>
		private static bool InitializePolicies(RegistryKey hive, Dictionary<string, List<GroupPolicyAttribute>> policies, GroupPolicyKind kind)
		{
			if (hive == null || kind == GroupPolicyKind.None)
			{
				return false;
			}
			string rootSection = GetRootSection(kind);
			bool result = false;
			foreach (KeyValuePair<string, List<GroupPolicyAttribute>> policy in policies)
			{
				IEnumerable<GroupPolicyAttribute> enumerable = GetPolicies(policy.Value, GroupPolicyKind.None);
				try
				{
					RegistryKey registryKey = hive.OpenSubKey(rootSection + policy.Key);
					// A missing key or a key with no values is skipped, leaving those policies for
					// the next hive.
					if (registryKey != null && registryKey.ValueCount > 0)
					{
						// Value names are matched ignoring case, as Windows registry names are.
						HashSet<string> keys = new HashSet<string>(registryKey.GetValueNames(), StringComparer.OrdinalIgnoreCase);
						foreach (GroupPolicyAttribute item in enumerable.Where((GroupPolicyAttribute pl) => pl.Kind == GroupPolicyKind.None && keys.Contains(pl.Key)))
						{
							try
							{
								// On failure the policy stays at Kind None, so a later hive can
								// still supply it.
								item.SetValue(registryKey.GetValue(item.Key));
								item.SetKind(kind);
								result = true;
							}
							catch
							{
							}
						}
						registryKey.Close();
					}
				}
				catch
				{
				}
			}
			return result;
		}

		private static IEnumerable<GroupPolicyAttribute> GetPolicies(IEnumerable<GroupPolicyAttribute> policies, GroupPolicyKind kind)
		{
			return policies.Where((GroupPolicyAttribute pl) => pl.Kind == kind);
		}

		/// <summary>
		/// Machine and user policies live under the Policies branch, while preferences sit directly
		/// under Software. None maps to an empty prefix, but the caller already rejects None.
		/// </summary>
		private static string GetRootSection(GroupPolicyKind kind)
		{
			return kind switch
			{
				GroupPolicyKind.Machine => "SOFTWARE\\Policies\\", 
				GroupPolicyKind.User => "Software\\Policies\\", 
				GroupPolicyKind.Preference => "Software\\", 
				_ => string.Empty, 
			};
		}

		public static void RefreshPolicies()
		{
			InitializePolicies(typeof(GroupPolicies));
		}

		/// <summary>
		/// Runs on first access to any member, so the flags are loaded before any property is read.
		/// </summary>
		static GroupPolicies()
		{
			RefreshPolicies();
		}
	}
}
