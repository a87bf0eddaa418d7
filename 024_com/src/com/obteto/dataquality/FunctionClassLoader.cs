/*
 * A ClassLoader subclass whose constructors take an optional parent loader; the static
 * loadDynamicFunction has an empty body.
 */
namespace com.obteto.dataquality
{
	public class FunctionClassLoader : java.lang.ClassLoader
	{
		public FunctionClassLoader(java.lang.ClassLoader p1)
		{
		}
		public FunctionClassLoader()
		{
		}

		public static void loadDynamicFunction()
		{
		}
	}

}
