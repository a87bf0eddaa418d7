/*
 * Describes a data accessor through its name, id, description and data class, plus a property map.
 * The setters keep nothing and the getters return null or 1. The static getDataClassName returns
 * null for every int it is given.
 */
namespace com.obteto.data.accessor {
    using System;
    public class DataAccess : java.io.Serializable {
        public DataAccess() {
        }
    
        public string getName() {
            return null;
        }
    
        public int getId() {
            return 1;
        }
    
        public void setName(string p1) {
        }
    
        public void setId(int p1) {
        }
    
        public string getDescription() {
            return null;
        }
    
        public void setDescription(string p1) {
        }
    
        public string getDataClass() {
            return null;
        }
    
        public void setDataClass(string p1) {
        }
    
        /// <summary>
        /// Returns a null Map rather than an empty one, so iterating the result needs a null check.
        /// </summary>
        public java.util.Map getDataProperties() {
            return null;
        }
    
        /// <summary>
        /// Returns null for any code, so no class name can be looked up through it.
        /// </summary>
        public static string getDataClassName(int p1) {
            return null;
        }
    }
}
