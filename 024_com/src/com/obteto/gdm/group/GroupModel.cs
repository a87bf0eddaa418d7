/*
 * Links a group id to a model id under its own id, with accessors for the Model and ModelInfo. The
 * int getters return 1 and the object getters return null.
 */
namespace com.obteto.gdm.group {
    using System;
    public class GroupModel : java.io.Serializable {
        public GroupModel() {
        }
    
        public int getId() {
            return 1;
        }
    
        public void setId(int p1) {
        }
    
        public com.obteto.gdm.model.Model getModel() {
            return null;
        }
    
        public int getGroupId() {
            return 1;
        }
    
        public void setGroupId(int p1) {
        }
    
        public int getModelId() {
            return 1;
        }
    
        public void setModelId(int p1) {
        }
    
        public com.obteto.gdm.model.ModelInfo getModelInfo() {
            return null;
        }
    
        /// <summary>
        /// Returns null for any array and group id, so callers must handle a failed lookup on every
        /// call.
        /// </summary>
        public static GroupModel getGroupModelForGroup(GroupModel[] p1, int p2) {
            return null;
        }
    }
}
