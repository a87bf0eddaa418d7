// Stand-in for Microsoft.Web.Services3.Xml (WSE 3.0): a list of XML elements. Only the members the
// parts call.
using System.Collections.ObjectModel;
using System.Xml;

namespace Microsoft.Web.Services3.Xml
{
    public class XmlElementCollection : Collection<XmlElement>
    {
    }
}
