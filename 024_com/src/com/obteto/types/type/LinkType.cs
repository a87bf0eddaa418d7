/*
 * Link type built on Type with a description and a system flag; getUri, getDescription and
 * copyFrom return null, getIsSystem returns true, and the setters keep nothing.
 */
using System;
using java.util;
namespace com.obteto.types.type{
	/*
 * This class represents a link
 */
public class LinkType : com.obteto.types.type.Type, java.io.Serializable{

	/*
	 * Creates a new LinkType instance.
	 */
	public LinkType(){
	}

	public java.lang.String getUri(){
		return null;
	}

	public java.lang.String getDescription(){
		return null;
	}

	public void setDescription(java.lang.String description){
	}

	/// <summary>
	/// Returns true even after setIsSystem(false).
	/// </summary>
	public bool getIsSystem(){
		return true;
	}

	public void setIsSystem(bool status){
	}

public com.obteto.types.type.LinkType copyFrom(com.obteto.types.type.LinkType linkType){
		return null;
	}
}
}
