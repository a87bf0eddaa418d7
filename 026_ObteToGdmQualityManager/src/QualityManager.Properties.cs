/*
 * Loads the data quality list from the server on first use, keeps it in memory, and keeps that
 * cached list in step with changes made through the API. Delete, enable, update and create each
 * call the server first and change the cached list only if the call succeeds. Cached entries are
 * found by id, then by name, except in the update methods, which match by name only. When the
 * incoming deploy state is Unknown, the cached entry keeps its existing state instead of taking
 * the Unknown value.
 */
using System;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

using Ixbetia.WinACL;

namespace ObteTo.Gdm.QualityManager
{
	partial class QualityManager
	{
		/// <summary>
		/// Gets all <see cref="DataQualityInfo"/> of 'Data Quality Information'.
		/// </summary>
		public DataQualityInfos DataQualities
		{
			get
			{
				// The list is loaded only once; the protected setter can set it to null to force a
				// fresh load on the next read.
				if (_DataQualities != null)
					return _DataQualities;

				using (new WaitCursor())
				{
					// V44 is a cached check that the server version is 4.4.0 or newer; older
					// servers only offer the automatic checks, so the list is built from those.
					if (V44) // Check against version 44 or newer
					{
						_DataQualities = API.GetAllDataQualityInfos();
					}
					else // Or fallback on version 43 or earlier
					{
						_DataQualities = new DataQualityInfos();
						foreach (var qc in API.GetAllAutomaticDataQualities())
							_DataQualities.Add(qc);
					}

					// Sorted once at load; entries added later by Add are not sorted here.
					_DataQualities.Sort();
				}

				// Don't set it to 'DataQualities'
				return _DataQualities;
			}
			protected set
			{
				_DataQualities = value;
			}
		}

		/// <summary>
		/// On 4.4+ servers the fetched check is also merged into its cached entry; a null result is
		/// ignored by SyncDataQuality.
		/// </summary>
		internal AutomaticDataQuality GetLatestAutomaticDataQuality(string name)
		{
			var result = API.GetLatestAutomaticDataQuality(name);

			// Check against version 44 or newer
			if (V44)
				SyncDataQuality(result);

			return result;
		}

		/// <summary>
		/// This method will updates the data quality on client side.
		/// </summary>
		/// <param name="dataQuality">The updated data quality information.</param>
		internal void SyncDataQuality(DataQualityInfo dataQuality)
		{
			if (dataQuality == null)
				return;

			// Find the data quality first by ID
			DataQualityInfo found = DataQualities.Find(dataQuality.Id) ?? DataQualities.Find(dataQuality.Name);

			// Return if not found
			if (found == null)
				return;

			// Copy everything expect the deploy state
			if (dataQuality.VersionState == DeployState.Unknown)
			{
				// Example: cached state Deployed, incoming Unknown, so after the copy the entry is
				// set back to Deployed.
				var state = found.VersionState;
				found.CopyFrom(dataQuality);
				found.VersionState = state;
			}
			else
			{
				found.CopyFrom(dataQuality);
			}
		}

		/// <summary>
		/// Sets the state only when the entry is found and the state actually differs.
		/// </summary>
		internal void SyncDeployState(DataQualityInfo dataQuality, DeployState state)
		{
			if (dataQuality == null)
				return;

			// Find the data quality first by ID
			DataQualityInfo found = DataQualities.Find(dataQuality.Id) ?? DataQualities.Find(dataQuality.Name);

			// Return if not found or state are the same
			if (found != null && found.VersionState != state)
				found.VersionState = state;
		}

		internal bool DeleteQualityChecks(System.Collections.Generic.IEnumerable<int> ids, QualityCheckType type)
		{
			if (!API.PolicyControl.CanDeleteChecks(type))
			{
				ErrorDialog.Show(GqmError.DeleteAccessDenied, TaskDialogIcon.None, TaskDialogButton.OK);
				return false;
			}

			// Turns the ids into an array once, so the same ids go to the server and are then
			// removed from the cache.
			var idarray = ids.AsArray();

			if (!API.DeleteAutomaticDataQualities(idarray))
				return false;

			foreach (var id in idarray)
				DataQualities.Remove(id);

			return true;
		}

		internal bool EnableQualityChecks(System.Collections.Generic.IEnumerable<int> ids, bool enable, QualityCheckType type)
		{
			if (!API.PolicyControl.CanUpdateChecks(type))
			{
				ErrorDialog.Show(GenericError.UpdateDenied, TaskDialogIcon.None, TaskDialogButton.OK);
				return false;
			}

			var idarray = ids.AsArray();

			if (!API.EnableAutoQualityChecks(idarray, enable))
			{
				// The message box appears only when the API recorded an exception; otherwise the
				// method just returns false.
				if (API.HasException)
					TaskDialog.Show("Quality Checks", GqmGlobals.LoadResString(153), API.Exception, TaskDialogIcon.ShieldErrorRedBar, TaskDialogButton.OK);
				return false;
			}

			foreach (var id in idarray)
			{
				// Ids missing from the cache are skipped.
				DataQualityInfo found = DataQualities.Find(id);
				if (found != null)
					found.IsDisabled = !enable;
			}

			return true;
		}

		internal bool UpdateQualityChecks(ref AutomaticDataQualities checks)
		{
			// Verify permission before proceeding
			if (!API.PolicyControl.CanCreate(checks.GetUris()))
			{
				ErrorDialog.Show(GqmError.CreateAccessDenied, TaskDialogIcon.None, TaskDialogButton.OK);
				return false;
			}

			// Passed by ref, so the loop below reads the checks as the server returned them.
			if (!API.UpdateAutomaticDataQualities(ref checks))
				return false;

			foreach (AutomaticDataQuality check in checks)
			{
				var found = DataQualities.Find(check.Name);

				if (found != null)
				{
					// The resolved state is also written back to the check, so the caller's object
					// and the cached entry agree.
					var state = check.VersionState == DeployState.Unknown ? found.VersionState : check.VersionState;
					found.CopyFrom(check);
					found.VersionState = state;
					check.VersionState = state;
				}
				else
				{
					DataQualities.Add(check);
				}
			}

			return true;
		}

		internal bool UpdateQualityCheck(ref AutomaticDataQuality check)
		{
			using(new WaitCursor())
			{
				if (API.UpdateAutomaticDataQuality(ref check))
				{
					var found = DataQualities.Find(check.Name);
					// A check that is not in the cache still counts as success and, unlike in
					// UpdateQualityChecks, is not added.
					if (found == null)
						return true;
					
					DeployState state = check.VersionState == DeployState.Unknown ? found.VersionState : check.VersionState;
					found.CopyFrom(check);
					found.VersionState = state;
					check.VersionState = state;

					return true;
				}
			}

			if (API.HasException)
			{
				switch (API.Exception.GetAPIError())
				{


					default:
						ErrorDialog.Show(GenericError.Unknown, API.Exception, TaskDialogIcon.None, TaskDialogButton.OK);
						break;
				}

			}

			return false;
		}

		internal bool CreateQualityCheck(ref AutomaticDataQuality check)
		{
			using (new WaitCursor())
			{
				if (API.CreateAutomaticDataQuality(ref check))
				{
					// Reading DataQualities here loads the list first if it is not cached yet.
					DataQualities.Add(check);
					return true;
				}
			}

			if (API.HasException)
			{
				switch (API.Exception.GetAPIError())
				{


					default:
						ErrorDialog.Show(GenericError.Unknown, API.Exception, TaskDialogIcon.None, TaskDialogButton.OK);
						break;
				}

			}

			return false;
		}
	}
}
