/*
 * Supplier record that adds contents and contacts to DataSupplierInfo; the array and collection
 * getters, copyFrom and both static lookups return null, and the setters store nothing.
 */
using System;
using java.util;
namespace com.obteto.datacontent{
public class DataSupplier : DataSupplierInfo, java.io.Serializable{

	public DataSupplier(){
	}

	public java.util.Collection contacts(){
		return null;
	}

	public java.util.Collection contents(){
		return null;
	}

	public DataContent[] getContents(){
		return null;
	}

	public void setContents(DataContent[] contents){
	}

	public DataContact[] getContacts(){
		return null;
	}

	public void setContacts(DataContact[] contacts){
	}

	public DataSupplier copyFrom(DataSupplier source){
		return null;
	}

	/// <summary>
	/// Returns null for any collection and index, including negative or out-of-range ones.
	/// </summary>
	public static DataSupplier getDataSupplierForIndex(java.util.Collection set, int index){
		return null;
	}

	public static DataSupplier findInfo(DataSupplier[] sets, int id){
		return null;
	}
}
}
