/*
 * The constructor ignores its Throwable and implicitly calls the parameterless base constructor.
 */
namespace java.io {
    public class IOError : java.lang.Error {
        public IOError(java.lang.Throwable p1) { }
    }
}
