// STAND-IN: a small replacement for the customs portal, not the portal. It answers, on 127.0.0.1
// only, the pages that the library's dummy mode (DoAfipDummy, dummylocal) asks for, in the shapes
// that HttpUploadFile and F3101Parse read, and keeps its state in memory: sessions by cookie, the
// tokens issued to each, and the declarations presented, keyed by the file's content. The login
// sign is one value computed from the CUIT and clave, the same in every session and after a
// restart. Restarting it drops every session.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web;

namespace AfipDummy
{
    public class Sesion
    {
        public string Token, TokenSistema, SignSistema;
        public bool Logueado, EnSistema;
        public Declaracion Ultima, YaPresentada;
    }

    public class Declaracion
    {
        public int Numero;
        public string Archivo;
    }

    public class Pedido
    {
        public string Ruta, Host, Sesion, ContentType;
        public System.Collections.Specialized.NameValueCollection Query;
        public byte[] Cuerpo = new byte[0];

        public static Pedido Leer(Stream red)
        {
            Pedido p = new Pedido();
            string[] inicio = Linea(red).Split(' ');
            Uri uri = new Uri("http://localhost" + inicio[1]);
            p.Ruta = uri.AbsolutePath;
            p.Query = HttpUtility.ParseQueryString(uri.Query);
            int largo = 0;
            string linea;
            while ((linea = Linea(red)) != "")
            {
                int i = linea.IndexOf(':');
                string nombre = linea.Substring(0, i).Trim().ToLower(), valor = linea.Substring(i + 1).Trim();
                if (nombre == "host") p.Host = valor;
                if (nombre == "content-type") p.ContentType = valor;
                if (nombre == "content-length") largo = Convert.ToInt32(valor);
                if (nombre == "cookie")
                    foreach (string c in valor.Split(';'))
                        if (c.Trim().StartsWith("ASPSESSIONID=")) p.Sesion = c.Trim().Substring(13);
            }
            p.Cuerpo = new byte[largo];
            for (int leidos = 0, n; leidos < largo; leidos += n)
                if ((n = red.Read(p.Cuerpo, leidos, largo - leidos)) == 0) break;
            return p;
        }

        private static string Linea(Stream red)
        {
            StringBuilder sb = new StringBuilder();
            int b;
            while ((b = red.ReadByte()) != -1 && b != '\n')
                if (b != '\r') sb.Append((char)b);
            return sb.ToString();
        }
    }

    public class Respuesta
    {
        public string Estado = "200 OK", ContentType = "text/html; charset=UTF-8", Cookie;
        public byte[] Cuerpo = new byte[0];

        public void Enviar(Stream red)
        {
            string cabecera = "HTTP/1.1 " + Estado + "\r\nContent-Type: " + ContentType + "\r\nContent-Length: " + Cuerpo.Length +
                (Cookie != null ? "\r\nSet-Cookie: " + Cookie : "") + "\r\nConnection: close\r\n\r\n";
            byte[] bytes = Encoding.ASCII.GetBytes(cabecera);
            red.Write(bytes, 0, bytes.Length);
            red.Write(Cuerpo, 0, Cuerpo.Length);
        }
    }

    public class Servidor
    {
        private readonly TcpListener listener;
        private readonly string cuit, clave, sign;
        private readonly Dictionary<string, Sesion> sesiones = new Dictionary<string, Sesion>();
        private readonly Dictionary<string, Declaracion> declaraciones = new Dictionary<string, Declaracion>();
        private readonly Random random = new Random();
        private static readonly Encoding latin1 = Encoding.GetEncoding("ISO-8859-1");

        public Servidor(int puerto, string cuit, string clave)
        {
            this.cuit = cuit;
            this.clave = clave;
            using (var sha = System.Security.Cryptography.SHA1.Create())
                sign = BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(cuit + ":" + clave))).Replace("-", "").ToLower();
            listener = new TcpListener(IPAddress.Loopback, puerto);
        }

        public static void Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.WriteLine("Uso: AfipDummy.exe <puerto> <cuit> <clave>");
                Environment.Exit(1);
            }
            Servidor s = new Servidor(Convert.ToInt32(args[0]), args[1], args[2]);
            s.Start();
            Console.WriteLine("AfipDummy escuchando en http://127.0.0.1:" + args[0] + "/afip/");
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }

        public void Start()
        {
            listener.Start();
            new Thread(Escuchar) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Stop();
        }

        /// <summary>
        /// Un pedido por conexion. Se lee el HTTP a mano porque el cliente de Mono envia los POST
        /// sin cuerpo sin Content-Length, y HttpListener los rechaza con 411.
        /// </summary>
        private void Escuchar()
        {
            while (true)
            {
                TcpClient cliente;
                try
                {
                    cliente = listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                using (cliente)
                using (NetworkStream red = cliente.GetStream())
                {
                    try
                    {
                        Pedido req = Pedido.Leer(red);
                        Respuesta resp = new Respuesta();
                        lock (sesiones)
                            Responder(req, resp);
                        resp.Enviar(red);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e);
                    }
                }
            }
        }

        private void Responder(Pedido req, Respuesta resp)
        {
            byte[] cuerpo = req.Cuerpo;
            string pagina = req.Ruta.ToLower();
            Sesion sesion = null;
            if (req.Sesion != null)
                sesiones.TryGetValue(req.Sesion, out sesion);
            var form = HttpUtility.ParseQueryString(latin1.GetString(cuerpo));
            // El login envia user dos veces; vale el primero.
            string user = form.GetValues("user") == null ? null : form.GetValues("user")[0];

            switch (pagina)
            {
                case "/afip/login.asp":
                    // Cada carga del login abre una sesion nueva; el login correcto la habilita y le
                    // da un token nuevo. El sign es el mismo en todas las sesiones.
                    if (cuerpo.Length == 0 || sesion == null)
                    {
                        string id = Nuevo();
                        sesion = new Sesion { Token = Nuevo() };
                        sesiones[id] = sesion;
                        resp.Cookie = "ASPSESSIONID=" + id + "; path=/";
                    }
                    if (cuerpo.Length == 0)
                        Html(resp, Formulario("F1", "login.asp", "_self", sesion.Token, sign, "AUTH"));
                    else if (string.IsNullOrEmpty(user) || string.IsNullOrEmpty(form["password"]))
                        Html(resp, "<table><tr><td class=\"contenidoBlanco\">Debe ingresar su Clave Fiscal y confirmarla.</td></tr></table>");
                    else if (user != cuit || form["password"] != clave)
                        Html(resp, "<table><tr><td class=\"contenidoBlanco\">CUIT o Clave Fiscal incorrectos.</td></tr></table>");
                    else
                    {
                        sesion.Token = Nuevo();
                        sesion.Logueado = true;
                        Html(resp, Formulario("F1", "contribuyente.asp", "_self", sesion.Token, sign, ""));
                    }
                    break;

                case "/afip/contribuyente.asp":
                    if (sesion != null && sesion.Logueado && form["token"] == sesion.Token && form["sign"] == sign)
                    {
                        sesion.TokenSistema = Nuevo();
                        sesion.SignSistema = Nuevo();
                        Html(resp, "<form name=\"myform\" action=\"http://" + req.Host + "/afip/setiaduana.asp\" target=\"_blank\">" +
                            Hidden("token", sesion.TokenSistema) + Hidden("sign", sesion.SignSistema) + "</form>");
                    }
                    else
                        Html(resp, "<p>Seleccione un servicio.</p>");
                    break;

                case "/afip/setiaduana.asp":
                    if (sesion != null && sesion.TokenSistema != null && form["token"] == sesion.TokenSistema && form["sign"] == sesion.SignSistema)
                        sesion.EnSistema = true;
                    Html(resp, "<p>Sistema seleccionado.</p>");
                    break;

                case "/afip/presentacion.asp":
                    Html(resp, "<table><tr><td class=\"content_title\">" +
                        (sesion != null && sesion.EnSistema ? "Presentaci&oacute;n de Declaraciones Juradas Aduaneras" : "Ingreso con Clave Fiscal") + "</td></tr></table>");
                    break;

                case "/afip/uploaderstepdo.asp":
                    if (!Activa(resp, sesion)) break;
                    string nombre, contenido;
                    LeerArchivo(req.ContentType, cuerpo, out nombre, out contenido);
                    string primeraLinea = contenido.Split('\n')[0];
                    if (primeraLinea.ToUpper().IndexOf("PDF") < 0)
                        Html(resp, "<div id=\"divError\">Error adjuntos  con extensi&oacute;n no permitida para el formulario.</div>");
                    else if (declaraciones.ContainsKey(contenido))
                    {
                        sesion.YaPresentada = declaraciones[contenido];
                        Html(resp, "<table><tr><td class=\"fuenteAdvertenciaConfirmacion\">La DJ seleccionada ya ha sido presentada con el numero " +
                            sesion.YaPresentada.Numero + "</td></tr></table>");
                    }
                    else
                    {
                        sesion.Ultima = new Declaracion { Numero = declaraciones.Count + 1, Archivo = nombre };
                        declaraciones[contenido] = sesion.Ultima;
                        Html(resp, "<p>Presentaci&oacute;n de Declaraciones Juradas Aduaneras: " + nombre + " recibido.</p>");
                    }
                    break;

                case "/afip/processstep.asp":
                    if (!Activa(resp, sesion) || !Hay(resp, sesion.Ultima)) break;
                    Html(resp, "<p>Presentaci&oacute;n de Declaraciones Juradas Aduaneras</p><p>DJ " + sesion.Ultima.Numero + " procesada.</p>");
                    break;

                case "/afip/displayticket.asp":
                    if (!Activa(resp, sesion) || !Hay(resp, sesion.Ultima)) break;
                    Html(resp, "<p>Acuse de recibo de DJ Nro " + sesion.Ultima.Numero + "</p>");
                    break;

                case "/afip/ticketaction.asp":
                    if (!Activa(resp, sesion)) break;
                    Declaracion d = req.Query["collection"] == "framedCollectionDjPresentacion" ? sesion.YaPresentada : sesion.Ultima;
                    if (!Hay(resp, d)) break;
                    resp.ContentType = "application/pdf";
                    resp.Cuerpo = (Pdf("Acuse de recibo de DJ Nro " + d.Numero + " - " + d.Archivo));
                    break;

                case "/afip/receptor.asp":
                    Html(resp, "");
                    break;

                default:
                    resp.Estado = "404 Not Found";
                    break;
            }
        }

        private bool Activa(Respuesta resp, Sesion sesion)
        {
            if (sesion != null && sesion.EnSistema) return true;
            Html(resp, "<div id=\"divError\">Acceso denegado por no tener sesion activa</div>");
            return false;
        }

        private bool Hay(Respuesta resp, Declaracion d)
        {
            if (d != null) return true;
            Html(resp, "<div id=\"divError\">No hay una declaracion presentada en esta sesion.</div>");
            return false;
        }

        /// <summary>
        /// Toma el nombre y el contenido del primer archivo de un cuerpo multipart/form-data.
        /// </summary>
        private static void LeerArchivo(string contentType, byte[] cuerpo, out string nombre, out string contenido)
        {
            string texto = latin1.GetString(cuerpo);
            string boundary = "--" + contentType.Substring(contentType.IndexOf("boundary=") + 9);
            int ini = texto.IndexOf("filename=\"") + 10;
            nombre = texto.Substring(ini, texto.IndexOf('"', ini) - ini);
            int datos = texto.IndexOf("\r\n\r\n", ini) + 4;
            contenido = texto.Substring(datos, texto.IndexOf("\r\n" + boundary, datos) - datos);
        }

        private static string Formulario(string nombre, string action, string target, string token, string sign, string accion)
        {
            return "<form name=\"" + nombre + "\" action=\"" + action + "\" target=\"" + target + "\">" + Hidden("token", token) +
                Hidden("sign", sign) + Hidden("system", "") + Hidden("action", accion) + "</form>";
        }

        private static string Hidden(string name, string value)
        {
            return "<input type=\"hidden\" name=\"" + name + "\" value=\"" + value + "\">";
        }

        private string Nuevo()
        {
            return random.Next().ToString("x8") + random.Next().ToString("x8");
        }

        private static void Html(Respuesta resp, string cuerpo)
        {
            resp.Cuerpo = Encoding.UTF8.GetBytes("<html><body>" + cuerpo + "</body></html>");
        }

        /// <summary>
        /// Un PDF de una pagina con una linea de texto, con su tabla xref.
        /// </summary>
        public static byte[] Pdf(string linea)
        {
            string texto = "BT /F1 14 Tf 50 750 Td (" + linea.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)") + ") Tj ET";
            string[] objetos = {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>",
                "<< /Length " + latin1.GetByteCount(texto) + " >>\nstream\n" + texto + "\nendstream"
            };
            StringBuilder pdf = new StringBuilder("%PDF-1.4\n");
            List<int> offsets = new List<int>();
            for (int i = 0; i < objetos.Length; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append((i + 1) + " 0 obj\n" + objetos[i] + "\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 " + (objetos.Length + 1) + "\n0000000000 65535 f \n");
            foreach (int o in offsets)
                pdf.Append(o.ToString("D10") + " 00000 n \n");
            pdf.Append("trailer\n<< /Size " + (objetos.Length + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            return latin1.GetBytes(pdf.ToString());
        }
    }
}
