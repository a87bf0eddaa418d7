using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Microsoft.Web.Services3;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API {
	public partial class ModelActionsService : ServiceAPI, IModelCompositeService, ICompositeService {
	
		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="DeleteProfile(int)">DeleteProfile</see> in this class.</para>
		/// </summary>
		/// <param name="id"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task DeleteProfileAsync(Int32 id) {
			// The Task.Run wrappers in this class add no retry, timeout or cancellation; the
			// returned task completes only when the synchronous DeleteProfile call returns or
			// throws. Any exception from that call is stored in the task. Awaiting rethrows the
			// original exception, while Wait or Result wraps it in an AggregateException. A caller
			// that never observes the task never sees the failure.
			return System.Threading.Tasks.Task.Run(() => DeleteProfile(id));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="MoveProfileForUri(String, String, String)">MoveProfileForUri</see> in this class.</para>
		/// </summary>
		/// <param name="profileURI"></param>
		/// <param name="toModelURI"></param>
		/// <param name="name"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<Profile> MoveProfileForUriAsync(String profileURI, String toModelURI, String name) {
			// Strings are immutable, so the captured profileURI, toModelURI and name cannot change
			// before MoveProfileForUri runs. The result is the Profile that the synchronous method
			// returns.
			return System.Threading.Tasks.Task.Run(() => MoveProfileForUri(profileURI, toModelURI, name));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="MoveProfile(Int32, Int32, String)">MoveProfile</see> in this class.</para>
		/// </summary>
		/// <param name="profileId"></param>
		/// <param name="toModelId"></param>
		/// <param name="name"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<Profile> MoveProfileAsync(Int32 profileId, Int32 toModelId, String name) {
			// All three arguments are copied into the closure, either as Int32 values or immutable
			// strings. The move runs entirely on a pool thread.
			return System.Threading.Tasks.Task.Run(() => MoveProfile(profileId, toModelId, name));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="CopyProfileForUri(String, String, Profile, Int32)">CopyProfileForUri</see> in this class.</para>
		/// </summary>
		/// <param name="profileURI"></param>
		/// <param name="toModelURI"></param>
		/// <param name="newProfile"></param>
		/// <param name="copyOptions"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<Profile> CopyProfileForUriAsync(String profileURI, String toModelURI, Profile newProfile, Int32 copyOptions) {
			// The newProfile object is passed by reference. Fields the caller changes after this
			// call may or may not be seen, depending on when the pool thread starts. The
			// copyOptions value is copied when the lambda captures it.
			return System.Threading.Tasks.Task.Run(() => CopyProfileForUri(profileURI, toModelURI, newProfile, copyOptions));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="CopyProfile(Int32, Int32, Profile, Int32)">CopyProfile</see> in this class.</para>
		/// </summary>
		/// <param name="profileId"></param>
		/// <param name="toModelId"></param>
		/// <param name="newProfile"></param>
		/// <param name="copyOptions"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<Profile> CopyProfileAsync(Int32 profileId, Int32 toModelId, Profile newProfile, Int32 copyOptions) {
			// This is the same capture rule as the URI form: newProfile is shared, while
			// profileId, toModelId and copyOptions are copied Int32 values.
			return System.Threading.Tasks.Task.Run(() => CopyProfile(profileId, toModelId, newProfile, copyOptions));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="UpdateProfile(Profile)">UpdateProfile</see> in this class.</para>
		/// </summary>
		/// <param name="profile"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<Profile> UpdateProfileAsync(Profile profile) {
			// The profile object is shared by reference with the pool thread. Do not modify it
			// until the task completes.
			return System.Threading.Tasks.Task.Run(() => UpdateProfile(profile));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="CreateProfileForUri(String, Profile)">CreateProfileForUri</see> in this class.</para>
		/// </summary>
		/// <param name="uri"></param>
		/// <param name="profile"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<Profile> CreateProfileForUriAsync(String uri, Profile profile) {
			// The uri string is fixed at capture, but the profile object is shared by reference.
			// Changes made to it before creation runs are seen by CreateProfileForUri.
			return System.Threading.Tasks.Task.Run(() => CreateProfileForUri(uri, profile));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="GetModelsForTemplate(String)">GetModelsForTemplate</see> in this class.</para>
		/// </summary>
		/// <param name="code"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<Model[]> GetModelsForTemplateAsync(String code) {
			// The code string is fixed at capture. Each call uses a separate pool thread, so many
			// concurrent calls can occupy many pool threads.
			return System.Threading.Tasks.Task.Run(() => GetModelsForTemplate(code));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="GetModelsForUris(String[])">GetModelsForUris</see> in this class.</para>
		/// </summary>
		/// <param name="uris"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<Model[]> GetModelsForUrisAsync(String[] uris) {
			// The uris array is captured by reference, not copied, and the pool thread may start
			// after this method returns. If the caller changes or reuses the array before the task
			// runs, GetModelsForUris sees the changed contents. Callers should treat the array as
			// owned by the call until the task completes.
			return System.Threading.Tasks.Task.Run(() => GetModelsForUris(uris));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="GetModels(Int32[])">GetModels</see> in this class.</para>
		/// </summary>
		/// <param name="ids"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<Model[]> GetModelsAsync(Int32[] ids) {
			// The ids array is captured by reference, the same as the uris arrays. Changing its
			// elements after the call and before completion changes what GetModels receives.
			// Passing null or an empty array is left to GetModels to handle; this wrapper does not
			// check it.
			return System.Threading.Tasks.Task.Run(() => GetModels(ids));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="GetOrUpdateModelsForUris(String[], String[])">GetOrUpdateModelsForUris</see> in this class.</para>
		/// </summary>
		/// <param name="uris"></param>
		/// <param name="templateUris"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<Model[]> GetOrUpdateModelsForUrisAsync(String[] uris, String[] templateUris) {
			// Both arrays are captured by reference and reach GetOrUpdateModelsForUris exactly as
			// given. This wrapper neither checks that their lengths match nor handles null. A
			// mismatch surfaces only as whatever the synchronous method throws, and that exception
			// is stored in the returned task.
			return System.Threading.Tasks.Task.Run(() => GetOrUpdateModelsForUris(uris, templateUris));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="UpdateModels(Model[])">UpdateModels</see> in this class.</para>
		/// </summary>
		/// <param name="models"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<Model[]> UpdateModelsAsync(Model[] models) {
			// UpdateModels runs on a thread-pool thread, not the calling request thread. Code
			// inside it that reads HttpContext.Current sees the pool thread, where ASP.NET does
			// not set that value. The models array and its elements are shared by reference, so
			// mutating them while the task runs races with the update.
			return System.Threading.Tasks.Task.Run(() => UpdateModels(models));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="GetModelCountForTemplate(String, Boolean)">GetModelCountForTemplate</see> in this class.</para>
		/// </summary>
		/// <param name="code"></param>
		/// <param name="isView"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<Int32> GetModelCountForTemplateAsync(String code, Boolean isView) {
			// Both code and isView are copied into the closure. The count comes from
			// GetModelCountForTemplate when the pool thread runs.
			return System.Threading.Tasks.Task.Run(() => GetModelCountForTemplate(code, isView));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="GetModelDetails(Int32)">GetModelDetails</see> in this class.</para>
		/// </summary>
		/// <param name="id"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<Model> GetModelDetailsAsync(Int32 id) {
			// The id is copied as an Int32 value. A lookup failure surfaces when the task is
			// awaited, not when this method is called.
			return System.Threading.Tasks.Task.Run(() => GetModelDetails(id));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="GetModelDetailsForUri(String)">GetModelDetailsForUri</see> in this class.</para>
		/// </summary>
		/// <param name="uri"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<Model> GetModelDetailsForUriAsync(String uri) {
			// The uri string is immutable, and errors are stored in the task.
			return System.Threading.Tasks.Task.Run(() => GetModelDetailsForUri(uri));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="GetModelForUri(String)">GetModelForUri</see> in this class.</para>
		/// </summary>
		/// <param name="uri"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<Model> GetModelForUriAsync(String uri) {
			// The uri string is fixed at capture, and the lookup runs on a pool thread.
			return System.Threading.Tasks.Task.Run(() => GetModelForUri(uri));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="GetModel(Int32)">GetModel</see> in this class.</para>
		/// </summary>
		/// <param name="id"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<Model> GetModelAsync(Int32 id) {
			// The id is a copied Int32 value, and the result or error surfaces on await.
			return System.Threading.Tasks.Task.Run(() => GetModel(id));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="CopyModel(Int32, Model, Int32)">CopyModel</see> in this class.</para>
		/// </summary>
		/// <param name="modelId"></param>
		/// <param name="newModel"></param>
		/// <param name="copyOptions"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<Model> CopyModelAsync(Int32 modelId, Model newModel, Int32 copyOptions) {
			// The newModel object is shared with the pool thread, and modelId and copyOptions are
			// copied as Int32 values. Any error from CopyModel is stored in the task.
			return System.Threading.Tasks.Task.Run(() => CopyModel(modelId, newModel, copyOptions));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="UpdateModelDetails(Model)">UpdateModelDetails</see> in this class.</para>
		/// </summary>
		/// <param name="model"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<Model> UpdateModelDetailsAsync(Model model) {
			// The model object is read on a pool thread at an unspecified time, so keep it
			// unchanged until completion.
			return System.Threading.Tasks.Task.Run(() => UpdateModelDetails(model));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="UpdateModel(Model)">UpdateModel</see> in this class.</para>
		/// </summary>
		/// <param name="model"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<Model> UpdateModelAsync(Model model) {
			// The model object is shared by reference, and the update reads it on a pool thread,
			// not at the call.
			return System.Threading.Tasks.Task.Run(() => UpdateModel(model));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="SearchModelProperties(PropertySearchCriteria, Int32, Int32)">SearchModelProperties</see> in this class.</para>
		/// </summary>
		/// <param name="criteria"></param>
		/// <param name="page"></param>
		/// <param name="pageSize"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<ModelProperty[]> SearchModelPropertiesAsync(PropertySearchCriteria criteria, Int32 page, Int32 pageSize) {
			// The page and pageSize values are copied as Int32 values when the lambda captures
			// them, so later changes by the caller have no effect. The criteria object is shared
			// by reference, so changes to it before the search runs are seen by
			// SearchModelProperties.
			return System.Threading.Tasks.Task.Run(() => SearchModelProperties(criteria, page, pageSize));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="GetModelPropertyForUris(String[], String)">GetModelPropertyForUris</see> in this class.</para>
		/// </summary>
		/// <param name="uris"></param>
		/// <param name="propertyName"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<ModelPropertyValue[]> GetModelPropertyForUrisAsync(String[] uris, String propertyName) {
			// The uris array is captured by reference, while the propertyName string is fixed.
			return System.Threading.Tasks.Task.Run(() => GetModelPropertyForUris(uris, propertyName));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="GetAllModelPropertiesForUris(String[])">GetAllModelPropertiesForUris</see> in this class.</para>
		/// </summary>
		/// <param name="uris"></param>

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<PropertyTable> GetAllModelPropertiesForUrisAsync(String[] uris)
		{
			// The explicit this qualifier is equivalent to the unqualified calls in the other
			// wrappers. The lambda captures this, so the service instance must stay usable until
			// the task finishes.
			return System.Threading.Tasks.Task.Run(() => this.GetAllModelPropertiesForUris(uris));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="GetCollectionPropertiesTable(Int32[], String, String[])">GetCollectionPropertiesTable</see> in this class.</para>
		/// </summary>
		/// <param name="modelIds"></param>
		/// <param name="propertyName"></param>
		/// <param name="propertyNames"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<ViewPropertyTable> GetCollectionPropertiesTableAsync(Int32[] modelIds, String propertyName, String[] propertyNames) {
			// The modelIds and propertyNames arrays are captured by reference together with
			// propertyName. The table is built from their contents as they are when the pool
			// thread runs.
			return System.Threading.Tasks.Task.Run(() => GetCollectionPropertiesTable(modelIds, propertyName, propertyNames));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="GetCollectionPropertyTableForUris(String[], String, String[])">GetCollectionPropertyTableForUris</see> in this class.</para>
		/// </summary>
		/// <param name="uris"></param>
		/// <param name="propertyName"></param>
		/// <param name="propertyNames"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<ViewPropertyTable> GetCollectionPropertyTableForUrisAsync(String[] uris, String propertyName, String[] propertyNames) {
			// The uris and propertyNames arrays reach GetCollectionPropertyTableForUris by
			// reference. Leave them unchanged until the returned task completes.
			return System.Threading.Tasks.Task.Run(() => GetCollectionPropertyTableForUris(uris, propertyName, propertyNames));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="GetModelPropertyVersions(Int32, Int32)">GetModelPropertyVersions</see> in this class.</para>
		/// </summary>
		/// <param name="modelId"></param>
		/// <param name="propertyId"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<ModelPropertyVersion[]> GetModelPropertyVersionsAsync(Int32 modelId, Int32 propertyId) {
			// Both ids are copied Int32 values, and the versions come from
			// GetModelPropertyVersions.
			return System.Threading.Tasks.Task.Run(() => GetModelPropertyVersions(modelId, propertyId));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="GetModelPropertyTablesForUris(String[], String)">GetModelPropertyTablesForUris</see> in this class.</para>
		/// </summary>
		/// <param name="uris"></param>
		/// <param name="propertyName"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<ModelPropertyTable[]> GetModelPropertyTablesForUrisAsync(String[] uris, String propertyName) {
			// The uris array is shared by reference until the pool thread reads it.
			return System.Threading.Tasks.Task.Run(() => GetModelPropertyTablesForUris(uris, propertyName));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="GetModelPropertiesForUris(String[])">GetModelPropertiesForUris</see> in this class.</para>
		/// </summary>
		/// <param name="uris"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<ModelPropertyValue[]> GetModelPropertiesForUrisAsync(String[] uris) {
			// The uris array is read on a pool thread, so keep it unchanged until completion.
			return System.Threading.Tasks.Task.Run(() => GetModelPropertiesForUris(uris));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="GetModelPropertiesForUri(String)">GetModelPropertiesForUri</see> in this class.</para>
		/// </summary>
		/// <param name="uri"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<ModelPropertyValue[]> GetModelPropertiesForUriAsync(String uri) {
			// The uri string is fixed at capture.
			return System.Threading.Tasks.Task.Run(() => GetModelPropertiesForUri(uri));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="GetModelProperties(Int32)">GetModelProperties</see> in this class.</para>
		/// </summary>
		/// <param name="id"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<ModelPropertyValue[]> GetModelPropertiesAsync(Int32 id) {
			// The id is a copied Int32 value.
			return System.Threading.Tasks.Task.Run(() => GetModelProperties(id));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="UpdateModelPropertyTablesForUris(String[], ModelPropertyTable[])">UpdateModelPropertyTablesForUris</see> in this class.</para>
		/// </summary>
		/// <param name="uris"></param>
		/// <param name="tables"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<ModelPropertyTable[]> UpdateModelPropertyTablesForUrisAsync(String[] uris, ModelPropertyTable[] tables) {
			// The uris and tables arrays are passed through as the same references, with no
			// pairing check. Keep both arrays unchanged until the task completes, since the update
			// reads them on another thread at an unspecified time.
			return System.Threading.Tasks.Task.Run(() => UpdateModelPropertyTablesForUris(uris, tables));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="GetStructureVersionsForUris(String[])">GetStructureVersionsForUris</see> in this class.</para>
		/// </summary>
		/// <param name="uris"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<StructureVersion[]> GetStructureVersionsForUrisAsync(String[] uris) {
			// The uris array is captured by reference, not copied.
			return System.Threading.Tasks.Task.Run(() => GetStructureVersionsForUris(uris));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="GetStructureVersionsForUri(String)">GetStructureVersionsForUri</see> in this class.</para>
		/// </summary>
		/// <param name="uri"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<StructureVersion[]> GetStructureVersionsForUriAsync(String uri) {
			// The uri string is immutable, so it cannot change after capture.
			return System.Threading.Tasks.Task.Run(() => GetStructureVersionsForUri(uri));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="GetStructureVersions(Int32[])">GetStructureVersions</see> in this class.</para>
		/// </summary>
		/// <param name="ids"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<StructureVersion[]> GetStructureVersionsAsync(Int32[] ids) {
			// The ids array is shared with the pool thread until the task completes.
			return System.Threading.Tasks.Task.Run(() => GetStructureVersions(ids));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="DeleteStructureVersions(Int32[])">DeleteStructureVersions</see> in this class.</para>
		/// </summary>
		/// <param name="ids"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task DeleteStructureVersionsAsync(Int32[] ids) {
			// This is a batch delete. The task carries no result, only completion or a stored
			// exception. The ids array is read when the pool thread runs, not when this method is
			// called, so it must stay unchanged until then.
			return System.Threading.Tasks.Task.Run(() => DeleteStructureVersions(ids));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="GetStructureVersionForUri(String)">GetStructureVersionForUri</see> in this class.</para>
		/// </summary>
		/// <param name="uri"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<StructureVersion> GetStructureVersionForUriAsync(String uri) {
			// The uri string is fixed at capture, and errors surface on await.
			return System.Threading.Tasks.Task.Run(() => GetStructureVersionForUri(uri));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="GetStructureVersion(Int32)">GetStructureVersion</see> in this class.</para>
		/// </summary>
		/// <param name="id"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<StructureVersion> GetStructureVersionAsync(Int32 id) {
			// The id is a copied Int32 value.
			return System.Threading.Tasks.Task.Run(() => GetStructureVersion(id));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="DeleteStructureVersion(Int32)">DeleteStructureVersion</see> in this class.</para>
		/// </summary>
		/// <param name="id"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task DeleteStructureVersionAsync(Int32 id) {
			// This is a single delete; the task only reports completion or a stored exception.
			return System.Threading.Tasks.Task.Run(() => DeleteStructureVersion(id));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="UpdateStructureVersion(StructureVersion)">UpdateStructureVersion</see> in this class.</para>
		/// </summary>
		/// <param name="structureVersion"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<StructureVersion> UpdateStructureVersionAsync(StructureVersion structureVersion) {
			// The structureVersion object is passed by reference to UpdateStructureVersion on a
			// pool thread.
			return System.Threading.Tasks.Task.Run(() => UpdateStructureVersion(structureVersion));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="CreateStructureVersionForUri(String, StructureVersion)">CreateStructureVersionForUri</see> in this class.</para>
		/// </summary>
		/// <param name="uri"></param>
		/// <param name="structureVersion"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<StructureVersion> CreateStructureVersionForUriAsync(String uri, StructureVersion structureVersion) {
			// The uri string is immutable, but the structureVersion object is shared with the pool
			// thread until the create runs.
			return System.Threading.Tasks.Task.Run(() => CreateStructureVersionForUri(uri, structureVersion));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="GetStructureOnDates(String)">GetStructureOnDates</see> in this class.</para>
		/// </summary>
		/// <param name="uri"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<String[]> GetStructureOnDatesAsync(String uri) {
			// The uri string is fixed at capture, and the result is the String array from
			// GetStructureOnDates.
			return System.Threading.Tasks.Task.Run(() => GetStructureOnDates(uri));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="GetStructureDatesForUris(String[])">GetStructureDatesForUris</see> in this class.</para>
		/// </summary>
		/// <param name="uris"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<StructureDate[]> GetStructureDatesForUrisAsync(String[] uris) {
			// The uris array is captured by reference.
			return System.Threading.Tasks.Task.Run(() => GetStructureDatesForUris(uris));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="GetStructureDates(Int32[])">GetStructureDates</see> in this class.</para>
		/// </summary>
		/// <param name="ids"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<StructureDate[]> GetStructureDatesAsync(Int32[] ids) {
			// The ids array is captured by reference.
			return System.Threading.Tasks.Task.Run(() => GetStructureDates(ids));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="DeleteStructureDates(Int32[])">DeleteStructureDates</see> in this class.</para>
		/// </summary>
		/// <param name="ids"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task DeleteStructureDatesAsync(Int32[] ids) {
			// This is a batch delete of structure dates. Its only outcome is task completion or
			// fault. The ids array is read later on a pool thread, so mutating it before
			// completion changes which ids are deleted.
			return System.Threading.Tasks.Task.Run(() => DeleteStructureDates(ids));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="GetStructureDateForUri(String)">GetStructureDateForUri</see> in this class.</para>
		/// </summary>
		/// <param name="uri"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<StructureDate> GetStructureDateForUriAsync(String uri) {
			// The uri string is fixed at capture.
			return System.Threading.Tasks.Task.Run(() => GetStructureDateForUri(uri));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="GetStructureDate(Int32)">GetStructureDate</see> in this class.</para>
		/// </summary>
		/// <param name="id"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<StructureDate> GetStructureDateAsync(Int32 id) {
			// The id is a copied Int32 value.
			return System.Threading.Tasks.Task.Run(() => GetStructureDate(id));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="DeleteStructureDate(Int32)">DeleteStructureDate</see> in this class.</para>
		/// </summary>
		/// <param name="id"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task DeleteStructureDateAsync(Int32 id) {
			// This is a single delete; the outcome is task completion or fault.
			return System.Threading.Tasks.Task.Run(() => DeleteStructureDate(id));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="UpdateStructureDate(StructureDate)">UpdateStructureDate</see> in this class.</para>
		/// </summary>
		/// <param name="structureDate"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<StructureDate> UpdateStructureDateAsync(StructureDate structureDate) {
			// The structureDate object is shared by reference until UpdateStructureDate reads it.
			return System.Threading.Tasks.Task.Run(() => UpdateStructureDate(structureDate));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="CreateStructureDateForUri(String, StructureDate)">CreateStructureDateForUri</see> in this class.</para>
		/// </summary>
		/// <param name="uri"></param>
		/// <param name="structureDate"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<StructureDate> CreateStructureDateForUriAsync(String uri, StructureDate structureDate) {
			// The uri string is fixed at capture, while the structureDate object is shared by
			// reference.
			return System.Threading.Tasks.Task.Run(() => CreateStructureDateForUri(uri, structureDate));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="GetStructuresForUris(String[])">GetStructuresForUris</see> in this class.</para>
		/// </summary>
		/// <param name="uris"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<Structure[]> GetStructuresForUrisAsync(String[] uris) {
			// The uris array is shared until the pool thread reads it.
			return System.Threading.Tasks.Task.Run(() => GetStructuresForUris(uris));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="GetStructures(Int32[])">GetStructures</see> in this class.</para>
		/// </summary>
		/// <param name="ids"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<Structure[]> GetStructuresAsync(Int32[] ids) {
			// The ids array is shared until the pool thread reads it.
			return System.Threading.Tasks.Task.Run(() => GetStructures(ids));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="GetStructureInfosForUris(String[])">GetStructureInfosForUris</see> in this class.</para>
		/// </summary>
		/// <param name="uris"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<StructureInfo[]> GetStructureInfosForUrisAsync(String[] uris) {
			// The uris array is captured by reference.
			return System.Threading.Tasks.Task.Run(() => GetStructureInfosForUris(uris));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="GetStructureInfos(Int32[])">GetStructureInfos</see> in this class.</para>
		/// </summary>
		/// <param name="ids"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<StructureInfo[]> GetStructureInfosAsync(Int32[] ids) {
			// The ids array is captured by reference.
			return System.Threading.Tasks.Task.Run(() => GetStructureInfos(ids));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="DeleteStructures(Int32[])">DeleteStructures</see> in this class.</para>
		/// </summary>
		/// <param name="ids"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task DeleteStructuresAsync(Int32[] ids) {
			// This is a batch delete of structures by id. The ids array is captured by reference,
			// and failures are only visible by awaiting or waiting on the returned task.
			return System.Threading.Tasks.Task.Run(() => DeleteStructures(ids));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="GetStructureForUri(String)">GetStructureForUri</see> in this class.</para>
		/// </summary>
		/// <param name="uri"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<Structure> GetStructureForUriAsync(String uri) {
			// The uri string is fixed at capture.
			return System.Threading.Tasks.Task.Run(() => GetStructureForUri(uri));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="GetStructure(Int32)">GetStructure</see> in this class.</para>
		/// </summary>
		/// <param name="id"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<Structure> GetStructureAsync(Int32 id) {
			// The id is a copied Int32 value.
			return System.Threading.Tasks.Task.Run(() => GetStructure(id));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="GetStructureInfoForUri(String)">GetStructureInfoForUri</see> in this class.</para>
		/// </summary>
		/// <param name="uri"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<StructureInfo> GetStructureInfoForUriAsync(String uri) {
			// The uri string is immutable.
			return System.Threading.Tasks.Task.Run(() => GetStructureInfoForUri(uri));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="GetStructureInfo(Int32)">GetStructureInfo</see> in this class.</para>
		/// </summary>
		/// <param name="id"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<StructureInfo> GetStructureInfoAsync(Int32 id) {
			// The id is a copied Int32 value.
			return System.Threading.Tasks.Task.Run(() => GetStructureInfo(id));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="MoveStructureForUri(String, String, String)">MoveStructureForUri</see> in this class.</para>
		/// </summary>
		/// <param name="structureURI"></param>
		/// <param name="toModelURI"></param>
		/// <param name="name"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<Structure> MoveStructureForUriAsync(String structureURI, String toModelURI, String name) {
			// The captured strings cannot change before the move runs. Failures from
			// MoveStructureForUri are stored in the returned task.
			return System.Threading.Tasks.Task.Run(() => MoveStructureForUri(structureURI, toModelURI, name));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="MoveStructure(Int32, Int32, String)">MoveStructure</see> in this class.</para>
		/// </summary>
		/// <param name="structureId"></param>
		/// <param name="toModelId"></param>
		/// <param name="name"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<Structure> MoveStructureAsync(Int32 structureId, Int32 toModelId, String name) {
			// The Int32 ids and the name string are fixed at capture. The move runs on a pool
			// thread after this method returns.
			return System.Threading.Tasks.Task.Run(() => MoveStructure(structureId, toModelId, name));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="CopyStructureForUri(String, String, Structure, Int32)">CopyStructureForUri</see> in this class.</para>
		/// </summary>
		/// <param name="structureURI"></param>
		/// <param name="toModelURI"></param>
		/// <param name="newStructure"></param>
		/// <param name="copyOptions"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<Structure> CopyStructureForUriAsync(String structureURI, String toModelURI, Structure newStructure, Int32 copyOptions) {
			// The newStructure object is shared by reference, and copyOptions is copied as an
			// Int32 value. The copy happens on a pool thread after this method returns.
			return System.Threading.Tasks.Task.Run(() => CopyStructureForUri(structureURI, toModelURI, newStructure, copyOptions));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="CopyStructure(Int32, Int32, Structure, Int32)">CopyStructure</see> in this class.</para>
		/// </summary>
		/// <param name="structureId"></param>
		/// <param name="toModelId"></param>
		/// <param name="newStructure"></param>
		/// <param name="copyOptions"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<Structure> CopyStructureAsync(Int32 structureId, Int32 toModelId, Structure newStructure, Int32 copyOptions) {
			// This is the same capture rule as the URI form: the Int32 arguments are copied
			// values, and newStructure is shared with the pool thread.
			return System.Threading.Tasks.Task.Run(() => CopyStructure(structureId, toModelId, newStructure, copyOptions));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="DeleteStructure(Int32)">DeleteStructure</see> in this class.</para>
		/// </summary>
		/// <param name="id"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task DeleteStructureAsync(Int32 id) {
			// This is a single delete; failure is only visible through the task.
			return System.Threading.Tasks.Task.Run(() => DeleteStructure(id));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="UpdateStructureInfo(StructureInfo)">UpdateStructureInfo</see> in this class.</para>
		/// </summary>
		/// <param name="structure"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<StructureInfo> UpdateStructureInfoAsync(StructureInfo structure) {
			// The structure object is passed by reference, and the update reads it on a pool
			// thread.
			return System.Threading.Tasks.Task.Run(() => UpdateStructureInfo(structure));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="UpdateStructure(Structure)">UpdateStructure</see> in this class.</para>
		/// </summary>
		/// <param name="structure"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<Structure> UpdateStructureAsync(Structure structure) {
			// The structure object is shared with the pool thread, so keep it unchanged until the
			// task completes.
			return System.Threading.Tasks.Task.Run(() => UpdateStructure(structure));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="CreateStructureForUri(String, Structure)">CreateStructureForUri</see> in this class.</para>
		/// </summary>
		/// <param name="uri"></param>
		/// <param name="structure"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<Structure> CreateStructureForUriAsync(String uri, Structure structure) {
			// The uri string is fixed, but the structure object is read later on a pool thread.
			return System.Threading.Tasks.Task.Run(() => CreateStructureForUri(uri, structure));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="GetOptionTenorVersionsForUris(String[])">GetOptionTenorVersionsForUris</see> in this class.</para>
		/// </summary>
		/// <param name="uris"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<OptionTenorVersion[]> GetOptionTenorVersionsForUrisAsync(String[] uris) {
			// The uris array is captured by reference.
			return System.Threading.Tasks.Task.Run(() => GetOptionTenorVersionsForUris(uris));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="GetOptionTenorVersions(Int32[])">GetOptionTenorVersions</see> in this class.</para>
		/// </summary>
		/// <param name="ids"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<OptionTenorVersion[]> GetOptionTenorVersionsAsync(Int32[] ids) {
			// The ids array is captured by reference.
			return System.Threading.Tasks.Task.Run(() => GetOptionTenorVersions(ids));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="DeleteOptionTenorVersions(Int32[])">DeleteOptionTenorVersions</see> in this class.</para>
		/// </summary>
		/// <param name="ids"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task DeleteOptionTenorVersionsAsync(Int32[] ids) {
			// This is a batch delete of option tenor versions. The ids reference is captured, not
			// copied; keep the array intact until the task completes.
			return System.Threading.Tasks.Task.Run(() => DeleteOptionTenorVersions(ids));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="GetOptionTenorVersionForUri(String)">GetOptionTenorVersionForUri</see> in this class.</para>
		/// </summary>
		/// <param name="uri"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<OptionTenorVersion> GetOptionTenorVersionForUriAsync(String uri) {
			// The uri string is fixed at capture.
			return System.Threading.Tasks.Task.Run(() => GetOptionTenorVersionForUri(uri));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="GetOptionTenorVersion(Int32)">GetOptionTenorVersion</see> in this class.</para>
		/// </summary>
		/// <param name="id"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<OptionTenorVersion> GetOptionTenorVersionAsync(Int32 id) {
			// The id is a copied Int32 value.
			return System.Threading.Tasks.Task.Run(() => GetOptionTenorVersion(id));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="DeleteOptionTenorVersion(Int32)">DeleteOptionTenorVersion</see> in this class.</para>
		/// </summary>
		/// <param name="id"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task DeleteOptionTenorVersionAsync(Int32 id) {
			// This is a single delete; the task reports completion or fault.
			return System.Threading.Tasks.Task.Run(() => DeleteOptionTenorVersion(id));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="UpdateOptionTenorVersion(OptionTenorVersion)">UpdateOptionTenorVersion</see> in this class.</para>
		/// </summary>
		/// <param name="tenorVersion"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<OptionTenorVersion> UpdateOptionTenorVersionAsync(OptionTenorVersion tenorVersion) {
			// The tenorVersion object is shared by reference with the pool thread.
			return System.Threading.Tasks.Task.Run(() => UpdateOptionTenorVersion(tenorVersion));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="CreateOptionTenorVersionForUri(String, OptionTenorVersion)">CreateOptionTenorVersionForUri</see> in this class.</para>
		/// </summary>
		/// <param name="tenorUri"></param>
		/// <param name="tenorVersion"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<OptionTenorVersion> CreateOptionTenorVersionForUriAsync(String tenorUri, OptionTenorVersion tenorVersion) {
			// The tenorUri string is fixed at capture, while tenorVersion is shared by reference.
			return System.Threading.Tasks.Task.Run(() => CreateOptionTenorVersionForUri(tenorUri, tenorVersion));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="GetOptionTenorsForUris(String[])">GetOptionTenorsForUris</see> in this class.</para>
		/// </summary>
		/// <param name="uris"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<OptionTenor[]> GetOptionTenorsForUrisAsync(String[] uris) {
			// The uris array is shared with the pool thread.
			return System.Threading.Tasks.Task.Run(() => GetOptionTenorsForUris(uris));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="GetOptionTenors(Int32[])">GetOptionTenors</see> in this class.</para>
		/// </summary>
		/// <param name="ids"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<OptionTenor[]> GetOptionTenorsAsync(Int32[] ids) {
			// The ids array is shared with the pool thread.
			return System.Threading.Tasks.Task.Run(() => GetOptionTenors(ids));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="DeleteOptionTenors(Int32[])">DeleteOptionTenors</see> in this class.</para>
		/// </summary>
		/// <param name="ids"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task DeleteOptionTenorsAsync(Int32[] ids) {
			// This is a batch delete of option tenors. The ids array is shared with the pool
			// thread, and a fault is stored in the task rather than thrown here.
			return System.Threading.Tasks.Task.Run(() => DeleteOptionTenors(ids));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="GetOptionTenorForUri(String)">GetOptionTenorForUri</see> in this class.</para>
		/// </summary>
		/// <param name="uri"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<OptionTenor> GetOptionTenorForUriAsync(String uri) {
			// The uri string is fixed at capture.
			return System.Threading.Tasks.Task.Run(() => GetOptionTenorForUri(uri));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="GetOptionTenor(Int32)">GetOptionTenor</see> in this class.</para>
		/// </summary>
		/// <param name="id"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<OptionTenor> GetOptionTenorAsync(Int32 id) {
			// The id is a copied Int32 value.
			return System.Threading.Tasks.Task.Run(() => GetOptionTenor(id));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="DeleteOptionTenor(Int32)">DeleteOptionTenor</see> in this class.</para>
		/// </summary>
		/// <param name="id"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task DeleteOptionTenorAsync(Int32 id) {
			// This is a single delete; failure surfaces on await.
			return System.Threading.Tasks.Task.Run(() => DeleteOptionTenor(id));
		}

		/// <summary>
		/// <para>Method for accessing the service asynchronously.
		/// This method is for developers on the .NET framework 4.0 so that the service can be accessed using async and await. It is not for use with the SOAP API.</para>
		/// <para>For more information about the service, see <see cref="UpdateOptionTenor(OptionTenor)">UpdateOptionTenor</see> in this class.</para>
		/// </summary>
		/// <param name="tenor"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<OptionTenor> UpdateOptionTenorAsync(OptionTenor tenor) {
			// The tenor object is passed by reference, and exceptions from UpdateOptionTenor are
			// stored in the task.
			return System.Threading.Tasks.Task.Run(() => UpdateOptionTenor(tenor));
		}
	}
}
