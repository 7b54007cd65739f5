// SOAP proxy to the supplier system's AutoComplete web service. Its address is the appSettings entry
// "LS_WebReference_AutoComplete" (web.config).
namespace LS.WebReference
{
    using System.Configuration;
    using System.Web.Services;
    using System.Web.Services.Protocols;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [WebServiceBindingAttribute(Name = "AutoCompleteSoap", Namespace = "http://tempuri.org/")]
    public partial class AutoComplete : SoapHttpClientProtocol
    {
        /// <summary>
        /// Url is read from appSettings each time a proxy is constructed. A changed setting
        /// therefore reaches only proxies created afterwards.
        /// </summary>
        public AutoComplete()
        {
            this.Url = ConfigurationManager.AppSettings["LS_WebReference_AutoComplete"];
        }

        /// <summary>
        /// With wrapped document/literal style, the parameter names prefixText and count become the
        /// request's element names. They must match what the service expects.
        /// </summary>
        [SoapDocumentMethodAttribute("http://tempuri.org/getSupplierNameList", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string[] getSupplierNameList(string prefixText, int count)
        {
            // Invoke sends the SOAP request synchronously, so the calling request waits for the
            // reply. A SOAP fault from the service is raised here as an exception.
            object[] results = this.Invoke("getSupplierNameList", new object[] { prefixText, count });
            // results[0] holds the deserialized return element, which is cast to the method's
            // declared return type.
            return ((string[])(results[0]));
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/getSupplierIDByName", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string getSupplierIDByName(string SupplierName)
        {
            // The single argument is sent as the SupplierName element, and the reply's return
            // element becomes the string result.
            object[] results = this.Invoke("getSupplierIDByName", new object[] { SupplierName });
            return ((string)(results[0]));
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/getSupplierNameByID", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string getSupplierNameByID(string SupplierID)
        {
            // The reply element is returned as it is. A nil or absent element deserializes to a
            // null string.
            object[] results = this.Invoke("getSupplierNameByID", new object[] { SupplierID });
            return ((string)(results[0]));
        }
    }
}
