/*
 * Declares PropertiesType in com.lorvidex.gdmx as a class with no members.
 */
using java.math;
using com.lorvidex.stream;

namespace com.lorvidex.gdmx
{
	public class PropertiesType
	{
	}
}
