namespace F3101SetiForm
{
    partial class frmPreview
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.acroViewer = new PdfSharp.Viewing.PdfAcroViewer();
            this.btnSalir = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // acroViewer
            // 
            this.acroViewer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.acroViewer.BackColor = System.Drawing.SystemColors.ControlDark;
            this.acroViewer.Location = new System.Drawing.Point(1, 12);
            this.acroViewer.Name = "acroViewer";
            this.acroViewer.Size = new System.Drawing.Size(859, 446);
            this.acroViewer.TabIndex = 9;
            // 
            // btnSalir
            // 
            this.btnSalir.Location = new System.Drawing.Point(675, 478);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(92, 33);
            this.btnSalir.TabIndex = 10;
            this.btnSalir.Text = "Salir";
            this.btnSalir.UseVisualStyleBackColor = true;
            this.btnSalir.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmPreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(872, 545);
            this.Controls.Add(this.btnSalir);
            this.Controls.Add(this.acroViewer);
            this.Name = "frmPreview";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Ratificacion de familia";
            this.Load += new System.EventHandler(this.frmPreview_Load);
            this.Resize += new System.EventHandler(this.frmPreview_Resize);
            this.ResumeLayout(false);
        }

        private PdfSharp.Viewing.PdfAcroViewer acroViewer;
        private System.Windows.Forms.Button btnSalir;
    }
}
