/*
 * ModelLink is a serializable link record with from and to model ids, a type id, a description and
 * a drop flag. It also has static helpers that find a link in an array and build a URI from two
 * strings. Constructors and setters keep nothing, and every int getter returns 1. isDropLink
 * returns true, find returns null, and getUri returns the default string.
 */
using System;

namespace com.obteto.gdm.model
{
    public class ModelLink : java.io.Serializable
    {
        public ModelLink(int p1, int p2, int p3, java.lang.String p4, int p5, bool p6)
        {
        }

        public ModelLink()
        {
        }

        /// <summary>
        /// Static. Returns null for any array and id, so a link is never found.
        /// </summary>
        public static ModelLink find(ModelLink[] p1, int p2)
        {
            return default(ModelLink);
        }

        public int getId()
        {
            return 1;
        }

        public void copy(ModelLink p1)
        {
        }

        public void setId(int p1)
        {
        }

        public static java.lang.String getUri(java.lang.String p1, java.lang.String p2)
        {
            return default(java.lang.String);
        }

        public java.lang.String getDescription()
        {
            return default(java.lang.String);
        }

        public void setDescription(java.lang.String p1)
        {
        }

        public int getTypeId()
        {
            return 1;
        }

        public void setTypeId(int p1)
        {
        }

        public void setFromModelId(int p1)
        {
        }

        public void setToModelId(int p1)
        {
        }

        /// <summary>
        /// Both from and to ids read 1 even after setFromModelId(3) and setToModelId(4), so every
        /// link appears to join model 1 to itself.
        /// </summary>
        public int getFromModelId()
        {
            return 1;
        }

        public int getToModelId()
        {
            return 1;
        }

        /// <summary>
        /// Returns true regardless of setDropLink, so each link reports itself as one to drop.
        /// </summary>
        public bool isDropLink()
        {
            return true;
        }

        public void setDropLink(bool p1)
        {
        }
    }
}
