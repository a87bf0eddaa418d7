using System;
using java.util;
namespace com.obteto.types.type{
	/*
 * This class represents a group type
 */
public class GroupType : com.obteto.types.type.Type, java.io.Serializable{

	/*
	 * Constructor
	 */
	public GroupType(){
	}

	public java.lang.String toString(){
		return null;
	}
}
}
