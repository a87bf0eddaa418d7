/*
 * Builds a read-only view of which features and products the current user may use, together with
 * the server version. The constructor first calls Initialize, which clears the private Features
 * struct and then fills each flag from the PolicyControl, and then calls ParseVersion, which sets
 * _Version. The public properties and HasPermission read those flags, and IsSupported compares
 * _Version with a version attribute on a FeatureKind member. ToDataTable lists every product
 * status and every raw flag as text rows.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Reflection;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
	[global::System.Runtime.InteropServices.ComVisible(false)]
	public class FeatureControl
	{
		private Version _Version;

		/// <summary>
		/// This is a struct held in a field, so Reset and the assignments in Initialize change the
		/// stored value in place. Until Initialize runs, all flags are false.
		/// </summary>
		private Features _Features;

		/// <summary>
		/// Produces two kinds of rows: one per ProductKind member, giving the HasPermission result,
		/// and then one per public field of Features, giving the raw flag. Both Status values are
		/// the strings "True" or "False".
		/// </summary>
		public DataTable ToDataTable()
		{
			DataTable dataTable = new DataTable
			{
				TableName = "FeatureControl",
				MinimumCapacity = 50
			};
			// Both columns are typed as object, but every value written to them is a string.
			dataTable.Columns.Add(new DataColumn("Feature", typeof(object)));
			dataTable.Columns.Add(new DataColumn("Status", typeof(object)));
			ProductKind[] array = (ProductKind[])Enum.GetValues(typeof(ProductKind));
			foreach (ProductKind productKind in array)
			{
				// Skips the enum member whose value is zero, so it never gets a row.
				if (productKind != 0)
				{
					DataRow dataRow = dataTable.NewRow();
					dataRow["Feature"] = productKind.ToString();
					dataRow["Status"] = HasPermission(productKind).ToString();
					dataTable.Rows.Add(dataRow);
				}
			}
			// Reflection picks up any new public field of Features with no change here. Every such
			// field must be a bool, because the cast on the value would throw for any other type.
			FieldInfo[] fields = _Features.GetType().GetFields();
			foreach (FieldInfo fieldInfo in fields)
			{
				DataRow dataRow = dataTable.NewRow();
				dataRow["Feature"] = fieldInfo.Name;
				dataRow["Status"] = ((bool)fieldInfo.GetValue(_Features)).ToString();
				dataTable.Rows.Add(dataRow);
			}
			return dataTable;
		}

		public DataSet ToDataSet()
		{
			// Builds a new table on every call, so the result shows the flags as they are at that
			// moment.
			return ToDataTable().AsDataSet();
		}

		/// <summary>
		/// Each of these properties returns a flag set by Initialize and never writes to it.
		/// </summary>
		public bool VersionSourceEditing => _Features.VersionSourceEditing;

		public bool SaveWorksheetData => _Features.SaveWorksheetData;

		public bool DataQualityManager => _Features.DataQualityManager;

		public bool DataContentManager => _Features.DataContentManager;

		public bool Deployments => _Features.Deployments;

		public bool AuditHistory => _Features.AuditHistory;

		public bool BatchUpdates => _Features.BatchUpdates;

		public bool FormulaViewer => _Features.FormulaViewer;

		public bool ResourceManager => _Features.ResourceManager;

		public bool NotificationsManager => _Features.NotificationsManager;

		public bool TemplatesManager => _Features.TemplatesManager;

		public bool TypesManager => _Features.TypesManager;

		public bool Exporting => _Features.Exporting;

		public bool Importing => _Features.Importing;

		public bool Auditing => _Features.Auditing;

		public bool ServerAdministration => _Features.ServerAdministration;

		/// <summary>
		/// Custom is always granted and any value not listed is denied. DataQuality and DataContent
		/// read QualityManager and DataContent, which come from the gqm and gcm URIs. They do not
		/// read the DataQualityManager and DataContentManager flags.
		/// </summary>
		public bool HasPermission(ProductKind product)
		{
			switch (product)
			{
				case ProductKind.Custom:
					return true;
				case ProductKind.DataContent:
					return _Features.DataContent;
				case ProductKind.DataQuality:
					return _Features.QualityManager;
				case ProductKind.Intelligence:
					return _Features.Intelligence;
				case ProductKind.CurveBuilder:
					return _Features.CurveBuilder;
				case ProductKind.MatrixBuilder:
					return _Features.MatrixBuilder;
				case ProductKind.RiskSimulator:
					return _Features.RiskSimulator;
				case ProductKind.Workflow:
					return _Features.Workflow;
				case ProductKind.Dashboard:
					return _Features.Dashboard;
				case ProductKind.Notifications:
					return _Features.Notifications;
				case ProductKind.QueryReporting:
					return _Features.QueryReporting;
				case ProductKind.GcbRT:
					return _Features.GcbRT;
				default:
					return false;
			}
		}

		/// <summary>
		/// A feature is supported only when its enum field carries a GdmVersionAttribute and
		/// the server version is at least that value; undefined values and unattributed members
		/// return false.
		/// </summary>
		public bool IsSupported(FeatureKind feature)
		{
			// This check is also needed for the reflection below: an undefined value (or a
			// combination of flag values) formats as text with no matching field, GetField then
			// returns null, and GetCustomAttribute would throw on it.
			if (!Enum.IsDefined(typeof(FeatureKind), feature))
			{
				return false;
			}
			GdmVersionAttribute telvinoVersionAttribute = (GdmVersionAttribute)Attribute.GetCustomAttribute(feature.GetType().GetField(feature.ToString()), typeof(GdmVersionAttribute));
			return telvinoVersionAttribute != null && _Version >= telvinoVersionAttribute.Version;
		}

		public Version Version => _Version;

		/// <summary>
		/// Any exception, including one from a null or malformed string, leaves the fallback
		/// version. For example, "4" alone makes the Version constructor throw, because it needs at
		/// least major.minor, so the result is 3.0.0.0.
		/// </summary>
		private void ParseVersion(string version)
		{
			try
			{
				// Only the text before the first comma is used. The word Version is removed from
				// it and the rest is trimmed before parsing.
				string[] array = Core.Strings.Split(version, ",", StringSplitOptions.None);
				_Version = ((array.Length == 0) ? new Version("3.0.0.0") : new Version(Core.Strings.Trim(Core.Strings.Replace(array[0], "Version", string.Empty, 1, -1, false))));
			}
			catch
			{
				_Version = new Version("3.0.0.0");
			}
		}

		/// <summary>
		/// Reset runs before the null check, so calling again with null removes every grant from an
		/// earlier call instead of keeping it.
		/// </summary>
		protected internal void Initialize(PolicyControl policyControl)
		{
			_Features.Reset();
			if (policyControl == null)
			{
				return;
			}
			// Server administration needs both the Execute grant and full control over server
			// settings. Every other flag needs only Execute on its own feature URI.
			_Features.ServerAdministration = policyControl.HasPermission("feature://serveradministration", Base.Permission.Execute) && policyControl.HasFullControl(SecurityType.ServerSettings);
			_Features.Auditing = policyControl.HasPermission("feature://auditing", Base.Permission.Execute);
			_Features.Importing = policyControl.HasPermission("feature://importing", Base.Permission.Execute);
			_Features.Exporting = policyControl.HasPermission("feature://exporting", Base.Permission.Execute);
			_Features.TypesManager = policyControl.HasPermission("feature://typesmanager", Base.Permission.Execute);
			_Features.TemplatesManager = policyControl.HasPermission("feature://templatesmanager", Base.Permission.Execute);
			_Features.ResourceManager = policyControl.HasPermission("feature://resourcemanager", Base.Permission.Execute);
			_Features.BatchUpdates = policyControl.HasPermission("feature://batchupdates", Base.Permission.Execute);
			_Features.AuditHistory = policyControl.HasPermission("feature://audithistory", Base.Permission.Execute);
			_Features.Deployments = policyControl.HasPermission("feature://deployments", Base.Permission.Execute);
			_Features.NotificationsManager = policyControl.HasPermission("feature://notificationsmanager", Base.Permission.Execute);
			// The URIs do not always match the flag names. SaveWorksheetData reads gea_actions,
			// and the product flags below read short codes such as gdb and gwf.
			_Features.SaveWorksheetData = policyControl.HasPermission("feature://gea_actions", Base.Permission.Execute);
			_Features.FormulaViewer = policyControl.HasPermission("feature://formulaviewer", Base.Permission.Execute);
			_Features.Dashboard = policyControl.HasPermission("feature://gdb", Base.Permission.Execute);
			_Features.Workflow = policyControl.HasPermission("feature://gwf", Base.Permission.Execute);
			_Features.CurveBuilder = policyControl.HasPermission("feature://gcb", Base.Permission.Execute);
			_Features.MatrixBuilder = policyControl.HasPermission("feature://gmb", Base.Permission.Execute);
			_Features.QualityManager = policyControl.HasPermission("feature://gqm", Base.Permission.Execute);
			_Features.DataContent = policyControl.HasPermission("feature://gcm", Base.Permission.Execute);
			_Features.RiskSimulator = policyControl.HasPermission("feature://grs", Base.Permission.Execute);
			_Features.Intelligence = policyControl.HasPermission("feature://giq", Base.Permission.Execute);
			_Features.QueryReporting = policyControl.HasPermission("feature://gqr", Base.Permission.Execute);
			_Features.DataContentManager = policyControl.HasPermission("feature://datacontentmanager", Base.Permission.Execute);
			_Features.DataQualityManager = policyControl.HasPermission("feature://dataqualitymanager", Base.Permission.Execute);
			_Features.Notifications = policyControl.HasPermission("feature://notifications", Base.Permission.Execute);
			_Features.VersionSourceEditing = policyControl.HasPermission("feature://versionsourceediting", Base.Permission.Execute);
			_Features.GcbRT = policyControl.HasPermission("feature://gcbrt", Base.Permission.Execute);
		}

		/// <summary>
		/// Initialize and ParseVersion share no state, so their order does not change the result.
		/// </summary>
		public FeatureControl(PolicyControl policyControl, string version)
		{
			Initialize(policyControl);
			ParseVersion(version);
		}

		/// <summary>
		/// Holds one bool per grant. A new field must also be cleared in Reset and set in
		/// Initialize, while ToDataTable picks it up by itself.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private struct Features
		{
			public bool ServerAdministration;

			public bool Auditing;

			public bool Importing;

			public bool Exporting;

			public bool TypesManager;

			public bool TemplatesManager;

			public bool ResourceManager;

			public bool BatchUpdates;

			public bool AuditHistory;

			public bool NotificationsManager;

			public bool Deployments;

			public bool SaveWorksheetData;

			public bool Dashboard;

			public bool FormulaViewer;

			public bool Workflow;

			public bool CurveBuilder;

			public bool MatrixBuilder;

			public bool QualityManager;

			public bool DataContent;

			public bool RiskSimulator;

			public bool Intelligence;

			public bool QueryReporting;

			public bool DataContentManager;

			public bool DataQualityManager;

			public bool Notifications;

			public bool VersionSourceEditing;

			public bool GcbRT;

			/// <summary>
			/// Clears all 27 fields, which covers the same set that Initialize assigns.
			/// </summary>
			public void Reset()
			{
				AuditHistory = false;
				ServerAdministration = false;
				Auditing = false;
				Importing = false;
				Exporting = false;
				TypesManager = false;
				TemplatesManager = false;
				ResourceManager = false;
				BatchUpdates = false;
				Deployments = false;
				NotificationsManager = false;
				SaveWorksheetData = false;
				Dashboard = false;
				FormulaViewer = false;
				Workflow = false;
				CurveBuilder = false;
				MatrixBuilder = false;
				QualityManager = false;
				DataContent = false;
				RiskSimulator = false;
				Intelligence = false;
				QueryReporting = false;
				DataContentManager = false;
				DataQualityManager = false;
				Notifications = false;
				VersionSourceEditing = false;
				GcbRT = false;
			}
		}
	}
}
