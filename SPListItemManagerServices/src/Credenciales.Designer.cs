namespace SPListItemManagerServices
{
    partial class Credenciales
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Credenciales));
            this.btnGuardarCredenciales = new System.Windows.Forms.Button();
            this.lblUsuarioCredenciales = new System.Windows.Forms.Label();
            this.lblDominioCredenciales = new System.Windows.Forms.Label();
            this.lblPasswordCredenciales = new System.Windows.Forms.Label();
            this.txtUsuarioCredenciales = new System.Windows.Forms.TextBox();
            this.txtPasswordCredenciales = new System.Windows.Forms.TextBox();
            this.txtDominioCredenciales = new System.Windows.Forms.TextBox();
            this.chkBoxRecordarDatos = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // btnGuardarCredenciales
            // 
            resources.ApplyResources(this.btnGuardarCredenciales, "btnGuardarCredenciales");
            this.btnGuardarCredenciales.Name = "btnGuardarCredenciales";
            this.btnGuardarCredenciales.UseVisualStyleBackColor = true;
            this.btnGuardarCredenciales.Click += new System.EventHandler(this.btnGuardarCredenciales_Click);
            // 
            // lblUsuarioCredenciales
            // 
            resources.ApplyResources(this.lblUsuarioCredenciales, "lblUsuarioCredenciales");
            this.lblUsuarioCredenciales.Name = "lblUsuarioCredenciales";
            // 
            // lblDominioCredenciales
            // 
            resources.ApplyResources(this.lblDominioCredenciales, "lblDominioCredenciales");
            this.lblDominioCredenciales.Name = "lblDominioCredenciales";
            // 
            // lblPasswordCredenciales
            // 
            resources.ApplyResources(this.lblPasswordCredenciales, "lblPasswordCredenciales");
            this.lblPasswordCredenciales.Name = "lblPasswordCredenciales";
            // 
            // txtUsuarioCredenciales
            // 
            resources.ApplyResources(this.txtUsuarioCredenciales, "txtUsuarioCredenciales");
            this.txtUsuarioCredenciales.Name = "txtUsuarioCredenciales";
            // 
            // txtPasswordCredenciales
            // 
            resources.ApplyResources(this.txtPasswordCredenciales, "txtPasswordCredenciales");
            this.txtPasswordCredenciales.Name = "txtPasswordCredenciales";
            this.txtPasswordCredenciales.UseSystemPasswordChar = true;
            // 
            // txtDominioCredenciales
            // 
            resources.ApplyResources(this.txtDominioCredenciales, "txtDominioCredenciales");
            this.txtDominioCredenciales.Name = "txtDominioCredenciales";
            // 
            // chkBoxRecordarDatos
            // 
            resources.ApplyResources(this.chkBoxRecordarDatos, "chkBoxRecordarDatos");
            this.chkBoxRecordarDatos.Name = "chkBoxRecordarDatos";
            this.chkBoxRecordarDatos.UseVisualStyleBackColor = true;
            // 
            // Credenciales
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.chkBoxRecordarDatos);
            this.Controls.Add(this.txtDominioCredenciales);
            this.Controls.Add(this.txtPasswordCredenciales);
            this.Controls.Add(this.txtUsuarioCredenciales);
            this.Controls.Add(this.lblPasswordCredenciales);
            this.Controls.Add(this.lblDominioCredenciales);
            this.Controls.Add(this.lblUsuarioCredenciales);
            this.Controls.Add(this.btnGuardarCredenciales);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "Credenciales";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnGuardarCredenciales;
        private System.Windows.Forms.Label lblUsuarioCredenciales;
        private System.Windows.Forms.Label lblDominioCredenciales;
        private System.Windows.Forms.Label lblPasswordCredenciales;
        private System.Windows.Forms.TextBox txtUsuarioCredenciales;
        private System.Windows.Forms.TextBox txtPasswordCredenciales;
        private System.Windows.Forms.TextBox txtDominioCredenciales;
        private System.Windows.Forms.CheckBox chkBoxRecordarDatos;
    }
}
