// Stand-in for Microsoft.Web.Services3.Addressing (WSE 3.0). The parts only name the namespace;
// nothing of WS-Addressing is written to the messages.
namespace Microsoft.Web.Services3.Addressing
{
    internal static class WSAddressing
    {
        public const string NamespaceURI = "http://schemas.xmlsoap.org/ws/2004/08/addressing";
    }
}
