using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using System.Xml;
using BusinessLogic;
using BusinessLogic.Utilities;
using SPListItemManagerServices;
using SPListItemManagerServices.Controles;
using Xunit;

namespace SPListItemManager.Tests
{
    /// <summary>
    /// The program's own forms, on an X display (xvfb-run).
    /// </summary>
    [Collection("StandIn")]
    public class FormsTests
    {
        /// <summary>
        /// A fixture shared across the StandIn collection; it gives the site Url and the Ana
        /// credential.
        /// </summary>
        private readonly StandIn site;

        public FormsTests(StandIn site)
        {
            this.site = site;
        }

        [Fact]
        public void MainStartsWithItsTextsAndTreeImages()
        {
            // Forms are created, used and disposed inside the delegate, on the thread the fixture
            // runs for the user interface.
            StandIn.OnUiThread(() =>
            {
                using (var main = new Main())
                {
                    // The Controls string indexer looks only at direct children by Name, so these
                    // lookups need the controls to sit directly on the form. A missing name gives
                    // null and the test fails with a NullReferenceException.
                    Assert.Equal("Sitio", main.Controls["lblURL"].Text);
                    Assert.Equal("Abrir", main.Controls["btnAbrir"].Text);
                    Assert.Equal("Propiedades", ((TabControl)main.Controls["tabControl"]).TabPages[0].Text);
                    ImageList images = ((TreeView)main.Controls["treeView"]).ImageList;
                    Assert.Equal(new[] { "sitehome.gif", "site.gif", "listgen.gif", "viewgen.gif" }, images.Images.Keys.Cast<string>());
                }
            });
        }

        [Fact]
        public void CredentialsDialogFillsTheCredentialAndRemembersUserAndDomainOnlyWhileChecked()
        {
            // The dialog takes the credential by ref and fills it when Aceptar is clicked.
            var credential = new NetworkCredential();
            StandIn.OnUiThread(() =>
            {
                using (var dialog = new Credenciales(ref credential))
                {
                    dialog.Show();
                    Assert.Equal("Credenciales", dialog.Text);
                    Assert.Equal(new[] { "Usuario", "Contraseña", "Dominio", "Guardar datos", "Aceptar" },
                        new[] { "lblUsuarioCredenciales", "lblPasswordCredenciales", "lblDominioCredenciales", "chkBoxRecordarDatos", "btnGuardarCredenciales" }.Select(n => dialog.Controls[n].Text));
                    dialog.Controls["txtUsuarioCredenciales"].Text = "ana";
                    dialog.Controls["txtPasswordCredenciales"].Text = "Clave.123";
                    dialog.Controls["txtDominioCredenciales"].Text = "EJEMPLO";
                    ((CheckBox)dialog.Controls["chkBoxRecordarDatos"]).Checked = true;
                    ((Button)dialog.Controls["btnGuardarCredenciales"]).PerformClick();
                }
            });

            Assert.Equal(new[] { "ana", "Clave.123", "EJEMPLO" }, new[] { credential.UserName, credential.Password, credential.Domain });
            // An empty path opens the configuration file of the running executable, the same file
            // the dialog writes to.
            Configuration config = ConfigurationManager.OpenExeConfiguration(string.Empty);
            Assert.Equal(new[] { "ana", "EJEMPLO", "True" }, new[] { "User", "Domain", "SaveData" }.Select(k => config.AppSettings.Settings[k].Value));
            // The password must never be written to the configuration file, even with the box
            // checked.
            Assert.DoesNotContain("Clave.123", File.ReadAllText(config.FilePath));

            // Accepted with the box unchecked, the dialog forgets the user and domain saved above.
            StandIn.OnUiThread(() =>
            {
                using (var dialog = new Credenciales(ref credential))
                {
                    dialog.Show();
                    ((CheckBox)dialog.Controls["chkBoxRecordarDatos"]).Checked = false;
                    ((Button)dialog.Controls["btnGuardarCredenciales"]).PerformClick();
                }
            });
            config = ConfigurationManager.OpenExeConfiguration(string.Empty);
            // With the box unchecked, User and Domain are saved as empty strings and SaveData as
            // False, rather than being removed.
            Assert.Equal(new[] { "", "", "False" }, new[] { "User", "Domain", "SaveData" }.Select(k => config.AppSettings.Settings[k].Value));
            foreach (string key in new[] { "User", "Domain", "SaveData" })
            {
                // Removing the keys and saving leaves the configuration without a saved user for
                // later tests and runs.
                config.AppSettings.Settings.Remove(key);
            }

            config.Save(ConfigurationSaveMode.Minimal);
        }

        [Fact]
        public void PagingGoesForwardAndBackThroughTheRightPages()
        {
            ListInfo tareas = ListInfo.GetListsList(this.site.Url, this.site.Ana).Single(l => l.Title == "Tareas");
            StandIn.OnUiThread(() =>
            {
                using (var form = new Form())
                {
                    var grid = new SPListItemCollectionGridPaginado();
                    form.Controls.Add(grid);
                    form.Show();
                    grid.MyPropertyGrid = new PropertyGrid { SelectedObject = tareas };
                    grid.MyCredentials = this.site.Ana;
                    grid.LInfo = tareas;

                    // The first page, loaded as Main loads it when the list is selected.
                    grid.ResetControl();
                    XmlElement queryOptions = new XmlDocument().CreateElement("QueryOptions");
                    queryOptions.InnerXml = "<Paging ListItemCollectionPositionNext=\"\" />";
                    // This is the same empty Paging as a first request. The Tareas default view
                    // pages by 3, so the pages start at IDs 1, 4, 7 and 10.
                    var items = ListInfo.GetListItems(tareas.WebFullUrl, tareas.Title, null, queryOptions, this.site.Ana);
                    grid.GridSPListItemCollection.DataSource = Converters.CreateDataTableItems(items);
                    grid.SetPaging(items, null);

                    // The first ID expected on the page now in the grid.
                    string shown = "1";
                    foreach (string step in new[] { ">>4", ">>7", "<<4", "<<1", ">>4", "<<1", ">>4", ">>7", ">>10", "<<7" })
                    {
                        Assert.Equal(shown, ((DataTable)grid.GridSPListItemCollection.DataSource).Rows[0]["ows_ID"]);
                        Assert.Equal(shown != "1", grid.BtnGridPrev.Enabled);
                        Assert.Equal(shown != "10", grid.BtnGridNext.Enabled);
                        (step.StartsWith(">>") ? grid.BtnGridNext : grid.BtnGridPrev).PerformClick();
                        shown = step.Substring(2);
                    }

                    // The final step, <<7, is checked here because the loop checks each page
                    // before its click.
                    Assert.Equal("7", ((DataTable)grid.GridSPListItemCollection.DataSource).Rows[0]["ows_ID"]);
                }
            });
        }
    }
}
