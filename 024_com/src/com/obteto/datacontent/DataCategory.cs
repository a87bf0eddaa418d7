/*
 * Serializable category record with a name, value, code filter and two ids; every getter returns
 * null or 1, and every setter, like copy, discards its argument, so values that are set are never
 * read back.
 */
using System;
using java.util;
namespace com.obteto.datacontent{
public class DataCategory : java.io.Serializable{

	public DataCategory(){
	}

	public java.lang.String getName(){
		return null;
	}

	public void setName(java.lang.String name){
	}

	public java.lang.String getValue(){
		return null;
	}

	public void setValue(java.lang.String value){
	}

	public java.lang.String getCodeFilter(){
		return null;
	}

	public void setCodeFilter(java.lang.String codeFilter){
	}

	public int getId(){
		return 1;
	}

	public void setId(int id){
	}

	public int getDataContentId(){
		return 1;
	}

	public void setDataContentId(int id){
	}

	public void copy(com.obteto.datacontent.DataCategory data){
	}
}
}
