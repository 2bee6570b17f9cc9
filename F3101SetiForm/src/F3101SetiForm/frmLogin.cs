/*
 * Dialog that copies the typed CUIT and clave into Form1's usuario and clave fields. It must get
 * setFormParent before it is shown, because both buttons write to _parent.
 */
using System;
using System.Windows.Forms;

namespace F3101SetiForm
{
    /// <summary>
    /// Pide el CUIT y la clave (token). Aceptar los deja en el formulario padre; cualquier otro
    /// cierre cuenta como cancelado.
    /// </summary>
    public class frmLogin : Form
    {
        private Form1 _parent;
        private Label lblCuit;
        private Label lblClave;
        private TextBox txtCuit;
        private TextBox txtClave;
        private Button btnAceptar;
        private Button btnCancelar;

        public frmLogin()
        {
            InitializeComponent();
        }

        public void setFormParent(Form1 parent)
        {
            _parent = parent;
            // Defaults to cancelled so that closing with the window's X counts as cancel; only
            // Aceptar sets cancelLogin to false, after copying both fields.
            _parent.cancelLogin = true;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            _parent.usuario = txtCuit.Text;
            _parent.clave = txtClave.Text;
            _parent.cancelLogin = false;
            this.Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            _parent.cancelLogin = true;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.lblCuit = new Label();
            this.lblClave = new Label();
            this.txtCuit = new TextBox();
            this.txtClave = new TextBox();
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            this.lblCuit.Location = new System.Drawing.Point(12, 15);
            this.lblCuit.Size = new System.Drawing.Size(60, 20);
            this.lblCuit.Text = "Cuit:";
            this.txtCuit.Name = "txtCuit";
            this.txtCuit.Location = new System.Drawing.Point(80, 12);
            this.txtCuit.Size = new System.Drawing.Size(180, 20);
            this.lblClave.Location = new System.Drawing.Point(12, 45);
            this.lblClave.Size = new System.Drawing.Size(60, 20);
            this.lblClave.Text = "Clave:";
            this.txtClave.Name = "txtClave";
            this.txtClave.Location = new System.Drawing.Point(80, 42);
            this.txtClave.Size = new System.Drawing.Size(180, 20);
            this.txtClave.PasswordChar = '*';
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Location = new System.Drawing.Point(80, 75);
            this.btnAceptar.Size = new System.Drawing.Size(85, 25);
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Location = new System.Drawing.Point(175, 75);
            this.btnCancelar.Size = new System.Drawing.Size(85, 25);
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            this.AcceptButton = this.btnAceptar;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(275, 112);
            this.Controls.AddRange(new Control[] { this.lblCuit, this.txtCuit, this.lblClave, this.txtClave, this.btnAceptar, this.btnCancelar });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Login";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
