namespace ObteTo.Gdm.API {
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using System.CodeDom.Compiler;

	///<Summary>Comment Type: RECORD</Summary>
	[GuidAttribute("D6F14330-3D68-4EDE-8F16-D71D1809A0C0")]
	[CLSCompliant( false )]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _TemplateUri	{
		///<Summary>Returns a string containing data in xml format.</Summary>
		string ToXml();
		///<Summary>Loads an object from data passed in xml format.</Summary>
		void FromXml(string xml);
		///<Summary>Returns a string containing data in json format.</Summary>
		string ToJson();
		///<Summary>Loads an object from data passed in json format.</Summary>
		void FromJson(string json);
		///<Summary>Creates a new object that is a copy of the current object.</Summary>
		TemplateUri Clone();
		///<Summary>Copies data from the target object.</Summary>
		void CopyFrom(TemplateUri uri);
		///<Summary>Copies data to the target object.</Summary>
		void CopyTo(TemplateUri uri);
		///<Summary>Indicates if the uri is valid.</Summary>
		bool IsValid	{
			// IsValid reflects the current fields. Validate checks them explicitly.
			get;
		}
		///<Summary>Gets or sets the Ppropery Name of this Template Uri.</Summary>
		string PropertyName	{
			get;
			set;
		}
		///<Summary>Gets or sets the Code of this Template Uri.</Summary>
		string Code	{
			get;
			set;
		}
		///<Summary>Gets or sets the Id of this Template Uri.</Summary>
		int Id	{
			get;
			set;
		}
		///<Summary>Gets or sets the actual Uri.</Summary>
		string Uri	{
			get;
			set;
		}
		///<Summary>Gets or sets the Tag object of this Template Uri.</Summary>
		Object Tag	{
			get;
			set;
		}
		///<Summary>Determines if the Template Uri is read only.</Summary>
		bool IsReadOnly	{
			// When IsReadOnly is true, callers should not set parameters.
			get;
		}
		///<Summary>Determines if the Template Uri have parameters.</Summary>
		bool HasParameters();
		///<Summary>Determines if the Template Uri has the specified parameter.</Summary>
		bool HasParameter(string key);
		///<Summary>Gets the parameter in string format.</Summary>
		string GetParameter(string key);
		///<Summary>Gets the parameter in double format.</Summary>
		double GetParameterAsDouble(string key);
		///<Summary>Gets the parameter in integer format.</Summary>
		int GetParameterAsInteger(string key);
		///<Summary>Gets the parameter in DateTime format.</Summary>
		DateTime GetParameterAsDateTime(string key);
		///<Summary>Gets the parameter in boolean format.</Summary>
		bool GetParameterAsBoolean(string key);
		///<Summary>Sets the parameter in string format. If the value is empty, the
		///parameter is removed.</Summary>
		void SetParameter(string key, string value);
		///<Summary>Sets the parameter in DateTime format. If the value is MinValue,
		///the parameter is removed.</Summary>
		void SetParameterAsDateTime(string key, DateTime value);
		///<Summary>Sets the parameter in integer format. If the value is Integer.MinValue,
		///the parameter is removed.</Summary>
		void SetParameterAsInteger(string key, int value);
		///<Summary>Sets the parameter in double format. If the value is Double.MinValue,
		///the parameter is removed.</Summary>
		void SetParameterAsDouble(string key, double value);
		///<Summary>Sets the parameter in boolean format.</Summary>
		void SetParameterAsBoolean(string key, bool value);
		///<Summary>Gets all parameters.</Summary>
		string GetParameters();
		///<Summary>Sets all parameters.</Summary>
		void SetParameters(string parameters);
		///<Summary>Removes the specified parameter.</Summary>
		void RemoveParameter(string key);
		///<Summary>Removes all parameters.</Summary>
		void ClearParameters();
		///<Summary>Determines if the uri matches the pattern.</Summary>
		bool IsLike(string pattern);
		///<Summary>Gets the actual uri.</Summary>
		string GetUri();
		///<Summary>Sets the actual uri.</Summary>
		void SetUri(string uri);
		///<Summary>Validates the Template Uri.</Summary>
		void Validate();
		///<Summary>Resets the Template Uri to a default state.</Summary>
		void Reset();
		/// <summary>
		/// Equality and hashing are redeclared so that URIs can be compared through this interface.
		/// </summary>
		string ToString();
		int GetHashCode();
		bool Equals(object obj);
	}
}
