/*
 * Shows one family's PDF in a viewer and passes the user's choice back to the parent operation
 * form by setting its id, ratifica and noratifica fields before closing. Familia and ParentForm
 * must be set before the form is shown, because Load reads the family's path and each button
 * handler writes to the parent.
 */
using System;
using System.Windows.Forms;
using PdfSharp.Viewing;
using log4net;

namespace F3101SetiForm
{
    public partial class frmPreview : Form
    {
        private F3101 _familia;
        public F3101 Familia
        {
            set { this._familia = value; }
            get { return this._familia; }
        }
        private frmRatificacionFamiliasOperacion _parent;
        public frmRatificacionFamiliasOperacion ParentForm
        {
            set { this._parent = value; }
            get { return this._parent; }
        }

        public frmPreview()
        {
            InitializeComponent();
        }
        private void frmPreview_Load(object sender, EventArgs e)
        {
            this.acroViewer.LoadFile(_familia.FullPath);
        }
        private void btnRatificar_Click(object sender, EventArgs e)
        {
            this._parent.id = _familia.Id;
            this._parent.ratifica = true;
            this._parent.noratifica = false;
            this.Close();
        }
        /// <summary>
        /// Clears both flags and leaves the parent's id as it was, so the parent sees neither
        /// choice.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this._parent.ratifica = false;
            this._parent.noratifica = false;
            this.Close();
        }

        /// <summary>
        /// Keeps the button 70 pixels above the bottom edge, ending 50 pixels left of centre: for a
        /// width of 872 and a button width of 92, Left = 436 - 50 - 92 = 294.
        /// </summary>
        private void frmPreview_Resize(object sender, EventArgs e)
        {
            int spaceButtons = 50;

            btnSalir.Top = this.Height - 70;
            btnSalir.Left = (this.Width / 2) - spaceButtons - btnSalir.Width;
        }

        private void btnNoRatificar_Click(object sender, EventArgs e)
        {
            this._parent.id = _familia.Id;
            this._parent.ratifica = false;
            this._parent.noratifica = true;
            this.Close();
        }
    }
}
