using System.IO;
using System.Net;
using System.Net.Sockets;
using AfipDummy;

namespace F3101Seti.Tests
{
    /// <summary>
    /// What the tests share: a free loopback port, the portal stand-in on it, a folder and PDFs, each with its own content.
    /// </summary>
    public static class Portal
    {
        static Portal()
        {
            // Mono's System.Web, outside the default AppDomain (xunit's test domain), swaps the
            // configuration system the first time it looks for its encoder, and the program's
            // appSettings are lost. Giving it the encoder first keeps them.
            System.Web.Util.HttpEncoder.Current = new System.Web.Util.HttpEncoder();
        }

        public static int PuertoLibre()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int puerto = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return puerto;
        }

        public static Servidor Iniciar(int puerto)
        {
            Servidor s = new Servidor(puerto, PortalTests.Cuit, PortalTests.Clave);
            s.Start();
            return s;
        }

        public static string DirTemporal()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static string CrearPdf(string dir, string nombre)
        {
            string path = Path.Combine(dir, nombre);
            File.WriteAllBytes(path, Servidor.Pdf(path));
            return path;
        }
    }
}
