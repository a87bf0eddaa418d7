/*
 * Status fact for a curve that adds curve info, date and version, plus current and new exported
 * flags and a first-version flag. The setters store nothing. The object getters return null and
 * the boolean ones return true.
 */
namespace com.obteto.dataquality.fact {
    public class CurveStatusFact : StatusFact {
        public CurveStatusFact() {
        }
    
        public com.obteto.gdm.model.CurveDate getCurveDate() {
            return null;
        }
    
        public com.obteto.gdm.model.CurveVersion getCurveVersion() {
            return null;
        }
    
        public void setCurveInfo(com.obteto.gdm.model.CurveInfo p1) {
        }
    
        public void setCurveDate(com.obteto.gdm.model.CurveDate p1) {
        }
    
        public void setCurveVersion(com.obteto.gdm.model.CurveVersion p1) {
        }
    
        /// <summary>
        /// Holds the new exported flag, as distinct from setExportedStatus below, which holds the
        /// current one. Both bodies are empty.
        /// </summary>
        public void setNewExportedStatus(bool p1) {
        }
    
        public void setExportedStatus(bool p1) {
        }
    
        public com.obteto.gdm.model.CurveInfo getCurveInfo() {
            return null;
        }
    
        /// <summary>
        /// Always true, as are isNewExportedStatus and isFirstVersion, so comparing the current
        /// flag with the new one never finds a change.
        /// </summary>
        public bool isExportedStatus() {
            return true;
        }
    
        public bool isNewExportedStatus() {
            return true;
        }
    
        public bool isFirstVersion() {
            return true;
        }
    
        public void setFirstVersion(bool p1) {
        }
    }
}
