/*
 * Extends ModelInfo with collections of profiles, curves, options, matrices, identities, events,
 * group ids and property values, looked up by name, id or type code. None of it holds state: each
 * method returning an object, array or collection returns null. Each setter, including the static
 * setIdentities overload, setProperty and setOriginalPropertiesLocal, discards its input. A lookup
 * after a matching set, such as getCurveByName after setCurves, therefore yields null, so callers
 * must handle a missing result on each path.
 */
using System;
using com.obteto.@event;
using com.obteto.types.identity;
using com.obteto.types.type;

namespace com.obteto.gdm.model {
    public class Model : ModelInfo, java.io.Serializable {
        public Model(Model p1) {}
        /// <summary>
        /// Does not forward its ten arguments to the matching ModelInfo constructor, so the base
        /// runs its parameterless constructor and both ignore the values.
        /// </summary>
        public Model(int p1, java.lang.String p2, java.lang.String p3, java.lang.String p4, java.lang.String p5, int p6, java.lang.String p7, int p8, int p9, int p10) {}
        public Model() {}
        /// <summary>
        /// setProperty and getProperty pair by name, but the value is not kept: getProperty returns
        /// null for any key, including one just set.
        /// </summary>
        public void setProperty(java.lang.String p1, java.lang.Object p2) {}
        public java.lang.Object getProperty(java.lang.String p1) {
            return null;
        }
        public ModelPropertyValue[] getProperties() {
            return null;
        }
        public void setProperties(ModelPropertyValue[] p1) {}
        public java.util.Collection properties() {
            return null;
        }
        public void initializeIDsToZero() {}
        public java.util.Collection events() {
            return null;
        }
        public java.util.Collection identities() {
            return null;
        }
        public java.lang.String getProfileName(java.lang.String p1) {
            return null;
        }
        public com.obteto.types.identity.Identity[] getIdentities() {
            return null;
        }
        public void setIdentities(com.obteto.types.identity.Identity[] p1) {}
        /// <summary>
        /// Static overload that takes the target model explicitly; it changes nothing on that
        /// model, and passing null does not throw.
        /// </summary>
        public static void setIdentities(Model p1, com.obteto.types.identity.Identity[] p2) {}
        public java.util.Collection profiles() {
            return null;
        }
        public java.util.Collection curves() {
            return null;
        }
        public java.util.Collection options() {
            return null;
        }
        public java.util.Collection matrices() {
            return null;
        }
        public com.obteto.@event.Event[] getEvents() {
            return null;
        }
        public void setEvents(com.obteto.@event.Event[] p1) {}
        /// <summary>
        /// Overload of ModelInfo.getProfileByName(Profile[], String) that takes only the name; both
        /// return null for any input.
        /// </summary>
        public Profile getProfileByName(java.lang.String p1) {
            return null;
        }
        public Curve[] getCurves() {
            return null;
        }
        public Matrix[] getMatrices() {
            return null;
        }
        public Option[] getOptions() {
            return null;
        }
        public Curve getCurveByName(java.lang.String p1) {
            return null;
        }
        public Profile[] getProfiles() {
            return null;
        }
        public Matrix getMatrixByName(java.lang.String p1) {
            return null;
        }
        public Option getOptionByName(java.lang.String p1) {
            return null;
        }
        public java.util.Collection groupModels() {
            return null;
        }
        public java.util.Collection groupDatas() {
            return null;
        }
        public void setProfiles(com.obteto.gdm.model.Profile[] p1) {}
        public java.lang.Integer[] getGroupModels() {
            return null;
        }
        public void setGroupModels(java.lang.Integer[] p1) {}
        public java.lang.Integer[] getGroupDatas() {
            return null;
        }
        public void setGroupDatas(java.lang.Integer[] p1) {}
        /// <summary>
        /// Returns null for any identity type, so no identity can be obtained through this path.
        /// </summary>
        public com.obteto.types.identity.Identity getIdentity(com.obteto.types.type.IdentityType p1) {
            return null;
        }
        public Profile getProfileById(int p1) {
            return null;
        }
        public Curve getCurveById(int p1) {
            return null;
        }
        public Matrix getMatrixById(int p1) {
            return null;
        }
        public Option getOptionById(int p1) {
            return null;
        }
        public Profile getProfileByTypeCode(java.lang.String p1) {
            return null;
        }
        /// <summary>
        /// Returns null without consulting getDefaultProfile or getDefaultProfileName from
        /// ModelInfo.
        /// </summary>
        public Profile getDefaultProfileAsObject() {
            return null;
        }
        public void setCurves(com.obteto.gdm.model.Curve[] p1) {}
        public void setMatrices(com.obteto.gdm.model.Matrix[] p1) {}
        public void setOptions(com.obteto.gdm.model.Option[] p1) {}
        /// <summary>
        /// getGroupDataIds and getGroupModelIds sit beside getGroupDatas and getGroupModels; all
        /// four return null, even after setGroupDatas or setGroupModels.
        /// </summary>
        public java.lang.Integer[] getGroupDataIds() {
            return null;
        }
        public java.lang.Integer[] getGroupModelIds() {
            return null;
        }
        public void setOriginalPropertiesLocal(com.obteto.gdm.model.ModelPropertyValue[] p1) {}
        /// <summary>
        /// Reads nothing written by setOriginalPropertiesLocal and returns null whatever was passed
        /// there.
        /// </summary>
        public com.obteto.gdm.model.ModelPropertyValue[] getOrginalProperties() {
            return null;
        }
    }
}
