using java.util;
namespace com.obteto.types.type{
	/**
 * A data type property item 
 */
public class DataTypeProperty : com.obteto.types.type.PropertyItem{

	public DataTypeProperty(){
	}
	/**
     * Constructor to create a DataType property (clone method)
     * @param source the property item
     */
public DataTypeProperty(com.obteto.types.type.PropertyItem source){
	}
	/**
     * Static method to convert property item to data type property
     * @param source the property item
     * @return the cloned data type property
     */
	public static com.obteto.types.type.DataTypeProperty clone(com.obteto.types.type.PropertyItem source){
		// Returns null for any source.
		return null;
	}
	/**
     * Static method to convert property item array to data type property
     * @param source the property item array
     * @return the cloned data type property array
     */
	public static com.obteto.types.type.DataTypeProperty[] clone(com.obteto.types.type.PropertyItem[] source){
		// Returns null for arrays, including empty ones.
		return null;
	}
}
}
