/*
 * Acts as a SOAP client for the rule service. Each public method of IntelligenceCompositeService2
 * packs its arguments into an object array and passes them, with its own name, to the inherited
 * Invoke. Value-returning methods cast the first element of the result array and substitute an
 * empty array when it is null. The SoapDocumentMethod attributes map each call to a lower-camel
 * request element and its matching Response element, and name the returned element "return".
 * IIntelligenceCompositeService, extending ICompositeService, declares these same sixteen
 * operations, all with plain arrays.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using ObteTo.Gdm.API;

namespace ObteTo.Gdm.Intelligence.API
{
    /// <summary>
    /// Internal, so only this assembly can create it; it returns plain arrays and has no state of
    /// its own beyond what ServiceAPI holds.
    /// </summary>
    internal class IntelligenceCompositeService2 : ServiceAPI, IIntelligenceCompositeService
    {
        /// <summary>
        /// The empty first argument is the SOAP action. RequestElementName and ResponseElementName
        /// set the wire element names ("getAllSnippets" and "getAllSnippetsResponse"), separate
        /// from the C# method name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(@"", RequestElementName = @"getAllSnippets", ResponseElementName = @"getAllSnippetsResponse", RequestNamespace = @"http://www.lorvidex.com", ResponseNamespace = @"http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public RuleSnippet[] GetAllSnippets()
        {
            // An operation with no parameters passes an empty argument array; the return value
            // arrives as the first element of the results array.
            object[] results = (object[])Invoke("GetAllSnippets", new object[0]);
            // The cast comes first, then ??, so a null return becomes a zero-length array and
            // callers can iterate without a null check. A non-null value of another type makes the
            // cast throw InvalidCastException.
            return (RuleSnippet[])results[0] ?? new RuleSnippet[0];
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(@"", RequestElementName = @"getAllSnippetsForType", ResponseElementName = @"getAllSnippetsForTypeResponse", RequestNamespace = @"http://www.lorvidex.com", ResponseNamespace = @"http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public RuleSnippet[] GetAllSnippetsForType(string type)
        {
            // Argument order in the array must match the parameter order in the signature, here
            // just type.
            object[] results = (object[])Invoke("GetAllSnippetsForType", new object[] {
                type});
            return (RuleSnippet[])results[0] ?? new RuleSnippet[0];
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(@"", RequestElementName = @"getAllRuleLogNames", ResponseElementName = @"getAllRuleLogNamesResponse", RequestNamespace = @"http://www.lorvidex.com", ResponseNamespace = @"http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string[] GetAllRuleLogNames()
        {
            object[] results = (object[])Invoke("GetAllRuleLogNames", new object[0]);
            return (string[])results[0] ?? new string[0];
        }

        /// <summary>
        /// Has no return attribute because the method is void; the results of Invoke are dropped.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(@"", RequestElementName = @"insertFacts", ResponseElementName = @"insertFactsResponse", RequestNamespace = @"http://www.lorvidex.com", ResponseNamespace = @"http://www.lorvidex.com")]
        public void InsertFacts([System.Xml.Serialization.XmlElementAttribute()] VeldeliaFact[] facts)
        {
            Invoke("InsertFacts", new object[] {
                facts});
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(@"", RequestElementName = @"getRuleExpanderOverviews", ResponseElementName = @"getRuleExpanderOverviewsResponse", RequestNamespace = @"http://www.lorvidex.com", ResponseNamespace = @"http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public RuleExpanderCategory[] GetRuleExpanderOverviews()
        {
            // Returns the same RuleExpanderCategory[] type as GetRuleExpanderCategories below, but
            // takes no name.
            object[] results = (object[])Invoke("GetRuleExpanderOverviews", new object[0]);
            return (RuleExpanderCategory[])results[0] ?? new RuleExpanderCategory[0];
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(@"", RequestElementName = @"getRuleExpanderCategories", ResponseElementName = @"getRuleExpanderCategoriesResponse", RequestNamespace = @"http://www.lorvidex.com", ResponseNamespace = @"http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public RuleExpanderCategory[] GetRuleExpanderCategories(string name)
        {
            object[] results = (object[])Invoke("GetRuleExpanderCategories", new object[] {
                name});
            return (RuleExpanderCategory[])results[0] ?? new RuleExpanderCategory[0];
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(@"", RequestElementName = @"getExpanderCategories", ResponseElementName = @"getExpanderCategoriesResponse", RequestNamespace = @"http://www.lorvidex.com", ResponseNamespace = @"http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string[] GetExpanderCategories()
        {
            object[] results = (object[])Invoke("GetExpanderCategories", new object[0]);
            return (string[])results[0] ?? new string[0];
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(@"", RequestElementName = @"getRulePackagesForType", ResponseElementName = @"getRulePackagesForTypeResponse", RequestNamespace = @"http://www.lorvidex.com", ResponseNamespace = @"http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public RulePackage[] GetRulePackagesForType(string type)
        {
            object[] results = (object[])Invoke("GetRulePackagesForType", new object[] {
                type});
            return (RulePackage[])results[0] ?? new RulePackage[0];
        }

        /// <summary>
        /// The whole package is sent as the single argument. An empty array comes back both when
        /// the service returns no errors and when it returns null.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(@"", RequestElementName = @"checkRulePackage", ResponseElementName = @"checkRulePackageResponse", RequestNamespace = @"http://www.lorvidex.com", ResponseNamespace = @"http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public RuleError[] CheckRulePackage(RulePackage pack)
        {
            object[] results = (object[])Invoke("CheckRulePackage", new object[] {
                pack});
            return (RuleError[])results[0] ?? new RuleError[0];
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(@"", RequestElementName = @"getPackageNames", ResponseElementName = @"getPackageNamesResponse", RequestNamespace = @"http://www.lorvidex.com", ResponseNamespace = @"http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string[] GetPackageNames()
        {
            object[] results = (object[])Invoke("GetPackageNames", new object[0]);
            return (string[])results[0] ?? new string[0];
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(@"", RequestElementName = @"getAllRulePackageInfos", ResponseElementName = @"getAllRulePackageInfosResponse", RequestNamespace = @"http://www.lorvidex.com", ResponseNamespace = @"http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public RulePackageInfo[] GetAllRulePackageInfos()
        {
            object[] results = (object[])Invoke("GetAllRulePackageInfos", new object[0]);
            return (RulePackageInfo[])results[0] ?? new RulePackageInfo[0];
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(@"", RequestElementName = @"getRulePackageInfos", ResponseElementName = @"getRulePackageInfosResponse", RequestNamespace = @"http://www.lorvidex.com", ResponseNamespace = @"http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public RulePackageInfo[] GetRulePackageInfos(string name)
        {
            object[] results = (object[])Invoke("GetRulePackageInfos", new object[] {
                name});
            return (RulePackageInfo[])results[0] ?? new RulePackageInfo[0];
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(@"", RequestElementName = @"getRulePackageOverviews", ResponseElementName = @"getRulePackageOverviewsResponse", RequestNamespace = @"http://www.lorvidex.com", ResponseNamespace = @"http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public RulePackage[] GetRulePackageOverviews()
        {
            // Returns full RulePackage objects with no filter, unlike GetRulePackages, which takes
            // a name.
            object[] results = (object[])Invoke("GetRulePackageOverviews", new object[0]);
            return (RulePackage[])results[0] ?? new RulePackage[0];
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(@"", RequestElementName = @"getRulePackages", ResponseElementName = @"getRulePackagesResponse", RequestNamespace = @"http://www.lorvidex.com", ResponseNamespace = @"http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public RulePackage[] GetRulePackages(string name)
        {
            object[] results = (object[])Invoke("GetRulePackages", new object[] {
                name});
            return (RulePackage[])results[0] ?? new RulePackage[0];
        }

        /// <summary>
        /// Sends the uris as repeated elements and returns nothing; only an exception from Invoke
        /// can show that the call failed.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(@"", RequestElementName = @"deleteRulePackages", ResponseElementName = @"deleteRulePackagesResponse", RequestNamespace = @"http://www.lorvidex.com", ResponseNamespace = @"http://www.lorvidex.com")]
        public void DeleteRulePackages([System.Xml.Serialization.XmlElementAttribute()] string[] uris)
        {
            Invoke("DeleteRulePackages", new object[] {
                uris});
        }

        /// <summary>
        /// Same pattern as DeleteRulePackages, with version ids sent as repeated int elements.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(@"", RequestElementName = @"deleteRulePackageVersions", ResponseElementName = @"deleteRulePackageVersionsResponse", RequestNamespace = @"http://www.lorvidex.com", ResponseNamespace = @"http://www.lorvidex.com")]
        public void DeleteRulePackageVersions([System.Xml.Serialization.XmlElementAttribute()] int[] ids)
        {
            Invoke("DeleteRulePackageVersions", new object[] {
                ids});
        }

        /// <summary>
        /// The only constructor takes an existing ServiceAPI and passes it to the base constructor.
        /// </summary>
        public IntelligenceCompositeService2(ServiceAPI service) : base(service)
        {
        }
    }

    /// <summary>
    /// Internal contract that IntelligenceCompositeService2 fulfils; it adds these operations to
    /// ICompositeService.
    /// </summary>
    internal interface IIntelligenceCompositeService : ICompositeService
    {
        /// <summary>
        /// Methods here return arrays, while the matching _IntelligenceActions members in the
        /// interop interfaces use list types such as RuleSnippets and StringCollection.
        /// </summary>
        RuleSnippet[] GetAllSnippets();

        RuleSnippet[] GetAllSnippetsForType(string type);

        string[] GetAllRuleLogNames();

        /// <summary>
        /// Void, like both Delete methods at the end, so none of these three report success or
        /// failure through a return value.
        /// </summary>
        void InsertFacts(VeldeliaFact[] facts);

        RuleExpanderCategory[] GetRuleExpanderOverviews();

        RuleExpanderCategory[] GetRuleExpanderCategories(string name);

        string[] GetExpanderCategories();

        RulePackage[] GetRulePackagesForType(string type);

        RuleError[] CheckRulePackage(RulePackage pack);

        string[] GetPackageNames();

        RulePackageInfo[] GetAllRulePackageInfos();

        RulePackageInfo[] GetRulePackageInfos(string name);

        RulePackage[] GetRulePackageOverviews();

        RulePackage[] GetRulePackages(string name);

        void DeleteRulePackages(string[] uris);

        void DeleteRulePackageVersions(int[] ids);
    }
}
