/*
 * Describes a saved client setting through getter and setter pairs for name, id, application type,
 * modified date, lock flag and user name, and adds integer codes for data-grid setting kinds. No
 * field backs these pairs. Each setter discards its argument, and each getter returns a fixed
 * value: null for strings and dates, 1 for ints and true for booleans. A value written through a
 * setter is therefore never read back, and two instances cannot be told apart by their getters.
 */
namespace com.obteto.admin {
    using System;
    public class ClientSettingInfo : java.io.Serializable {
        /// <summary>
        /// Data-grid setting kind codes: the formula kinds use 10 to 12, and the desktop kinds use
        /// 13, 14 and 3.
        /// </summary>
        public const int DATAGRID_FORMULA_SHARED = 10;
    
        public const int DATAGRID_FORMULA_GLOBAL = 11;
    
        public const int DATAGRID_FORMULA_PERSONAL = 12;
    
        public const int DATAGRID_DESKTOP_SHARED = 13;
    
        public const int DATAGRID_DESKTOP_GLOBAL = 14;
    
        public const int DATAGRID_DESKTOP_PERSONAL = 3;
    
        public ClientSettingInfo() {
        }
    
        public string getName() {
            return null;
        }
    
        /// <summary>
        /// Returns 1 whatever setId was given, so ids read from different instances always compare
        /// equal.
        /// </summary>
        public int getId() {
            return 1;
        }
    
        public void setName(string p1) {
        }
    
        public void setId(int p1) {
        }
    
        public int getApplicationType() {
            return 1;
        }
    
        public java.util.Date getModifiedDate() {
            return null;
        }
    
        public void setModifiedDate(java.util.Date p1) {
        }
    
        /// <summary>
        /// Always true, so every setting reads as locked no matter what setIsLocked received.
        /// </summary>
        public bool getIsLocked() {
            return true;
        }
    
        public void setIsLocked(bool p1) {
        }
    
        public void setApplicationType(int p1) {
        }
    
        /// <summary>
        /// Returns true for any code, including the desktop codes above. It therefore cannot tell
        /// formula kinds from desktop kinds, and isDesktopType below behaves the same way.
        /// </summary>
        public static bool isFormulaType(int p1) {
            return true;
        }
    
        public static bool isDesktopType(int p1) {
            return true;
        }
    
        public void setUserName(string p1) {
        }
    
        public string getUserName() {
            return null;
        }
    }
}
