/*
 * Asks the views service for a named list's view collection and turns each View element of the
 * returned XML into a serializable ViewInfo record.
 */
namespace BusinessLogic {
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Net;
	using System.Xml.Linq;

	using BusinessLogic.ViewsClient;
	using BusinessLogic.Utilities;

	[Serializable]
	public class ViewInfo {
		public string Name { get; set; }
		public string DisplayName { get; set; }
		public string ParentList { get; set; }
		public string Url { get; set; }
		public string ViewFullUrl { get; set; }

		static XNamespace xmlNamespace = "http://schemas.microsoft.com/sharepoint/soap/";

		public static List<ViewInfo> GetViewsInfo(string url, string listName, NetworkCredential credentials)
		{
			return GetViewsList(url, listName, credentials);
		}

		public static List<ViewInfo> GetViewsList(string url, string listName, NetworkCredential credentials) {
			Views wsView = Client.GetViewsService(url, credentials);
			XDocument views = Converters.GetXDocument(wsView.GetViewCollection(listName));

			// Matches only View elements in the SOAP namespace. A missing Name, DisplayName or Url
			// attribute makes Attribute return null and .Value throw. ViewFullUrl receives the
			// site url argument, not the view's own address.
			IEnumerable<ViewInfo> viewEnum =
				from viewNode in views.Descendants(xmlNamespace + "View")
				select new ViewInfo {
					Name = viewNode.Attribute("Name").Value,
					DisplayName = viewNode.Attribute("DisplayName").Value,
					ParentList = listName,
					Url = viewNode.Attribute("Url").Value,
					ViewFullUrl = url
				};

			// ToList runs the deferred query once, so any attribute error surfaces here.
			return viewEnum.ToList();
		}
	}
}
