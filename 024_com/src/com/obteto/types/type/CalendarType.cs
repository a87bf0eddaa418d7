/*
 * Calendar type built on Type with a description, a detail and a base type id; getters return null
 * or 1, and setters keep nothing.
 */
using System;
using java.util;
namespace com.obteto.types.type{
	/**
 * A type of calendar
 */
public class CalendarType : com.obteto.types.type.Type, java.io.Serializable{

	public CalendarType(){
	}

	public java.lang.String getDescription(){
		return null;
	}

	public void setDescription(java.lang.String description){
	}

	public java.lang.String getDetail(){
		return null;
	}

	public void setDetail(java.lang.String detail){
	}

	/// <summary>
	/// Returns 1 whatever setBaseTypeId received.
	/// </summary>
	public int getBaseTypeId(){
		return 1;
	}

	public void setBaseTypeId(int typeTypeId){
	}
}
}
