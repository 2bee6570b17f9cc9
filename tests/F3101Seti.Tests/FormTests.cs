/*
 * Runs each job of the main window end to end. A test builds a Programa, seeds rows with Db and
 * calls Form1 handlers by name through Llamar. It then checks timers, grid row counts, messages
 * gathered in Mensajes, ticket files written next to the PDFs and rows in F3101, FamiliasXF3101
 * and LogError. Login, Mensaje, Causa and Cancelar are each called before the handler they serve.
 * Programa(false) starts with the upload timer stopped, as the first login test checks.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using F3101SetiUploadDll;
using Xunit;

namespace F3101Seti.Tests
{
    /// <summary>
    /// Each job of the main window as the program joins it: Form1 with the real DA, OperacionDA and
    /// library, on the database and portal stand-ins, driven through its handlers.
    /// </summary>
    public class FormTests
    {
        private static int Filas(Programa p, string grilla)
        {
            // Row count of the form's grid control with that name.
            return p.Campo<DataGridView>(grilla).Rows.Count;
        }

        private static object Escalar(string sql, params object[] valores)
        {
            return Db.Ejecutar(sql, valores);
        }

        [Fact]
        public void Login_DesdeLaBandejaEnciendeLosTimersYUnaClaveVaciaSeRechaza()
        {
            using (Programa p = new Programa(false))
            {
                // Without a login the upload timer is off; one valid login from the tray menu
                // starts the upload, keep-alive and refresh timers together.
                Assert.False(p.Activo("timerUploadF3101"));
                p.Login(PortalTests.Cuit, PortalTests.Clave);
                p.Llamar("mnuAdminLogin_Click");
                Assert.True(p.Activo("timerUploadF3101") && p.Activo("timerSendNop") && p.Activo("timerRefreshGrid"));

                // An empty password fails with code 2: the text reaches a message box and a
                // LogError row with IdFamilia -1, and the upload timer the first login started is
                // stopped again.
                p.Login(PortalTests.Cuit, "");
                p.Mensaje();
                p.Llamar("mnuAdminLogin_Click");
                Assert.Equal(new[] { "Error en el login - Codigo: 2: Usuario o Password incorrecto" }, p.Mensajes);
                Assert.Equal("Usuario o Password incorrecto", Escalar("SELECT Descripcion FROM LogError WHERE Codigo = 2 AND IdFamilia = -1"));
                Assert.False(p.Activo("timerUploadF3101"));

                // A later valid login starts all three timers again.
                p.Login(PortalTests.Cuit, PortalTests.Clave);
                p.Llamar("mnuAdminLogin_Click");
                Assert.True(p.Activo("timerUploadF3101") && p.Activo("timerSendNop") && p.Activo("timerRefreshGrid"));
            }
        }

        [Fact]
        public void Upload_SubeLasFamiliasGuardaLosTicketsYCierraLaOperacion()
        {
            using (Programa p = new Programa())
            {
                // OP1 has two real PDFs in the program folder and OP2 one in another folder; a
                // single upload click handles both operations.
                int[] ids = Db.Operacion("OP1", 0, 0, p.Pdf("OFICIALIZACION.pdf"), p.Pdf("F3001.pdf"));
                string otroDir = Portal.DirTemporal();
                Db.Operacion("OP2", 0, 0, Portal.CrearPdf(otroDir, "OFICIALIZACION.pdf"));
                p.Llamar("mnuAdminUpload_Click");

                foreach (string nombre in new[] { "OFICIALIZACION", "F3001" })
                    Assert.True(HelperString.isFilePdf(Path.Combine(p.Dir, nombre + ".ticket.pdf")));
                Assert.Equal(15, Db.EstadoFamilia(ids[0]));
                Assert.Equal(15, Db.EstadoFamilia(ids[1]));
                Assert.Equal(15, Db.EstadoOperacion(ids[1]));
                Assert.EndsWith("F3001.ticket.pdf", (string)Escalar("SELECT Ticket FROM FamiliasXF3101 WHERE Id = @p0", ids[1]));
                // OP1's first file carries DJ Nro 1 and OP2's file, sent after OP1's two files,
                // carries DJ Nro 3.
                Assert.Contains("DJ Nro 1 - OFICIALIZACION.pdf", File.ReadAllText(Path.Combine(p.Dir, "OFICIALIZACION.ticket.pdf")));
                Assert.Contains("DJ Nro 3 - OFICIALIZACION.pdf", File.ReadAllText(Path.Combine(otroDir, "OFICIALIZACION.ticket.pdf")));
                // A run with no failures shows no message.
                Assert.Empty(p.Mensajes);
            }
        }

        [Fact]
        public void Upload_ArchivoFaltanteYaPresentadoYRechazado()
        {
            using (Programa p = new Programa())
            {
                string f3001 = p.Pdf("F3001.pdf");
                Db.Operacion("OP1", 0, 0, f3001);
                // OP2 points at a file that does not exist, OP3 at a copy of OP1's F3001 in
                // another folder, and OP4 at a text file named .pdf.
                int[] falta = Db.Operacion("OP2", 0, 0, Path.Combine(p.Dir, "noexiste.pdf"));
                string otroDir = Portal.DirTemporal();
                File.Copy(f3001, Path.Combine(otroDir, "F3001.pdf"));
                int[] repetido = Db.Operacion("OP3", 0, 0, Path.Combine(otroDir, "F3001.pdf"));
                string txt = Path.Combine(p.Dir, "F3005.pdf");
                File.WriteAllText(txt, "texto plano\n");
                int[] rechazado = Db.Operacion("OP4", 0, 0, txt);

                p.Llamar("mnuAdminUpload_Click");

                // Missing file: family and operation go to 5, with LogError code 11.
                Assert.Equal(5, Db.EstadoFamilia(falta[0]));
                Assert.Equal(5, Db.EstadoOperacion(falta[0]));
                Assert.Equal(11L, Escalar("SELECT Codigo FROM LogError WHERE IdFamilia = @p0", falta[0]));
                // The copy still closes at 15, and its ticket carries DJ Nro 1, the number of
                // OP1's identical file.
                Assert.Equal(15, Db.EstadoFamilia(repetido[0]));
                Assert.Contains("DJ Nro 1 - F3001.pdf", File.ReadAllText(Path.Combine(otroDir, "F3001.ticket.pdf")));
                // The text file ends at 7 for family and operation, with LogError code 4.
                Assert.Equal(7, Db.EstadoFamilia(rechazado[0]));
                Assert.Equal(7, Db.EstadoOperacion(rechazado[0]));
                Assert.Equal(4L, Escalar("SELECT Codigo FROM LogError WHERE IdFamilia = @p0", rechazado[0]));

                // With FamiliasXF3101 dropped, the upload tick returns without an exception and
                // keeps its timers on. The refresh tick's exception comes out wrapped in
                // TargetInvocationException by the reflective call, and both timers still run
                // afterwards.
                Escalar("DROP TABLE FamiliasXF3101");
                p.Llamar("timerUploadF3101_Tick");
                Assert.True(p.Activo("timerUploadF3101") && p.Activo("timerRefreshGrid"));
                Assert.Throws<System.Reflection.TargetInvocationException>(() => p.Llamar("timerRefreshGrid_Tick"));
                Assert.True(p.Activo("timerUploadF3101") && p.Activo("timerRefreshGrid"));
            }
        }

        [Fact]
        public void ControlDeSesion_MantieneLosTimersYDetectaLaSesionPerdida()
        {
            using (Programa p = new Programa())
            {
                // With the portal up, the keep-alive tick keeps both timers running.
                p.Llamar("timerSendNop_Tick");
                Assert.True(p.Activo("timerUploadF3101") && p.Activo("timerSendNop"));

                // Replacing the portal with a new one on the same port makes the next tick stop
                // the upload and keep-alive timers.
                p.portal.Stop();
                p.portal = Portal.Iniciar(18099);
                p.Llamar("timerSendNop_Tick");
                Assert.False(p.Activo("timerUploadF3101"));
                Assert.False(p.Activo("timerSendNop"));

                // Logging in again restarts them.
                p.Login(PortalTests.Cuit, PortalTests.Clave);
                p.Llamar("mnuAdminLogin_Click");
                Assert.True(p.Activo("timerUploadF3101") && p.Activo("timerSendNop"));

                // With the portal stopped the tick also stops uploading; a new portal and a login
                // bring the timers back, and a tick after that keeps them on.
                p.portal.Stop();
                p.Llamar("timerSendNop_Tick");
                Assert.False(p.Activo("timerUploadF3101"));
                p.portal = Portal.Iniciar(18099);
                p.Login(PortalTests.Cuit, PortalTests.Clave);
                p.Llamar("mnuAdminLogin_Click");
                p.Llamar("timerSendNop_Tick");
                Assert.True(p.Activo("timerUploadF3101") && p.Activo("timerSendNop"));
            }
        }

        [Fact]
        public void Grillas_SeLlenanDesdeLaBaseYLaBusquedaFiltraLaPrimera()
        {
            using (Programa p = new Programa())
            {
                // States 0, 7 and 2: the main grid shows all three, pending shows the 0, errors
                // show 7 and 2, and inconsistencies show the 2.
                Db.Operacion("24001IC04", 0, 0, "a.pdf");
                Db.Operacion("IC0424001", 7, 7, "b.pdf");
                Db.Operacion("99IC0499", 2, 2, "c.pdf");
                p.Llamar("llenarGrillas");

                Assert.Equal(3, Filas(p, "gvF3101"));
                Assert.Equal(1, Filas(p, "gvF3101Pendientes"));
                Assert.Equal(2, Filas(p, "gvF3101Error"));
                Assert.Equal(1, Filas(p, "gvF3101Inconsistencias"));
                // The first cell of a pending row holds a bitmap whose pixel at (8, 8) is pure
                // blue.
                Bitmap estado = (Bitmap)p.Campo<DataGridView>("gvF3101Pendientes")[0, 0].Value;
                Assert.Equal(Color.FromArgb(0, 0, 255).ToArgb(), estado.GetPixel(8, 8).ToArgb());

                TextBox buscar = p.Campo<TextBox>("txtSearch");
                // Each radio button is paired with a search text and the row count the main grid
                // must then show: exact 24001IC04 and starts or ends with 24001 give one row each,
                // while contains IC04 gives all three.
                string[] opciones = { "optExacta", "optEmpieze", "optTermine", "optContenga" };
                string[] textos = { "24001IC04", "24001", "24001", "IC04" };
                int[] filas = { 1, 1, 1, 3 };
                for (int i = 0; i < 4; i++)
                {
                    buscar.Text = textos[i];
                    p.Campo<RadioButton>(opciones[i]).Checked = true;
                    p.Llamar("btnSearch_Click");
                    Assert.Equal(filas[i], Filas(p, "gvF3101"));
                }
            }
        }

        [Fact]
        public void MenuContextual_BorrarConCausa()
        {
            using (Programa p = new Programa())
            {
                // Right-clicking the second family selects its row, and the cause duplicada is set
                // before the delete menu runs.
                int[] ids = Db.Operacion("OP1", 5, 5, "a.pdf", "b.pdf");
                p.Llamar("llenarGrillas");
                p.ClickDerecho("gvF3101", ids[1]);
                p.Causa("duplicada");
                p.Llamar("mnuContextItemBorrar_Click");

                // The whole operation leaves every grid and the queue, and the cause is logged
                // under code 20 against the clicked family's Id.
                Assert.Equal(0, Filas(p, "gvF3101") + Filas(p, "gvF3101Error") + Filas(p, "gvF3101Pendientes"));
                Assert.Equal("duplicada", Escalar("SELECT Descripcion FROM LogError WHERE Codigo = 20 AND IdFamilia = @p0", ids[1]));
                Assert.Null(F3101SetiForm.DA.getF3101ProximoPendiente());
            }
        }

        [Fact]
        public void MenuContextual_ReprocesarVuelveALaColaYElUploadLaToma()
        {
            using (Programa p = new Programa())
            {
                // A real PDF is needed because the later upload must succeed: reprocessing puts
                // the family back at 0, and the upload then closes the operation at 15.
                int[] ids = Db.Operacion("OP1", 7, 7, p.Pdf("APL1.pdf"));
                p.Llamar("llenarGrillas");
                p.ClickDerecho("gvF3101Error", ids[0]);
                p.Llamar("mnuContexItemReprocesar_Click");
                Assert.Equal(0, Db.EstadoFamilia(ids[0]));

                p.Llamar("mnuAdminUpload_Click");
                Assert.Equal(15, Db.EstadoOperacion(ids[0]));
            }
        }

        [Fact]
        public void MenuContextual_ReprocesarInconsistenteGuardaLaCausa()
        {
            using (Programa p = new Programa())
            {
                // Reprocessing an inconsistent operation puts family and operation back at 0 and
                // logs the given cause under code 30.
                int[] ids = Db.Operacion("OP1", 2, 2, "a.pdf");
                p.Llamar("llenarGrillas");
                p.ClickDerecho("gvF3101Inconsistencias", ids[0]);
                p.Causa("quedo tomada");
                p.Llamar("mnuContexItemInconsitenteRepro_Click");

                Assert.Equal(0, Db.EstadoFamilia(ids[0]));
                Assert.Equal(0, Db.EstadoOperacion(ids[0]));
                Assert.Equal("quedo tomada", Escalar("SELECT Descripcion FROM LogError WHERE Codigo = 30"));
            }
        }

        [Fact]
        public void MenuContextual_CerrarFamiliaEn8ConfirmadaCierraLaOperacion()
        {
            using (Programa p = new Programa())
            {
                // One family is at 15 and the other at 8; the confirmation is set with Mensaje,
                // closing the 8 brings it to 15, and with both at 15 the operation closes too.
                int[] ids = Db.Operacion("OP1", 8, 8, "a.pdf", "b.pdf");
                Escalar("UPDATE FamiliasXF3101 SET Estado = 15 WHERE Id = @p0", ids[0]);
                p.Llamar("llenarGrillas");
                p.ClickDerecho("gvF3101", ids[1]);
                p.Mensaje();
                p.Llamar("mnuContextSetTicket_Click");

                Assert.Equal(15, Db.EstadoFamilia(ids[1]));
                Assert.Equal(15, Db.EstadoOperacion(ids[1]));
            }
        }

        [Fact]
        public void MenuContextual_CadaNegativaMuestraSuMensaje()
        {
            using (Programa p = new Programa())
            {
                // An operation at 8 whose only family is at 15, so each of the four menus refuses
                // it.
                int[] ids = Db.Operacion("OP1", 8, 15, "a.pdf");
                p.Llamar("llenarGrillas");
                p.ClickDerecho("gvF3101", ids[0]);
                string[] menus = { "mnuContextItemBorrar_Click", "mnuContexItemReprocesar_Click", "mnuContexItemInconsitenteRepro_Click", "mnuContextSetTicket_Click" };
                foreach (string menu in menus)
                {
                    // A cause is set only before the inconsistent-reprocess menu, and each menu
                    // gets its own Mensaje answer.
                    if (menu == "mnuContexItemInconsitenteRepro_Click") p.Causa("x");
                    p.Mensaje();
                    p.Llamar(menu);
                }

                // The four refusals arrive in menu order, and the family stays at 15.
                Assert.Equal(4, p.Mensajes.Count);
                Assert.StartsWith("Eliminando operacion: No se puede eliminar", p.Mensajes[0]);
                Assert.StartsWith("Reprocesando Operación: No se puede reprocesar", p.Mensajes[1]);
                Assert.StartsWith("Reprocesando Operación: No se puede reprocesar", p.Mensajes[2]);
                Assert.StartsWith("Cerrando Familia.: No se puede cerrar la familia", p.Mensajes[3]);
                Assert.Equal(15, Db.EstadoFamilia(ids[0]));
            }
        }

        [Fact]
        public void Salir_DesdeLaBandejaTerminaElPrograma()
        {
            using (Programa p = new Programa(false))
            {
                // Mensaje and Cancelar are set before the form starts running.
                p.Mensaje();
                p.Cancelar();
                int ticks = 0;
                bool porTiempo = false;
                // A WinForms timer ticks every 100 ms on the UI thread inside Application.Run. At
                // tick 30, about 3 s, it calls the exit handler. At tick 150, about 15 s, it
                // disposes the form itself and sets porTiempo, so the test cannot hang.
                Timer t = new Timer { Interval = 100 };
                t.Tick += (s, e) =>
                {
                    if (++ticks == 30) p.Llamar("mnuAdminSalir_Click");
                    if (ticks == 150) { porTiempo = true; p.Form.Dispose(); }
                };
                t.Start();
                // Blocks until the form is closed; porTiempo stays false only if the exit handler
                // ended the loop.
                Application.Run(p.Form);
                t.Stop();

                Assert.False(porTiempo);
                // The first message recorded is the licence error.
                Assert.EndsWith(": Error en licencia, por favor ejecute el aplicativo de licencia.", p.Mensajes[0]);
            }
        }
    }
}
