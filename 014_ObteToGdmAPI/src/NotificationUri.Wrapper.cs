using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.API
{		
	/// <summary>
	///  The Uri Object provides the ability to create a common format for uris and append URI parameters.
	/// 
	///  This URI is key to defining how notification is delivered in terms of the related entity for the event.
	///  For example, the URI can define who owns the entity. This information with the permission indicates
	///  who will receive the message. The permission can be Read or Delete.
	/// 
	///  The general format of the URI is: Module/Entity/Action?params.
	/// </summary>
	[Guid("73002434-7195-4ECA-93F3-0CF6B14E5047")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _NotificationUri
	{
		void FromXml(string xml);

		string ToXml();

		string ToJson();

		void FromJson(string json);

		NotificationUri Clone();

		void CopyFrom(NotificationUri uri);

		void CopyTo(NotificationUri uri);

		/// <summary>
		/// When IsReadOnly is true, callers should not use the setters.
		/// </summary>
		bool IsReadOnly { get; }

		bool IsValid { get; }

		string Module { get; set; }

		string Entity { get; set; }

		string Action { get; set; }

		int Id { get; set; }

		/// <summary>
		/// Uri is the full Module/Entity/Action?params string; Module, Entity and Action are its
		/// parts.
		/// </summary>
		string Uri { get; set; }

		object Tag { get; set; }

		bool HasParameters();
	
		bool HasParameter(string key);
	
		string GetParameter(string key);
	
		double GetParameterAsDouble(string key);
	
		int GetParameterAsInteger(string key);
	
		DateTime GetParameterAsDateTime(string key);
	
		bool GetParameterAsBoolean(string key);
	
		/// <summary>
		/// Parameters are key/value text pairs after the "?", for example
		/// Module/Entity/Action?id=5.
		/// </summary>
		void SetParameter(string key, string value);

		void SetParameterAsDateTime(string key, DateTime value);

		void SetParameterAsInteger(string key, int value);

		void SetParameterAsDouble(string key, double value);

		void SetParameterAsBoolean(string key, bool value);

		string GetParameters();

		/// <summary>
		/// SetParameters takes the whole parameter string at once, where SetParameter changes a
		/// single key.
		/// </summary>
		void SetParameters(string parameters);

		void RemoveParameter(string key);
	
		void ClearParameters();

		string GetUri();

		void SetUri(string uri);

		/// <summary>
		/// Validate checks the current value, while IsValid reports the result without a separate
		/// call.
		/// </summary>
		void Validate();

		void Reset();

		// System.Object
		string ToString();

		// System.Object
		int GetHashCode();

		// System.Object
		bool Equals(object obj);
	}
}
