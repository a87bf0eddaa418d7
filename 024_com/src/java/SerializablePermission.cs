/*
 * Defines SerializablePermission as a BasicPermission with a parameterless constructor.
 */
namespace java {
	namespace io {
		public class SerializablePermission : java.security.BasicPermission
		{
			public SerializablePermission() {}
		}
	}
}
