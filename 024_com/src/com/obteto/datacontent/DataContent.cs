using System;
using java.util;
namespace com.obteto.datacontent{
/// <summary>
/// Adds files, sets, licences and categories to the inherited info fields.
/// </summary>
public class DataContent : com.obteto.datacontent.DataContentInfo, java.io.Serializable{

	public DataContent(){
	}

	public com.obteto.datacontent.DataContentFile[] getFiles(){
		return null;
	}

	public void setFiles(com.obteto.datacontent.DataContentFile[] files){
	}

	public com.obteto.datacontent.DataContentSet[] getSets(){
		return null;
	}

	public void setSets(com.obteto.datacontent.DataContentSet[] sets){
	}

	/// <summary>
	/// Each Collection accessor pairs with an array getter, and both return null here.
	/// </summary>
	public java.util.Collection files(){
		return null;
	}

	public java.util.Collection sets(){
		return null;
	}
	/**
	 * This method copies info from source data content into this content
	 * @param source the data content from which to copy attributes
	 * @return reference to this object
	 */
	public com.obteto.datacontent.DataContent copyFrom(com.obteto.datacontent.DataContent source){
		// Returns null, not this, despite the comment.
		return null;
	}
	/**
	 * Returns a DataContent with a given code out of a list of data contents
	 * @param contents the DataContent array to search
	 * @param codeString the data content name to search for
	 * @return the matching DataContent or null
	 */
	public static com.obteto.datacontent.DataContent getDataContentByCode(com.obteto.datacontent.DataContent[] contents, java.lang.String codeString){
		return null;
	}

	public com.obteto.datacontent.DataLicense[] getLicenses(){
		return null;
	}

	public void setLicenses(com.obteto.datacontent.DataLicense[] licenses){
	}

	public java.util.Collection licenses(){
		return null;
	}

	public com.obteto.datacontent.DataCategory[] getCategories(){
		return null;
	}

	/// <summary>
	/// The parameter name refers to dataset categories; the type is DataCategory.
	/// </summary>
	public void setCategories(com.obteto.datacontent.DataCategory[] dataSetCategories){
	}

	public java.util.Collection categories(){
		return null;
	}
}
}
