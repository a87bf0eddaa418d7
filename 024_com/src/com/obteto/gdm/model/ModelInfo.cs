/*
 * Serializable base of Model exposing code, uri, description, type, status, category, template,
 * default profile, tag and dataset package accessors. It also has helpers that search arrays of
 * profiles, curves, matrices and options by name. The class has no fields: setters and copy
 * methods discard input, reference-returning methods return null, int getters return 1 and
 * isProfileExists returns true. The static toIDs and toURIs return null rather than an array for
 * any input, whether empty or null.
 */
using System;

namespace com.obteto.gdm.model {
    public class ModelInfo : java.io.Serializable {
        /// <summary>
        /// Ignores all ten arguments, so a model built this way reports the same values as one
        /// built with no arguments.
        /// </summary>
        public ModelInfo(int p1, java.lang.String p2, java.lang.String p3, java.lang.String p4, java.lang.String p5, int p6, java.lang.String p7, int p8, int p9, int p10) {}
        public ModelInfo(ModelInfo p1) {}
        public ModelInfo() {}
        public java.lang.String toString() {
            return null;
        }
        public java.lang.String getName() {
            return null;
        }
        public int getId() {
            return 1;
        }
        public void setName(java.lang.String p1) {}
        public void copy(ModelInfo p1) {}
        public com.obteto.types.type.ModelType getType() {
            return null;
        }
        public void setId(int p1) {}
        public void copyFrom(ModelInfo p1) {}
        public java.lang.String getCode() {
            return null;
        }
        public void setCode(java.lang.String p1) {}
        public java.lang.String getUri() {
            return null;
        }
        public java.lang.String getDescription() {
            return null;
        }
        public void setDescription(java.lang.String p1) {}
        public int getTypeId() {
            return 1;
        }
        public void setTypeId(int p1) {}
        public void setStatus(int p1) {}
        public void setUri(java.lang.String p1) {}
        public java.lang.String getDefaultProfile() {
            return null;
        }
        public void setDefaultProfile(java.lang.String p1) {}
        public int getStatus() {
            return 1;
        }
        public void setCategory(java.lang.String p1) {}
        public int getTemplateId() {
            return 1;
        }
        public java.lang.String getCategory() {
            return null;
        }
        public com.obteto.gdm.template.core.Template getTemplate() {
            return null;
        }
        public void setTemplateId(int p1) {}
        /// <summary>
        /// These instance methods take the array to search but read neither the array nor the name,
        /// so each returns null for any array and name.
        /// </summary>
        public com.obteto.gdm.model.Profile getProfileByName(com.obteto.gdm.model.Profile[] p1, java.lang.String p2) {
            return null;
        }
        public static java.lang.Integer[] toIDs(com.obteto.gdm.model.ModelInfo[] p1) {
            return null;
        }
        public com.obteto.gdm.model.Curve getCurveByName(com.obteto.gdm.model.Curve[] p1, java.lang.String p2) {
            return null;
        }
        public static java.lang.String[] toURIs(com.obteto.gdm.model.ModelInfo[] p1) {
            return null;
        }
        public com.obteto.gdm.model.Matrix getMatrixByName(com.obteto.gdm.model.Matrix[] p1, java.lang.String p2) {
            return null;
        }
        public com.obteto.gdm.model.Option getOptionByName(com.obteto.gdm.model.Option[] p1, java.lang.String p2) {
            return null;
        }
        /// <summary>
        /// Accepts a Model and changes neither that model nor this instance.
        /// </summary>
        public void copyModelNewCode(com.obteto.gdm.model.Model p1) {}
        public java.lang.String toModelURI() {
            return null;
        }
        /// <summary>
        /// Returns true for any array and name, including null or empty ones.
        /// </summary>
        public bool isProfileExists(com.obteto.gdm.model.Profile[] p1, java.lang.String p2) {
            return true;
        }
        /// <summary>
        /// The Local setters store nothing, so getTemplate and getModelTemplate return null
        /// afterwards.
        /// </summary>
        public void setTemplateLocal(com.obteto.gdm.template.core.Template p1) {}
        public com.obteto.gdm.model.ModelTemplate getModelTemplate() {
            return null;
        }
        public void setModelTemplateLocal(com.obteto.gdm.model.ModelTemplate p1) {}
        /// <summary>
        /// Returns null for any object earlier passed to setTag.
        /// </summary>
        public java.lang.Object getTag() {
            return null;
        }
        public void setTag(java.lang.Object p1) {}
        public java.lang.String getDefaultProfileName() {
            return null;
        }
        public int getDatasetPackageId() {
            return 1;
        }
        public void setDatasetPackageId(int p1) {}
    }
}
