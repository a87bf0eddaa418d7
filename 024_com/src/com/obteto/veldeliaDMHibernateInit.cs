/*
 * The constructor and init both do nothing, so calling init sets nothing up.
 */
namespace com.obteto
{
	public class veldeliaDMHibernateInit
	{
		public veldeliaDMHibernateInit()
		{
		}
		public void init()
		{
		}
	}
}
