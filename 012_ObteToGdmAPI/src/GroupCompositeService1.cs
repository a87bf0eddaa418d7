    /*
     * Group SOAP client that adds nothing to GroupCompositeService2 and only forwards the given
     * ServiceAPI to its constructor.
     */
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

namespace ObteTo.Gdm.API {
    internal class GroupCompositeService1
        : GroupCompositeService2 {

        public GroupCompositeService1( ServiceAPI service )
            : base( service ) {
        }
    }
}
