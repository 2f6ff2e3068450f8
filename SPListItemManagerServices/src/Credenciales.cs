/*
 * Collects a user name, password and domain in a fixed dialog and hands them back through the
 * caller's NetworkCredential object. The constructor builds the controls, swaps their texts for
 * localized strings and prefills user, domain and the remember box from app settings. Pressing the
 * button first writes user, domain and the remember flag (never the password) to the executable's
 * config file, then sets the three credential properties and closes. The caller sees the values
 * only because it shares that object, so the credential passed in must not be null.
 */
using System;
using System.Windows.Forms;
using System.Net;
using System.Configuration;
using System.Resources;

namespace SPListItemManagerServices
{
    public partial class Credenciales : Form
    {
        // Objeto de credenciales.
        NetworkCredential myCredentials;

        private ResourceManager rManager = new ResourceManager("SPListItemManagerServices.Resources.ManagerServices", typeof(Main).Assembly);

        /// <summary>
        /// Constructor del formulario de credenciales.
        /// </summary>
        public Credenciales(ref NetworkCredential credentials)
        {
            InitializeComponent();
            // Runs after InitializeComponent because it overwrites texts the designer resources
            // just applied; loading saved data also needs the controls to exist.
            LocalizateResources();
            CargarCredenciales();
            this.myCredentials = credentials;
        }

        private void LocalizateResources()
        {
            this.Name = rManager.GetString("txtCredenciales");
            this.Text = rManager.GetString("txtCredenciales");

            lblUsuarioCredenciales.Text = rManager.GetString("txtUsuario");
            lblPasswordCredenciales.Text = rManager.GetString("txtPassword");
            lblDominioCredenciales.Text = rManager.GetString("txtDominio");
            chkBoxRecordarDatos.Text = rManager.GetString("txtGuardarDatos");

            btnGuardarCredenciales.Text = rManager.GetString("txtAceptar");
        }
        /// <summary>
        /// Carga los datos guardados.
        /// </summary>
        private void CargarCredenciales()
        {   
            // A missing SaveData key reads as null, which Convert.ToBoolean turns into false; any
            // text other than True or False throws FormatException.
            chkBoxRecordarDatos.Checked = Convert.ToBoolean(ConfigurationManager.AppSettings["SaveData"]);
            txtUsuarioCredenciales.Text = ConfigurationManager.AppSettings["User"];
            txtDominioCredenciales.Text = ConfigurationManager.AppSettings["Domain"];
            // Focus lands on the user box when nothing was saved, and on the password box when a
            // user name was prefilled.
            txtUsuarioCredenciales.Focus();
            if (txtUsuarioCredenciales.Text.Length > 0)
            {
                txtPasswordCredenciales.Focus();
            }
            
        }
        /// <summary>
        /// Guarda usuario, dominio y checkbox para guardar datos. (No la contraseña).
        /// Con el checkbox desmarcado, usuario y dominio se guardan vacíos.
        /// </summary>
        private void RecordarDatos()
        {
            string dominio = chkBoxRecordarDatos.Checked ? txtDominioCredenciales.Text : string.Empty;
            string usuario = chkBoxRecordarDatos.Checked ? txtUsuarioCredenciales.Text : string.Empty;
            // An empty path opens the running executable's own config file; each key below is
            // added on first run and overwritten afterwards.
            System.Configuration.Configuration cfgApp = ConfigurationManager.OpenExeConfiguration(string.Empty);
            if (cfgApp.AppSettings.Settings["Domain"] == null)
            {
                cfgApp.AppSettings.Settings.Add("Domain", dominio);
            }
            else
            {
                cfgApp.AppSettings.Settings["Domain"].Value = dominio;
            }

            if (cfgApp.AppSettings.Settings["User"] == null)
            {
                cfgApp.AppSettings.Settings.Add("User", usuario);
            }
            else
            {
                cfgApp.AppSettings.Settings["User"].Value = usuario;
            }

            if (cfgApp.AppSettings.Settings["SaveData"] == null)
            {
                cfgApp.AppSettings.Settings.Add("SaveData", chkBoxRecordarDatos.Checked.ToString());
            }
            else
            {
                cfgApp.AppSettings.Settings["SaveData"].Value = chkBoxRecordarDatos.Checked.ToString();
            }
            // Minimal writes only the settings that changed.
            cfgApp.Save(ConfigurationSaveMode.Minimal);
        }

        /// <summary>
        /// Evento del botón guardar, establece las credenciales en el Programa.
        /// </summary>
        private void btnGuardarCredenciales_Click(object sender, EventArgs e)
        {
            // Unchecked, the box clears the user and domain saved earlier and stores SaveData as
            // False.
            RecordarDatos();
            // This is the caller's object, so these assignments are the dialog's result; the
            // password comes only from the box, never from config.
            myCredentials.UserName = txtUsuarioCredenciales.Text;
            myCredentials.Password = txtPasswordCredenciales.Text;
            myCredentials.Domain = txtDominioCredenciales.Text;
            this.Close();
        }
    }
}
