// Stand-in for a SharePoint server: a small working replacement of its webs.asmx, Lists.asmx and
// Views.asmx SOAP 1.1 services, with only the operations that BusinessLogic calls. It serves
// http://localhost:PORT/ on loopback, asks for Basic authentication against the users of a data
// file, and keeps the sites, lists, views and items of that file in memory (saved cells are not
// written back). Usage: mono SharePointStub.exe [port, 8282 by default] [data file, sample.xml].
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;

namespace SharePointStub
{
    public class Server
    {
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace Sp = "http://schemas.microsoft.com/sharepoint/soap/";
        static readonly XNamespace Rs = "urn:schemas-microsoft-com:rowset";
        static readonly XNamespace Z = "#RowsetSchema";

        private readonly XElement data;
        private readonly HttpListener listener = new HttpListener();

        public Server(int port, string dataFile)
        {
            this.data = XDocument.Load(dataFile).Root;
            this.listener.Prefixes.Add("http://localhost:" + port + "/");
        }

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8282;
            string dataFile = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample.xml");
            new Server(port, dataFile).Start();
            Console.WriteLine("SharePoint stand-in at http://localhost:" + port + "/ serving " + dataFile);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            this.listener.Start();
            new Thread(this.Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            this.listener.Close();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = this.listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }

                this.Handle(context);
            }
        }

        private void Handle(HttpListenerContext context)
        {
            HttpListenerResponse response = context.Response;
            if (!this.Authorized(context.Request.Headers["Authorization"]))
            {
                response.StatusCode = 401;
                response.AddHeader("WWW-Authenticate", "Basic realm=\"SharePoint\"");
                response.Close();
                return;
            }

            XElement body;
            try
            {
                string path = context.Request.Url.AbsolutePath;
                int cut = path.IndexOf("/_vti_bin/", StringComparison.OrdinalIgnoreCase);
                if (cut < 0)
                {
                    throw new InvalidOperationException("Not a web service address: " + path);
                }

                XElement site = this.FindSite(path.Substring(0, cut));
                string service = path.Substring(cut + "/_vti_bin/".Length).ToLowerInvariant();
                XElement call = XDocument.Load(context.Request.InputStream).Root.Element(Soap + "Body").Elements().First();
                string operation = call.Name.LocalName;
                string host = context.Request.Url.GetLeftPart(UriPartial.Authority);
                body = new XElement(Sp + (operation + "Response"), new XElement(Sp + (operation + "Result"), this.Call(service, operation, call, site, host)));
                response.StatusCode = 200;
            }
            catch (Exception ex)
            {
                body = new XElement(Soap + "Fault", new XElement("faultcode", "soap:Server"), new XElement("faultstring", ex.Message));
                response.StatusCode = 500;
            }

            var envelope = new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(Soap + "Body", body));
            byte[] bytes = Encoding.UTF8.GetBytes(envelope.ToString(SaveOptions.DisableFormatting));
            response.ContentType = "text/xml; charset=utf-8";
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }

        /// <summary>
        /// Basic credentials "User:Password" or "Domain\User:Password"; a user of the data file
        /// with a Domain must send it, one without must not.
        /// </summary>
        private bool Authorized(string header)
        {
            if (header == null || !header.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            string text = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6).Trim()));
            int colon = text.IndexOf(':');
            int slash = text.IndexOf('\\');
            if (colon < 0 || slash > colon)
            {
                return false;
            }

            string domain = slash < 0 ? string.Empty : text.Substring(0, slash);
            string user = text.Substring(slash + 1, colon - slash - 1);
            string password = text.Substring(colon + 1);
            return this.data.Elements("User").Any(u =>
                string.Equals((string)u.Attribute("Name"), user, StringComparison.OrdinalIgnoreCase) &&
                string.Equals((string)u.Attribute("Domain") ?? string.Empty, domain, StringComparison.OrdinalIgnoreCase) &&
                (string)u.Attribute("Password") == password);
        }

        private XElement Call(string service, string operation, XElement call, XElement site, string host)
        {
            switch (service + "/" + operation)
            {
                case "webs.asmx/GetWeb":
                    XElement web = this.FindSite(new Uri(Parameter(call, "webUrl")).AbsolutePath);
                    return new XElement(Sp + "Web", new XAttribute("Title", (string)web.Attribute("Title")), new XAttribute("Url", host + SitePath(web)), new XAttribute("Description", (string)web.Attribute("Description") ?? string.Empty));
                case "webs.asmx/GetWebCollection":
                    return new XElement(Sp + "Webs", site.Elements("Site").Select(s => new XElement(Sp + "Web", new XAttribute("Title", (string)s.Attribute("Title")), new XAttribute("Url", host + SitePath(s)))));
                case "lists.asmx/GetListCollection":
                    // List elements carry only Name, Title, Description and DefaultViewUrl, far
                    // fewer attributes than SharePoint returns for GetListCollection and GetList.
                    return new XElement(Sp + "Lists", site.Elements("List").Select(ListElement));
                case "lists.asmx/GetList":
                    XElement list = FindList(site, Parameter(call, "listName"));
                    XElement schema = ListElement(list);
                    schema.Add(new XElement(Sp + "Fields", list.Elements("Field").Select(f => new XElement(Sp + "Field", f.Attributes()))));
                    return schema;
                case "lists.asmx/GetListItems":
                    // Only listName, viewName and the Paging position are read. The query,
                    // viewFields, rowLimit and webID arguments are ignored, while SharePoint
                    // filters and sorts by the CAML query and returns the requested fields.
                    return GetListItems(FindList(site, Parameter(call, "listName")), Parameter(call, "viewName"), call);
                case "lists.asmx/UpdateListItems":
                    return UpdateListItems(FindList(site, Parameter(call, "listName")), call);
                case "views.asmx/GetViewCollection":
                    XElement owner = FindList(site, Parameter(call, "listName"));
                    return new XElement(Sp + "Views", owner.Elements("View").Select(v => new XElement(Sp + "View",
                        new XAttribute("Name", (string)v.Attribute("Name")),
                        new XAttribute("DisplayName", (string)v.Attribute("DisplayName")),
                        new XAttribute("Url", SitePath(site) + "/" + (string)v.Attribute("Url")),
                        new XAttribute("DefaultView", (string)v.Attribute("DefaultView") ?? "FALSE"))));
                default:
                    throw new InvalidOperationException("Unknown operation " + operation + " on " + service);
            }
        }

        /// <summary>
        /// One page of the list's items under a view (the default one when viewName is empty):
        /// RowLimit items whose ID follows the p_ID of the Paging element in queryOptions.
        /// </summary>
        private static XElement GetListItems(XElement list, string viewName, XElement call)
        {
            XElement view = string.IsNullOrEmpty(viewName)
                ? DefaultView(list)
                : list.Elements("View").FirstOrDefault(v => string.Equals((string)v.Attribute("Name"), viewName, StringComparison.OrdinalIgnoreCase));
            if (view == null)
            {
                throw new InvalidOperationException("The view " + viewName + " does not exist.");
            }

            // The page size always comes from the view's RowLimit; in SharePoint a non-empty
            // rowLimit argument overrides the view's limit.
            int rowLimit = (int)view.Attribute("RowLimit");
            string[] fields = ((string)view.Attribute("Fields")).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            XElement paging = call.Descendants().FirstOrDefault(e => e.Name.LocalName == "Paging");
            Match position = Regex.Match(paging == null ? string.Empty : (string)paging.Attribute("ListItemCollectionPositionNext") ?? string.Empty, @"p_ID=(\d+)");
            int after = position.Success ? int.Parse(position.Groups[1].Value) : 0;

            // Items are taken in file order after the p_ID position, with none of the view's
            // filtering or sorting that SharePoint applies.
            List<XElement> rest = list.Elements("Item").Where(i => (int)i.Attribute("ID") > after).ToList();
            List<XElement> page = rest.Take(rowLimit).ToList();
            var rows = new XElement(Rs + "data", new XAttribute("ItemCount", page.Count));
            if (rest.Count > rowLimit)
            {
                rows.Add(new XAttribute("ListItemCollectionPositionNext", "Paged=TRUE&p_ID=" + (string)page.Last().Attribute("ID")));
            }

            foreach (XElement item in page)
            {
                rows.Add(new XElement(Z + "row", new[] { "ID" }.Concat(fields)
                    .Where(f => item.Attribute(f) != null)
                    .Select(f => new XAttribute("ows_" + f, (string)item.Attribute(f)))));
            }

            return new XElement(Sp + "listitems", new XAttribute(XNamespace.Xmlns + "rs", Rs), new XAttribute(XNamespace.Xmlns + "z", Z), rows);
        }

        /// <summary>
        /// Each Method with Cmd="Update" sets the fields it names on the item of its ID field.
        /// </summary>
        private static XElement UpdateListItems(XElement list, XElement call)
        {
            var results = new XElement(Sp + "Results");
            foreach (XElement method in call.Descendants().Where(e => e.Name.LocalName == "Method"))
            {
                Dictionary<string, string> values = method.Elements().Where(e => e.Name.LocalName == "Field").ToDictionary(f => (string)f.Attribute("Name"), f => f.Value);
                string id;
                values.TryGetValue("ID", out id);
                XElement item = list.Elements("Item").FirstOrDefault(i => (string)i.Attribute("ID") == id);
                string unknown = values.Keys.FirstOrDefault(name => !list.Elements("Field").Any(f => (string)f.Attribute("Name") == name));
                // Only Cmd="Update" is carried out here. SharePoint's UpdateListItems also
                // performs New and Delete, which this stub answers with an error Result.
                string error = (string)method.Attribute("Cmd") != "Update" ? "Only Update is supported."
                    : item == null ? "The item " + id + " does not exist."
                    : unknown != null ? "The field " + unknown + " does not exist."
                    : null;
                if (error == null)
                {
                    foreach (var value in values.Where(v => v.Key != "ID"))
                    {
                        item.SetAttributeValue(value.Key, value.Value);
                    }
                }

                // A successful Result here holds only the ErrorCode, without the z:row of the
                // changed item that SharePoint sends back.
                var result = new XElement(Sp + "Result", new XAttribute("ID", (string)method.Attribute("ID") + "," + (string)method.Attribute("Cmd")),
                    new XElement(Sp + "ErrorCode", error == null ? "0x00000000" : "0x81020016"));
                if (error != null)
                {
                    result.Add(new XElement(Sp + "ErrorText", error));
                }

                results.Add(result);
            }

            return results;
        }

        private static XElement ListElement(XElement list)
        {
            XElement view = DefaultView(list);
            return new XElement(Sp + "List",
                new XAttribute("Name", (string)list.Attribute("Name")),
                new XAttribute("Title", (string)list.Attribute("Title")),
                new XAttribute("Description", (string)list.Attribute("Description") ?? string.Empty),
                new XAttribute("DefaultViewUrl", SitePath(list.Parent) + "/" + (string)view.Attribute("Url")));
        }

        private static XElement DefaultView(XElement list)
        {
            return list.Elements("View").First(v => (string)v.Attribute("DefaultView") == "TRUE");
        }

        /// <summary>
        /// A list by its Title or by its Name (the {guid}).
        /// </summary>
        private static XElement FindList(XElement site, string listName)
        {
            XElement list = site.Elements("List").FirstOrDefault(l =>
                string.Equals((string)l.Attribute("Title"), listName, StringComparison.OrdinalIgnoreCase) ||
                string.Equals((string)l.Attribute("Name"), listName, StringComparison.OrdinalIgnoreCase));
            if (list == null)
            {
                throw new InvalidOperationException("The list " + listName + " does not exist.");
            }

            return list;
        }

        /// <summary>
        /// The root Site for "/" or "", then one nested Site per path segment, matched by its Url.
        /// </summary>
        private XElement FindSite(string path)
        {
            XElement site = this.data.Element("Site");
            foreach (string segment in path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                site = site.Elements("Site").FirstOrDefault(s => string.Equals((string)s.Attribute("Url"), Uri.UnescapeDataString(segment), StringComparison.OrdinalIgnoreCase));
                if (site == null)
                {
                    throw new InvalidOperationException("There is no site at " + path);
                }
            }

            return site;
        }

        /// <summary>
        /// The server-relative path of a site: "" for the root, "/a/b" for a sub-site's sub-site.
        /// </summary>
        private static string SitePath(XElement site)
        {
            return string.Concat(site.AncestorsAndSelf("Site").Reverse().Skip(1).Select(s => "/" + (string)s.Attribute("Url")));
        }

        private static string Parameter(XElement call, string name)
        {
            XElement parameter = call.Elements().FirstOrDefault(e => e.Name.LocalName == name);
            return parameter == null ? string.Empty : parameter.Value;
        }
    }
}
