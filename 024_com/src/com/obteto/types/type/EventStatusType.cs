/*
 * Event status record with a name, code, URI, id and an EventType; the three-argument constructor
 * and every setter discard their arguments, the getters return null or 1, and toString returns
 * null.
 */
using System;
using java.util;
namespace com.obteto.types.type{
	/*
 * This class represents an event status type
 */
public class EventStatusType : java.io.Serializable{

	public EventStatusType(java.lang.String name, java.lang.String code, com.obteto.types.type.EventType type){
	}

	public EventStatusType(){
	}

	public java.lang.String getName(){
		return null;
	}

	public void setName(java.lang.String name){
	}

	public java.lang.String getCode(){
		return null;
	}

	public void setCode(java.lang.String code){
	}

	public java.lang.String getUri(){
		return null;
	}

	public void setUri(java.lang.String uri){
	}

	public int getId(){
		return 1;
	}

	public void setId(int id){
	}

	public com.obteto.types.type.EventType getType(){
		return null;
	}

	public void setType(com.obteto.types.type.EventType type){
	}

	/// <summary>
	/// Returns null rather than text, so callers formatting the object through this method must
	/// handle null.
	/// </summary>
	public java.lang.String toString(){
		return null;
	}
}
}
