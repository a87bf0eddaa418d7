/*
 * Row of PropertyItem values tied to a model URI, with an id and an error message; values() and
 * getValues return null, getId returns 1, and the setters keep nothing.
 */
using System;
using java.util;
namespace com.obteto.types.type{
public class PropertyRow : java.io.Serializable{

	public PropertyRow(){
	}

	public java.lang.String toString(){
		return null;
	}

	public java.util.List values(){
		return null;
	}

	public int getId(){
		return 1;
	}

	public void setId(int id){
	}

	public java.lang.String getModelUri(){
		return null;
	}

	public void setModelUri(java.lang.String modelUri){
	}

	public com.obteto.types.type.PropertyItem[] getValues(){
		return null;
	}

	public void setValues(com.obteto.types.type.PropertyItem[] items){
	}

	/// <summary>
	/// Returns null even after setError has been called.
	/// </summary>
	public java.lang.String getError(){
		return null;
	}

	public void setError(java.lang.String errorMessage){
	}
}
}
