/*
 * Wraps a SOAP lists service. The static methods fetch the list collection, one list's schema or a
 * list's items, and return them as XDocuments. GetListsList makes a ListInfo from each List
 * element and stores the site URL it was called with. UpdateField needs an instance whose
 * WebFullUrl and Name are set, such as one from GetListsList, because it uses both to reach the
 * list. Every call creates its own client through Client.GetListsService.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security;
using System.Xml;
using System.Xml.Linq;
using BusinessLogic.ListsClient;
using BusinessLogic.Utilities;

namespace BusinessLogic
{
    [Serializable]
    public class ListInfo
    {
        /// <summary>
        /// Descendants matches by full name, so only List elements in this namespace become
        /// ListInfo objects.
        /// </summary>
        static XNamespace xmlNamespace = "http://schemas.microsoft.com/sharepoint/soap/";
        public string Name { get; set; }
        public string Description { get; set; }
        public string Url { get; set; }
        public string Title { get; set; }
        public string WebFullUrl { get; set; }
        public List<ViewInfo> ViewsList { get; set; }

        public static List<ListInfo> GetListInfo(string url, NetworkCredential credentials)
        {
            return GetListsList(url, credentials);
        }

        public static List<ListInfo> GetListsList(string url, NetworkCredential credentials)
        {
            Lists listsClient = Client.GetListsService(url, credentials);
            XDocument doc = Converters.GetXDocument(listsClient.GetListCollection());
            // Each List element needs Name, Description, DefaultViewUrl and Title attributes; if
            // one is missing, Attribute returns null and .Value throws.
            var listNodes = from listNode in doc.Descendants(xmlNamespace + "List")
                            select new ListInfo
                            {
                                Name = listNode.Attribute("Name").Value,
                                Description = listNode.Attribute("Description").Value,
                                Url = listNode.Attribute("DefaultViewUrl").Value,
                                Title = listNode.Attribute("Title").Value,
                                WebFullUrl = url
                            };

            return listNodes.ToList();
        }

        public static XDocument GetInfoList(string web, string name, NetworkCredential credentials)
        {
            Lists listsClient = Client.GetListsService(web, credentials);
            // GetXDocument returns null when the service returns null.
            XDocument doc = Converters.GetXDocument(listsClient.GetList(name));
            return doc;
        }

        public static XDocument GetListItems(string web, string listName, string viewName, XmlNode queryOptions, NetworkCredential credentials)
        {
            XDocument xDocument;
            Lists listsClient = Client.GetListsService(web, credentials);
            // A null or empty viewName is sent as string.Empty; the two calls differ only in that
            // argument.
            if (string.IsNullOrEmpty(viewName))
            {
                xDocument = Converters.GetXDocument(listsClient.GetListItems(listName, string.Empty, null, null, string.Empty, queryOptions, null));
            }
            else
            {
                xDocument = Converters.GetXDocument(listsClient.GetListItems(listName, viewName, null, null, string.Empty, queryOptions, null));
            }
            return xDocument;
        }

        public bool UpdateField(string itemID, string columnName, string newValue, NetworkCredential credentials)
        {
            // Only the leading "ows_" goes: "ows_Title" becomes "Title".
            if (columnName.StartsWith("ows_"))
            {
                columnName = columnName.Substring("ows_".Length);
            }
            // Escape turns &, <, >, quotes and apostrophes into entities so values cannot break
            // the markup; for example, "A&B" is sent as "A&amp;B".
            string caml = @"<Method ID='1' Cmd='Update'><Field Name='ID'>" + SecurityElement.Escape(itemID) + @"</Field><Field Name='" + SecurityElement.Escape(columnName) + @"'>" + SecurityElement.Escape(newValue) + @"</Field></Method>";
            var xmlDoc = new XmlDocument();
            var batch = xmlDoc.CreateElement("Batch");
            batch.SetAttribute("OnError", "Continue");
            batch.SetAttribute("ListVersion", "1");
            // InnerXml parses the string into child nodes of Batch, so the string must be
            // well-formed XML.
            batch.InnerXml = caml;
            Lists listsClient = Client.GetListsService(WebFullUrl, credentials);
            listsClient.UpdateListItems(Name, batch);
            // The service's response is not read, so true only means the call returned without
            // throwing.
            return true;
        }
    }
}
