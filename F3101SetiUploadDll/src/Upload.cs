using System;
using System.IO;
using System.Net;
using System.Text;

namespace F3101SetiUploadDll
{
    /// <summary>
    /// Envia el pdf como multipart/form-data con las cookies de la sesion. Escribe el cuerpo en
    /// paquetes de Configuracion.getPacketSize() KB y espera Configuracion.getDelayUpload()
    /// segundos despues de cada upload.
    /// </summary>
    public static class Upload
    {
        /// <summary>
        /// Resultado del ultimo PostFile. Ante una excepcion queda el codigo 6.
        /// </summary>
        public static F3101Response fResponse = new F3101Response();

        /// <summary>
        /// Devuelve la respuesta del sitio, o null si fallo; el codigo y el mensaje quedan en fResponse.
        /// </summary>
        public static WebResponse PostFile(Uri requestUri, Stream postData, string fileName, CookieContainer cookies)
        {
            try
            {
                MyLog.getLog().Debug("Upload.PostFile() INI " + fileName);
                fResponse = new F3101Response();

                string boundary = "----------" + DateTime.Now.Ticks.ToString("x");
                byte[] cabecera = Encoding.UTF8.GetBytes("--" + boundary + "\r\n" +
                    "Content-Disposition: form-data; name=\"file\"; filename=\"" + fileName + "\"\r\n" +
                    "Content-Type: application/pdf\r\n\r\n");
                byte[] cierre = Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");

                HttpWebRequest httpRequest = WebRequest.Create(requestUri) as HttpWebRequest;
                httpRequest.Method = "POST";
                httpRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1; .NET CLR 2.0.50727; .NET CLR 3.0.4506.2152; .NET CLR 3.5.30729)";
                httpRequest.ContentType = "multipart/form-data; boundary=" + boundary;
                httpRequest.CookieContainer = cookies;
                httpRequest.KeepAlive = Configuracion.getKeepAlive();
                httpRequest.ContentLength = cabecera.Length + postData.Length + cierre.Length;

                // El MemoryStream llega posicionado al final, se envia desde el principio.
                postData.Seek(0, SeekOrigin.Begin);
                byte[] paquete = new byte[Configuracion.getPacketSize() * 1024];
                int bytesRead;

                using (Stream requestStream = httpRequest.GetRequestStream())
                {
                    requestStream.Write(cabecera, 0, cabecera.Length);
                    while ((bytesRead = postData.Read(paquete, 0, paquete.Length)) != 0)
                    {
                        requestStream.Write(paquete, 0, bytesRead);
                    }
                    requestStream.Write(cierre, 0, cierre.Length);
                }

                WebResponse webResponse = httpRequest.GetResponse();

                if (Configuracion.getDelayUpload() > 0)
                    System.Threading.Thread.Sleep(Configuracion.getDelayUpload() * 1000);

                MyLog.getLog().Debug("Upload.PostFile() FIN");
                return webResponse;
            }
            catch (Exception ex)
            {
                fResponse.Code = (int)ErrorUpload.Exception;
                fResponse.Message = ex.Message;
                MyLog.getLog().Error("Upload.PostFile() Error: " + ex.Message);
                return null;
            }
        }
    }
}
