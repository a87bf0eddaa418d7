using System;
using java.util;
using java.lang;
using com.obteto.conversion;
namespace com.obteto.types.type{
	/*
 * This class represents a unit type
 */
public class Unit : java.io.Serializable, java.lang.Comparable{

	/*
	 * Constructor
	 * @param id the id
	 * @param name the name
	 * @param uri the uri
	 * @param factor the factor
	 * @param isBase does this represent the base unit
	 * @param timeZone keeps track if this df uses time zone for its range processing
	 */
	public Unit(int id, java.lang.String name, java.lang.String uri, double factor, bool isBase, int timeZone){
	}

	/*
	 * Constructor
	 * @param id the id
	 * @param name the name
	 * @param uri the uri
	 * @param factor the factor
	 * @param isBase does this represent the base unit
	 * @param timeFactor what time offset does this df use
	 * @param timeZone keeps track if this df uses time zone for its range processing
	 */
	public Unit(int id, java.lang.String name, java.lang.String uri, double factor, bool isBase, double timeFactor, int timeZone){
	}

	public Unit(){
	}
	/*
	 * Gets the name for this unit
	 *
	 * @return
	 */
	public java.lang.String getName(){
		return null;
	}
	/*
	 * Sets the name for this unit
	 *
	 * @param name
	 */
	public void setName(java.lang.String name){
	}

	public void setId(int id){
	}
	/*
	 * Gets the id for this unit.
	 * This is for internal use only, not for display.
	 */
	public int getId(){
		return 1;
	}

	public java.lang.String getUri(){
		return null;
	}

	public java.lang.String getCode(){
		return null;
	}

	public void setCode(java.lang.String code){
	}
	/*
	 * Gets the base id for this unit.
	 * This is for internal use, but related ones will be the same as siblings
	 */
	public int getParentId(){
		return 1;
	}

	public void setParentId(int dv_id){
	}
	/*
	 * Gets the dimension for this unit
	 */
	public int getDimensionId(){
		return 1;
	}

	public void setDimensionId(int id){
	}
	/*
	 * Gets the is base status
	 */
public bool getIsBase(){
		return true;
	}

	public void setIsBase(bool val){
	}
	/*
	 * Gets weather the unit supports time zones when converting ranges
	 */
	public bool getIsTimeBased(){
		return true;
	}

	public void setIsTimeBased(bool val){
	}
	/*
	 * Gets is metric status
	 */
	public bool getIsMetric(){
		return true;
	}

	public void setIsMetric(bool val){
	}
	/*
	 * Get the conversion factor
	 */
public double getFactor(){
		return 1d;
	}

	public void setFactor(double val){
	}
	/*
	 * Get the time factor
	 */
public double getTimeFactor(){
		return 1d;
	}

	public void setTimeFactor(double time){
	}
	/*
	 * Gets the dimension name for this unit
	 */
	public java.lang.String getDimensionName(){
		return null;
	}
	/*
	 * Gets the Dimension constant for this units dimension id
	 */
	public com.obteto.conversion.Dimension getDimensionType(){
		return null;
	}

	/// <summary>
	/// A static lookup from dimension id; returns null for every id.
	/// </summary>
	public static com.obteto.conversion.Dimension getDimensionType(int dimension_id){
		return null;
	}

	/// <summary>
	/// Takes no argument, unlike the other setters; this body sets nothing.
	/// </summary>
	public void setUri(){
	}

	public com.obteto.types.type.Unit copyFrom(com.obteto.types.type.Unit unitSource){
		return null;
	}
	/*
	 * Method to compare the <code>Unit</code> to another Unit.
	 *
	 * @param unit Unit to be compared to
	 *
	 * @return boolean comparison - only looks at units - don't even care about the df types (precision, etc)
	 */
	public bool equals(com.obteto.types.type.Unit unit){
		return true;
	}

	/// <summary>
	/// Both compareTo forms return 1 whatever they are given.
	/// </summary>
	public int compareTo(com.obteto.types.type.Unit @object){
		return 1;
	}

	public int compareTo(java.lang.Object @object){
		return 1;
	}

	public java.lang.String toString(){
		return null;
	}
}
}
