/*
 * Dialog that shows a message and writes the typed cause back into a Form1 through its public
 * fields. setFormParent must run before the dialog is shown, because both buttons write to
 * _parent.
 */
using System;
using System.Windows.Forms;

namespace F3101SetiForm
{
    /// <summary>
    /// Muestra el mensaje y pide la causa. Aceptar la deja en el formulario padre; cualquier otro
    /// cierre cuenta como cancelado.
    /// </summary>
    public class frmIngresarCausa : Form
    {
        private Form1 _parent;
        private Label lblMensaje;
        private TextBox txtCausa;
        private Button btnAceptar;
        private Button btnCancelar;

        public frmIngresarCausa()
        {
            InitializeComponent();
        }

        public void setFormParent(Form1 parent, string mensaje)
        {
            _parent = parent;
            // Starting at true means closing the window in any way other than Aceptar leaves the
            // parent reading it as cancelled, since only btnAceptar_Click clears it.
            _parent.cancelIngresarCausa = true;
            lblMensaje.Text = mensaje;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            _parent.Causa = txtCausa.Text;
            _parent.cancelIngresarCausa = false;
            this.Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            _parent.cancelIngresarCausa = true;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.lblMensaje = new Label();
            this.txtCausa = new TextBox();
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            this.lblMensaje.Location = new System.Drawing.Point(12, 12);
            this.lblMensaje.Size = new System.Drawing.Size(360, 35);
            this.txtCausa.Name = "txtCausa";
            this.txtCausa.Location = new System.Drawing.Point(12, 50);
            this.txtCausa.Size = new System.Drawing.Size(360, 20);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Location = new System.Drawing.Point(192, 80);
            this.btnAceptar.Size = new System.Drawing.Size(85, 25);
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Location = new System.Drawing.Point(287, 80);
            this.btnCancelar.Size = new System.Drawing.Size(85, 25);
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            this.AcceptButton = this.btnAceptar;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(384, 115);
            this.Controls.AddRange(new Control[] { this.lblMensaje, this.txtCausa, this.btnAceptar, this.btnCancelar });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Ingresar causa";
            this.ResumeLayout(false);
        }
    }
}
