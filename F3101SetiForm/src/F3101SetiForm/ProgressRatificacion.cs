/*
 * Runs a batch that ratifies or declines pending operations through the image viewer service,
 * showing progress in a small fixed dialog. Load gets the F3101Upload instance that every later
 * call uses. Aceptar then runs doRatificar, which first makes sure a viewer session exists,
 * prompting through frmLogin with this form as its ILogeable parent. It then walks the pending
 * list, fetching each legajo's header and detail and recording each outcome through RatificacionDA
 * and DA. The bSalir flag, checked in OnClosing, keeps the dialog open until one of the two
 * buttons has finished.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Security.Principal;
using System.Diagnostics;
using TelraRen.Util;
using F3101SetiUploadDll;

namespace F3101SetiForm
{
    public partial class ProgressRatificacion : System.Windows.Forms.Form, ILogeable
    {
        /// <summary>
        /// Result of the last login prompt; only checkLogin writes it, and it is returned right
        /// away.
        /// </summary>
        private bool m_IsLoged = false;
        /// <summary>
        /// Backing values for Usuario, Clave and CancelLogin, which checkLogin reads once the login
        /// dialog has closed.
        /// </summary>
        private string _usuario = "";
        private string _clave = "";
        private bool _cancelLogin = false;

        /// <summary>
        /// Assigned in Load and null before then, so every handler that uses it depends on Load
        /// having run.
        /// </summary>
        private F3101Upload fUploadVisualizador;

        #region Constructor

        public ProgressRatificacion()
        {
            InitializeComponent();
        }
        #endregion

        public string Usuario { get { return _usuario; } set { _usuario = value; } }
        public string Clave { get { return _clave; } set { _clave = value; } }
        public bool CancelLogin { get { return _cancelLogin; } set { _cancelLogin = value; } }

        /// <summary>
        /// When nopVisualizador returns anything but 0, no prompt is shown and the result is true.
        /// With 0, the login dialog runs modally, and the values in CancelLogin, Usuario and Clave
        /// when ShowDialog returns decide the outcome.
        /// </summary>
        private bool checkLogin()
        {

            if ((fUploadVisualizador.nopVisualizador()) == 0)
            {

                frmLogin f = new frmLogin();
                f.setFormParent(this);
                f.Title = "Login Visualizador de imágenes.";       //Login Visualizador.

                f.ShowDialog();
                // The dialog can be disposed before the credentials are read because they are
                // properties of this form, not of the dialog.
                f.Dispose();

                // A cancelled prompt skips the service login entirely.
                if (CancelLogin)
                {
                    m_IsLoged = false;
                }
                else
                {
                    if (login(Usuario, Clave))
                    {
                        m_IsLoged = true;

                    }
                    else
                    {
                        m_IsLoged = false;
                    }
                }
                return m_IsLoged;
            }
            else
            {
                return true;
            }

        }

        /// <summary>
        /// A nonzero return from loginVisualizador counts as failure. The service's fResponse
        /// message is shown, stored through DA.InsertError with -1 as its last argument, and
        /// logged, and the method returns false. Zero returns true.
        /// </summary>
        private Boolean login(String usuario, String token)
        {
            if (fUploadVisualizador.loginVisualizador(usuario, token) != 0)
            {
                MessageBox.Show(fUploadVisualizador.fResponse.Message, "Error en el login - Codigo: " + fUploadVisualizador.fResponse.Code, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                DA.InsertError(fUploadVisualizador.fResponse.Code, fUploadVisualizador.fResponse.Message, -1);
                MyLog.getLog().Error(fUploadVisualizador.fResponse.Message);


                return false;
            }
            else
                return true;


        }

        private bool doRatificar()
        {
            // Lets the dialog repaint before the login and lookups, which run on the UI thread.
            // The disabled buttons keep these DoEvents calls from starting a second run.
            Application.DoEvents();
            MyLog.getLog().Debug("Form.doRatificar INI");

            // With a cancelled or failed login the list is never loaded and the method returns
            // false.
            if (checkLogin())
            {
                try
                {
                    Application.DoEvents();
                    List<Operacion> lstRatificar = RatificacionDA.getListARatificar();
                    // The bar's range equals the list size. An empty list gives a maximum of 0,
                    // skips the loop and still returns true.
                    prgBar.Maximum = lstRatificar.Count;
                    prgBar.Minimum = 0;
                    prgBar.Step = 1;

                    foreach (Operacion op in lstRatificar)
                    {

                        // Clears the operation's stored error text before processing, so each
                        // outcome below writes its own text. An Estado matching neither branch is
                        // left with this empty text.
                        RatificacionDA.InsertErrorRatificacionF3101(op.IdOperacion, "");
                        MyLog.getLog().Debug("Proximo Ratificar:" + op.ToString());
                        Application.DoEvents();
                        // The label changes on the UI thread, so the DoEvents call after it is
                        // what makes the new number visible.
                        lblOperacion.Text = (op.NroOperacion);
                        Application.DoEvents();

                        // Header lookup by operation number. Null is handled like an expired
                        // session, code 0 goes on to the detail, code 15 is recorded as not found
                        // yet, and any other code as a header failure.
                        CabeceraLegajo legajoCabecera = fUploadVisualizador.VisualizadorBuscarLegajo(op.NroOperacion);

                        if (legajoCabecera != null)
                        {

                            if (legajoCabecera.Code == 0)
                            {
                                LegajoDetalle legajoDet = fUploadVisualizador.VisualizadorDetalleLegajo(legajoCabecera);
                                if (legajoDet != null)
                                {
                                    // Only a legajo not yet ratified on the viewer side is sent to
                                    // the service, and op.Estado picks ratify or decline.
                                    if (!legajoDet.IsRatificada())
                                    {

                                        if (op.Estado == CodigoEstadoEnum.RATIFICAR)
                                        {

                                            LegajoRatificacion ret = fUploadVisualizador.VisualizadorRatificar(legajoDet);

                                            if (ret != null)
                                            {
                                                // The bar only advances after a successful service
                                                // call. For example, with 4 operations where one
                                                // fails and one was already ratified, it ends at 2
                                                // of 4.
                                                prgBar.PerformStep();
                                                RatificacionDA.InsertErrorRatificacionF3101(op.IdOperacion, "");
                                                //actualizar operacion
                                                RatificacionDA.setOperacionAndFamiliaTo25(op);
                                                RatificacionDA.CerrarOperacionTo25(op);
                                                RatificacionDA.UpdateEstadoRatificacion(op, legajoDet);
                                            }
                                            else
                                            {
                                                // On a null result the error text is stored, and the
                                                // detail's MessageError is logged and recorded with
                                                // its Code. None of the operation state calls run.
                                                RatificacionDA.InsertErrorRatificacionF3101(op.IdOperacion, "Problemas al Ratificar.");
                                                MyLog.getLog().Error("ProgressRatificacion->doRatificar() " + legajoDet.MessageError);
                                                DA.InsertError(legajoDet.Code, legajoDet.MessageError, op);
                                            }
                                        }
                                        else if (op.Estado == CodigoEstadoEnum.NORATIFICAR)
                                        {

                                            // Same sequence as the ratify branch, but through
                                            // VisualizadorNoRatificar and the 26 calls.
                                            LegajoRatificacion ret = fUploadVisualizador.VisualizadorNoRatificar(legajoDet);

                                            if (ret != null)
                                            {
                                                prgBar.PerformStep();
                                                RatificacionDA.InsertErrorRatificacionF3101(op.IdOperacion, "");
                                                //actualizar operacion
                                                RatificacionDA.setOperacionAndFamiliaTo26(op);
                                                RatificacionDA.CerrarOperacionTo26(op);
                                                RatificacionDA.UpdateEstadoRatificacion(op, legajoDet);
                                            }
                                            else
                                            {
                                                RatificacionDA.InsertErrorRatificacionF3101(op.IdOperacion, "Problemas al NO Ratificar.");
                                                MyLog.getLog().Error("ProgressRatificacion->doRatificar() " + legajoDet.MessageError);
                                                DA.InsertError(legajoDet.Code, legajoDet.MessageError, op);
                                            }
                                        }
                                        else
                                        {
                                            Exception e = new Exception("Se intento ratificar una operacion no seleccionada");
                                        }
                                    }
                                    else //para el caso de que la operacion estuviera ratificada pero no quedo registro.
                                    {
                                        // Already ratified on the viewer side: recorded like a
                                        // successful ratification with the 25 calls, without
                                        // calling the service or moving the bar.
                                        RatificacionDA.InsertErrorRatificacionF3101(op.IdOperacion, "");
                                        RatificacionDA.setOperacionAndFamiliaTo25(op);
                                        RatificacionDA.CerrarOperacionTo25(op);
                                        RatificacionDA.UpdateEstadoRatificacion(op, legajoDet);
                                    }
                                }
                                else
                                {
                                    // A missing detail stores a message, calls
                                    // setOperacionAndFamiliaTo19 and records code 1.
                                    RatificacionDA.InsertErrorRatificacionF3101(op.IdOperacion, "No se pudo obtener los detalles.");
                                    RatificacionDA.setOperacionAndFamiliaTo19(op);
                                    MyLog.getLog().Error("ProgressRatificacion->doRatificar() Error obteniendo los detalles del legajo. ");
                                    DA.InsertError(1, "No se pudo obtener los detalles.", op);
                                }
                            }
                            else if (legajoCabecera.Code == 15)
                            {
                                // Code 15 only stores the waiting message and logs. Unlike the
                                // other header failures, setOperacionAndFamiliaTo19 is not called.
                                RatificacionDA.InsertErrorRatificacionF3101(op.IdOperacion, "No se encontro el legajo, si la operacion fue presenta en el dia debe esperar 24hrs para ratificarla.");
                                MyLog.getLog().Error("ProgressRatificacion->doRatificar() " + legajoCabecera.MessageError);
                                DA.InsertError(legajoCabecera.Code, legajoCabecera.MessageError, op);

                            }
                            else
                            {
                                RatificacionDA.InsertErrorRatificacionF3101(op.IdOperacion, "No se pudo recuperar el encabezado. Pruebe mas tarde.");
                                RatificacionDA.setOperacionAndFamiliaTo19(op);
                                MyLog.getLog().Error("ProgressRatificacion->doRatificar() Error obteniendo el encabezado del legajo. ");
                                DA.InsertError(legajoCabecera.Code, legajoCabecera.MessageError, op);

                            }

                        }
                        else
                        {
                            // A null header stores the same text as other header failures but is
                            // recorded in DA as "Sesion Vencida" with code 1.
                            RatificacionDA.InsertErrorRatificacionF3101(op.IdOperacion, "No se pudo recuperar el encabezado. Pruebe mas tarde.");
                            RatificacionDA.setOperacionAndFamiliaTo19(op);
                            MyLog.getLog().Error("ProgressRatificacion->doRatificar() Error obteniendo el encabezado del legajo. ");
                            DA.InsertError(1, "Sesion Vencida", op);


                        }
                    }

                    // Returns true after the loop whatever happened to each operation; only an
                    // exception leaves the loop early.
                    return true;
                }
                catch (Exception err)
                {
                    MyLog.getLog().Error("Form->doRatificar() Error: " + err.Message);
                    // Rethrowing with throw err resets the stack trace. btnRatificar_Click does
                    // not catch it, but still enables Cancelar and closes the form.
                    throw err;
                }

            }
                
            // Reached only when checkLogin returned false.
            return false;
        }





        #region Control Events

        private void ProgressRatificacion_Load(object sender, EventArgs e)
        {
            // With bSalir false, every close attempt, including the title-bar button, is cancelled
            // until a button handler sets it. The labels stay hidden until a run starts.
            bSalir = false;
            lblOperacion.Visible = false;
            lblFamilia.Visible = false;
            btnCancelar.Enabled = true;
            fUploadVisualizador = Factory.getUploadVisualizador();
            
            
            
        }


        /// <summary>
        /// Cancel and Ratificar are disabled during the run, and bSalir is set only afterwards, so
        /// OnClosing blocks closing while processing and the DoEvents calls cannot start a second
        /// run. The result of doRatificar is ignored and the form closes either way, also after an
        /// exception.
        /// </summary>
        private void btnRatificar_Click(object sender, EventArgs e)
        {
            btnCancelar.Enabled = false;
            btnRatificar.Enabled = false;

            lblOperacion.Visible = true;
            lblFamilia.Visible = true;

            try
            {
                doRatificar();
            }
            finally
            {
                lblOperacion.Visible = false;
                lblFamilia.Visible = false;
                btnCancelar.Enabled = true;
                btnRatificar.Enabled = true;
                bSalir = true;
                this.Close();
            }
        }

        /// <summary>
        /// bSalir has to be set before Close, otherwise OnClosing cancels the close.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            bSalir = true;
            btnCancelar.Enabled = false;
            this.Close();

        }
        #endregion

        private bool bSalir;
        /// <summary>
        /// Cancels the close while bSalir is false. base.OnClosing, and with it the Closing event,
        /// is only reached in that cancelling branch.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            if (!bSalir)
            {
                e.Cancel = true;
                base.OnClosing(e);
            }
        }



    }

}
