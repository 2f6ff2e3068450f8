/*
 * Builds ready-to-use SOAP client proxies for three site web services by appending a fixed service
 * path to the site URL the caller gives. Each factory method does the same credential handling: it
 * uses the process's default credentials when none are passed, otherwise the given ones.
 */
using BusinessLogic.ListsClient;
using BusinessLogic.ViewsClient;
using BusinessLogic.WebsClient;
using System.Net;

namespace BusinessLogic
{
	public static class Client
	{
		private static string websServiceURL = "/_vti_bin/webs.asmx";
		private static string listsServiceURL = "/_vti_bin/Lists.asmx";
		private static string viewsServiceURL = "/_vti_bin/Views.asmx";

		public static Webs GetWebsService(string url, NetworkCredential credentials)
		{
			Webs service = new Webs();
			service.Url = url + websServiceURL;
			// A null credentials argument means "run as the current user", not anonymous.
			if (credentials == null)
			{
				service.UseDefaultCredentials = true;
			}
			else
			{
				service.Credentials = credentials;
			}

			return service;
		}

		public static Lists GetListsService(string url, NetworkCredential credentials)
		{
			Lists service = new Lists();
			service.Url = url + listsServiceURL;
			if (credentials == null)
			{
				service.UseDefaultCredentials = true;
			}
			else
			{
				service.Credentials = credentials;
			}

			return service;
		}

		public static Views GetViewsService(string url, NetworkCredential credentials)
		{
			Views service = new Views();
			service.Url = url + viewsServiceURL;
			if (credentials == null)
			{
				service.UseDefaultCredentials = true;
			}
			else
			{
				service.Credentials = credentials;
			}

			return service;
		}
	}
}
