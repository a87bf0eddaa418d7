/*
 * Serializable name–value node with an id, a type id and child items, but no fields. Setters and
 * the two-string constructor discard their input, string, list and array getters return null, and
 * int getters return 1.
 */
using System;
using System.Collections.Generic;

namespace com.obteto.gdm.model {
    public class NodeItem : java.io.Serializable {
        public NodeItem(java.lang.String p1, java.lang.String p2) {}
        public NodeItem() {}
        public java.lang.String getName() {
            return null;
        }
        public java.lang.String getValue() {
            return null;
        }
        public int getId() {
            return 1;
        }
        public void setName(java.lang.String p1) {}
        public void setValue(java.lang.String p1) {}
        public void setId(int p1) {}
        public int getTypeId() {
            return 1;
        }
        public void setTypeId(int p1) {}
        /// <summary>
        /// childItems and getChildItems both return null, so code walking the tree finds no
        /// children below any node.
        /// </summary>
        public java.util.List childItems() {
            return null;
        }
        public com.obteto.gdm.model.NodeItem[] getChildItems() {
            return null;
        }
        public void setChildItems(com.obteto.gdm.model.NodeItem[] p1) {}
        /// <summary>
        /// Static search by name over a given array; returns null for any array and name.
        /// </summary>
        public static com.obteto.gdm.model.NodeItem getNodeItem(com.obteto.gdm.model.NodeItem[] p1, java.lang.String p2) {
            return null;
        }
    }
}
