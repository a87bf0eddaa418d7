/*
 * Map of PropertyItem values keyed by string that gives fixed answers. containsKey, containsValue
 * and isEmpty return true, and size returns 1. get, put, remove, getProperty and the collection
 * and set views return null, while clear and putAll change nothing.
 */
using System;
using java.util;
namespace com.obteto.types.type{
public class PropertyItems : java.io.Serializable, java.util.Map{

	/// <summary>
	/// The items array is not stored, so a map built from it behaves like one from the no-argument
	/// constructor.
	/// </summary>
	public PropertyItems(com.obteto.types.type.PropertyItem[] items){
	}

	public PropertyItems(){
	}

	public bool containsKey(java.lang.Object obj){
		return true;
	}

	public bool containsValue(java.lang.Object value){
		return true;
	}

	public com.obteto.types.type.PropertyItem @get(java.lang.Object obj){
		return null;
	}

	public com.obteto.types.type.PropertyItem put(java.lang.String key, com.obteto.types.type.PropertyItem item){
		return null;
	}

	public java.lang.String getProperty(java.lang.String key){
		return null;
	}

	/// <summary>
	/// Returns null for any name and defaultValue.
	/// </summary>
	public java.lang.String getProperty(java.lang.String name, java.lang.String defaultValue){
		return null;
	}

	public com.obteto.types.type.PropertyItem remove(java.lang.Object key){
		return null;
	}

	public java.util.Collection values(){
		return null;
	}

	public void clear(){
	}

	public bool isEmpty(){
		return true;
	}

	public java.util.Set entrySet(){
		return null;
	}

	public void putAll(java.util.Map items){
	}

	public int size(){
		return 1;
	}

	public java.util.Set keySet(){
		return null;
	}
}
}
