/*
 * Abstract base with a protected constructor; only subclasses are instantiated.
 */
namespace java.io {
    public abstract class FileSystem {
        protected FileSystem() { }
    }
}
