using System;
using java.util;
namespace com.obteto.datacontent{
/// <summary>
/// Inherits the package info fields; this class adds the dataset package list.
/// </summary>
public class DataPackage : com.obteto.datacontent.DataPackageInfo, java.io.Serializable{

	public DataPackage(){
	}

	public com.obteto.datacontent.DatasetPackage[] getDatasetPackages(){
		// Null here, so a package can report no dataset packages as null instead of an empty
		// array.
		return null;
	}

	public void setDatasetPackages(com.obteto.datacontent.DatasetPackage[] sets){
	}

	public java.util.Collection datasetPackages(){
		return null;
	}
	/**
	 * This method copies info from source dataset into this dataset
	 * @param source the Dataset package from which to copy attributes
	 * @return reference to this object
	 */
	public com.obteto.datacontent.DataPackage copyFrom(com.obteto.datacontent.DataPackage source){
		// The comment says this object is returned, but this body returns null; do not chain on
		// it.
		return null;
	}
	/**
     * Returns Data Package with a given code
     * @param sets the Data Package array
     * @param codeString the Data Package code which needs to be found in the Data Package array
     * @return the Data Package with the given code
     */
	public static com.obteto.datacontent.DataPackage getDataPackageByCode(com.obteto.datacontent.DataPackage[] sets, java.lang.String codeString){
		// Returns null for every code, so a missing package and a found one are indistinguishable
		// here.
		return null;
	}
	/**
     * Returns DataPackageInfo for a given index
     * @param set the Data Package array
     * @param index numeric index which needs to be used to filter the appropriate Data Package array
     * @return the DataPackageInfo for a given index
     */
	public static com.obteto.datacontent.DataPackage getDataPackageForIndex(java.util.Collection set, int index){
		// Takes a Collection, not an array; the index is not checked against its size in this
		// body.
		return null;
	}
	/**
     * Returns DataPackageInfo for a one of the Data Package
     * @param sets the Data Package array
     * @param id the id of the Data Package to find
     * @return the DataPackageInfo for a given id
     */
	public static com.obteto.datacontent.DataPackage findInfo(com.obteto.datacontent.DataPackage[] sets, int id){
		// Same null-on-every-id behaviour as getDataPackageByCode.
		return null;
	}
	/**
     * This method returns the list of Dataset Ids of various Dataset Packages
     * @param onePackage the Data Package
     * @return the array of Dataset Ids of various Dataset Packages
     */
	public static java.lang.Integer[] getDatasetPackageIds(com.obteto.datacontent.DataPackage onePackage){
		// Returns boxed Integer ids, so elements may be null as well as the array.
		return null;
	}
	/**
     * Returns Package Dataset with a given code
     * @param packageCode the Package Dataset code which needs to be found in the Dataset Package array
     * @return the Package Dataset with the given code
     */
	public com.obteto.datacontent.DatasetPackage getDatasetPackageByCode(java.lang.String packageCode){
		// Instance lookup over this package's own dataset packages; returns null here.
		return null;
	}
}
}
