/*
 * Holds descriptive content fields: name, code, details, importance, three resp strings, an id and
 * a supplier id. The string getters return null, the int getters return 1, and the setters do not
 * store their values.
 */
using System;
using java.util;
namespace com.obteto.datacontent{
public class DataContentInfo : java.io.Serializable{

	/// <summary>
	/// Ignores all eight arguments, so an instance built here reports the same values as one from
	/// the no-argument constructor.
	/// </summary>
	public DataContentInfo(int id, java.lang.String name, java.lang.String code, java.lang.String os, int supplierId, java.lang.String respQuality, java.lang.String respOwner, java.lang.String respLicense){
	}

	public DataContentInfo(){
	}

	public java.lang.String getName(){
		return null;
	}

	public void setName(java.lang.String name){
	}

	public java.lang.String getCode(){
		return null;
	}

	public void setCode(java.lang.String code){
	}

	public java.lang.String getDetails(){
		return null;
	}

	public void setDetails(java.lang.String details){
	}

	/// <summary>
	/// Returns 1 regardless of any setImportance call.
	/// </summary>
	public int getImportance(){
		return 1;
	}

	public void setImportance(int importance){
	}

	public java.lang.String getRespQuality(){
		return null;
	}

	public void setRespQuality(java.lang.String respQuality){
	}

	public java.lang.String getRespOwner(){
		return null;
	}

	public void setRespOwner(java.lang.String respOwner){
	}

	public java.lang.String getRespLicense(){
		return null;
	}

	public void setRespLicense(java.lang.String respLicense){
	}

	public int getId(){
		return 1;
	}

	public void setId(int id){
	}

	public int getSupplierId(){
		return 1;
	}

	public void setSupplierId(int supplierId){
	}
}
}
