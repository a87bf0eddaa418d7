namespace java {
	namespace lang {
		/// <summary>
		/// Has the same no-storage behavior as ThreadLocal.
		/// </summary>
		public class InheritableThreadLocal : ThreadLocal
		{
			public InheritableThreadLocal() {}
		}
	}
}
