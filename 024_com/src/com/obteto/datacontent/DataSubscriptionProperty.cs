using java.util;
namespace com.obteto.datacontent{
	/**
 * A Data Subscription property item 
 */
public class DataSubscriptionProperty : com.obteto.types.type.PropertyItem{

	public DataSubscriptionProperty(){
	}
	/**
     * Constructor to create a data subscription property (clone method)
     * @param source the property item
     */
public DataSubscriptionProperty(com.obteto.types.type.PropertyItem source){
	}
	/**
     * Static method to convert property item to data subscription property
     * @param source the property item
     * @return the cloned data subscription property
     */
	public static com.obteto.datacontent.DataSubscriptionProperty clone(com.obteto.types.type.PropertyItem source){
		// Returns null for any source item.
		return null;
	}
	/**
     * Static method to convert property item array to data subscription property
     * @param source the property item array
     * @return the cloned data subscription property array
     */
	public static com.obteto.datacontent.DataSubscriptionProperty[] clone(com.obteto.types.type.PropertyItem[] source){
		// Returns null, not an empty array, for any input.
		return null;
	}
}
}
