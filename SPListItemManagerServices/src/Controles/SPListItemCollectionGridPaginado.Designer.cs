namespace SPListItemManagerServices.Controles
{
    partial class SPListItemCollectionGridPaginado
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnGridPrev = new System.Windows.Forms.Button();
            this.btnGridNext = new System.Windows.Forms.Button();
            this.gridSPListItemCollection = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridSPListItemCollection)).BeginInit();
            this.SuspendLayout();
            // 
            // btnGridPrev
            // 
            this.btnGridPrev.Location = new System.Drawing.Point(1, 3);
            this.btnGridPrev.Name = "btnGridPrev";
            this.btnGridPrev.Size = new System.Drawing.Size(75, 23);
            this.btnGridPrev.TabIndex = 22;
            this.btnGridPrev.Text = "<<";
            this.btnGridPrev.UseVisualStyleBackColor = true;
            this.btnGridPrev.Click += new System.EventHandler(this.btnGridPrev_Click);
            // 
            // btnGridNext
            // 
            this.btnGridNext.Location = new System.Drawing.Point(82, 3);
            this.btnGridNext.Name = "btnGridNext";
            this.btnGridNext.Size = new System.Drawing.Size(75, 23);
            this.btnGridNext.TabIndex = 21;
            this.btnGridNext.Text = ">>";
            this.btnGridNext.UseVisualStyleBackColor = true;
            this.btnGridNext.Click += new System.EventHandler(this.btnGridNext_Click);
            // 
            // gridSPListItemCollection
            // 
            this.gridSPListItemCollection.AllowUserToAddRows = false;
            this.gridSPListItemCollection.AllowUserToDeleteRows = false;
            this.gridSPListItemCollection.AllowUserToOrderColumns = true;
            this.gridSPListItemCollection.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridSPListItemCollection.Location = new System.Drawing.Point(1, 32);
            this.gridSPListItemCollection.Name = "gridSPListItemCollection";
            this.gridSPListItemCollection.Size = new System.Drawing.Size(734, 111);
            this.gridSPListItemCollection.TabIndex = 20;
            this.gridSPListItemCollection.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridSPListItemCollection_CellValueChanged);
            // 
            // SPListItemCollectionGridPaginado
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnGridPrev);
            this.Controls.Add(this.btnGridNext);
            this.Controls.Add(this.gridSPListItemCollection);
            this.Name = "SPListItemCollectionGridPaginado";
            this.Size = new System.Drawing.Size(745, 153);
            ((System.ComponentModel.ISupportInitialize)(this.gridSPListItemCollection)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnGridPrev;
        private System.Windows.Forms.Button btnGridNext;
        private System.Windows.Forms.DataGridView gridSPListItemCollection;
    }
}
