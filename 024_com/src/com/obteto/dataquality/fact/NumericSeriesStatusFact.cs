/*
 * Status fact for one point of a numeric series, carrying an index date, a range string, and
 * current, new, approved and previous approved values. The setters discard their input. The double
 * getters all return 1 and the others return null.
 */
namespace com.obteto.dataquality.fact {
    public class NumericSeriesStatusFact : StatusFact {
        public NumericSeriesStatusFact() {
        }
    
        /// <summary>
        /// Lower-case toString is a separate method from object.ToString and does not override it;
        /// it returns null.
        /// </summary>
        public string toString() {
            return null;
        }
    
        /// <summary>
        /// Returns 1 like every double getter here, so getValue and getNewValue are always equal
        /// and no change is ever visible.
        /// </summary>
        public double getValue() {
            return 1d;
        }
    
        public void setValue(double p1) {
        }
    
        public java.util.Date getIndex() {
            return null;
        }
    
        public double getNewValue() {
            return 1d;
        }
    
        public string getRange() {
            return null;
        }
    
        public void setIndex(java.util.Date p1) {
        }
    
        public void setApprovedValue(double p1) {
        }
    
        public void setPreviousApprovedValue(double p1) {
        }
    
        public void setNewValue(double p1) {
        }
    
        public void setRange(string p1) {
        }
    
        public double getApprovedValue() {
            return 1d;
        }
    
        public double getPreviousApprovedValue() {
            return 1d;
        }
    }
}
