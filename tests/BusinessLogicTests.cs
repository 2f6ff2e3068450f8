using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml;
using System.Xml.Linq;
using BusinessLogic;
using BusinessLogic.Utilities;
using Xunit;

namespace SPListItemManager.Tests
{
    /// <summary>
    /// Each job of the program through BusinessLogic, as Main calls it, against the stand-in.
    /// </summary>
    [Collection("StandIn")]
    public class BusinessLogicTests
    {
        /// <summary>
        /// The namespace of the rowset data element, which carries ItemCount and, except on the
        /// last page, ListItemCollectionPositionNext.
        /// </summary>
        private static readonly XNamespace Rs = "urn:schemas-microsoft-com:rowset";
        /// <summary>
        /// A fixture shared by every test of the StandIn collection, so all of them talk to the
        /// same server and the same in-memory data.
        /// </summary>
        private readonly StandIn site;

        public BusinessLogicTests(StandIn site)
        {
            this.site = site;
        }

        private ListInfo Tareas()
        {
            // Single throws unless exactly one list on the root site has the title Tareas.
            return ListInfo.GetListsList(this.site.Url, this.site.Ana).Single(l => l.Title == "Tareas");
        }

        private XDocument Page(string listName, string viewName, string position)
        {
            XmlElement queryOptions = new XmlDocument().CreateElement("QueryOptions");
            // The attribute starts empty and gets its value through InnerText on the next line, so
            // a position such as Paged=TRUE&p_ID=4 is escaped by the DOM instead of being spliced
            // into markup, where its & would break parsing.
            queryOptions.InnerXml = "<Paging ListItemCollectionPositionNext=\"\" />";
            queryOptions.ChildNodes[0].Attributes["ListItemCollectionPositionNext"].InnerText = position;
            return ListInfo.GetListItems(this.site.Url, listName, viewName, queryOptions, this.site.Ana);
        }

        private static string[] Ids(XDocument items)
        {
            // Reads the ows_ID column of each row, in response order.
            return Converters.CreateDataTableItems(items).Rows.Cast<DataRow>().Select(r => (string)r["ows_ID"]).ToArray();
        }

        private static string Next(XDocument items)
        {
            // Single requires exactly one data element. The cast gives null when the attribute is
            // missing, which is how the last page is recognised.
            return (string)items.Descendants(Rs + "data").Single().Attribute("ListItemCollectionPositionNext");
        }

        [Fact]
        public void OpensTheSiteWithItsListsAndSubSites()
        {
            WebInfo root = WebInfo.GetWebInfo(this.site.Url, this.site.Ana);

            Assert.Equal("Portal", root.Title);
            Assert.Equal(new[] { "Tareas", "Contactos" }, root.Lists.Select(l => l.Title));
            ListInfo tareas = root.Lists[0];
            Assert.Equal("{C27551F9-EA3D-4A3E-88E4-1715C1F934DE}", tareas.Name);
            // The list lies on the root site, whose site path is empty, so its default view Url
            // starts directly at /Lists.
            Assert.Equal("/Lists/Tareas/AllItems.aspx", tareas.Url);
            Assert.Equal(this.site.Url, tareas.WebFullUrl);
            Assert.Equal(new[] { "Proyectos" }, root.SubWebs.Select(w => w.Title));

            WebInfo proyectos = WebInfo.GetWebInfo(root.SubWebs[0].Url, this.site.Ana);
            Assert.Equal("Proyectos", proyectos.Title);
            Assert.Equal(new[] { "Hitos" }, proyectos.Lists.Select(l => l.Title));
            Assert.Equal(new[] { "Proyecto Alfa" }, proyectos.SubWebs.Select(w => w.Title));
        }

        [Fact]
        public void AWrongPasswordIsRefused()
        {
            Assert.Throws<WebException>(() => WebInfo.GetWebInfo(this.site.Url, new NetworkCredential("luis", "otra")));
        }

        [Fact]
        public void ListsTheViewsOfAList()
        {
            ListInfo tareas = this.Tareas();

            var views = ViewInfo.GetViewsList(tareas.WebFullUrl, tareas.Name, this.site.Ana);

            Assert.Equal(new[] { "Todos los elementos", "Por responsable" }, views.Select(v => v.DisplayName));
            Assert.Equal("/Lists/Tareas/PorResponsable.aspx", views[1].Url);
            Assert.All(views, v => Assert.Equal(tareas.Name, v.ParentList));
        }

        [Fact]
        public void ReadsItemsPageByPageForAListAndForAView()
        {
            ListInfo tareas = this.Tareas();
            ViewInfo porResponsable = ViewInfo.GetViewsList(tareas.WebFullUrl, tareas.Name, this.site.Ana)[1];

            XDocument list = this.Page(tareas.Title, null, string.Empty);
            DataTable table = Converters.CreateDataTableItems(list);
            Assert.Equal(new[] { "ows_ID", "ows_Title", "ows_Estado", "ows_Windows_x0020_Version" }, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(new[] { "1", "2", "3" }, Ids(list));

            XDocument view = this.Page(porResponsable.ParentList, porResponsable.Name, string.Empty);
            Assert.Equal(new[] { "ows_ID", "ows_Title", "ows_Responsable" }, Converters.CreateDataTableItems(view).Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            // The view pages by 4. After 1 to 4 the position is p_ID=4, giving 5 to 8. After
            // p_ID=8 the last page holds 9 and 10, and with only 2 items left no next position is
            // sent.
            Assert.Equal(new[] { "1", "2", "3", "4" }, Ids(view));

            XDocument second = this.Page(porResponsable.ParentList, porResponsable.Name, Next(view));
            Assert.Equal(new[] { "5", "6", "7", "8" }, Ids(second));
            XDocument last = this.Page(porResponsable.ParentList, porResponsable.Name, Next(second));
            Assert.Equal(new[] { "9", "10" }, Ids(last));
            Assert.Null(Next(last));
        }

        [Fact]
        public void SavesACellUnderItsInternalName()
        {
            ListInfo tareas = this.Tareas();

            tareas.UpdateField("2", "ows_Windows_x0020_Version", "12", this.site.Ana);

            // Items come back in ID order, so row 1 is the item with ID 2.
            DataRow item = Converters.CreateDataTableItems(this.Page(tareas.Title, null, string.Empty)).Rows[1];
            Assert.Equal("12", item["ows_Windows_x0020_Version"]);
        }

        [Fact]
        public void ReadsTheSchemaOfAList()
        {
            XDocument schema = ListInfo.GetInfoList(this.site.Url, "Tareas", this.site.Ana);

            Assert.Equal("Tareas", (string)schema.Root.Attribute("Title"));
            // Descendants also yields the Fields element, which has no Name; its null does not
            // affect Contains.
            Assert.Contains("Windows_x0020_Version", schema.Root.Descendants().Select(f => (string)f.Attribute("Name")));
        }

        [Fact]
        public void LoggerAppendsALine()
        {
            string path = @".\log.txt";
            // The earlier contents are kept so the assertion checks only the appended line,
            // whether or not the file already existed.
            string before = File.Exists(path) ? File.ReadAllText(path) : string.Empty;

            Logger.WriteLine("Línea de prueba");

            Assert.Equal(before + "Línea de prueba\r\n", File.ReadAllText(path));
        }
    }
}
