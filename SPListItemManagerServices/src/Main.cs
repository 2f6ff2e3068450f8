/*
 * Lets the user browse a site tree and edit list items. The Open button saves the typed URL to the
 * app settings, asks for credentials once, then loads the root web with its subwebs and lists into
 * the tree view. Each subweb and list node gets a "Fake Node" placeholder child, so it shows an
 * expander. On expand, the placeholder is swapped for the real subwebs and lists, or for views.
 * Selecting a node shows its Tag object in the property grid. For a list or view, it also loads
 * the first page of items into gridPaginado and passes paging to it. Credentials and the chosen
 * list or view are handed to gridPaginado, which uses them for later pages and cell updates.
 */
using BusinessLogic;
using BusinessLogic.Utilities;
using SPListItemManagerServices.Controles;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Net;
using System.Resources;
using System.Windows.Forms;
using System.Xml;

namespace SPListItemManagerServices
{
    public partial class Main : Form
    {
        /// <summary>
        /// Null until the first Open click creates it and fills it through the Credenciales dialog.
        /// After that it is reused for every request and copied to gridPaginado.
        /// </summary>
        private NetworkCredential myCredentials;

        /// <summary>
        /// Set to the list of the last selected list node and handed to gridPaginado, which saves
        /// edited cells through it.
        /// </summary>
        private ListInfo lInfo;

        private ViewInfo vInfo;

        /// <summary>
        /// Looks up localized strings by key, such as the control captions and the "txtAviso"
        /// message box title.
        /// </summary>
        private ResourceManager rManager = new ResourceManager("SPListItemManagerServices.Resources.ManagerServices", typeof(Main).Assembly);

        private string nextPaging = string.Empty;

        private List<string> prevPaging = new List<string>();

        private string currentPaging = string.Empty;

        /// <summary>
        /// InitializeComponent must run first, because the resize, localization and grid setup all
        /// touch the designer-created controls.
        /// </summary>
        public Main()
        {
            this.InitializeComponent();
            this.ResizeComponents(null, null);
            this.LocalizateResources();
            this.CargarSites();
            // Here lInfo, vInfo and myCredentials are still null, so only the property grid link
            // matters now. The other values reach gridPaginado later, in BtnAbrir_Click and
            // treeView_AfterSelect.
            this.InitializeGridPaginado();
        }

        private void LocalizateResources()
        {
            this.lblURL.Text = this.rManager.GetString("txtSitio");
            this.btnAbrir.Text = this.rManager.GetString("txtAbrir");
            this.tabPropiedades.Text = this.rManager.GetString("txtPropiedades");
        }

        private void InitializeGridPaginado()
        {
            this.gridPaginado.LInfo = lInfo;
            this.gridPaginado.VInfo = vInfo;
            this.gridPaginado.MyPropertyGrid = this.propertyGrid;
            this.gridPaginado.MyCredentials = myCredentials;
        }

        /// <summary>
        /// Splits the form in two: the tree view on the left half and the tab control on the right,
        /// both half the form height. The paging buttons and the item grid go below them. Runs once
        /// from the constructor and again on every Resize.
        /// </summary>
        private void ResizeComponents(object sender, EventArgs e)
        {
            this.txtURL.Width = this.Width - this.btnAbrir.Width - this.lblURL.Width - 30;
            this.btnAbrir.Location = new Point(this.Width - this.btnAbrir.Width - 10, 0);
            this.treeView.Location = new Point(this.lblURL.Location.X, this.lblURL.Location.Y + this.lblURL.Height + 15);
            this.treeView.Width = this.Width / 2 - 10;
            this.treeView.Height = this.Height / 2;
            this.tabControl.Width = this.Width / 2 - 25;
            this.tabControl.Height = this.treeView.Height;
            this.tabControl.Location = new Point(this.Width / 2 + 5, this.treeView.Location.Y);
            this.propertyGrid.Height = this.tabPropiedades.Height;
            this.propertyGrid.Width = this.tabPropiedades.Width;
            // gridPaginado covers the whole form. It was added to Controls last, so it sits behind
            // the other controls, and only its buttons and grid, placed below the tree, are seen.
            this.gridPaginado.Location = new Point(0, 0);
            this.gridPaginado.Width = this.Width;
            this.gridPaginado.Height = this.Height;
            this.gridPaginado.BtnGridPrev.Location = new Point(this.lblURL.Location.X, this.treeView.Location.Y + this.treeView.Height + 10);
            this.gridPaginado.BtnGridNext.Location = new Point(this.lblURL.Location.X + this.gridPaginado.BtnGridPrev.Width + 2, this.treeView.Location.Y + this.treeView.Height + 10);
            this.gridPaginado.GridSPListItemCollection.Location = new Point(this.lblURL.Location.X, this.treeView.Location.Y + this.treeView.Height + this.gridPaginado.BtnGridPrev.Height + 10);
            this.gridPaginado.GridSPListItemCollection.Width = this.Width - 20;
            // Example: a form 600 high with 23-pixel buttons gives the grid 300 - 100 - 23 = 177
            // pixels.
            this.gridPaginado.GridSPListItemCollection.Height = this.Height / 2 - 100 - this.gridPaginado.BtnGridPrev.Height;
        }

        private void CargarSites()
        {
            this.txtURL.Text = ConfigurationManager.AppSettings["Site"];
        }

        /// <summary>
        /// Adds the "Site" setting or overwrites it with the current URL, then saves the file. The
        /// next start shows that URL through CargarSites.
        /// </summary>
        private void RecordarSites()
        {
            var rootWebConfig = ConfigurationManager.OpenExeConfiguration(string.Empty);
            if (rootWebConfig.AppSettings.Settings["Site"] == null)
            {
                rootWebConfig.AppSettings.Settings.Add("Site", this.txtURL.Text);
            }
            else
            {
                rootWebConfig.AppSettings.Settings["Site"].Value = this.txtURL.Text;
            }

            rootWebConfig.Save(ConfigurationSaveMode.Minimal);
        }

        /// <summary>
        /// Loads only the root web and its first level of children. Deeper levels wait for
        /// treeView_BeforeExpand. Only bad URLs and web errors are caught here, shown to the user,
        /// with focus moved back to the URL box.
        /// </summary>
        private void LoadWebSite()
        {
            string url = this.txtURL.Text;
            // Trailing slashes are removed first, so a URL made only of slashes counts as empty
            // and no request is sent.
            url = url.TrimEnd('/');
            if (string.IsNullOrEmpty(url))
            {
                return;
            }

            try
            {
                WebInfo myWebInfo = WebInfo.GetWebInfo(url, myCredentials);
                if (myWebInfo != null)
                {
                    // The root node gets no placeholder, because its subwebs and lists are added
                    // right away by CreateWebNode.
                    TreeNode rootNode = this.treeView.Nodes.Add(myWebInfo.Title, myWebInfo.Title, 0, 0);
                    rootNode.Tag = myWebInfo;
                    this.CreateWebNode(myWebInfo, rootNode);
                }
            }
            catch (UriFormatException ex)
            {
                MessageBox.Show(ex.Message, this.rManager.GetString("txtAviso"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.txtURL.Focus();
            }
            catch (WebException ex)
            {
                MessageBox.Show(ex.Message, this.rManager.GetString("txtAviso"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.txtURL.Focus();
            }
        }

        /// <summary>
        /// Fills an existing node with the subwebs and lists of the web at url. Called when a
        /// subweb node expands for the first time.
        /// </summary>
        public void LoadWeb(string url, TreeNode node)
        {
            WebInfo myWebInfo = WebInfo.GetWebInfo(url, this.myCredentials);
            if (myWebInfo != null)
            {
                this.CreateWebNode(myWebInfo, node);
            }
        }

        private static void CreateListNode(WebInfo webInfo, TreeNode treeNode)
        {
            TreeNode childNode;
            foreach (var list in webInfo.Lists)
            {
                childNode = treeNode.Nodes.Add(list.Url, list.Title, 2, 2);
                childNode.Tag = list;
                // The placeholder makes the list node expandable. Its views are fetched only when
                // it is first expanded.
                childNode.Nodes.Add("Fake Node");
            }
        }

        private static void CreateViewNode(ListInfo listInfo, TreeNode treeNode)
        {
            TreeNode childNode;
            foreach (var views in listInfo.ViewsList)
            {
                // View nodes get no placeholder, so they are leaves. treeView_AfterSelect uses
                // their parent list node to find the list to save to.
                childNode = treeNode.Nodes.Add(views.Url, views.DisplayName, 3, 3);
                childNode.Tag = views;
            }
        }

        private void CreateWebNode(WebInfo webInfo, TreeNode treeNode)
        {
            TreeNode childNode;
            // Subwebs are added before the lists of the same web. Each gets image 1 and a
            // placeholder so it can be expanded later.
            foreach (var web in webInfo.SubWebs)
            {
                childNode = treeNode.Nodes.Add(web.Title, web.Title, 1, 1);
                childNode.Tag = web;
                childNode.Nodes.Add("Fake Node");
            }

            CreateListNode(webInfo, treeNode);
        }

        private void BtnAbrir_Click(object sender, EventArgs e)
        {
            // The URL is saved before loading, so it is kept even when the load fails.
            this.RecordarSites();

            // The credentials dialog is shown only on the first Open. Later clicks reuse the same
            // credentials object.
            if (this.myCredentials == null)
            {
                this.myCredentials = new NetworkCredential();
                var credenciales = new Credenciales(ref this.myCredentials);
                credenciales.ShowDialog();
                this.gridPaginado.MyCredentials = this.myCredentials;
            }

            this.Cursor = Cursors.WaitCursor;
            // Clears the old tree and grid, so a new site never shows the previous site's nodes or
            // items.
            this.treeView.Nodes.Clear();
            this.gridPaginado.GridSPListItemCollection.DataMember = null;
            this.gridPaginado.GridSPListItemCollection.DataSource = null;
            this.LoadWebSite();
            this.Cursor = Cursors.Default;
        }

        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {

            try
            {
                // gridPaginado reads the property grid's SelectedObject when paging, so this
                // choice also sets which list or view the paging buttons query.
                this.propertyGrid.SelectedObject = e.Node.Tag;
                this.gridPaginado.MyPropertyGrid = this.propertyGrid;
                if (e.Node.Tag.GetType() == typeof(WebInfo))
                {
                    this.gridPaginado.GridSPListItemCollection.DataMember = null;
                    this.gridPaginado.GridSPListItemCollection.DataSource = null;
                }
                else if (e.Node.Tag.GetType() == typeof(ListInfo))
                {
                    this.Cursor = Cursors.WaitCursor;
                    this.lInfo = e.Node.Tag as ListInfo;
                    // Clears the paging stack before the first page is fetched, so the stack
                    // starts fresh for the new list.
                    this.gridPaginado.ResetControl();
                    this.gridPaginado.LInfo = this.lInfo;
                    XmlDocument xmlDoc = new XmlDocument();
                    XmlElement queryOptions = xmlDoc.CreateElement("QueryOptions");
                    // An empty ListItemCollectionPositionNext asks for the first page.
                    queryOptions.InnerXml = "<Paging ListItemCollectionPositionNext=\"\" />";
                    var listItems = ListInfo.GetListItems(lInfo.WebFullUrl, lInfo.Title, null, queryOptions, myCredentials);
                    this.gridPaginado.GridSPListItemCollection.DataSource = Converters.CreateDataTableItems(listItems);
                    // A null direction makes SetPaging push the empty start position and store the
                    // next-page token, if the response has one.
                    this.gridPaginado.SetPaging(listItems, null);
                }
                else if (e.Node.Tag.GetType() == typeof(ViewInfo))
                {
                    this.Cursor = Cursors.WaitCursor;
                    this.vInfo = e.Node.Tag as ViewInfo;
                    this.gridPaginado.ResetControl();
                    this.gridPaginado.VInfo = vInfo;
                    // A cell of a view is saved to the view's own list.
                    this.gridPaginado.LInfo = e.Node.Parent.Tag as ListInfo;
                    XmlDocument xmlDoc = new XmlDocument();
                    XmlElement queryOptions = xmlDoc.CreateElement("QueryOptions");
                    queryOptions.InnerXml = "<Paging ListItemCollectionPositionNext=\"\" />";
                    var listItems = ListInfo.GetListItems(vInfo.ViewFullUrl, vInfo.ParentList, vInfo.Name, queryOptions, myCredentials);
                    this.gridPaginado.GridSPListItemCollection.DataSource = Converters.CreateDataTableItems(listItems);
                    this.gridPaginado.SetPaging(listItems, null);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void treeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // The root node is skipped, because its children were loaded in LoadWebSite.
            if (e.Node.Parent != null && e.Node.Tag.GetType() == typeof(WebInfo))
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    if (e.Node.Nodes.Count > 0)
                    {
                        // Loading happens only while the first child is still the placeholder, so
                        // each node is fetched once. The placeholder is removed before the
                        // request, so a failed load leaves the node empty and it is not tried
                        // again.
                        if (e.Node.Nodes[0].Text == "Fake Node")
                        {
                            e.Node.Nodes.RemoveAt(0);

                            WebInfo webInfo = e.Node.Tag as WebInfo;
                            this.LoadWeb(webInfo.Url, e.Node);
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, this.rManager.GetString("txtAviso"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                finally
                {
                    // Runs on every expansion of a subweb node, even when nothing is loaded. It
                    // hides the paging buttons and clears the paging stack, while the grid keeps
                    // its rows.
                    this.gridPaginado.ResetControl();
                    this.Cursor = Cursors.Default;
                }
            }

            if (e.Node.Parent != null && e.Node.Tag.GetType() == typeof(ListInfo))
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    if (e.Node.Nodes.Count > 0)
                    {
                        if (e.Node.Nodes[0].Text == "Fake Node")
                        {
                            e.Node.Nodes.RemoveAt(0);

                            ListInfo listInfo = e.Node.Tag as ListInfo;
                            // Views are fetched by the list's web URL and name, then stored on the
                            // ListInfo before its view nodes are built.
                            listInfo.ViewsList = ViewInfo.GetViewsList(listInfo.WebFullUrl, listInfo.Name, myCredentials);
                            CreateViewNode(listInfo, e.Node);
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, this.rManager.GetString("txtAviso"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                finally
                {
                    this.gridPaginado.ResetControl();
                    this.Cursor = Cursors.Default;
                }
            }
        }
    }
}
