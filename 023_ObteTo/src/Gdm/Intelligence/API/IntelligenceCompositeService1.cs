/*
 * Typed SOAP client for the Intelligence operations that return arrays or take array arguments.
 * Each method calls the base Invoke with the operation's PascalCase name and an argument array,
 * takes element 0 of the result and casts it to the expected array type, substituting an empty
 * array when that element is null. The SoapDocumentMethod attributes set the lowerCamelCase
 * request and response element names and their namespace, and the return and parameter attributes
 * name the array wrapper and item elements. The constructor only passes another ServiceAPI to the
 * base class.
 */
using System;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
namespace ObteTo.Gdm.Intelligence.API
{
    internal class IntelligenceCompositeService1 : ServiceAPI, IIntelligenceCompositeService, ICompositeService
    {
        #region Service methods
        /// <summary>
        /// The empty first argument is the SOAP action. The element names differ from the name
        /// given to Invoke only in the case of the first letter.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getAllSnippets", ResponseElementName = "getAllSnippetsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArrayAttribute("return")]
        public RuleSnippet[] GetAllSnippets()
        {
            // The cast applies to element 0 of Invoke's result, not to the whole result array. The
            // ?? turns a null element into an empty array, so callers such as the RuleSnippets
            // wrapper never receive null from here.
            return ((RuleSnippet[])(base.Invoke("GetAllSnippets", new object[] {}))[0]) ?? new RuleSnippet[] {};
        }
        [SoapDocumentMethod("", RequestElementName = "getAllSnippetsForType", ResponseElementName = "getAllSnippetsForTypeResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArrayAttribute("return")]
        public RuleSnippet[] GetAllSnippetsForType(string type)
        {
            return ((RuleSnippet[])(base.Invoke("GetAllSnippetsForType", new object[] {type}))[0]) ?? new RuleSnippet[] {};
        }

        /// <summary>
        /// XmlArrayItem names each string inside the "return" array element "JavaLangstring", and
        /// the other string-array methods use the same item name.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getAllRuleLogNames", ResponseElementName = "getAllRuleLogNamesResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArrayAttribute("return")]
        [return: XmlArrayItem("JavaLangstring")]
        public string[] GetAllRuleLogNames()
        {
            return ((string[])(base.Invoke("GetAllRuleLogNames", new object[] { }))[0]) ?? new string[] { };
        }

        /// <summary>
        /// Void operation: Invoke's result is discarded, and the facts array is sent as the single
        /// argument.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "insertFacts", ResponseElementName = "insertFactsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void InsertFacts(VeldeliaFact[] facts)
        {
            base.Invoke("InsertFacts", new object[] { facts });
        }
        [SoapDocumentMethod("", RequestElementName = "getRuleExpanderOverviews", ResponseElementName = "getRuleExpanderOverviewsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArrayAttribute("return")]
        public RuleExpanderCategory[] GetRuleExpanderOverviews()
        {
            return ((RuleExpanderCategory[])(base.Invoke("GetRuleExpanderOverviews", new object[] { }))[0]) ?? new RuleExpanderCategory[] { };
        }
        [SoapDocumentMethod("", RequestElementName = "getRuleExpanderCategories", ResponseElementName = "getRuleExpanderCategoriesResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArrayAttribute("return")]
        public RuleExpanderCategory[] GetRuleExpanderCategories(System.String name)
        {
            return ((RuleExpanderCategory[])(base.Invoke("GetRuleExpanderCategories", new object[] { name }))[0]) ?? new RuleExpanderCategory[] { };
        }

        [SoapDocumentMethod("", RequestElementName = "getExpanderCategories", ResponseElementName = "getExpanderCategoriesResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArrayAttribute("return")]
        [return: XmlArrayItem("JavaLangstring")]
        public string[] GetExpanderCategories()
        {
            return ((string[])(base.Invoke("GetExpanderCategories", new object[] { }))[0]) ?? new string[] { };
        }

        [SoapDocumentMethod("", RequestElementName = "getRulePackagesForType", ResponseElementName = "getRulePackagesForTypeResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArrayAttribute("return")]
        public RulePackage[] GetRulePackagesForType(System.String type)
        {
            return ((RulePackage[])(base.Invoke("GetRulePackagesForType", new object[] {type}))[0]) ?? new RulePackage[] {};
        }
        /// <summary>
        /// A null error list from the service becomes an empty array here, which looks the same as
        /// a check that found no errors.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "checkRulePackage", ResponseElementName = "checkRulePackageResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArrayAttribute("return")]
        public RuleError[] CheckRulePackage(RulePackage pack)
        {
            return ((RuleError[])(base.Invoke("CheckRulePackage", new object[] {pack}))[0]) ?? new RuleError[] {};
        }
        [SoapDocumentMethod("", RequestElementName = "getPackageNames", ResponseElementName = "getPackageNamesResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArrayAttribute("return")]
        [return: XmlArrayItem("JavaLangstring")]
        public string[] GetPackageNames()
        {
            return ((string[])(base.Invoke("GetPackageNames", new object[] { }))[0]) ?? new string[] { };
        }
        [SoapDocumentMethod("", RequestElementName = "getAllRulePackageInfos", ResponseElementName = "getAllRulePackageInfosResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArrayAttribute("return")]
        public RulePackageInfo[] GetAllRulePackageInfos()
        {
            return ((RulePackageInfo[])(base.Invoke("GetAllRulePackageInfos", new object[] {}))[0]) ?? new RulePackageInfo[] {};
        }

        [SoapDocumentMethod("", RequestElementName = "getRulePackageInfos", ResponseElementName = "getRulePackageInfosResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArrayAttribute("return")]
        public RulePackageInfo[] GetRulePackageInfos(System.String name)
        {
            return ((RulePackageInfo[])(base.Invoke("GetRulePackageInfos", new object[] { name }))[0]) ?? new RulePackageInfo[] { };
        }
        [SoapDocumentMethod("", RequestElementName = "getRulePackageOverviews", ResponseElementName = "getRulePackageOverviewsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArrayAttribute("return")]
        public RulePackage[] GetRulePackageOverviews()
        {
            return ((RulePackage[])(base.Invoke("GetRulePackageOverviews", new object[] {}))[0]) ?? new RulePackage[] {};
        }
        [SoapDocumentMethod("", RequestElementName = "getRulePackages", ResponseElementName = "getRulePackagesResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArrayAttribute("return")]
        public RulePackage[] GetRulePackages(System.String name)
        {
            return ((RulePackage[])(base.Invoke("GetRulePackages", new object[] { name }))[0]) ?? new RulePackage[] { };
        }
        /// <summary>
        /// Each uri is serialized as a "JavaLangstring" item element, and the array is the only
        /// argument sent.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "deleteRulePackages", ResponseElementName = "deleteRulePackagesResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteRulePackages([XmlArrayItemAttribute("JavaLangstring")] System.String[] uris)
        {
            base.Invoke("DeleteRulePackages", new object[] { uris });
        }
        /// <summary>
        /// Each id is serialized as a "JavaLangint" item element, matching the int naming used for
        /// uris above.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "deleteRulePackageVersions", ResponseElementName = "deleteRulePackageVersionsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteRulePackageVersions([XmlArrayItemAttribute("JavaLangint")] int[] ids)
        {
            base.Invoke("DeleteRulePackageVersions", new object[] { ids });
        }
        #endregion

        
        /// <summary>
        /// Takes an existing ServiceAPI and hands it to the base constructor; no other state is set
        /// up here.
        /// </summary>
        public IntelligenceCompositeService1(ServiceAPI service) : base (service)
        {
        }

	}
}
