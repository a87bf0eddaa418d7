using System;
using java.util;
using java.lang;
namespace com.obteto.types.type{
	/*
 * A Type represents a the domain of a set of Objects and perhaps some methods applicable to objects of that type.  
 * A type can also be accessed by components of GDM, so that authorized users can view information about that type, 
 * create, modify, and delete objects of that type. A type has a name and code as attributes.  In particular, 
 * a system provided Type has the boolean value 'true' for its isSystem attribute. 
 */
public class Type : java.io.Serializable{

	public Type(java.lang.String name, java.lang.String code){
	}

	public Type(){
	}

	public java.lang.String getName(){
		return null;
	}

	public void setName(java.lang.String name){
	}
	/*
	 * Returns the code corresponding to this STD type definition.
	 *
	 * @return This objects as a string in the format specified by the existing code type
	 */
	public java.lang.String getCode(){
		return null;
	}
	/*
	 * Sets the code corresponding to this STD type definition.
	 *
	 * @param code A code in string format which corresponds to the names specifed by the existing code type
	 */
	public void setCode(java.lang.String code){
	}
	/*
	 * Gets the URI corresponding to the type definition
	 */
	public java.lang.String getUri(){
		return null;
	}
	/**
     * Gets the isSystem status. This value is 'true' if this Type is self-describing.
     * @return 'true' if the type is self describing
     */
	public bool getIsSystem(){
		return true;
	}
	/**
     * Sets the isSystem status of this Type. If its 'true' this type will be covered by various 
     * build verify tests
     * @param status 'true' set the type to self describing
     */
	public void setIsSystem(bool status){
	}

	/// <summary>
	/// Returns null, not this.
	/// </summary>
	public com.obteto.types.type.Type copyFrom(com.obteto.types.type.Type type){
		return null;
	}

	/// <summary>
	/// Unlike the other setters, setUri has no parameter constraints documented.
	/// </summary>
	public void setUri(java.lang.String uri){
	}

	public java.lang.String toString(){
		return null;
	}

	public int getId(){
		return 1;
	}

	public void setId(int id){
	}

	/// <summary>
	/// An icon id; 1 here for every instance.
	/// </summary>
	public int getIconId(){
		return 1;
	}

	public void setIconId(int iconId){
	}
}
}
