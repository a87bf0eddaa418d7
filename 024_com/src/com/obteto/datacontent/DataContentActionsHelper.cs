using System;
using java.util;
namespace com.obteto.datacontent{
/// <summary>
/// An instance helper for supplier, package, content, file, load and subscription operations. Most
/// methods return null here, and the documented DataError throws do not occur in these bodies.
/// </summary>
public class DataContentActionsHelper{

	/**
	 * Constructor
	 */
	public DataContentActionsHelper(){
	}
	/**
	 * Gets all the data suppliers
	 * @return the list of data suppliers
	 * @throws DataError if data cannot be obtained
	 */
	public com.obteto.datacontent.DataSupplierInfo[] getAllDataSupplierInfos(){
		// Returns null, not an empty array, so callers must check before iterating.
		return null;
	}
	/**
     * Returns a list of readable models for the packages
     * @param packages the packages
     * @return the list of readable models
     * @throws DataError if data cannot be obtained
     */
	public java.util.Set getDistinctPackages(java.lang.String[] packages){
		return null;
	}
	/**
	 * Get all the suppliers readable by the user
	 * @return the list of data suppliers
	 * @throws DataError if data cannot be obtained
	 */
	public java.lang.String[] getUserModels(){
		return null;
	}
	/**
	 * Returns a list of readable models for the suppliers
	 * @param suppliers the suppliers
	 * @return the list of readable models
	 * @throws DataError if data cannot be obtained
	 */
	public java.util.Set getDistinctSuppliers(java.lang.String[] suppliers){
		return null;
	}
	/**
     * Returns an array of DataContentInfo 
     * @return the list of DataContentInfo
     * @throws DataError if data cannot be obtained
     */
	public com.obteto.datacontent.DataContentInfo[] getAllDataContentInfos(){
		return null;
	}

	/**
	 * Returns an array of DataPackageInfo 
	 * @return the list of DataPackageInfo
	 * @throws DataError if data cannot be obtained
	 */
	public com.obteto.datacontent.DataPackageInfo[] getAllDataPackageInfos(){
		return null;
	}
	/**
	 * Returns all the data packages readable by the user
	 * @return the list of data packages
	 * @throws DataError if data cannot be obtained
	 */
	public com.obteto.datacontent.DataPackage[] getUserDataPackages(){
		return null;
	}
	/**
	 * Updates a data package
	 * @param dataPackage the data package to save
	 * @return the updated source Data Package
	 * @throws DataError if data cannot be obtained
	 */
	public com.obteto.datacontent.DataPackage createOrUpdateDataPackage(com.obteto.datacontent.DataPackage dataPackage){
		return null;
	}
	
	/**
	 * Removes a data package set
	 * @param onePackage the sets to remove
	 * @throws DataError if data cannot be obtained
	 */
	public void removeSetPackageFromSet(com.obteto.datacontent.DatasetPackage[] onePackage){
	}
	/**
     * Returns a list of data packages using a specific data content set
     * @param contentSetCode the data content set code
     * @return the list of data packages
     * @throws DataError if data cannot be obtained
     */
	public com.obteto.datacontent.DataPackage[] getDataPackagesUsingContentSetCode(java.lang.String contentSetCode){
		return null;
	}
	/**
	 * Returns a data content set for a specific code
	 * @param codes the code 
	 * @return the list of matching data content sets or empty list
	 * @throws DataError if data cannot be obtained
	 */
	public com.obteto.datacontent.DataContentSet[] getDataContentSetForCodes(java.lang.String[] codes){
		return null;
	}
	/**
	 * Returns the data package with the provided code
	 * @param code the data package code
	 * @return the data package with provided code
	 * @throws DataError if data cannot be obtained
	 */
	public com.obteto.datacontent.DataPackage isReadEnabledForPackage(java.lang.String code){
		return null;
	}
	/**
	 * Creates a new data package
	 * @param setPackageCode the code
	 * @param setCode the set code 
	 * @return the data package created - if it doesn't exist
	 * @throws DataError if data cannot be obtained
	 */
	public com.obteto.datacontent.DataPackage createPackageAndSetPackage(java.lang.String setPackageCode, java.lang.String setCode){
		return null;
	}
	/**
     * Returns a data set package for a given package and set
     * @param onePackage the package  
     * @param setCode the set code 
     * @return the dataset package for a given package and set
     * @throws DataError if data cannot be obtained
     */
	public com.obteto.datacontent.DatasetPackage createDatasetPackage(com.obteto.datacontent.DataPackage onePackage, java.lang.String setCode){
		return null;
	}
	/**
	 * Updates a data package set
	 * @param onePackage the dataset package to create or update
	 * @return the updated dataset package
	 * @throws DataError if data cannot be obtained
	 */
	public com.obteto.datacontent.DatasetPackage createOrUpdateDatasetPackage(com.obteto.datacontent.DatasetPackage onePackage){
		return null;
	}
	/**
	 * Updates a data content set of a dataset package
	 * @param datasetPackage the dataset package
	 * @param contentSet the data content set
	 * @throws DataError if data cannot be obtained
	 */
	public void updateDataContentSet(com.obteto.datacontent.DatasetPackage datasetPackage, com.obteto.datacontent.DataContentSet contentSet){
	}
	/**
     * Returns the supplier of a data set package
     * @param packageSetId the id of the set package
     * @return the data supplier
     */
	public com.obteto.datacontent.DataSupplier getSupplierFromDatasetPackage(int packageSetId){
		return null;
	}
	/**
	 * Add data content to quartz scheduler
	 * @throws DataError if data cannot be obtained
	 */
	public void addAllDataFilesToQuartzScheduler(){
	}
	/**
	 * Remove data content from quartz scheduler
	 * @param id the id of the data content file
	 * @throws DataError if data cannot be obtained
	 */
	public void deleteQuartzSchedulerForDataFile(int id){
	}
	/**
	 * Remove data suppliers from quartz scheduler
	 * @param id the id of the data supplier
	 * @throws DataError if data cannot be obtained
	 */
	public void deleteQuartzSchedulerForSupplier(int id){
	}
	/**
	 * Create supplier
	 * @param supplier the supplier to create
	 * @return the created supplier
	 * @throws DataError if data cannot be obtained
	 */
	public com.obteto.datacontent.DataSupplier createOrUpdateSupplier(com.obteto.datacontent.DataSupplier supplier){
		return null;
	}

	/// <summary>
	/// User-scoped suppliers, analogous to getUserDataPackages.
	/// </summary>
	public com.obteto.datacontent.DataSupplier[] getUserSuppliers(){
		return null;
	}
	/**
	 * Determines if the user has read access for all suppliers 
	 * @throws DataError if data cannot be obtained
	 */
	public static bool isAllSuppliersReadEnabled(){
		return true;
	}
	/**
	 * Determines if the user has read access for a supplier 
	 * @param code the supplier code to check user read access 
	 * @throws DataError if data cannot be obtained
	 */
	public static void isSupplierReadEnabled(java.lang.String code){
	}
	/**
	 * Determines if the user has read access for all packages 
	 * @throws DataError if data cannot be obtained
	 */
	public static bool isAllPackagesReadEnabled(){
		return true;
	}
	/**
	 * Provides a data content info (only its name) for a given code
	 * @param code the code of the content 
	 * @return the dataContent info with only name
	 */
	public com.obteto.datacontent.DataContentFileInfo getDataContentInfoForFile(java.lang.String code){
		return null;
	}
	/**
	 * Add data content to quartz scheduler
	 * @param dataContent the data content
	 * @throws DataError if data cannot be obtained
	 */
	public void addDataFileToQuartzScheduler(com.obteto.datacontent.DataContentFileInfo dataContent){
	}
	/**
	 * Returns a data content for a given code
	 * @param code the code for which to provide info
	 * @return the data content info for a given code
	 */
	public com.obteto.datacontent.DataContentFileInfo getDataContentFileForCode(java.lang.String code){
		return null;
	}
	/**
	 * Returns an array of DataContentFileInfo 
	 * @return the list of DataContentFileInfo
	 */
	public com.obteto.datacontent.DataContentFileInfo[] getAllDataContentFileInfos(){
		return null;
	}
	/**
	 * Returns an array of DataOutputFileInfo 
	 * @return the list of DataOutputFileInfo
	 */
	public com.obteto.datacontent.DataOutputFileInfo[] getAllDataOutputFileInfos(){
		return null;
	}

	/// <summary>
	/// Removes by id; this body has no effect.
	/// </summary>
	public void removeDataOutputFile(int id){
	}
	/**
	 * Create dataload
	 * @param load the load to create
	 * @throws DataError if data cannot be obtained
	 */
	public void createDataLoad(com.obteto.datacontent.DataLoad load){
	}
	/**
	 * Create dataloads
	 * @param loads that the loads to create
	 * @throws DataError if data cannot be obtained
	 */
	public void createDataLoads(com.obteto.datacontent.DataLoad[] loads){
	}
	/**
	 * Save data file to file system
	 * @param file 
	 * @throws DataError if data cannot be obtained
	 */
	public void saveFile(com.obteto.datacontent.DataLoad file){
	}
	/**
	 * Read the data file 
	 * @param file 
	 * @throws DataError if data cannot be obtained
	 */
	public java.lang.String readFile(com.obteto.datacontent.DataLoad file){
		return null;
	}
	/**
	 * Get notification log 
	 * @param load
	 * @throws DataError if data cannot be obtained
	 */
	public java.lang.String getNotificationLog(com.obteto.datacontent.DataLoad load){
		return null;
	}
	/**
	 * Notify data load updates
	 * @param message
	 * @throws DataError if data cannot be obtained
	 */
	public void notifyDataLoadUpdates(java.lang.String message){
	}
	/**
	 * Check if data package properties are valid
	 * @param dataPackage the data package
	 * @param props the template properties 
	 * @throws DataError if data cannot be obtained
	 */
	public void checkForDataPackageProperties(com.obteto.datacontent.DataPackage dataPackage, com.obteto.types.type.PropertyItem[] props){
	}
	/**
	 * Check if dataset package properties are valid 
	 * @param datasetPackage the dataset package on which the data sets are assigned
	 * @param props the template properties
	 * @throws DataError if data cannot be obtained
	 */
	public void checkForDatasetPackageProperties(com.obteto.datacontent.DatasetPackage datasetPackage, com.obteto.types.type.PropertyItem[] props){
	}
	/**
	 * Check if subscription properties are valid 
	 * @param subscription the dataset subscription
	 * @param props the template properties
	 * @throws DataError if data cannot be obtained
	 */
	public void checkForDataSubscriptionProperties(com.obteto.datacontent.DataSubscription subscription, com.obteto.types.type.PropertyItem[] props){
	}
	/**
	 * Check if output file properties are valid 
	 * @param outputFile the output file
	 * @param props the template properties 
	 * @throws DataError if data cannot be obtained
	 */
	public void checkForDataOutputFileProperties(com.obteto.datacontent.DataOutputFile outputFile, com.obteto.types.type.PropertyItem[] props){
	}
	/**
	 * Update output file 
	 * @param outFile output file to update
	 * @throws DataError if data cannot be obtained
	 */
	public void updateDataOutputFileInfo(com.obteto.datacontent.DataContentFile outFile){
	}

	/**
	 * Check if data file properties are valid 
	 * @param file the data file
	 * @param props the template properties 
	 * @throws DataError if data cannot be obtained
	 */
	public void checkForDataFileProperties(com.obteto.datacontent.DataContentFile file, com.obteto.types.type.PropertyItem[] props){
	}
	/**
	 * Check if code is available for data package
	 * @param packageCode 
	 * @throws DataError if data cannot be obtained
	 */
	public void checkDataPackageCodeExistsInContentSet(java.lang.String packageCode){
	}
	/**
	 * Check if code is available for dataset
	 * @param setCode 
	 * @throws DataError if data cannot be obtained
	 */
	public void checkDatasetCodeExistsInDataPackage(java.lang.String setCode){
	}
	/**
	 * Update data output file
	 * @param dataSubscription the subscription
	 * @param outputFile the output file
	 * @throws DataError if data cannot be obtained
	 */
	public void updateDataOutputFile(com.obteto.datacontent.DataSubscription dataSubscription, com.obteto.datacontent.DataOutputFile outputFile){
	}
	/**
	 * Create subscription to output file
	 * @param outputFile the output file
	 * @param email the email address
	 * @throws DataError if data cannot be obtained
	 */
	public void addSubscriptionToOutputFile(com.obteto.datacontent.DataOutputFile outputFile, java.lang.String email){
	}
	/**
	 * Updates a data output
	 * @param outputFile the output file to update
	 * @throws DataError if data cannot be obtained
	 */
	public void updateOutputFiles(com.obteto.datacontent.DataOutputFile outputFile){
	}
	/**
	 * Removes a subscription
	 * @param id the subscription id to delete
	 * @throws DataError if data cannot be obtained
	 */
	public void removeDataSubscription(int id){
	}
	/**
	 * Updates a data subscription
	 * @param dataSubscription the subscription to update
	 * @return the updated subscription
	 * @throws DataError if data cannot be obtained
	 */
	public com.obteto.datacontent.DataSubscription updateDataSubscription(com.obteto.datacontent.DataSubscription dataSubscription){
		return null;
	}
	/**
	 * Convert the int time to time string 
	 * @param time
	 * @throws DataError if data cannot be obtained
	 */
	public java.lang.String convertTimeToStr(int time){
		return null;
	}
	/**
	 * Converts property items to xml elements
	 * @param xmlProps the xml element
	 * @param values the datFile properties
	 */
	public void toXML(com.lorvidex.gdmx.PropertiesType xmlProps, com.obteto.types.type.PropertyItem[] values){
	}
}
}
