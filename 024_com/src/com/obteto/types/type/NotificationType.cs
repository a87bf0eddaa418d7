/*
 * Notification type built on Type with four constructors over code, id, name and severity, all of
 * which ignore their arguments; getSeverity, toString and getUri return null.
 */
using System;
using java.util;
namespace com.obteto.types.type{
public class NotificationType : com.obteto.types.type.Type, java.io.Serializable{

	public NotificationType(java.lang.String code, java.lang.String name, java.lang.String severity){
	}

	public NotificationType(){
	}

	public NotificationType(java.lang.String code, java.lang.String name){
	}

	public NotificationType(java.lang.String code, int id, java.lang.String name){
	}

	/// <summary>
	/// The severity passed here is not kept, and getSeverity still returns null.
	/// </summary>
	public void setSeverity(java.lang.String severity){
	}

	public java.lang.String getSeverity(){
		return null;
	}

	public java.lang.String toString(){
		return null;
	}

	public java.lang.String getUri(){
		return null;
	}
}
}
