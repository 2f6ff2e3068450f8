/*
 * Builds a snapshot of a web site from a webs SOAP service: its title, URL, lists and direct child
 * webs, parsed from the service's XML replies. GetWebInfo gathers each part through a separate
 * service call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Net;
using BusinessLogic.WebsClient;
using BusinessLogic.Utilities;

namespace BusinessLogic
{
    [Serializable]
    public class WebInfo
    {
        #region Properties
        
        public string Title { get; set; }

        public string Url { get; set; }

        public List<WebInfo> SubWebs { get; set; }

        public List<ListInfo> Lists { get; set; }
        
        #endregion

        #region Public Methods
        
        /// <summary>
        /// The child entries in SubWebs carry only Title and Url, with Lists and SubWebs left null,
        /// so walking deeper means calling GetWebInfo again with each child's Url.
        /// </summary>
        public static WebInfo GetWebInfo(string url, NetworkCredential credentials)
        {
            return new WebInfo()
                {
                    Title = GetWebName(url, credentials),
                    Url = url,
                    Lists = ListInfo.GetListsList(url, credentials),
                    SubWebs = GetSubWebs(url, credentials)
                };
        }

        #endregion

        #region Private Methods
        
        /// <summary>
        /// Web elements in the collection reply are matched in this namespace, so an unqualified
        /// name would find none.
        /// </summary>
        private static XNamespace xmlNamespace = "http://schemas.microsoft.com/sharepoint/soap/";
        public static string GetWebName(string url, NetworkCredential credentials)
        {
            var objWebs = Client.GetWebsService(url, credentials);
            XDocument xmlDoc = Converters.GetXDocument(objWebs.GetWeb(url));
            // A missing reply, root or Title attribute yields an empty string instead of an
            // exception.
            if (xmlDoc == null || xmlDoc.Root == null || xmlDoc.Root.Attribute("Title") == null)
                return string.Empty;
            return xmlDoc.Root.Attribute("Title").Value;
        }

        private static List<WebInfo> GetSubWebs(string url, NetworkCredential credentials)
        {
            return GetWebsList(url, credentials);
        }

        private static List<WebInfo> GetWebsList(string url, NetworkCredential credentials)
        {
            var objWebs = Client.GetWebsService(url, credentials);
            XDocument xmlDoc = Converters.GetXDocument(objWebs.GetWebCollection());
            // Each Web element is expected to have Title and Url attributes; a missing one throws
            // a NullReferenceException once ToList runs the query.
            var webInfos = xmlDoc.Descendants(xmlNamespace + "Web")
                                 .Select(webNode => new WebInfo()
                                     {
                                         Title = webNode.Attribute("Title").Value,
                                         Url = webNode.Attribute("Url").Value,
                                     });

            return webInfos.ToList();
        }
        #endregion
    }
}
