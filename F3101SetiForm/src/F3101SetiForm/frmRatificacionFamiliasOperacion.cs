/*
 * Lists the F3101 families pending ratification for one operation, lets the user preview each
 * family's PDF, and reports the decision back to the owning Form1. The caller must set
 * OperacionActual and ParentForm before showing the form, because Load reads the operation number
 * and the buttons write the parent's id and ratifica. Ratificar writes 1, No Ratificar writes 2
 * and Cancelar writes 0. Rows are colored per operation number, and the form refuses to close
 * until a button sets bSalir.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows;
using System.Windows.Forms;


namespace F3101SetiForm
{
    public partial class frmRatificacionFamiliasOperacion : Form
    {
        /// <summary>
        /// Color group counter for setBackColorRow. It persists across grid fills;
        /// llenarGrillaRatificarFamilias uses a separate local of the same name.
        /// </summary>
        private int cont = 0;
        private bool inicializando = false;
        /// <summary>
        /// Operation number of the previously colored row; a change starts a new color group.
        /// </summary>
        private string nroOficColorGrid = "";
        /// <summary>
        /// Reset to -1 before each preview. frmPreview gets this form as ParentForm, and the
        /// double-click handler treats a value above 0 afterwards as approval.
        /// </summary>
        public int id=0;
        public bool ratifica=false;
        public bool noratifica = false;


        /// <summary>
        /// Must be set before the form loads, since Load dereferences it.
        /// </summary>
        private Operacion _operacion;

        public Operacion OperacionActual
        {
            get { return _operacion; }
            set { _operacion = value;}
        }
        
        /// <summary>
        /// Receives the outcome through its id and ratifica fields.
        /// </summary>
        private Form1 _parent;

        public Form1 ParentForm
        {
            get { return _parent; }
            set { _parent = value; }
        }

        public frmRatificacionFamiliasOperacion()
        {
            InitializeComponent();
        }
        private bool bSalir;
        /// <summary>
        /// Same guard as the progress dialog: any close is cancelled until a button handler has set
        /// bSalir.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            if (!bSalir)
            {
                e.Cancel = true;
                base.OnClosing(e);
            }
        }
        #region Controls Events

        private void RatificacionFamiliasOperacion_Load(object sender, EventArgs e)
        {
            bSalir = false;
            // Loads the pending families for the current operation's number and rebuilds the grid
            // from them.
            List<F3101> familias = DA.getPendientesRatificacionByLegajo(_operacion.NroOperacion);

            llenarGrillaRatificarFamilias(familias, gvFamilias);
        }

        #endregion

       
        /// <summary>
        /// Rebuilds the grid from scratch, clearing rows and columns first, so calling it again
        /// replaces the content instead of appending to it.
        /// </summary>
        private void llenarGrillaRatificarFamilias( List<F3101> F3101s, DataGridView gv)
        {

            inicializando = false;
            gv.Rows.Clear();
            gv.Columns.Clear();
            gv.AllowUserToAddRows = false;
            gv.AutoGenerateColumns = false;
            gv.AllowUserToDeleteRows = false;

            // The order of Columns.Add fixes the indexes: 0 state image, 1 operation, 2 family, 3
            // file name, 4 preview button. The click handlers test for index 4, and the cell
            // writes below follow the same order.
            DataGridViewImageColumn DGVIC = new DataGridViewImageColumn();
            DGVIC.DataPropertyName = "Estado";
            DGVIC.HeaderText = "Estado";
            gv.Columns.Add(DGVIC);
            DGVIC.Width = 45;

            DataGridViewTextBoxColumn txtCol1Click = new DataGridViewTextBoxColumn();
            txtCol1Click.DataPropertyName = "Num. Operacion";
            txtCol1Click.HeaderText = "Num. Operacion";
            txtCol1Click.Width = 110;
            gv.Columns.Add(txtCol1Click);

            DataGridViewTextBoxColumn txtCol2Click = new DataGridViewTextBoxColumn();
            txtCol2Click.DataPropertyName = "Familia";
            txtCol2Click.HeaderText = "Familia";
            gv.Columns.Add(txtCol2Click);
            txtCol2Click.Width = 200;


            DataGridViewTextBoxColumn txtCol4Click = new DataGridViewTextBoxColumn();
            txtCol4Click.DataPropertyName = "Archivo";
            txtCol4Click.HeaderText = "Archivo";
            gv.Columns.Add(txtCol4Click);
            txtCol4Click.Width = 300;


            DataGridViewButtonColumn DGVB = new DataGridViewButtonColumn();
            DGVB.DataPropertyName = "Ver Pdf Familia";
            DGVB.HeaderText = "Ver Pdf Familia";
            gv.Columns.Add(DGVB);
            DGVB.Width = 45;


            int cont = 0;

            foreach (F3101 f in F3101s)
            {
                gv.Rows.Add();
                // The row's Tag keeps the F3101 so the mouse handlers can get the record back from
                // the row index.
                gv.Rows[cont].Tag = f;
                setBackColorRow(gv.Rows[cont].DefaultCellStyle, f);

                int contCol = 0;

                //Estado
                gv[contCol++, cont].Value = Helper.getImageFromEstado(f.Estado);
                //Operacion
                gv[contCol++, cont].Value = f.NroOperacion;
                //Familia
                gv[contCol++, cont].Value = f.Familia;
                //Archivo
                gv[contCol++, cont].Value = Path.GetFileName(f.FullPath);
                //Link
                gv[contCol++, cont].Value = ">>";



                cont++;
            }
            inicializando = true;
        }

        

        
        
        /// <summary>
        /// Alternates AliceBlue and Beige per run of equal operation numbers. For rows X, X, Y,
        /// cont rises by one only at Y, so both X rows share one color and Y gets the other. Rows
        /// in RATIFICAR state are painted Yellow regardless.
        /// </summary>
        private void setBackColorRow(DataGridViewCellStyle dgvStyle , F3101 f)
        {

            if (f.NroOperacion != this.nroOficColorGrid)
            {
                nroOficColorGrid = f.NroOperacion;
                cont++;
                // Wrapping from 201 to 1 keeps the counter bounded without breaking the
                // alternation: 200 is even and 1 is odd, so the colors still switch.
                if (cont == 201) //para que no se vuelva -
                {
                    cont = 1;
                }

            }

            if (cont % 2 == 0)
            {
                dgvStyle.BackColor = System.Drawing.Color.AliceBlue;
            }
            else
            {
                dgvStyle.BackColor = System.Drawing.Color.Beige;
            }
            //Yelow para las q ya fueron aprobadas pero no en la bd de visualizador
            if (f.Estado == CodigoEstadoEnum.RATIFICAR)
            {
                dgvStyle.BackColor = System.Drawing.Color.Yellow;


            }

        }

        

        private void frmRatificacionFamiliasOperacion_Resize(object sender, EventArgs e)
        {
            doResize();
        }

        private void doResize()
        {
            // Leaves 80 pixels below the grid for the button row.
            gvFamilias.Width = this.Width - 10;
            gvFamilias.Height = this.Height - 80;
        }

        private void gvFamilias_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only the preview button column of a data row reacts; RowIndex -1 is the header.
            if (e.ColumnIndex == 4 && e.RowIndex > -1)
            {
                id = -1;
                F3101 f = (F3101)gvFamilias.Rows[e.RowIndex].Tag;


                // The file is checked first, so a missing PDF shows a warning instead of opening
                // the preview.
                if (System.IO.File.Exists(f.FullPath))
                {
                    frmPreview fp = new frmPreview();

                    fp.Familia = f;
                    fp.ParentForm = this;
                    fp.ShowDialog();
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("El archivo pdf asociado a la familia que intenta visualizar no existe. ", "Visualizador De Imagenes", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);

                }
                   
                
            }
        }

        private void gvFamilias_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A double-click on any cell of a data row opens the preview; header double-clicks are
            // ignored.
            if (e.RowIndex < 0)
                return;

            id = -1;
            F3101 f = (F3101)gvFamilias.Rows[e.RowIndex].Tag;


            if (System.IO.File.Exists(f.FullPath))
            {
                frmPreview fp = new frmPreview();

                fp.Familia = f;
                fp.ParentForm = this;
                fp.ShowDialog();
                // A preview that set id above 0 switches the row's image to RATIFICAR and persists
                // it through setFamiliaTo20.
                if (id > 0)
                {
                    gvFamilias.Rows[e.RowIndex].Cells[6].Value = true;
                    gvFamilias[0, e.RowIndex].Value = Helper.getImageFromEstado(CodigoEstadoEnum.RATIFICAR);
                    RatificacionDA.setFamiliaTo20(f);
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("El archivo pdf asociado a la familia que intenta visualizar no existe. ", "Visualizador De Imagenes", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);

            }



        }

        private void btnRatificar_Click(object sender, EventArgs e)
        {
            if (todasSeleccionadas())
            {
                // Passes the operation id and code 1 to the parent, which reads them after this
                // form closes.
                _parent.id = _operacion.IdOperacion;
                _parent.ratifica  = 1;

            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Debe seleccionar todas las familias. Verifique el contenido de cada familia.", "Visor De Imagenes", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
            // The form closes in both branches; after the warning the parent's id and ratifica are
            // left as they were.
            bSalir = true;
            this.Close();
        }


        private void gvFamilias_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex == 4 && e.RowIndex > -1)
            {
                // Commits the pending cell edit once the mouse is released on the button column.
                gvFamilias.EndEdit();

            }
        }

        private Boolean todasSeleccionadas()
        {
            return true;
        }

        private Boolean haySeleccionadasParaRatificar()
        {
            return false;
        }
        private void gvFamilias_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            bSalir = true;
            // Cancelling writes 0 to ratifica and leaves the parent's id untouched.
            _parent.ratifica = 0;
            this.Close();
        }

        private void btnNoRatificar_Click(object sender, EventArgs e)
        {
            

            if (todasSeleccionadas())
            {
                _parent.id = _operacion.IdOperacion;
                // Same flow as Ratificar, but reports code 2 for not ratifying.
                _parent.ratifica = 2;

            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Debe seleccionar todas las familias. Verifique el contenido de cada familia.", "Visor De Imagenes", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
            bSalir = true;
            this.Close();
        }



    }
}
