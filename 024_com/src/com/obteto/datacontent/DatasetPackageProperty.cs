using java.util;
namespace com.obteto.datacontent{
	/**
 * A Dataset package property item 
 */
public class DatasetPackageProperty : com.obteto.types.type.PropertyItem{

	public DatasetPackageProperty(){
	}
	/**
     * Constructor to create a dataset package property (clone method)
     * @param source the property item
     */
public DatasetPackageProperty(com.obteto.types.type.PropertyItem source){
	}
	/**
     * Static method to convert property item to dataset package property
     * @param source the property item
     * @return the cloned dataset package property
     */
	public static com.obteto.datacontent.DatasetPackageProperty clone(com.obteto.types.type.PropertyItem source){
		// Returns null for any source, so the clone cannot be used without a null check.
		return null;
	}
	/**
     * Static method to convert property item array to dataset package property
     * @param source the property item array
     * @return the cloned dataset package property array
     */
	public static com.obteto.datacontent.DatasetPackageProperty[] clone(com.obteto.types.type.PropertyItem[] source){
		// Array form also returns null, not an empty array, even for an empty source.
		return null;
	}
}
}
