/*
 * Offers postStart and stop hooks with empty bodies, so calling them in any order has no effect.
 */
namespace com.obteto.admin {
    public class ServerStartup {
        public ServerStartup() {
        }
    
        public void stop() {
        }
    
        public void postStart() {
        }
    }
}
