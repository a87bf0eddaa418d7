using System;
using java.util;
namespace com.obteto.types.type{
	/*
 * This class represents identity
 */
public class IdentityType : com.obteto.types.type.Type, java.io.Serializable{

	/*
	 * Constructor
	 * @param name the name
	 * @param code the code
	 */
	public IdentityType(java.lang.String name, java.lang.String code){
	}

	/*
	 * Constructor
	 */
	public IdentityType(){
	}

	public java.lang.String toString(){
		return null;
	}

	/// <summary>
	/// Always true here.
	/// </summary>
	public bool getIsUnique(){
		return true;
	}

	public void setIsUnique(bool status){
	}

	/**
	 * To be used to copy a type from source to destination
	 * @param type the instanace from which to copy
	 */
	public com.obteto.types.type.IdentityType copyFrom(com.obteto.types.type.IdentityType type){
		// Returns null despite being meant for copying.
		return null;
	}
}
}
