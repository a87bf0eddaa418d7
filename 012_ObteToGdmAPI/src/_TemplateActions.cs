namespace ObteTo.Gdm.API {
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using System.CodeDom.Compiler;

	///<Summary>Comment Type: OBJECT</Summary>
	[GuidAttribute("D7F53C7B-0AD7-4D57-BE19-5B41F3B8AD1A")]
	[CLSCompliant( false )]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _TemplateActions: IServerConnection, ObteTo.Gdm.Core.IException, IDisposable	{
		/// <summary>
		/// The members redeclared with new restate the inherited connection and exception surface
		/// directly on this interface. Keep them in step with IServerConnection and IException.
		/// </summary>
		new ServerUri ServerUri	{
			get;
		}
		new bool Connected	{
			get;
		}
		new string LoginId	{
			get;
		}
		new string Version	{
			get;
		}
		new string TimeZone	{
			get;
		}
		new string BuildVersion	{
			get;
		}
		new DateTime BuildDate	{
			get;
		}
		/// <summary>
		/// Returns a flag instead of throwing. HasException and Exception hold the failure details.
		/// </summary>
		new bool TestConnection();
		new bool HasException	{
			get;
		}
		/// <summary>
		/// Clears the stored exception so that a later HasException check reflects only later
		/// calls.
		/// </summary>
		new void ClearException();
		new ObteTo.Gdm.Base.ExceptionEventArgs Exception	{
			get;
		}
		new void Reset();
		new void Abort();
		new void Disconnect();
		/// <summary>
		/// Connect and Reconnect both take the server address explicitly. Reconnect does not rely
		/// on ServerUri being set already.
		/// </summary>
		new void Connect(ServerUri serverUri);
		new void Reconnect(ServerUri serverUri);
		/// <summary>
		/// The userState passed here picks out which pending asynchronous call to cancel.
		/// </summary>
		new void CancelAsync(object userState);
		/// <summary>
		/// Dispose sits on the interface so COM clients can release the connection
		/// deterministically.
		/// </summary>
		new void Dispose();
		/// <summary>
		/// ToString, GetHashCode and Equals are redeclared so late-bound COM callers can reach them
		/// through this interface.
		/// </summary>
		new string ToString();
		new int GetHashCode();
		new bool Equals(object obj);
		///<Summary>Create a new view.</Summary>
		bool CreateTemplateView(ref  TemplateView view);
		///<Summary>Update an existing view.</Summary>
		bool UpdateTemplateView(ref  TemplateView view);
		///<Summary>Delete an existing view.</Summary>
		bool DeleteTemplateView(int id);
		///<Summary>Get a view by id.</Summary>
		TemplateView GetTemplateView(int id);
		///<Summary>Get a view by uri.</Summary>
		TemplateView GetTemplateViewForUri(string uri);
		///<Summary>Gets all the template views in the Enterprise Data Manager.</Summary>
		TemplateViews GetAllTemplateViews();
		///<Summary>Create a new template.</Summary>
		bool CreateTemplate(ref  Template template);
		///<Summary>Update an existing template.</Summary>
		bool UpdateTemplate(ref  Template template);
		///<Summary>Delete an existing template.</Summary>
		bool DeleteTemplate(int id);
		///<Summary>Get an existing template.</Summary>
		Template GetTemplate(int id);
		///<Summary>Gets a template from the URI.</Summary>
		Template GetTemplateForUri(string uri);
		///<Summary>Gets all the templates in the Enterprise Data Manager.</Summary>
		Templates GetAllTemplates();
		///<Summary>Get unique values of the given property. Useful or applying value of
		///the property as a filter.</Summary>
		StringCollection GetTemplatePropertyValues(int templateId, string propertyName);
		///<Summary>Gets template properties with values such that propertyNames can
		///be applied in either Sort or Filter Criteria. It returns all properties
		///regardless of whether or not the property has values.</Summary>
		///<Return>'If the command was successful, returns an Node Items object that
		///contains the Node Item properties.</Return>
		NodeItems GetTemplatePropertiesValues(int templateId, StringCollection propertyNames);
		///<Summary>Gets template properties with values such that propertyNames can
		///be applied in either Sort or Filter Criteria. It returns all properties
		///regardless of whether or not the property has values.</Summary>
		///<Return>'If the command was successful, returns an Node Items object that
		///contains the Node Item properties.</Return>
		NodeItems GetTemplatePropertiesValuesForUri(string uri, StringCollection propertyNames);
		///<Summary>Search for templates using search criteria.</Summary>
		///<Return>'If the command was successful, returns an Template Info collection.</Return>
		TemplateInfos SearchTemplates(TemplateSearchCriteria criteria, int page, int pageSize);
		///<Summary>Search for templates using search criteria.</Summary>
		///<Return>'If the command was successful, returns an Template Info collection.</Return>
		StringCollection SearchTemplateUris(TemplateSearchCriteria criteria, int page, int pageSize);
	}
}
