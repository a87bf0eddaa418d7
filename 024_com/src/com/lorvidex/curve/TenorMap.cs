/*
 * Offers a tenor collection with add and remove methods that take a ProcessLog, plus properties,
 * curve data and sorting. No call keeps state: size returns 1 and isSorted returns true even after
 * clear or setSorted(false), and the collection getters return null.
 */
namespace com.lorvidex.curve {
    using java.lang;
    using java.util;

    public class TenorMap {
        public TenorMap() { }

        public void add(ForwardContract c, ProcessLog p) { }

        public void clear() { }

        public int size() { return 1; }

        public Collection getProperties() { return null; }

        public void remove(String role, ProcessLog p) { }

        public void remove(ForwardContract c, ProcessLog p) { }

        public void setProperties(Collection properties) { }

        public com.lorvidex.data.CurveData getCurveData() { return null; }

        public ArrayList getTenors() { return null; }

        public void setTenors(ArrayList t) { }

        public bool isSorted() { return true; }

        public void addTenorOnly(ForwardContract c, ProcessLog p) { }

        /// <summary>
        /// All four sort overloads have empty bodies, so the ProcessLog and flags passed are never
        /// read.
        /// </summary>
        public void sortTenors(ProcessLog p, bool isMonth, bool isObteto) { }

        public void sortTenors(ProcessLog p) { }

        public void sortTenors() { }

        public void sortTenorsByType() { }

        public void setSorted(bool b) { }
    }
}
