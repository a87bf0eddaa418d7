/*
 * Table of PropertyItem columns and PropertyRow rows with a name and an id; the template
 * constructor and addColumns ignore their arguments, and the list, array and static helpers return
 * null.
 */
using System;
using java.util;
namespace com.obteto.types.type{
public class PropertyTable : java.io.Serializable{

	public PropertyTable(com.obteto.gdm.template.core.TemplateProperty template){
	}

	public PropertyTable(){
	}

	public java.lang.String getName(){
		return null;
	}

	public void setName(java.lang.String name){
	}

	public com.obteto.types.type.PropertyItem[] getColumns(){
		return null;
	}

	public void setColumns(com.obteto.types.type.PropertyItem[] columns){
	}

	public com.obteto.types.type.PropertyRow[] getRows(){
		return null;
	}

	public void setRows(com.obteto.types.type.PropertyRow[] rows){
	}

	public java.util.List rows(){
		return null;
	}

	public java.util.List columns(){
		return null;
	}

	public int getId(){
		return 1;
	}

	public void setId(int id){
	}

	public void addColumns(com.obteto.gdm.template.core.TemplateProperty[] templateProperties){
	}

	/// <summary>
	/// Returns null for any rows collection, whether it is empty or not.
	/// </summary>
	public static java.util.Collection rowIds(java.util.Collection rows){
		return null;
	}

	/// <summary>
	/// Returns null for any rows array, including a null or empty one.
	/// </summary>
	public static java.lang.String[] getModelUris(com.obteto.types.type.PropertyRow[] rows){
		return null;
	}
}
}
