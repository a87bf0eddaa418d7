/*
 * License record tied to a content id and its data users, with type, quantity, cost, currency,
 * reference, contract and validity dates, plus copy and lookup helpers. The getters return null, 1
 * or 1d, setters and copy keep nothing, and the static lookups return null.
 */
using System;
using java.util;
namespace com.obteto.datacontent{
public class DataLicense : java.io.Serializable{

	public DataLicense(){
	}

	public int getType(){
		return 1;
	}

	public void setType(int type){
	}

	public int getQuantity(){
		return 1;
	}

	public void setQuantity(int qty){
	}

	/// <summary>
	/// Cost is a double and is returned as 1d whatever setCost received; the currency is held as a
	/// separate string.
	/// </summary>
	public double getCost(){
		return 1d;
	}

	public void setCost(double cost){
	}

	public java.lang.String getCurrency(){
		return null;
	}

	public void setCurrency(java.lang.String curr){
	}

	public java.lang.String getReference(){
		return null;
	}

	public void setReference(java.lang.String reference){
	}

	public java.lang.String getContract(){
		return null;
	}

	public void setContract(java.lang.String contract){
	}

	public DataUser[] getDataUsers(){
		return null;
	}

	public void setDataUsers(DataUser[] dataUsers){
	}

	/// <summary>
	/// Start and end times are java.util.Date values; both getters return null, and nothing here
	/// checks that the start comes before the end.
	/// </summary>
	public java.util.Date getStartTime(){
		return null;
	}

	public void setStartTime(java.util.Date startTime){
	}

	public java.util.Date getEndTime(){
		return null;
	}

	public void setEndTime(java.util.Date endTime){
	}

	public java.lang.String getDetails(){
		return null;
	}

	public void setDetails(java.lang.String details){
	}

	public int getId(){
		return 1;
	}

	public void setId(int id){
	}

	public int getContentId(){
		return 1;
	}

	public void setContentId(int contentId){
	}

	public java.util.Collection dataUsers(){
		return null;
	}
	/**
     * Copy this license to another license.
     * @param license the target license
     */
	public void copy(com.obteto.datacontent.DataLicense license){
	}
	/**
     * Copy this license to another license.
     * @param license the source license
     * @return this object
     */
	public com.obteto.datacontent.DataLicense copyFrom(com.obteto.datacontent.DataLicense license){
		return null;
	}

	/// <summary>
	/// Returns null for any licenses array and id, including an empty or null array.
	/// </summary>
	public static com.obteto.datacontent.DataLicense getDataLicenseById(com.obteto.datacontent.DataLicense[] licenses, int id){
		return null;
	}

	public static com.obteto.datacontent.DataLicense getDataLicenseByType(com.obteto.datacontent.DataLicense[] licenses, com.obteto.datacontent.DataLicense license){
		return null;
	}

	/// <summary>
	/// Returns null whatever before and after hold, so callers get no collection to iterate.
	/// </summary>
	public static java.util.Collection getDeletedDataLicenses(com.obteto.datacontent.DataLicense[] before, com.obteto.datacontent.DataLicense[] after){
		return null;
	}
}
}
