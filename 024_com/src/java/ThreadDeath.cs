/*
 * Defines ThreadDeath as an Error with only a parameterless constructor.
 */
namespace java {
	namespace lang {
		public class ThreadDeath : Error
		{
			public ThreadDeath() {}
		}
	}
}
