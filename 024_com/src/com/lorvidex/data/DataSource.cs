/*
 * The static provider() returns null, so no DataProvider is obtained here.
 */
namespace com.lorvidex.data
{
    public class DataSource {
        public DataSource() { }
        public static DataProvider provider() { return null; }
    }
}
