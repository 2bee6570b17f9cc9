/*
 * A WebClient whose HTTP requests carry a caller-supplied CookieContainer and a fixed browser
 * User-Agent, so cookies set by earlier responses, such as a login session, go out with the upload
 * made by myUploadFile.
 */
using System;
using System.Net;

namespace F3101SetiUploadDll
{
    public class CookieWebClient : WebClient
    {
        public CookieWebClient(CookieContainer container)
        {
            this.m_container = container;
        }

        protected override WebRequest GetWebRequest(Uri address)
        {

            WebRequest request = base.GetWebRequest(address);
            if (request is HttpWebRequest)
            {
                (request as HttpWebRequest).CookieContainer = this.m_container;
                (request as HttpWebRequest).UserAgent = "Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 5.1; Trident/4.0; InfoPath.2; .NET CLR 1.1.4322; .NET CLR 2.0.50727; .NET CLR 3.0.04506.648; .NET CLR 3.5.21022; .NET CLR 3.0.4506.2152; .NET CLR 3.5.30729)";
            }
            return request;
        }

        /// <summary>
        /// Posts the file as a multipart upload to a fixed endpoint and returns the raw response
        /// bytes; any exception is logged and turned into null, which callers must check before
        /// decoding.
        /// </summary>
        public byte[] myUploadFile(string fullpath)
        {

            
            try
            {
                return this.UploadFile("https://seti.afip.gob.ar/setiweb/UploaderStep.do?dispatch=executeFromArchivo", fullpath);
            }
            catch(Exception ex)
            {
                MyLog.getLog().Error("Webclient.myUploadFile" + ex.Message);
                return null;
            }
        }
        private CookieContainer m_container;
    }
}
