using System;
using java.util;
namespace com.obteto.datacontent{
	/**
 * This class represents the criteria used to search for datasets in the repository
 */
public class DataLoadSearchCriteria : com.obteto.datacontent.ContentSearchCriteria, java.io.Serializable{

public DataLoadSearchCriteria(){
	}

	public java.lang.String getLoadName(){
		return null;
	}

	public void setLoadName(java.lang.String loadName){
	}
	/**
	 * @return the properties
	 */
public com.obteto.types.type.PropertyItem[] getProperties(){
		return null;
	}
	/**
	 * @param properties the properties to set
	 */
	public void setProperties(com.obteto.types.type.PropertyItem[] properties){
	}

	/// <summary>
	/// The setters for modelCount, profileCount and fileSize come before their is-getters further
	/// down.
	/// </summary>
	public void setModelCount(bool modelCount){
	}
	
	public void setProfileCount(bool profileCount){
	}
	
	public void setFileSize(bool fileSize){
	}

	/**
	 * The earliest start time for data load
	 * @return the Timestamp of the earliest start time
	 */
	public java.util.Date getStartLoadFrom(){
		return null;
	}
	/**
	 * The earliest start time for data load.
	 * @param dataReceivedTimeLatest the Timestamp of the earliest start time
	 */
	public void setStartLoadFrom(java.util.Date dataReceivedTimeLatest){
	}
	/**
	 * @return the Timestamp from when the start load's are filtered to
	 */
	public java.util.Date getStartLoadTo(){
		return null;
	}
	/**
	 * @param dataReceivedTimeLatest the earliest data time which must match, null if no preference
	 */
	public void setStartLoadTo(java.util.Date dataReceivedTimeLatest){
	}
	
	/**
	 * The earliest completion time for data receipt.
	 * @return the Timestamp of the earliest data receipt time
	 */
	public java.util.Date getEndLoadFrom(){
		return null;
	}
	/**
	 * The earliest data receipt time for data load.
	 * @param dataReceivedTimeLatest the Timestamp of the earliest data receipt time
	 */
	public void setEndLoadFrom(java.util.Date dataReceivedTimeLatest){
	}
	/**
	 * @return the Timestamp from when the end load's are filtered to
	 */
	public java.util.Date getEndLoadTo(){
		return null;
	}
	/**
	 * @param dataReceivedTimeLatest the earliest data time which must match, null if no preference
	 */
	public void setEndLoadTo(java.util.Date dataReceivedTimeLatest){
	}
	/**
     * @return the status
     */
	public bool isStatus(){
		return true;
	}
	/**
	 * @param status the status to set
	 */
	public void setStatus(bool status){
	}
	/**
     * @return the modelCount
     */
	public bool isModelCount(){
		return true;
	}
	/**
     * @return the profileCount
     */
	public bool isProfileCount(){
		return true;
	}
	/**
     * @return the fileSize
     */
	public bool isFileSize(){
		return true;
	}
	
	/**
     * @return the custom
     */
	public bool getCustom(){
		return true;
	}
	/**
	 * @param custom the custom to set
	 */
	public void setCustom(bool custom){
	}
	/**
     * @return the fileLoadStartFrom
     */
	public java.util.Date getFileLoadStartFrom(){
		return null;
	}
	/**
	 * @param fileLoadStartFrom the fileLoadStartFrom to set
	 */
	public void setFileLoadStartFrom(java.util.Date fileLoadStartFrom){
	}
	/**
     * @return the fileLoadStartTo
     */
	public java.util.Date getFileLoadStartTo(){
		return null;
	}
	/**
	 * @param fileLoadStartTo the fileLoadStartTo to set
	 */
	public void setFileLoadStartTo(java.util.Date fileLoadStartTo){
	}
	/**
     * @return the fileLoadEndFrom
     */
	public java.util.Date getFileLoadEndFrom(){
		return null;
	}
	/**
	 * @param fileLoadEndFrom the fileLoadEndFrom to set
	 */
	public void setFileLoadEndFrom(java.util.Date fileLoadEndFrom){
	}
	/**
     * @return the fileLoadEndTo
     */
	public java.util.Date getFileLoadEndTo(){
		return null;
	}
	/**
	 * @param fileLoadEndTo the fileLoadEndTo to set
	 */
	public void setFileLoadEndTo(java.util.Date fileLoadEndTo){
	}
}
}
