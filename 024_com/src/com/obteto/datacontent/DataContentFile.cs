/*
 * Extends DataContentFileInfo with data loads and a lookup by code; copy, copyFrom, dataLoads and
 * getDataLoads return null, and setDataLoads discards its array.
 */
using System;
using java.util;
namespace com.obteto.datacontent{
public class DataContentFile : com.obteto.datacontent.DataContentFileInfo, java.io.Serializable{

	public DataContentFile(){
	}

	public com.obteto.datacontent.DataContentFile copy(com.obteto.datacontent.DataContentFile file){
		return null;
	}

	public com.obteto.datacontent.DataContentFile copyFrom(com.obteto.datacontent.DataContentFile source){
		return null;
	}

	public java.util.Collection dataLoads(){
		return null;
	}

	public com.obteto.datacontent.DataLoad[] getDataLoads(){
		return null;
	}

	public void setDataLoads(com.obteto.datacontent.DataLoad[] loads){
	}

	/// <summary>
	/// Returns null for any files array and code string, including one that matches, so callers
	/// must handle null.
	/// </summary>
	public static com.obteto.datacontent.DataContentFile getDataContentFileByCode(com.obteto.datacontent.DataContentFile[] files, java.lang.String codeString){
		return null;
	}
}
}
