/*
 * Base status fact that pairs each current status with a new one: data action, quality check,
 * multi-source check, data delivery and lock. It also carries reason, user, version, profile and
 * model info. None of the setters stores anything. The object getters return null and both lock
 * predicates return true. A current-versus-new comparison made through these getters therefore
 * never sees a difference.
 */
namespace com.obteto.dataquality.fact {
    using System;
    public class StatusFact : com.obteto.intelligence.VeldeliaFact {
        public StatusFact() {
        }
    
        public string getReason() {
            return null;
        }
    
        public void setReason(string p1) {
        }
    
        public string getUser() {
            return null;
        }
    
        public void setUser(string p1) {
        }
    
        /// <summary>
        /// Returns null even after setVersion, so callers must not dereference the result.
        /// </summary>
        public com.obteto.gdm.model.Version getVersion() {
            return null;
        }
    
        public com.obteto.gdm.model.Profile getProfile() {
            return null;
        }
    
        public void setNewDataActionStatus(com.lorvidex.gdm.DataActionStatus p1) {
        }
    
        public void setDataActionStatus(com.lorvidex.gdm.DataActionStatus p1) {
        }
    
        /// <summary>
        /// The new data action status is read here and the current one through getDataActionStatus
        /// further down; both return null.
        /// </summary>
        public com.lorvidex.gdm.DataActionStatus getNewDataActionStatus() {
            return null;
        }
    
        public void setQualityCheckStatus(com.lorvidex.gdm.QualityCheckStatus p1) {
        }
    
        public void setLockStatus(bool p1) {
        }
    
        public void setNewLockStatus(bool p1) {
        }
    
        public void setModelInfo(com.obteto.gdm.model.ModelInfo p1) {
        }
    
        /// <summary>
        /// setNewStatus and setOldStatus take doubles but have no matching getters.
        /// getNewCombinedStatus returns 1 whatever was passed to either.
        /// </summary>
        public void setNewStatus(double p1) {
        }
    
        public void setOldStatus(double p1) {
        }
    
        public void setDataDeliveryStatus(com.lorvidex.gdm.DataDeliveryStatus p1) {
        }
    
        public com.lorvidex.gdm.DataActionStatus getDataActionStatus() {
            return null;
        }
    
        public com.lorvidex.gdm.QualityCheckStatus getQualityCheckStatus() {
            return null;
        }
    
        /// <summary>
        /// Returns null, as does its new-status counterpart getNewMultiSourceCheckStatus.
        /// </summary>
        public com.lorvidex.gdm.MultiSourceCheckStatus getMultiSourceCheckStatus() {
            return null;
        }
    
        public void setMultiSourceCheckStatus(com.lorvidex.gdm.MultiSourceCheckStatus p1) {
        }
    
        public com.lorvidex.gdm.DataDeliveryStatus getDataDeliveryStatus() {
            return null;
        }
    
        public com.lorvidex.gdm.QualityCheckStatus getNewQualityCheckStatus() {
            return null;
        }
    
        public void setNewQualityCheckStatus(com.lorvidex.gdm.QualityCheckStatus p1) {
        }
    
        public com.lorvidex.gdm.MultiSourceCheckStatus getNewMultiSourceCheckStatus() {
            return null;
        }
    
        public void setNewMultiSourceCheckStatus(com.lorvidex.gdm.MultiSourceCheckStatus p1) {
        }
    
        public com.lorvidex.gdm.DataDeliveryStatus getNewDataDeliveryStatus() {
            return null;
        }
    
        public void setNewDataDeliveryStatus(com.lorvidex.gdm.DataDeliveryStatus p1) {
        }
    
        public com.obteto.gdm.model.ModelInfo getModelInfo() {
            return null;
        }
    
        public void setProfile(com.obteto.gdm.model.Profile p1) {
        }
    
        public void setVersion(com.obteto.gdm.model.Version p1) {
        }
    
        /// <summary>
        /// isLockStatus and isNewLockStatus both return true, so a lock change is never reported.
        /// </summary>
        public bool isLockStatus() {
            return true;
        }
    
        public bool isNewLockStatus() {
            return true;
        }
    
        /// <summary>
        /// Returns 1 regardless of any status set on this object.
        /// </summary>
        public double getNewCombinedStatus() {
            return 1d;
        }
    }
}
