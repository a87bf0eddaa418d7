using System;
using java.util;
using java.lang;
namespace com.obteto.types.type{
	/**
 * <p>Represents a veldelia timezone. Just models the timezone.</p>
 */
public class VeldeliaTimeZone : java.io.Serializable, java.lang.Comparable{

	public VeldeliaTimeZone(){
	}

	public VeldeliaTimeZone(java.lang.String name, java.lang.String registryName, java.lang.String code){
	}

	public java.lang.String getName(){
		return null;
	}

	public void setName(java.lang.String name){
	}

	public java.lang.String getRegistryName(){
		return null;
	}

	public void setRegistryName(java.lang.String registryName){
	}

	public java.lang.String getCode(){
		return null;
	}

	public void setCode(java.lang.String code){
	}

	public void setId(int id){
	}
	/*
	 * Returns the internal id for this timezone.
	 */
	public int getId(){
		return 1;
	}

	public java.lang.String toString(){
		return null;
	}

	public com.obteto.types.type.VeldeliaTimeZone copyFrom(com.obteto.types.type.VeldeliaTimeZone tz){
		return null;
	}
	/*
	 * Simple getter which gets the registry (i.e. Olsen) name for a GIN 
	 * timezone id.
	 *
	 * @param code The GIN code for the registry.
	 *
	 * @return The registry name for this GIN code, or null if we do not know a 
	 * value
	 */
	public static java.lang.String getTimeZone(java.lang.String code){
		return null;
	}

	/// <summary>
	/// The two compareTo overloads both return 1 for any argument, so sorting results depend on the
	/// algorithm used.
	/// </summary>
	public int compareTo(java.lang.Object o){
		return 1;
	}

	public int compareTo(com.obteto.types.type.VeldeliaTimeZone other){
		return 1;
	}

	/// <summary>
	/// Static registration with no effect in this body.
	/// </summary>
	public static void addTimeZone(com.obteto.types.type.VeldeliaTimeZone tz){
	}
}
}
