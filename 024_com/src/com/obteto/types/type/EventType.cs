/*
 * Event type built on Type; its constructors ignore the code and name they are given, and toString
 * and getUri return null.
 */
using System;
using java.util;
namespace com.obteto.types.type{
	/*
 * This class represents an event type
 */
public class EventType : com.obteto.types.type.Type, java.io.Serializable{

	public EventType(){
	}

	public EventType(java.lang.String code){
	}

	public EventType(java.lang.String code, java.lang.String name){
	}

	public java.lang.String toString(){
		return null;
	}

	public java.lang.String getUri(){
		return null;
	}
}
}
