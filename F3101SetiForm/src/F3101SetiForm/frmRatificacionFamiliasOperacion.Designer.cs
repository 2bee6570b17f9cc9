namespace F3101SetiForm
{
    partial class frmRatificacionFamiliasOperacion
    {
        // Variables de clase.
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView gvFamilias;

        //Gestion del proceso:
        private System.Windows.Forms.Button btnRatificar;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnNoRatificar;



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
            this.gvFamilias = new System.Windows.Forms.DataGridView();

            this.btnRatificar = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnNoRatificar = new System.Windows.Forms.Button();

            ((System.ComponentModel.ISupportInitialize)(this.gvFamilias)).BeginInit();
            this.SuspendLayout();
            // 
            // gvFamilias
            // 
            this.gvFamilias.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvFamilias.Location = new System.Drawing.Point(1, 3);
            this.gvFamilias.Name = "gvFamilias";
            this.gvFamilias.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvFamilias.Size = new System.Drawing.Size(939, 259);
            this.gvFamilias.TabIndex = 2;
            this.gvFamilias.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.gvFamilias_CellValueChanged);
            this.gvFamilias.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gvFamilias_CellMouseUp);
            this.gvFamilias.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gvFamilias_CellMouseClick);
            this.gvFamilias.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gvFamilias_CellMouseDoubleClick);
            // 
            // btnRatificar
            // 
            this.btnRatificar.Location = new System.Drawing.Point(377, 268);
            this.btnRatificar.Name = "btnRatificar";
            this.btnRatificar.Size = new System.Drawing.Size(121, 35);
            this.btnRatificar.TabIndex = 3;
            this.btnRatificar.Text = "Ratificar ";
            this.btnRatificar.UseVisualStyleBackColor = true;
            this.btnRatificar.Click += new System.EventHandler(this.btnRatificar_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(167, 268);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(124, 35);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancelar";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnNoRatificar
            // 
            this.btnNoRatificar.Location = new System.Drawing.Point(592, 268);
            this.btnNoRatificar.Name = "btnNoRatificar";
            this.btnNoRatificar.Size = new System.Drawing.Size(109, 35);
            this.btnNoRatificar.TabIndex = 9;
            this.btnNoRatificar.Text = "No Ratificar";
            this.btnNoRatificar.UseVisualStyleBackColor = true;
            this.btnNoRatificar.Click += new System.EventHandler(this.btnNoRatificar_Click);
            // 
            // frmRatificacionFamiliasOperacion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(944, 308);
            this.Controls.Add(this.btnNoRatificar);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnRatificar);
            this.Controls.Add(this.gvFamilias);

            this.Name = "frmRatificacionFamiliasOperacion";
            this.Text = "Ratificacion Visualizar Familias";
            this.Load += new System.EventHandler(this.RatificacionFamiliasOperacion_Load);
            this.Resize += new System.EventHandler(this.frmRatificacionFamiliasOperacion_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.gvFamilias)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion


    }
}
