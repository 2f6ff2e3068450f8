using BusinessLogic;
using BusinessLogic.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Resources;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;

namespace SPListItemManagerServices.Controles
{
    public partial class SPListItemCollectionGridPaginado : UserControl
    {
        private NetworkCredential myCredentials;

        private ListInfo lInfo;

        private ViewInfo vInfo;

        private PropertyGrid myPropertyGrid;

        private ResourceManager rManager = new ResourceManager("SPListItemManagerServices.Resources.ManagerServices", typeof(Main).Assembly);

        private string nextPaging = string.Empty;

        private List<string> prevPaging = new List<string>();

        private string currentPaging = string.Empty;

        public Button BtnGridPrev
        {
            get { return this.btnGridPrev; }
            set { this.btnGridPrev = value; }
        }

        public Button BtnGridNext
        {
            get { return this.btnGridNext; }
            set { this.btnGridNext = value; }
        }

        public DataGridView GridSPListItemCollection
        {
            get { return this.gridSPListItemCollection; }
            set { this.gridSPListItemCollection = value; }
        }

        public NetworkCredential MyCredentials
        {
            get { return this.myCredentials; }
            set { this.myCredentials = value; }
        }

        public ListInfo LInfo
        {
            get { return this.lInfo; }
            set { this.lInfo = value; }
        }

        public ViewInfo VInfo
        {
            get { return this.vInfo; }
            set { this.vInfo = value; }
        }

        public PropertyGrid MyPropertyGrid
        {
            get { return this.myPropertyGrid; }
            set { this.myPropertyGrid = value; }
        }

        public SPListItemCollectionGridPaginado()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The first entry of prevPaging is always the empty start position, so going back needs at
        /// least two entries; going forward needs a next position.
        /// </summary>
        private void ConfigButtonPaging()
        {
            this.btnGridNext.Visible = true;
            this.btnGridPrev.Visible = true;
            this.btnGridNext.Enabled = !string.IsNullOrEmpty(nextPaging);

            if (prevPaging.Count <= 1)
            {
                this.btnGridPrev.Enabled = false;
            }
            else
            {
                this.btnGridPrev.Enabled = true;
            }
        }

        /// <summary>
        /// Keeps a stack of page start positions: prevPaging holds earlier starts, currentPaging the
        /// current page's start, nextPaging the next page's start.
        /// </summary>
        public void SetPaging(XDocument itemsDocument, string direction)
        {
            XNamespace rs = "urn:schemas-microsoft-com:rowset";
            var dataNodes = from dataNode in itemsDocument.Descendants(rs + "data")
                            select dataNode;
            var dataList = dataNodes.ToList();

            // The next position is an attribute of the rs:data element; on the last page it is
            // absent and the next position becomes empty. A first page without it is the whole
            // list, and the buttons stay hidden.
            var positionNextAttributes = dataList.Attributes("ListItemCollectionPositionNext").ToList();
            string positionNext = positionNextAttributes.Count != 0 ? positionNextAttributes[0].Value : string.Empty;

            if (positionNextAttributes.Count != 0 || !string.IsNullOrEmpty(direction))
            {
                if (direction == "next" || string.IsNullOrEmpty(direction))
                {
                    // Example: after the first page the stack holds the empty position, currentPaging
                    // is empty and nextPaging holds the token returned for page 2.
                    prevPaging.Add(currentPaging);
                    currentPaging = nextPaging;
                    nextPaging = positionNext;
                }

                if (direction == "prev")
                {
                    // Going back pops one start position, which becomes the current page's start;
                    // the next position is then taken from the page just shown.
                    currentPaging = prevPaging.Last();
                    prevPaging.RemoveAt(prevPaging.Count - 1);
                    nextPaging = positionNext;
                }

                ConfigButtonPaging();
            }
        }

        public void ResetControl()
        {            
            this.btnGridNext.Visible = false;
            this.btnGridPrev.Visible = false;
            prevPaging.Clear();
            currentPaging = string.Empty;
            nextPaging = string.Empty;
        }

        private XDocument CreatePagingQueryOptions(string directionPaging)
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement queryOptions = xmlDoc.CreateElement("QueryOptions");
            queryOptions.InnerXml = "<Paging ListItemCollectionPositionNext=\"\" />";
            // The position token goes into the Paging attribute; an empty token requests the first
            // page.
            queryOptions.ChildNodes[0].Attributes["ListItemCollectionPositionNext"].InnerText = directionPaging;
            var listItems = new XDocument();
            // The query target follows what the property grid shows, not the LInfo and VInfo
            // properties.
            if (myPropertyGrid.SelectedObject.GetType() == typeof(ListInfo))
            {
                ListInfo li = myPropertyGrid.SelectedObject as ListInfo;
                listItems = ListInfo.GetListItems(li.WebFullUrl, li.Title, null, queryOptions, myCredentials);
            }
            else if (myPropertyGrid.SelectedObject.GetType() == typeof(ViewInfo))
            {
                ViewInfo vi = myPropertyGrid.SelectedObject as ViewInfo;
                listItems = ListInfo.GetListItems(vi.ViewFullUrl, vi.ParentList, vi.Name, queryOptions, myCredentials);
            }

            return listItems;
        }

        //Este evento controla la paginación del control utilizando un atributo especial del XML que nos devuelve microsoft
        //el atributo es ListItemCollectionPositionNext.

        private void btnGridNext_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                if (myPropertyGrid.SelectedObject.GetType() == typeof(ListInfo) ||
                    myPropertyGrid.SelectedObject.GetType() == typeof(ViewInfo))
                {
                    var listItems = CreatePagingQueryOptions(nextPaging);
                    this.gridSPListItemCollection.DataSource = Converters.CreateDataTableItems(listItems);
                    SetPaging(listItems, "next");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, rManager.GetString("txtAviso"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void btnGridPrev_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                if (myPropertyGrid.SelectedObject.GetType() == typeof(ListInfo) ||
                    myPropertyGrid.SelectedObject.GetType() == typeof(ViewInfo))
                {
                    // Going back requests the page whose start was pushed last.
                    var listItems = CreatePagingQueryOptions(prevPaging.Last());
                    this.gridSPListItemCollection.DataSource = Converters.CreateDataTableItems(listItems);
                    SetPaging(listItems, "prev");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, rManager.GetString("txtAviso"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void gridSPListItemCollection_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Runs for every committed cell edit; answering No leaves the new value in the grid
            // without saving it.
            var result = MessageBox.Show(rManager.GetString("txtActualizarCelda"), rManager.GetString("txtAviso"), MessageBoxButtons.YesNo);
            if (result == DialogResult.Yes)
            {
                DataGridView grid = sender as DataGridView;
                DataGridViewCell gridItem = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];

                // The column header text is sent as the field name, and the "ows_ID" column
                // provides the item id.
                string field = grid.Columns[e.ColumnIndex].HeaderText;
                string itemId = grid.Rows[e.RowIndex].Cells["ows_ID"].Value as string;

                // lInfo is the list whose items are shown; for a view, the view's own list.
                lInfo.UpdateField(itemId, field, gridItem.Value as string, this.myCredentials);
            }
        }
    }
}
