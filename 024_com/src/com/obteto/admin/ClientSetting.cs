/*
 * Extends ClientSettingInfo with a content accessor pair: getContent always returns null and
 * setContent keeps nothing.
 */
namespace com.obteto.admin {
    public class ClientSetting : ClientSettingInfo {
        public ClientSetting() {
        }
    
        public string getContent() {
            return null;
        }
    
        public void setContent(string p1) {
        }
    }
}
