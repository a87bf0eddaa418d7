/*
 * Routes model, model-link, model search, URI validation, template and type-table calls from the
 * GdmActions facade to helper objects, while the notification, policy-group, user and
 * server-setting calls reach the GdmBaseActions base class. ModelActions and TemplateActions are
 * built on first use from this instance and its ServerUri, and that same instance then serves
 * every later call. Many operations appear twice: once as a public overload over IEnumerable or
 * plain arguments, and once as an explicit _GdmActions member with its own name taking
 * Int32Collection or StringCollection. Both forms end at the same helper method. Create and Update
 * members pass their argument by ref, so whatever the helper assigns reaches the caller's
 * variable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    public partial class GdmActions : GdmBaseActions, _GdmActions, IGdmAPI
    {

		#region Public - Methods, Model Actions

		// the private (backing) field is instantiated lazily: it's created the
		// first time that the public ModelActions property is accessed (rather
		// than when the containing class is being initialized)
		public ModelActions ModelActions
		{
			// Every delegating model member below reads this property, so whichever runs first
			// pays the construction cost. Any exception thrown while building ModelActions
			// surfaces from that first call, not from constructing GdmActions.
			get
			{
				// Once assigned, the field is not reset here, so later reads skip this block. The
				// logging decision below is therefore made once, from Options at first access; a
				// later change to ServerUri.Options neither attaches nor detaches the handler.
				if (this._ModelActions is null) {
					// create and initialize the private field; pass a ServiceActions that
					// uses the same connection info & credentials as this class
					this._ModelActions = new ModelActions(this, this.ServerUri);
					// if application logging is enabled, then the OnAfterInvoke event
					// must be attached
					if (this.ServerUri.Options > 0) {
						// Any Options value above zero attaches the handler; zero or a negative
						// value leaves it off. The subscription goes on the helper's Service
						// object, the same one ModelService returns.
						this._ModelActions.Service.OnAfterInvoke += new InvokeEventHandler(OnAfterInvoke);
					}
				}
				// Returns the cached instance even when it was created on an earlier call, so the
				// handler is subscribed at most once per GdmActions.
				return this._ModelActions;
			}
		}

		/// <summary>
		/// Reading this chains through ModelService and then ModelActions. Merely inspecting
		/// service info therefore creates the ModelActions helper and may attach the logging
		/// handler.
		/// </summary>
		public ServiceInfo ModelServiceInfo => this.ModelService.ServiceInfo;
		public ModelActionsService ModelService => this.ModelActions.Service;

		/// <summary>
		/// The ref parameter is forwarded as ref. If ModelActions assigns a new
		/// ModelPropertyTables, the caller's own variable holds it after the call, and the bool
		/// result comes straight from the helper.
		/// </summary>
		public bool UpdateModelPropertyTables(IEnumerable<string> uris, ref ModelPropertyTables tables) => this.ModelActions.UpdateModelPropertyTables(uris, ref tables);

		/// <summary>
		/// Three public overloads identify the model by ModelInfo, numeric id or URI string; each
		/// passes values by ref to the matching ModelActions overload.
		/// </summary>
		public bool UpdateModelProperties(ModelInfo model, ref ModelPropertyValues values) => this.ModelActions.UpdateModelProperties(model, ref values);

		public bool UpdateModelProperties(int id, ref ModelPropertyValues values) => this.ModelActions.UpdateModelProperties(id, ref values);

		/// <summary>
		/// This explicit member is reachable only through a _GdmActions reference. Despite its
		/// distinct name, it lands on the same string-URI helper overload as the public
		/// UpdateModelProperties(string, ref) below.
		/// </summary>
		bool _GdmActions.UpdateModelPropertiesForUri(string uri, ref ModelPropertyValues values) => this.ModelActions.UpdateModelProperties(uri, ref values);

		public bool UpdateModelProperties(string uri, ref ModelPropertyValues values) => this.ModelActions.UpdateModelProperties(uri, ref values);

		#region Model Links

		/// <summary>
		/// These three link queries all take a model id and differ only in direction: every link
		/// touching the model, links from it, and links to it.
		/// </summary>
		public ModelLinks GetAllModelLinks(int modelId) => this.ModelActions.GetAllModelLinks(modelId);
		public ModelLinks GetLinksFromModel(int modelId) => this.ModelActions.GetLinksFromModel(modelId);
		public ModelLinks GetLinksToModel(int modelId) => this.ModelActions.GetLinksToModel(modelId);
		public ModelLink GetModelLink(int id) => this.ModelActions.GetModelLink(id);

		/// <summary>
		/// Interface callers pass an Int32Collection, which goes unchanged to
		/// ModelActions.GetModelLinks; the public overload beneath accepts any
		/// IEnumerable&lt;int&gt;.
		/// </summary>
		ModelLinks _GdmActions.GetModelLinks(Int32Collection ids) => this.ModelActions.GetModelLinks(ids);
		public ModelLinks GetModelLinks(IEnumerable<int> ids) => this.ModelActions.GetModelLinks(ids);

		/// <summary>
		/// The object form hands the whole ModelLink to the helper rather than extracting its Id
		/// here, unlike DeleteModel(ModelInfo) further down.
		/// </summary>
		public bool DeleteModelLink(ModelLink link) => this.ModelActions.DeleteModelLink(link);
		public bool DeleteModelLink(int id) => this.ModelActions.DeleteModelLink(id);

		/// <summary>
		/// Batch deletion accepts link objects, an interface Int32Collection, or any sequence of
		/// ids, and returns the helper's single bool for the batch.
		/// </summary>
		public bool DeleteModelLinks(IEnumerable<ModelLink> links) => this.ModelActions.DeleteModelLinks(links);
		bool _GdmActions.DeleteModelLinks(Int32Collection ids) => this.ModelActions.DeleteModelLinks(ids);
		public bool DeleteModelLinks(IEnumerable<int> ids) => this.ModelActions.DeleteModelLinks(ids);

		/// <summary>
		/// Single and batch create/update take the link or collection by ref, so a replacement
		/// object the helper assigns becomes visible through the caller's variable.
		/// </summary>
		public bool CreateModelLink(ref ModelLink link) => this.ModelActions.CreateModelLink(ref link);
		public bool UpdateModelLink(ref ModelLink link) => this.ModelActions.UpdateModelLink(ref link);
		public bool CreateModelLinks(ref ModelLinks links) => this.ModelActions.CreateModelLinks(ref links);
		public bool UpdateModelLinks(ref ModelLinks links) => this.ModelActions.UpdateModelLinks(ref links);

		#endregion							// Model Links

		/// <summary>
		/// Both SearchModelUris entry points call the same helper. The page and pageSize values
		/// pass through unchecked at this level.
		/// </summary>
		StringCollection _GdmActions.SearchModelUris(ModelSearchCriteria criteria, int page, int pageSize) => this.ModelActions.SearchModelUris(criteria, page, pageSize);
		public StringCollection SearchModelUris(ModelSearchCriteria criteria, int page, int pageSize) => this.ModelActions.SearchModelUris(criteria, page, pageSize);
		/// <summary>
		/// FormulaModels, ModelInfos and URI strings are three result shapes for the same
		/// ModelSearchCriteria and paging arguments.
		/// </summary>
		public FormulaModels SearchFormulaModels(ModelSearchCriteria criteria, int page, int pageSize) => this.ModelActions.SearchFormulaModels(criteria, page, pageSize);
		public ModelInfos SearchModels(ModelSearchCriteria criteria, int page, int pageSize) => this.ModelActions.SearchModels(criteria, page, pageSize);
		/// <summary>
		/// The interface exposes the EventSearchCriteria form of SearchModels under this separate
		/// name. It and the public overload below reach the same helper method.
		/// </summary>
		ModelInfos _GdmActions.SearchModelsForEvents(EventSearchCriteria criteria, int page, int pageSize) => this.ModelActions.SearchModels(criteria, page, pageSize);
		public ModelInfos SearchModels(EventSearchCriteria criteria, int page, int pageSize) => this.ModelActions.SearchModels(criteria, page, pageSize);

		/// <summary>
		/// These ValidateUris overloads differ only in the filter argument: none, a BaseType, a
		/// ValidationCriteriaOption, a BaseTypeAttribute, or a full ValidationCriteria object.
		/// </summary>
		public StringCollection ValidateUris(IEnumerable<string> uris) => this.ModelActions.ValidateUris(uris);
		public StringCollection ValidateUris(IEnumerable<string> uris, BaseType baseType) => this.ModelActions.ValidateUris(uris, baseType);
		public StringCollection ValidateUris(IEnumerable<string> uris, ValidationCriteriaOption options) => this.ModelActions.ValidateUris(uris, options);
		public StringCollection ValidateUris(IEnumerable<string> uris, BaseTypeAttribute attributes) => this.ModelActions.ValidateUris(uris, attributes);
		/// <summary>
		/// Unlike its neighbours, this member does not return the helper's result directly. It
		/// constructs a new StringCollection from that result, so interface callers get an object
		/// built here.
		/// </summary>
		StringCollection _GdmActions.ValidateUris(StringCollection uris, ValidationCriteria criteria) => new StringCollection(this.ModelActions.ValidateUris(uris, criteria));
		public StringCollection ValidateUris(IEnumerable<string> uris, ValidationCriteria criteria) => this.ModelActions.ValidateUris(uris, criteria);
		/// <summary>
		/// The one-argument form fixes keepInvalid to false; use the two-argument form to choose
		/// the flag.
		/// </summary>
		public StringCollection TranslateUris(IEnumerable<string> uris) => this.ModelActions.TranslateUris(uris, false);
		public StringCollection TranslateUris(IEnumerable<string> uris, bool keepInvalid) => this.ModelActions.TranslateUris(uris, keepInvalid);

		/// <summary>
		/// Interface members take Int32Collection or StringCollection, or carry a ForUri suffix,
		/// while the public side uses IEnumerable parameters and overloading on int versus string.
		/// </summary>
		ModelInfos _GdmActions.GetModelInfos(Int32Collection ids) => this.ModelActions.GetModelInfos(ids);
		public ModelInfos GetModelInfos(IEnumerable<int> ids) => this.ModelActions.GetModelInfos(ids);
		ModelInfos _GdmActions.GetModelInfosForUris(StringCollection uris) => this.ModelActions.GetModelInfos(uris);
		public ModelInfos GetModelInfos(IEnumerable<string> uris) => this.ModelActions.GetModelInfos(uris);
		public ModelInfo GetModelInfo(int id) => this.ModelActions.GetModelInfo(id);
		ModelInfo _GdmActions.GetModelInfoForUri(string uri) => this.ModelActions.GetModelInfo(uri);
		public ModelInfo GetModelInfo(string uri) => this.ModelActions.GetModelInfo(uri);

		/// <summary>
		/// Models can be deleted in bulk by ModelInfo objects, ids or URIs. The interface uses
		/// Int32Collection and a ForUris-named StringCollection form for the last two.
		/// </summary>
		public bool DeleteModels(IEnumerable<ModelInfo> models) => this.ModelActions.DeleteModels(models);
		bool _GdmActions.DeleteModels(Int32Collection ids) => this.ModelActions.DeleteModels(ids);
		public bool DeleteModels(IEnumerable<int> ids) => this.ModelActions.DeleteModels(ids);
		bool _GdmActions.DeleteModelsForUris(StringCollection uris) => this.ModelActions.DeleteModels(uris);
		public bool DeleteModels(IEnumerable<string> uris) => this.ModelActions.DeleteModels(uris);

		/// <summary>
		/// Only model.Id is read and handed to the id-based delete; other fields of the object are
		/// ignored. A null model throws NullReferenceException when Id is read, before any delete
		/// is requested.
		/// </summary>
		public bool DeleteModel(ModelInfo model) => this.ModelActions.DeleteModel(model.Id);
		public bool DeleteModel(int id) => this.ModelActions.DeleteModel(id);
		bool _GdmActions.DeleteModelForUri(string uri) => this.ModelActions.DeleteModel(uri);
		public bool DeleteModel(string uri) => this.ModelActions.DeleteModel(uri);

		/// <summary>
		/// CreateModel and the interface's CreateModelInfo share one helper call. Whatever the
		/// helper assigns to the ref parameter replaces the caller's ModelInfo reference.
		/// </summary>
		public bool CreateModel(ref ModelInfo model) => this.ModelActions.CreateModel(ref model);
		bool _GdmActions.CreateModelInfo(ref ModelInfo model) => this.ModelActions.CreateModel(ref model);

		/// <summary>
		/// UpdateModelInfo is the interface name and UpdateModel the public one; both go by ref to
		/// ModelActions.UpdateModel.
		/// </summary>
		bool _GdmActions.UpdateModelInfo(ref ModelInfo model) => this.ModelActions.UpdateModel(ref model);
		public bool UpdateModel(ref ModelInfo model) => this.ModelActions.UpdateModel(ref model);

		/// <summary>
		/// The batch forms mirror the single ones: the interface calls them CreateModelInfos and
		/// UpdateModelInfos, the public API CreateModels and UpdateModels.
		/// </summary>
		bool _GdmActions.CreateModelInfos(ref ModelInfos models) => this.ModelActions.CreateModels(ref models);
		public bool CreateModels(ref ModelInfos models) => this.ModelActions.CreateModels(ref models);
		bool _GdmActions.UpdateModelInfos(ref ModelInfos models) => this.ModelActions.UpdateModels(ref models);
		public bool UpdateModels(ref ModelInfos models) => this.ModelActions.UpdateModels(ref models);

        #endregion                          // Model Actions

		#region Public - Methods, Notification Actions

		/// <summary>
		/// These notification members exist only as explicit interface implementations. Each calls
		/// through base, which binds to the GdmBaseActions implementation even if this class
		/// declares a member with the same signature.
		/// </summary>
		bool _GdmActions.DismissNotifications(Int32Collection ids, string message) => base.DismissNotifications(ids, message);
		bool _GdmActions.UpdateNotificationAlertMethods(Int32Collection ids, AlertOption options) => base.UpdateNotificationAlertMethods(ids, options);
		bool _GdmActions.EnableNotificationAlerts(Int32Collection ids, bool enable) => base.EnableNotificationAlerts(ids, enable);
		bool _GdmActions.DeleteNotificationAlerts(Int32Collection ids) => base.DeleteNotificationAlerts(ids);
		bool _GdmActions.DeleteNotificationEvents(Int32Collection ids) => base.DeleteNotificationEvents(ids);

        #endregion                          // Notification Actions

		#region Public - Methods, Policy Group Actions

		/// <summary>
		/// In the mapping calls, the ids to map and to unmap travel together in one call with the
		/// target workgroup or user id.
		/// </summary>
		bool _GdmActions.DeleteWorkgroups(Int32Collection ids) => base.DeleteWorkgroups(ids);
		bool _GdmActions.MapPolicyGroups(Int32Collection mapIds, Int32Collection unmapIds, int workgroupId) => base.MapPolicyGroups(mapIds, unmapIds, workgroupId);
		bool _GdmActions.MapWorkgroups(Int32Collection mapIds, Int32Collection unmapIds, int userId) => base.MapWorkgroups(mapIds, unmapIds, userId);
        /// <summary>
        /// Lookups by name are exposed to the interface under ForName names and resolve to the base
        /// class's string overload of GetPolicyGroup.
        /// </summary>
        PolicyGroup _GdmActions.GetPolicyGroupForName(string name) => base.GetPolicyGroup(name);
		bool _GdmActions.DeletePolicyGroups(Int32Collection ids) => base.DeletePolicyGroups(ids);

        #endregion                          // Policy Group Actions

		#region Public - Methods, User Actions

		/// <summary>
		/// The login id string goes to the base class's GetUser overload that takes a string.
		/// </summary>
		User _GdmActions.GetUserForName(string loginId) => base.GetUser(loginId);
		bool _GdmActions.DeleteUsers(Int32Collection ids) => base.DeleteUsers(ids);

        #endregion                          // User Actions

		#region Public - Methods, Server Actions

		/// <summary>
		/// Server-setting deletion follows the same Int32Collection-to-base pattern as the sections
		/// above.
		/// </summary>
		bool _GdmActions.DeleteServerSettings(Int32Collection ids) => base.DeleteServerSettings(ids);

        #endregion                          // Server Actions

		#region Public - Methods, Template Actions

		// the private (backing) field is instantiated lazily: it's created the
		// first time that the public TemplateActions property is accessed (rather
		// than when the containing class is being initialized)
		public TemplateActions TemplateActions
		{
			// This uses the same lazy pattern as ModelActions. The first read builds
			// TemplateActions with this instance and ServerUri and, when Options is above zero,
			// subscribes OnAfterInvoke to its Service once.
			get
			{
				if (this._TemplateActions is null) {
					// create and initialize the private field; pass a ServiceActions that
					// uses the same connection info & credentials as this class
					this._TemplateActions = new TemplateActions(this, this.ServerUri);
					// if application logging is enabled, then the OnAfterInvoke event
					// must be attached
					if (this.ServerUri.Options > 0) {
						this._TemplateActions.Service.OnAfterInvoke += new InvokeEventHandler(OnAfterInvoke);
					}
				}
				return this._TemplateActions;
			}
		}

		/// <summary>
		/// As with ModelServiceInfo, reading this creates TemplateActions if it does not exist yet.
		/// </summary>
		public ServiceInfo TemplateServiceInfo => this.TemplateService.ServiceInfo;
		public TemplateActionsService TemplateService => this.TemplateActions.Service;

		StringCollection _GdmActions.SearchTemplateUris(TemplateSearchCriteria criteria, int page, int pageSize) => this.TemplateActions.SearchTemplateUris(criteria, page, pageSize);
		public StringCollection SearchTemplateUris(TemplateSearchCriteria criteria, int page, int pageSize) => this.TemplateActions.SearchTemplateUris(criteria, page, pageSize);
		public TemplateInfos SearchTemplates(TemplateSearchCriteria criteria, int page, int pageSize) => this.TemplateActions.SearchTemplates(criteria, page, pageSize);
		/// <summary>
		/// GetAllTemplates takes no criteria or paging, unlike the two search methods above it.
		/// </summary>
		public Templates GetAllTemplates() => this.TemplateActions.GetAllTemplates();

		/// <summary>
		/// Property values can be requested by URI, TemplateInfo or template id; each overload
		/// returns NodeItems for the given property names.
		/// </summary>
		NodeItems _GdmActions.GetTemplatePropertiesValuesForUri(string uri, StringCollection propertyNames) => this.TemplateActions.GetTemplatePropertiesValues(uri, propertyNames);
		public NodeItems GetTemplatePropertiesValues(string uri, IEnumerable<string> propertyNames) => this.TemplateActions.GetTemplatePropertiesValues(uri, propertyNames);
		public NodeItems GetTemplatePropertiesValues(TemplateInfo template, IEnumerable<string> propertyNames) => this.TemplateActions.GetTemplatePropertiesValues(template, propertyNames);
		NodeItems _GdmActions.GetTemplatePropertiesValues(int templateId, StringCollection propertyNames) => this.TemplateActions.GetTemplatePropertiesValues(templateId, propertyNames);
		public NodeItems GetTemplatePropertiesValues(int templateId, IEnumerable<string> propertyNames) => this.TemplateActions.GetTemplatePropertiesValues(templateId, propertyNames);
		/// <summary>
		/// The table form goes to ViewActions, not TemplateActions, so calling it does not create
		/// the TemplateActions helper.
		/// </summary>
		ViewPropertyTable _GdmActions.GetTemplatePropertiesTable(int templateId, StringCollection propertyNames) => this.ViewActions.GetTemplatePropertiesTable(templateId, propertyNames);
		public ViewPropertyTable GetTemplatePropertiesTable(int templateId, IEnumerable<string> propertyNames) => this.ViewActions.GetTemplatePropertiesTable(templateId, propertyNames);
		/// <summary>
		/// The singular GetTemplatePropertyValues takes one property name and returns a
		/// StringCollection instead of NodeItems.
		/// </summary>
		public StringCollection GetTemplatePropertyValues(TemplateInfo template, string propertyName) => this.TemplateActions.GetTemplatePropertyValues(template, propertyName);
		public StringCollection GetTemplatePropertyValues(int templateId, string propertyName) => this.TemplateActions.GetTemplatePropertyValues(templateId, propertyName);

		/// <summary>
		/// Templates are fetched by id or URI, with the URI form exposed to the interface as
		/// GetTemplateForUri.
		/// </summary>
		public Template GetTemplate(int id) => this.TemplateActions.GetTemplate(id);
		Template _GdmActions.GetTemplateForUri(string uri) => this.TemplateActions.GetTemplate(uri);
		public Template GetTemplate(string uri) => this.TemplateActions.GetTemplate(uri);

		/// <summary>
		/// Deleting by TemplateInfo passes the whole object to the helper; the id form passes only
		/// the number.
		/// </summary>
		public bool DeleteTemplate(TemplateInfo template) => this.TemplateActions.DeleteTemplate(template);
		public bool DeleteTemplate(int id) => this.TemplateActions.DeleteTemplate(id);

		/// <summary>
		/// Create and update pass the Template by ref, so a replacement object the helper assigns
		/// reaches the caller.
		/// </summary>
		public bool CreateTemplate(ref Template template) => this.TemplateActions.CreateTemplate(ref template);
		public bool UpdateTemplate(ref Template template) => this.TemplateActions.UpdateTemplate(ref template);

		public TemplateViews GetAllTemplateViews() => this.TemplateActions.GetAllTemplateViews();

		/// <summary>
		/// Template views follow the same id-or-URI lookup and object-or-id delete pattern as
		/// templates.
		/// </summary>
		public TemplateView GetTemplateView(int id) => this.TemplateActions.GetTemplateView(id);
		TemplateView _GdmActions.GetTemplateViewForUri(string uri) => this.TemplateActions.GetTemplateView(uri);
		public TemplateView GetTemplateView(string uri) => this.TemplateActions.GetTemplateView(uri);

		public bool DeleteTemplateView(TemplateView view) => this.TemplateActions.DeleteTemplateView(view);
		public bool DeleteTemplateView(int id) => this.TemplateActions.DeleteTemplateView(id);

		/// <summary>
		/// The view is passed by ref to both the create and the update helper.
		/// </summary>
		public bool CreateTemplateView(ref TemplateView view) => this.TemplateActions.CreateTemplateView(ref view);
		public bool UpdateTemplateView(ref TemplateView view) => this.TemplateActions.UpdateTemplateView(ref view);

		#endregion							// Template Actions

		#region Public - Methods, Type Actions

		/// <summary>
		/// Every type-table member below calls TypeActions directly; no lazy getter or logging
		/// subscription for it appears in this class.
		/// </summary>
		public TimeZoneTypes GetAllTimeZoneTypes() => this.TypeActions.GetAllTimeZoneTypes();
		public TimeZoneType GetTimeZoneType(int id) => this.TypeActions.GetTimeZoneType(id);
		/// <summary>
		/// Interface lookups by code carry a ForCode suffix, while the public side overloads on int
		/// id versus string code.
		/// </summary>
		TimeZoneType _GdmActions.GetTimeZoneTypeForCode(string code) => this.TypeActions.GetTimeZoneType(code);
		public TimeZoneType GetTimeZoneType(string code) => this.TypeActions.GetTimeZoneType(code);

		public bool DeleteTimeZoneType(TimeZoneType type) => this.TypeActions.DeleteTimeZoneType(type);
		public bool DeleteTimeZoneType(int id) => this.TypeActions.DeleteTimeZoneType(id);

		/// <summary>
		/// Batch deletion takes type objects, ids, or URIs; the interface forms use Int32Collection
		/// and a ForUris-named StringCollection.
		/// </summary>
		public bool DeleteTimeZoneTypes(IEnumerable<TimeZoneType> types) => this.TypeActions.DeleteTimeZoneTypes(types);
		bool _GdmActions.DeleteTimeZoneTypes(Int32Collection ids) => this.TypeActions.DeleteTimeZoneTypes(ids);
		public bool DeleteTimeZoneTypes(IEnumerable<int> ids) => this.TypeActions.DeleteTimeZoneTypes(ids);
		bool _GdmActions.DeleteTimeZoneTypesForUris(StringCollection uris) => this.TypeActions.DeleteTimeZoneTypes(uris);
		public bool DeleteTimeZoneTypes(IEnumerable<string> uris) => this.TypeActions.DeleteTimeZoneTypes(uris);

		/// <summary>
		/// The collection and single-item create/update pairs both pass by ref so the caller sees
		/// any replacement.
		/// </summary>
		public bool CreateTimeZoneTypes(ref TimeZoneTypes types) => this.TypeActions.CreateTimeZoneTypes(ref types);
		public bool UpdateTimeZoneTypes(ref TimeZoneTypes types) => this.TypeActions.UpdateTimeZoneTypes(ref types);

		public bool CreateTimeZoneType(ref TimeZoneType type) => this.TypeActions.CreateTimeZoneType(ref type);
		public bool UpdateTimeZoneType(ref TimeZoneType type) => this.TypeActions.UpdateTimeZoneType(ref type);

		/// <summary>
		/// Reason types repeat the time-zone pattern: list all, get by id or code, delete singly or
		/// in bulk, and create or update by ref.
		/// </summary>
		public ReasonTypes GetAllReasonTypes() => this.TypeActions.GetAllReasonTypes();
		public ReasonType GetReasonType(int id) => this.TypeActions.GetReasonType(id);
		ReasonType _GdmActions.GetReasonTypeForCode(string code) => this.TypeActions.GetReasonType(code);
		public ReasonType GetReasonType(string code) => this.TypeActions.GetReasonType(code);
		public bool DeleteReasonType(ReasonType type) => this.TypeActions.DeleteReasonType(type);
		public bool DeleteReasonType(int id) => this.TypeActions.DeleteReasonType(id);

		public bool DeleteReasonTypes(IEnumerable<ReasonType> types) => this.TypeActions.DeleteReasonTypes(types);
		bool _GdmActions.DeleteReasonTypes(Int32Collection ids) => this.TypeActions.DeleteReasonTypes(ids);
		public bool DeleteReasonTypes(IEnumerable<int> ids) => this.TypeActions.DeleteReasonTypes(ids);
		bool _GdmActions.DeleteReasonTypesForUris(StringCollection uris) => this.TypeActions.DeleteReasonTypes(uris);
		public bool DeleteReasonTypes(IEnumerable<string> uris) => this.TypeActions.DeleteReasonTypes(uris);

		public bool CreateReasonTypes(ref ReasonTypes types) => this.TypeActions.CreateReasonTypes(ref types);
		public bool UpdateReasonTypes(ref ReasonTypes types) => this.TypeActions.UpdateReasonTypes(ref types);

		public bool CreateReasonType(ref ReasonType type) => this.TypeActions.CreateReasonType(ref type);
		public bool UpdateReasonType(ref ReasonType type) => this.TypeActions.UpdateReasonType(ref type);

		/// <summary>
		/// Link types follow the same get, delete, create and update layout through TypeActions.
		/// </summary>
		public LinkTypes GetAllLinkTypes() => this.TypeActions.GetAllLinkTypes();
		public LinkType GetLinkType(int id) => this.TypeActions.GetLinkType(id);
		LinkType _GdmActions.GetLinkTypeForCode(string code) => this.TypeActions.GetLinkType(code);
		public LinkType GetLinkType(string code) => this.TypeActions.GetLinkType(code);
		public bool DeleteLinkType(LinkType type) => this.TypeActions.DeleteLinkType(type);
		public bool DeleteLinkType(int id) => this.TypeActions.DeleteLinkType(id);

		public bool DeleteLinkTypes(IEnumerable<LinkType> types) => this.TypeActions.DeleteLinkTypes(types);
		bool _GdmActions.DeleteLinkTypes(Int32Collection ids) => this.TypeActions.DeleteLinkTypes(ids);
		public bool DeleteLinkTypes(IEnumerable<int> ids) => this.TypeActions.DeleteLinkTypes(ids);
		bool _GdmActions.DeleteLinkTypesForUris(StringCollection uris) => this.TypeActions.DeleteLinkTypes(uris);
		public bool DeleteLinkTypes(IEnumerable<string> uris) => this.TypeActions.DeleteLinkTypes(uris);

		public bool CreateLinkTypes(ref LinkTypes types) => this.TypeActions.CreateLinkTypes(ref types);
		public bool UpdateLinkTypes(ref LinkTypes types) => this.TypeActions.UpdateLinkTypes(ref types);

		public bool CreateLinkType(ref LinkType type) => this.TypeActions.CreateLinkType(ref type);
		public bool UpdateLinkType(ref LinkType type) => this.TypeActions.UpdateLinkType(ref type);

		/// <summary>
		/// Calendar type lookups by id and code mirror the other type tables.
		/// </summary>
		public CalendarTypes GetAllCalendarTypes() => this.TypeActions.GetAllCalendarTypes();
		public CalendarType GetCalendarType(int id) => this.TypeActions.GetCalendarType(id);
		CalendarType _GdmActions.GetCalendarTypeForCode(string code) => this.TypeActions.GetCalendarType(code);
		public CalendarType GetCalendarType(string code) => this.TypeActions.GetCalendarType(code);
		public bool DeleteCalendarType(CalendarType type) => this.TypeActions.DeleteCalendarType(type);
		public bool DeleteCalendarType(int id) => this.TypeActions.DeleteCalendarType(id);

		/// <summary>
		/// Calendar types can be deleted in bulk by objects, ids or URIs.
		/// </summary>
		public bool DeleteCalendarTypes(IEnumerable<CalendarType> types) => this.TypeActions.DeleteCalendarTypes(types);
		bool _GdmActions.DeleteCalendarTypes(Int32Collection ids) => this.TypeActions.DeleteCalendarTypes(ids);
		public bool DeleteCalendarTypes(IEnumerable<int> ids) => this.TypeActions.DeleteCalendarTypes(ids);
		bool _GdmActions.DeleteCalendarTypesForUris(StringCollection uris) => this.TypeActions.DeleteCalendarTypes(uris);
		public bool DeleteCalendarTypes(IEnumerable<string> uris) => this.TypeActions.DeleteCalendarTypes(uris);

		public bool CreateCalendarTypes(ref CalendarTypes types) => this.TypeActions.CreateCalendarTypes(ref types);
		public bool UpdateCalendarTypes(ref CalendarTypes types) => this.TypeActions.UpdateCalendarTypes(ref types);

		public bool CreateCalendarType(ref CalendarType type) => this.TypeActions.UpdateCalendarType(ref type);
		public bool UpdateCalendarType(ref CalendarType type) => this.TypeActions.UpdateCalendarType(ref type);

		/// <summary>
		/// Units can be fetched in full, as the system set, or for one UnitDimension; the single
		/// lookup shown here is by code.
		/// </summary>
		public Units GetAllUnits() => this.TypeActions.GetAllUnits();
		public Units GetSystemUnits() => this.TypeActions.GetSystemUnits();
		public Units GetUnits(UnitDimension dimension) => this.TypeActions.GetUnits(dimension);
		Unit _GdmActions.GetUnitForCode(string code) => this.TypeActions.GetUnit(code);
		public Unit GetUnit(string code) => this.TypeActions.GetUnit(code);

		/// <summary>
		/// A unit is deleted by object or id, and in bulk by objects, ids or URIs.
		/// </summary>
		public bool DeleteUnit(Unit type) => this.TypeActions.DeleteUnit(type);
		public bool DeleteUnit(int id) => this.TypeActions.DeleteUnit(id);
		public bool DeleteUnits(IEnumerable<Unit> units) => this.TypeActions.DeleteUnits(units);
		bool _GdmActions.DeleteUnits(Int32Collection ids) => this.TypeActions.DeleteUnits(ids);
		public bool DeleteUnits(IEnumerable<int> ids) => this.TypeActions.DeleteUnits(ids);
		bool _GdmActions.DeleteUnitsForUris(StringCollection uris) => this.TypeActions.DeleteUnits(uris);
		public bool DeleteUnits(IEnumerable<string> uris) => this.TypeActions.DeleteUnits(uris);

		/// <summary>
		/// The units collection goes by ref to the helper for create and update.
		/// </summary>
		public bool CreateUnits(ref Units units) => this.TypeActions.CreateUnits(ref units);
		public bool UpdateUnits(ref Units units) => this.TypeActions.UpdateUnits(ref units);

		public bool CreateUnit(ref Unit unit) => this.TypeActions.CreateUnit(ref unit);
		public bool UpdateUnit(ref Unit unit) => this.TypeActions.UpdateUnit(ref unit);

		public EventStatusTypes GetAllEventStatusTypes() => this.TypeActions.GetAllEventStatusTypes();
		/// <summary>
		/// The eventTypeCode string goes straight to TypeActions to select status types for that
		/// event type.
		/// </summary>
		public EventStatusTypes GetEventStatusTypes(string eventTypeCode) => this.TypeActions.GetEventStatusTypes(eventTypeCode);
		public EventStatusType GetEventStatusType(int id) => this.TypeActions.GetEventStatusType(id);
		EventStatusType _GdmActions.GetEventStatusTypeForCode(string code) => this.TypeActions.GetEventStatusType(code);
		public EventStatusType GetEventStatusType(string code) => this.TypeActions.GetEventStatusType(code);

		/// <summary>
		/// Event status types can be deleted in bulk by objects or ids.
		/// </summary>
		public bool DeleteEventStatusTypes(IEnumerable<EventStatusType> types) => this.TypeActions.DeleteEventStatusTypes(types);
		bool _GdmActions.DeleteEventStatusTypes(Int32Collection ids) => this.TypeActions.DeleteEventStatusTypes(ids);
		public bool DeleteEventStatusTypes(IEnumerable<int> ids) => this.TypeActions.DeleteEventStatusTypes(ids);
		public bool DeleteEventStatusType(EventStatusType type) => this.TypeActions.DeleteEventStatusType(type);
		public bool DeleteEventStatusType(int id) => this.TypeActions.DeleteEventStatusType(id);

		/// <summary>
		/// Create and update for event status types pass by ref, in batch and single forms.
		/// </summary>
		public bool CreateEventStatusTypes(ref EventStatusTypes types) => this.TypeActions.CreateEventStatusTypes(ref types);
		public bool UpdateEventStatusTypes(ref EventStatusTypes types) => this.TypeActions.UpdateEventStatusTypes(ref types);

		public bool CreateEventStatusType(ref EventStatusType type) => this.TypeActions.CreateEventStatusType(ref type);
		public bool UpdateEventStatusType(ref EventStatusType type) => this.TypeActions.UpdateEventStatusType(ref type);

		/// <summary>
		/// Returns the EventTypes collection from TypeActions; the call takes no filter argument.
		/// </summary>
		public EventTypes GetAllEventTypes() => this.TypeActions.GetAllEventTypes();

        #endregion                          // Type Actions
    }
}
