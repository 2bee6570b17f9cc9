/*
 * Drives F3101Upload and HttpUploadFile over HTTP against a Servidor started on a free loopback
 * port. xunit creates a new instance for each test, so every test gets its own port, portal,
 * temporary folder and client. The portal is stopped in Dispose. Parallel runs are turned off for
 * the whole assembly.
 */
using System;
using System.IO;
using AfipDummy;
using F3101SetiUploadDll;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace F3101Seti.Tests
{
    /// <summary>
    /// The library's web jobs in dummy mode, against the portal stand-in on a free loopback port.
    /// </summary>
    public class PortalTests : IDisposable
    {
        /// <summary>
        /// Portal.Iniciar gives the portal these same credentials, so logging in with them
        /// succeeds.
        /// </summary>
        public const string Cuit = "20111111112", Clave = "clave";
        private readonly int puerto = Portal.PuertoLibre();
        private Servidor portal;
        private readonly F3101Upload f;
        private readonly string dir = Portal.DirTemporal();

        public PortalTests()
        {
            portal = Portal.Iniciar(puerto);
            // The last argument points the client at the loopback portal instead of a real host.
            f = new F3101Upload(4, 0, false, true, "127.0.0.1:" + puerto);
        }

        public void Dispose()
        {
            portal.Stop();
        }

        [Fact]
        public void Login_AbreLaSesionYSeVeSuPerdidaAlReiniciarElPortal()
        {
            Assert.Equal(0, f.login(Cuit, Clave));
            Assert.True(f.isLoged());
            Assert.Equal(0, f.nopUpload());
            Assert.Equal(0, f.setSeti());

            // A new Servidor on the same port keeps no sessions, so the client's login is gone
            // without the client being told.
            portal.Stop();
            portal = Portal.Iniciar(puerto);

            // The next keep-alive gives 1, and the client then reports itself as logged out.
            Assert.Equal(1, f.nopUpload());
            Assert.False(f.isLoged());
            Assert.Equal(3, f.fResponse.Code);
        }

        [Fact]
        public void Login_ConClaveVaciaOIncorrectaDa2()
        {
            // An empty key and a wrong key both give 2 with the same message.
            Assert.Equal(2, f.login(Cuit, ""));
            Assert.Equal("Usuario o Password incorrecto", f.fResponse.Message);
            Assert.Equal(2, f.login(Cuit, "otra"));
        }

        [Fact]
        public void Upload_PresentaYBajaElTicketYLaRepeticionRecuperaElMismo()
        {
            Assert.Equal(0, f.login(Cuit, Clave));
            string pdf = Portal.CrearPdf(dir, "OFICIALIZACION.pdf");

            Assert.Equal(0, f.upload(pdf));
            // Opening the file with FileShare.None throws if the upload still holds it open.
            File.Open(pdf, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
            string ticket = Path.Combine(dir, "t1.pdf");
            Assert.Equal(0, f.getTicket(ticket));
            Assert.True(HelperString.isFilePdf(ticket));
            Assert.Contains("DJ Nro 1 - OFICIALIZACION.pdf", File.ReadAllText(ticket));

            Assert.Equal(0, f.upload(Portal.CrearPdf(dir, "F3001.pdf")));
            // Uploading the first file again gives 3. getReTryTicket then fetches that DJ's
            // ticket, number 1, even though another file was uploaded in between.
            Assert.Equal(3, f.upload(pdf));
            string reintento = Path.Combine(dir, "t2.pdf");
            Assert.Equal(0, f.getReTryTicket(reintento));
            Assert.Contains("DJ Nro 1 - OFICIALIZACION.pdf", File.ReadAllText(reintento));
        }

        [Fact]
        public void Upload_RechazaLoQueNoEsPdfYSinSesionDaMenos1()
        {
            // The .pdf name does not matter, because the content has no PDF header.
            string txt = Path.Combine(dir, "nota.pdf");
            File.WriteAllText(txt, "texto plano\n");
            // Without a session the upload gives -1. Once logged in, the same file gives 4.
            Assert.Equal(-1, f.upload(txt));

            Assert.Equal(0, f.login(Cuit, Clave));
            Assert.Equal(4, f.upload(txt));
            // With no accepted upload, getTicket gives 1.
            Assert.Equal(1, f.getTicket(Path.Combine(dir, "t.pdf")));
        }

        [Fact]
        public void HttpUploadFile_GuardaLaRespuestaYDescargaArchivos()
        {
            HttpUploadFile huf = new HttpUploadFile();
            string respuesta = Path.Combine(dir, "respuesta.html");
            string pdf = Portal.CrearPdf(dir, "APL1.pdf");
            // Without a login, the portal's answer is written to the response file.
            huf.UploadFileF3101RespuestaConArchivo(pdf, respuesta);
            File.Open(pdf, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
            Assert.Contains("Acceso denegado por no tener sesion activa", File.ReadAllText(respuesta));

            string bajado = Path.Combine(dir, "bajado.html");
            int bytes = huf.DownloadFile("http://127.0.0.1:" + puerto + "/afip/TicketAction.asp?collection=null", bajado);
            // DownloadFile returns the number of bytes written, which matches the saved file's
            // size.
            Assert.Equal(new FileInfo(bajado).Length, bytes);
            Assert.True(bytes > 0);
            // A page that does not exist gives 0 bytes.
            Assert.Equal(0, huf.DownloadFile("http://127.0.0.1:" + puerto + "/afip/noexiste.asp", Path.Combine(dir, "x")));
        }
    }
}
