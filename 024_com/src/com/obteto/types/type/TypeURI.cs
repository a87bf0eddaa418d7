/*
 * URI type over BaseURI whose two-argument constructor ignores resource and code; getName and
 * getCode return null.
 */
using System;
using java.util;
using com.lorvidex.util;
namespace com.obteto.types.type{
public class TypeURI : com.lorvidex.util.BaseURI{

	public TypeURI(java.lang.String resource, java.lang.String code){
	}

	public TypeURI():base(){
	}

	public java.lang.String getName(){
		return null;
	}

	public java.lang.String getCode(){
		return null;
	}
}
}
