/*
 * Drives a scripted browser session against the tax portal, or against a dummy host when
 * configuration asks for it, to log in, select the customs system, upload a declaration file and
 * fetch its ticket as a PDF. The constructor fixes every endpoint URL once, and each public method
 * then sends one request and reports through its return value and the public fResponse. All
 * requests share one CookieContainer, so the session cookies set at login travel with every later
 * step. Order matters: LoginAfip or LoadDefault fills the hidden inputs SelectSystem posts, and
 * SelectSystem fills the form data doSystem needs.
 */
using System;
using System.Text;
using System.Net;
using System.IO;
using System.Web;
using System.Windows.Forms;

namespace F3101SetiUploadDll
{
    /// <summary>
    /// Esta clase se encarga de manejar la parte de autenticacion y logeo,
    /// mandando el POST al sitio www.afip.gov.ar con el CUIT y la password.
    /// </summary>
    public class HttpUploadFile
    {

        /// <summary>
        /// The one container handed to every HttpWebRequest, to CookieWebClient and to
        /// Upload.PostFile. Cookies the portal sets at login are sent on every later step only
        /// because of this, so a request built with a fresh container would run outside the
        /// session.
        /// </summary>
        private CookieContainer _cookie;
        /// <summary>
        /// True selects the portal endpoints and false the dummy host. It is set once in the
        /// constructor and never changed, so switching target needs a new instance.
        /// </summary>
        private bool afip;
        /// <summary>
        /// Result of the most recent step. Most methods replace the whole object with a parser
        /// result rather than editing it, so callers should read it right after each call, not hold
        /// an earlier reference.
        /// </summary>
        public F3101Response fResponse = new F3101Response();
        private string HostTest = "http://";

        public HttpUploadFile()
        {
            // ServicePointManager is static, so this setting reaches every HTTP request in the
            // process, not only this instance's. POST bodies are then sent at once instead of
            // waiting for a 100-Continue reply.
            ServicePointManager.Expect100Continue = false;
            // The argument is the container's capacity. Once more than 10 cookies are held, the
            // container drops older ones to make room.
            _cookie = new CookieContainer(10);

            // The configuration flag is true for the dummy setup, hence the negation.
            afip = !Configuracion.getDoAfipDummy();
            if (afip)
            {
                _urlToLogin = "https://auth.afip.gov.ar/contribuyente/?";
            }
            else
            {
                // No es para AFIP, es para mis pruebas dummy.
                _urlToLogin = HostTest + Configuracion.getHostDummy() + "/afip/login.asp";
            }

            // On the portal, login and system selection post to the same address; on the dummy
            // host they are two separate pages.
            if (afip)
            {
                _urlSelectSystem = "https://auth.afip.gov.ar/contribuyente/?";
                // SystemGo is what SelectSystem posts as the system field, in place of the value
                // parsed from the page, and it differs between the portal and the dummy host.
                SystemGo = "seti_aduana_nivel_4";
            }
            else
            {
                // No es para AFIP, es para mis pruebas dummy.
                _urlSelectSystem = HostTest + Configuracion.getHostDummy() + "/afip/contribuyente.asp";
                SystemGo = "setiaduana";
            }

            // Unlike the other dummy endpoints, the receptor URL ignores HostTest and the
            // configured host and always points at localhost over plain http.
            if (afip)
            {
                _urlToReceptor = "https://seti.afip.gov.ar/setiweb/Receptor.do";
            }
            else
            {
                // No es para AFIP, es para mis pruebas dummy.
                _urlToReceptor = "http://localhost/afip/Receptor.asp";
            }

            if (afip)
            {
                _urlToPresentacion = "https://seti.afip.gob.ar/setiweb/presentacion/presentacion.jsp";
            }
            else
            {
                _urlToPresentacion = HostTest + Configuracion.getHostDummy() + "/afip/presentacion.asp";
            }

            if (afip)
            {
                // UploadFileF3101 and UploadFileF3101RespuestaConArchivo post the file here;
                // UploadFileF3101_2 does not read this field.
                _urlToUpload = "https://seti.afip.gob.ar/setiweb/UploaderStep.do?dispatch=executeFromArchivo";
            }
            else
            {
                _urlToUpload = HostTest + Configuracion.getHostDummy() + "/afip/UploaderStepdo.asp";
            }

            if (afip)
            {
                _urlGetTicket1 = "https://seti.afip.gob.ar/setiweb/ProcessStep.do?dispatch=process";
            }
            else
            {
                _urlGetTicket1 = HostTest + Configuracion.getHostDummy() + "/afip/ProcessStep.asp?dispatch=process";
            }

            if (afip)
            {
                _urlGetTicket2 = "https://seti.afip.gob.ar/setiweb/DisplayTicket.do?dispatch=displayTicketFromSession&maxresultsuserselect=1&framedCollectionName=framedCollectionDjFromSession&pager=paginadorDjFromSession&framedCollection=PresentacionPago";
            }
            else
            {
                _urlGetTicket2 = HostTest + Configuracion.getHostDummy() + "/afip/DisplayTicket.asp?dispatch=displayTicketFromSession&maxresultsuserselect=1&framedCollectionName=framedCollectionDjFromSession&pager=paginadorDjFromSession&framedCollection=PresentacionPago";
            }

            if (afip)
            {
                _urlGetTicket3 = "https://seti.afip.gob.ar/setiweb/TicketAction.do?collection=null&media=pdf";
            }
            else
            {
                _urlGetTicket3 = HostTest + Configuracion.getHostDummy() + "/afip/TicketAction.asp?collection=null&media=pdf";
            }

            if (afip)
            {
                // GetTicket3ToPdf uses this address instead of _urlGetTicket3 when it is called
                // with retry set to true.
                _urlGetReTryTicket = "https://seti.afip.gob.ar/setiweb/TicketAction.do?position=0&collection=framedCollectionDjPresentacion&media=pdf&filename=Ticket_DJ_Nro";
            }
            else
            {
                _urlGetReTryTicket = HostTest + Configuracion.getHostDummy() + "/afip/TicketAction.asp?position=0&collection=framedCollectionDjPresentacion&media=pdf&filename=Ticket_DJ_Nro";
            }
        }

        /// <summary>
        /// Page car Charset ISO-8859-1. Hay caracteres especiales.
        /// </summary>
        public bool LoadDefault()
        {
            // Posts an empty body to the login URL, stores the session cookies and tries to
            // capture the hidden inputs. The result of parseHidden is ignored, so it returns true
            // whenever the request succeeds, even if no hidden input was found, and false only on
            // an exception.
            string response = null;
            try
            {
                MyLog.getLog().Debug("HttpUploadFile.LoadDefault() INI ");
                HttpWebRequest httpRequest;
                HttpWebResponse httpResponse;

                httpRequest = WebRequest.Create(_urlToLogin) as HttpWebRequest;
                httpRequest.Method = "POST";
                httpRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1; .NET CLR 2.0.50727; .NET CLR 3.0.4506.2152; .NET CLR 3.5.30729)";
                httpRequest.ContentType = "application/x-www-form-urlencoded";
                httpRequest.CookieContainer = this._cookie;
                // Keep-alive is read from configuration again for each request, so a change there
                // affects later requests of the same instance.
                httpRequest.KeepAlive = Configuracion.getKeepAlive();

                httpResponse = (HttpWebResponse)httpRequest.GetResponse();

                // Se asigna las cookies retornadas por la pagina web.
                LeerCookies(httpResponse.Cookies);
                StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream());
                response = streamReader.ReadToEnd();
                streamReader.Close();

                MyLog.getLog().Info(response);

                // Parseo el token, el sing, el system y el action.
                parseHidden(response);

                MyLog.getLog().Debug("HttpUploadFile.LoadDefault() FIN ");
                return true;
            }
            catch (Exception e)
            {
                MyLog.getLog().Error("HttpUploadFile.LoadDefault(), " + e.Message);
                return false;
            }

        }

        #region LoginAfip

        /// <summary>
        /// The credentials are kept on the instance after LoginAfip, but they are only used to
        /// build the login body.
        /// </summary>
        private string _usuario = null;
        private string _password = null;
        private string _urlToLogin = null;
        private string _urlSelectSystem = null;

        /// <summary>
        /// Dado el código de usuario y password, loguea al sitio de Afip.
        /// </summary>
        /// <param name="Usuario"></param>
        /// <param name="Password"></param>
        /// <returns></returns>
        public bool LoginAfip(string Usuario, string Password)
        {
            // Returns true only when the login parser reports Code 0 and all four hidden inputs
            // are then found. A rejected login leaves the parser's code and message in fResponse.
            // On an exception fResponse is not touched and still holds the previous step's result.
            try
            {
                string response = null;
                MyLog.getLog().Debug("HttpUploadFile.LoginAfip() Ini");
                _usuario = Usuario;
                _password = Password;

                // Armado de los datos a postear.
                string loginPostData = string.Format("user={0}&password={1}&action=AUTH&user={2}&ingresarClaveFiscal.x=55&ingresarClaveFiscal.y=44", HttpUtility.UrlEncode(_usuario), HttpUtility.UrlEncode(_password), HttpUtility.UrlEncode(_usuario));
                
                // Preparo el request a enviar.
                HttpWebRequest httpRequest;
                HttpWebResponse httpResponse;

                httpRequest = WebRequest.Create(_urlToLogin) as HttpWebRequest;
                httpRequest.Method = "POST";
                httpRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1; .NET CLR 2.0.50727; .NET CLR 3.0.4506.2152; .NET CLR 3.5.30729)";
                // ContentLength counts characters. This equals the byte count because UrlEncode
                // leaves only ASCII and StreamWriter writes UTF-8 without a byte order mark.
                httpRequest.ContentLength = loginPostData.Length;
                httpRequest.ContentType = "application/x-www-form-urlencoded";
                httpRequest.CookieContainer = this._cookie;
                httpRequest.KeepAlive = Configuracion.getKeepAlive();

                // Adjunto los datos al request.
                StreamWriter loginDataStreamWriter = new StreamWriter(httpRequest.GetRequestStream());
                loginDataStreamWriter.Write(loginPostData);
                // Closing the writer closes the request stream and completes the body; GetResponse
                // must come after it.
                loginDataStreamWriter.Close();

                // Envio la peticion.
                httpResponse = (HttpWebResponse)httpRequest.GetResponse();

                // Se asigna las cookies retornadas por la pagina web.
                LeerCookies(httpResponse.Cookies);
                StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream());
                response = streamReader.ReadToEnd();
                streamReader.Close();

                MyLog.getLog().Info(response);



                // Parseo el html para ver que dice
                fResponse = F3101Parse.parseLoginHtml(response);

                if (fResponse.Code == 0)
                {
                    // Parseo el token, el sing, el system y el action.
                    if (parseHidden(response))
                    {
                        fResponse.Code = 0;
                        return true;
                    }
                    else
                    {
                        fResponse.Code = -1;
                        fResponse.Message = "Se pudo logear pero no pude capturar los hidden, probablemente cambio el html.";
                        MyLog.getLog().Error(fResponse.Message);
                        return false;
                    }
                }
                else
                {
                    MyLog.getLog().Error(fResponse.Message);
                    return false;
                }
            }
            catch (Exception e)
            {
                MyLog.getLog().Error("HttpUploadFile.LoginAfip()," + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Filled by parseHidden and read by SelectSystem. Only the token and sign values come from
        /// the page. InputSystem and InputAction get fixed strings, and SelectSystem posts SystemGo
        /// rather than InputSystem.Value.
        /// </summary>
        private InputHidden InputToken = null;
        private InputHidden InputSign = null;
        private InputHidden InputSystem = null;
        private InputHidden InputAction = null;
        private string SystemGo = null;
        /// <summary>
        /// Busca los hidden para el post de seleccion del sistema.
        /// </summary>
        /// <param name="page"></param>
        private bool parseHidden(string page)
        {
            // Walks the page tag by tag and records the token, sign, system and action inputs. It
            // returns true as soon as all four fields are set, and false at the end of the page or
            // on an exception, which is logged. The fields are never cleared, so once any call has
            // set all four, a later call returns true at the first input tag it meets.
            try
            {
                ParseHTML hp = new ParseHTML();

                // Save the HTML that we're given to parse...
                hp.Source = page;

                // Loop until we reach the end of the HTML being parsed...
                do
                {
                    // Parse until special text is found.
                    char ch = hp.Parse();

                    if (ch == 0)
                    {
                        // We have special text, so grab it and act on it.
                        AttributeList tag = hp.GetTag();

                        // String == is ordinal and case-sensitive, so only tag and attribute
                        // values exactly matching these literals are picked up.
                        if (tag.Name == "input")
                        {
                            // Aqui obtengo los hidden. Importante!!!!
                            if (tag["name"].Value == "token")
                            {
                                InputToken = new InputHidden();
                                InputToken.Name = tag["name"].Value;
                                InputToken.Value = tag["value"].Value;
                            }

                            if (tag["name"].Value == "sign")
                            {
                                InputSign = new InputHidden();
                                InputSign.Name = tag["name"].Value;
                                InputSign.Value = tag["value"].Value;
                            }

                            if (tag["name"].Value == "system")
                            {
                                InputSystem = new InputHidden();
                                InputSystem.Name = tag["name"].Value;
                                // The value written on the page is ignored; "setiaduana" is stored
                                // instead.
                                InputSystem.Value = "setiaduana";
                            }
                            
                            if (tag["name"].Value == "action")
                            {
                                InputAction = new InputHidden();
                                InputAction.Name = tag["name"].Value;
                                InputAction.Value = "GO_SYSTEM";
                            }

                            // The completion test runs only inside the input branch, so the search
                            // stops right after the input that fills the last of the four.
                            if (InputToken != null && InputSign != null && InputSystem != null && InputAction != null)
                            {
                                return true;
                            }
                        }
                    }
                }
                while (hp.Eof() == false);
                return false;
            }
            catch (Exception e1)
            {
                MyLog.getLog().Error(e1.Message);
                return false;
            }
        }

        #endregion

        private SelectSystem _selectSystem = null;
        public bool SelectSystem()
        {
            // Posts the four hidden values to the system-selection URL and parses the returned
            // page. If LoginAfip or LoadDefault has not set InputToken, InputSign and InputAction,
            // the NullReferenceException is caught and false is returned. With token "T1", sign
            // "S1", SystemGo "seti_aduana_nivel_4" and action "GO_SYSTEM", the body is
            // "token=T1&sign=S1&system=seti_aduana_nivel_4&action=GO_SYSTEM".
            try
            {
                MyLog.getLog().Debug("HttpUploadFile.SelectSystem() INI");
                string response = null;
                string PostData = string.Format("token={0}&sign={1}&system={2}&action={3}", HttpUtility.UrlEncode(InputToken.Value), HttpUtility.UrlEncode(InputSign.Value), HttpUtility.UrlEncode(SystemGo), HttpUtility.UrlEncode(InputAction.Value));
                MyLog.getLog().Debug("PostData:" + PostData);

                // Envio los post
                HttpWebRequest httpRequest;
                HttpWebResponse httpResponse;

                httpRequest = WebRequest.Create(_urlSelectSystem) as HttpWebRequest;
                httpRequest.Method = "POST";
                httpRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1; .NET CLR 2.0.50727; .NET CLR 3.0.4506.2152; .NET CLR 3.5.30729)";
                httpRequest.ContentLength = PostData.Length;
                httpRequest.ContentType = "application/x-www-form-urlencoded";
                httpRequest.CookieContainer = this._cookie;
                httpRequest.KeepAlive = Configuracion.getKeepAlive();

                StreamWriter postDataStreamWriter = new StreamWriter(httpRequest.GetRequestStream());
                postDataStreamWriter.Write(PostData);
                postDataStreamWriter.Close();

                httpResponse = (HttpWebResponse)httpRequest.GetResponse();
                
                StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream());

                // Se asigna las cookies retornadas por la pagina web.
                LeerCookies(httpResponse.Cookies);
                response = streamReader.ReadToEnd();
                streamReader.Close();
                MyLog.getLog().Info(response);

                // A null here means the page did not contain all three of the myform form and the
                // sign and token hidden inputs, and _selectSystem is left null.
                _selectSystem = parseSelectSystem(response);
                if (_selectSystem != null)
                {
                    MyLog.getLog().Debug("HttpUploadFile.SelectSystem(), FIN");
                    return true;
                }
                else
                {
                    MyLog.getLog().Info("HttpUploadFile.SelectSystem(), No se pudo parsear la pagina en SelectSystem()");
                    return false;
                }
            }
            catch (Exception e)
            {
                MyLog.getLog().Error("HttpUploadFile.SelectSystem(), " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Este metodo se encarga de enviar el POST a www.afip.gov.ar para seleccionar
        /// que Sistema SETI quiere ver el usuario.
        /// </summary>
        public bool doSystem()
        {
            // Armado de los datos a postear.
            string loginPostData = string.Format("token={0}&sign={1}", HttpUtility.UrlEncode(_selectSystem.hiddenSign.Value),
                                                 HttpUtility.UrlEncode(_selectSystem.hiddenToken.Value));

            // Preparo el request a enviar.
            HttpWebRequest httpRequest;
            HttpWebResponse httpResponse;

            // _selectSystem is read and the body is written before the try, so calling this before
            // a successful SelectSystem, or a failure while connecting, throws to the caller. Only
            // getting and reading the response is caught. The response is logged but not parsed,
            // so true means only that the server answered with a success status.
            httpRequest = WebRequest.Create(_selectSystem.myform.Action) as HttpWebRequest;
            // The form action taken from the page must be an absolute URL, because
            // WebRequest.Create throws UriFormatException on a relative one.
            httpRequest.Method = "POST";
            httpRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1; .NET CLR 2.0.50727; .NET CLR 3.0.4506.2152; .NET CLR 3.5.30729)";
            httpRequest.ContentLength = loginPostData.Length;
            httpRequest.ContentType = "application/x-www-form-urlencoded";
            // Cuando aparece la autenticacion y luego el site de aduana no hay Referer,
            // por eso se pone como Referer el site de autenticacion.
            httpRequest.Referer = "https://auth.afip.gov.ar/contribuyente/?";
            httpRequest.CookieContainer = this._cookie;
            httpRequest.KeepAlive = Configuracion.getKeepAlive();

            // Adjunto los datos al request.
            StreamWriter loginDataStreamWriter = new StreamWriter(httpRequest.GetRequestStream());
            loginDataStreamWriter.Write(loginPostData);
            loginDataStreamWriter.Close();

            try
            {
                httpResponse = (HttpWebResponse)httpRequest.GetResponse();
                StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream());
                string response = streamReader.ReadToEnd();
                streamReader.Close();

                // No LeerCookies call is needed for the session: the container set on the request
                // already stores any cookies this response sets.
                MyLog.getLog().Debug(response);
                return true;
            }
            catch (Exception e)
            {
                MyLog.getLog().Error(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Envio el POST con el token, el sing, action y el system, para ver los sistemas
        /// disponibles
        /// </summary>
        /// <returns></returns>
        public bool ReceptorDO()
        {
            // Posts a body built from fixed letters, which gives
            // "token=A&sign=B&system=C&action==D", and ignores the response. There is no try, so
            // network errors reach the caller; otherwise it returns true.
            string ReceptorPostData = "token={0}&sign={1}&system={2}&action=={3}";

            // Armado de los datos a postear.
            ReceptorPostData = string.Format(ReceptorPostData, "A", "B", "C", "D");

            // Preparo el request a enviar.
            HttpWebRequest httpRequest;
            HttpWebResponse httpResponse;

            httpRequest = WebRequest.Create(_urlToReceptor) as HttpWebRequest;
            httpRequest.Method = "POST";
            httpRequest.ContentLength = ReceptorPostData.Length;
            httpRequest.ContentType = "application/x-www-form-urlencoded";
            httpRequest.CookieContainer = this._cookie;
            httpRequest.KeepAlive = Configuracion.getKeepAlive();

            // Adjunto los datos al request.
            StreamWriter ReceptorDataStreamWriter = new StreamWriter(httpRequest.GetRequestStream());
            ReceptorDataStreamWriter.Write(ReceptorPostData);
            ReceptorDataStreamWriter.Close();

            // Envio la peticion.
            httpResponse = (HttpWebResponse)httpRequest.GetResponse();

            StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream());
            string response = streamReader.ReadToEnd();
            streamReader.Close();

            return true;
        }

        private string _urlToReceptor = null;

        /// <summary>
        /// Busca el form "myform" y los hidden sign y token de la pagina
        /// de seleccion del sistema.
        /// </summary>
        /// <param name="page"></param>
        /// <returns></returns>
        private SelectSystem parseSelectSystem(string page)
        {
            // Looks for the first form named myform and the sign and token hidden inputs, and
            // returns as soon as all three are found. It returns null at the end of the page or on
            // an exception, which is logged. The form flag stops a later myform tag from
            // overwriting the first.
            try
            {
                bool sign = false;
                bool token = false;
                bool form = false;
                SelectSystem ssistem = new SelectSystem();

                ParseHTML hp = new ParseHTML();

                // Save the HTML that we're given to parse...
                hp.Source = page;

                // Loop until we reach the end of the HTML being parsed...
                do
                {
                    // Parse until special text is found.
                    char ch = hp.Parse();

                    if (ch == 0)
                    {
                        // We have special text, so grab it and act on it.
                        AttributeList tag = hp.GetTag();

                        // Presentacion form
                        if (tag.Name == "form")
                        {
                            if (form == false && tag["name"].Value == "myform")
                            {
                                ssistem.myform.Action = tag["action"].Value;
                                ssistem.myform.Name = tag["name"].Value;
                                ssistem.myform.Target = tag["target"].Value;
                                form = true;
                            }
                        }
                        if (tag.Name == "input")
                        {
                            // Aqui obtengo los hidden. Importante!!!!
                            if (tag["type"].Value == "hidden")
                            {
                                if (tag["name"].Value == "sign")
                                {
                                    // The sign input is stored in hiddenToken and sets the token
                                    // flag, and the token input is stored in hiddenSign below.
                                    // doSystem reads the two crosswise, so each value is still
                                    // posted under its own name; changing only one side would swap
                                    // them.
                                    ssistem.hiddenToken.Name = tag["name"].Value;
                                    ssistem.hiddenToken.Value = tag["value"].Value;
                                    token = true;
                                }
                            }

                            if (tag["type"].Value == "hidden")
                            {
                                if (tag["name"].Value == "token")
                                {
                                    ssistem.hiddenSign.Name = tag["name"].Value;
                                    ssistem.hiddenSign.Value = tag["value"].Value;
                                    sign = true;
                                }
                            }
                        }

                        // Checked after every tag, not only input tags, so the method returns as
                        // soon as the last of the three pieces appears.
                        if (sign != false && token != false && form != false)
                            return ssistem;
                    }
                }
                while (hp.Eof() == false);
                return null;
            }
            catch (Exception e)
            {
                MyLog.getLog().Error(e.Message);
                return null;
            }
        }

        /// <summary>
        /// Envio un Post de nivel 3 al aplicativo de aduana
        /// https://seti.afip.gob.ar/setiweb/presentacion/presentacion.jsp
        /// </summary>
        /// <returns></returns>
        public bool Presentacion()
        {
            // Posts an empty body to the presentation page with the session cookies and only logs
            // the reply. HttpWebRequest throws WebException on an error status, so true means the
            // page answered with success, and false means a network or HTTP failure.
            try
            {
                // Preparo el request a enviar.
                HttpWebRequest httpRequest;
                HttpWebResponse httpResponse;

                httpRequest = WebRequest.Create(_urlToPresentacion) as HttpWebRequest;
                httpRequest.Method = "POST";
                httpRequest.ContentType = "application/x-www-form-urlencoded";
                httpRequest.CookieContainer = this._cookie;
                httpRequest.KeepAlive = Configuracion.getKeepAlive();

                // Envio la peticion.
                httpResponse = (HttpWebResponse)httpRequest.GetResponse();
                StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream());
                string response = streamReader.ReadToEnd();
                streamReader.Close();

                MyLog.getLog().Info(response);

                return true;
            }
            catch (Exception e)
            {
                MyLog.getLog().Error(e.Message);
                return false;
            }
        }

        private string _urlToPresentacion = null;

        public int UploadFileF3101_2(string FullPath)
        {
            // Uploads through CookieWebClient with the shared container, so the session is kept.
            // It returns the parser's code, which is 0 on success, or ErrorUpload.Exception when
            // anything throws.
            try
            {

                System.Byte[] confirmation;

                CookieWebClient uploader = new CookieWebClient(_cookie);

                confirmation = uploader.myUploadFile(FullPath);

                ASCIIEncoding encoder = new ASCIIEncoding();

                // ASCIIEncoding turns every byte above 127 into '?', so accented text in the reply
                // reaches the parser and the log as question marks.
                string sessionResponse = encoder.GetString(confirmation);
                MyLog.getLog().Info(sessionResponse);

                // Parseo la pagina que me retorna el Afip
                fResponse = F3101Parse.parseUploadF3101(sessionResponse);

                if (fResponse.Code != 0)
                {
                    MyLog.getLog().Error(fResponse.Message);
                    MyLog.getLog().Debug("HttpUploadFile->UploadFile3101() - FIN");
                    return fResponse.Code;
                }

                MyLog.getLog().Debug("HttpUploadFile->UploadFile3101() - FIN");
                return 0;
            }
            catch (Exception ex)
            {
                fResponse.Message = "Salto una Excepcion: " + ex.Message;
                fResponse.Code = (int)ErrorUpload.Exception;
                MyLog.getLog().Error("HttpUploadFile->UploadFileF3101  - " + ex.Message, ex);
                return fResponse.Code;
            }
        }

        public int UploadFileF3101(string FullPath)
        {
            // Copies the whole file into memory, posts it with the session cookies and parses the
            // reply. It returns 0 on success, the parser's code on a rejected upload, the code
            // Upload.PostFile left when it got no response, or ErrorUpload.Exception on any
            // exception.
            try
            {

                MemoryStream httpStream = new MemoryStream();
                FileStream fs = new FileStream(FullPath, FileMode.Open, FileAccess.Read);
                byte[] buffer = new byte[1024];
                int bytesRead = 0;

                MyLog.getLog().Debug("HttpUploadFile->UploadFile3101() - INIcio");
                MyLog.getLog().Debug("HttpUploadFile->UploadFile3101() - Tamaño del archivo: " + Convert.ToString(fs.Length));

                // Reads in chunks of up to 1024 bytes; a 2500-byte file is read as 1024, 1024 and
                // 452 bytes, and the loop ends when Read returns 0.
                while ((bytesRead = fs.Read(buffer, 0, buffer.Length)) != 0)
                {
                    // DoEvents processes pending window messages between chunks so a Windows Forms
                    // UI stays responsive, which also lets UI event handlers run in the middle of
                    // this method.
                    System.Windows.Forms.Application.DoEvents();
                    httpStream.Write(buffer, 0, bytesRead);
                }
                fs.Close();

                string FileName = Path.GetFileName(FullPath);
                WebResponse webResponse = Upload.PostFile(new Uri(_urlToUpload), httpStream, FileName, _cookie);
                if (webResponse != null)
                {
                    using (StreamReader streamReader = new StreamReader(webResponse.GetResponseStream()))
                    {
                        string sessionResponse = streamReader.ReadToEnd();
                        MyLog.getLog().Info(sessionResponse);

                        // Parseo la pagina que me retorna el Afip
                        fResponse = F3101Parse.parseUploadF3101(sessionResponse);

                        if (fResponse.Code != 0)
                        {                            
                            MyLog.getLog().Error(fResponse.Message);
                            MyLog.getLog().Debug("HttpUploadFile->UploadFile3101() - FIN");
                            return fResponse.Code;
                        }
                    }
                }
                else
                {
                    // When PostFile gets no response, its code and message are read from the
                    // class-level Upload.fResponse, not from this instance's fResponse.
                    fResponse.Code = Upload.fResponse.Code;
                    fResponse.Message = "El sitio de Afip respondio y Se produjo una excepcion: " + Upload.fResponse.Message;
                    MyLog.getLog().Error(fResponse.Message);
                    return fResponse.Code;
                }

                MyLog.getLog().Debug("HttpUploadFile->UploadFile3101() - FIN");
                return 0;
            }
            catch (Exception ex)
            {
                fResponse.Message = "Salto una Excepcion: " + ex.Message;
                fResponse.Code = (int)ErrorUpload.Exception;
                MyLog.getLog().Error("HttpUploadFile->UploadFileF3101  - " + ex.Message, ex);
                return fResponse.Code;
            }
        }

        /// <summary>
        /// Sube el archivo y guarda la respuesta en LocalPathFile.
        /// </summary>
        /// <param name="FullPath"></param>
        /// <param name="LocalPathFile"></param>
        /// <returns></returns>
        public string UploadFileF3101RespuestaConArchivo(string FullPath, string LocalPathFile)
        {
            // This method has no try, so file and disk exceptions reach the caller. It returns an
            // empty string and writes the raw response into LocalPathFile, or returns the message
            // of a failed post.
            MemoryStream httpStream = new MemoryStream();
            FileStream fs = new FileStream(FullPath, FileMode.Open, FileAccess.Read);
            byte[] buffer = new byte[1024];
            int bytesRead = 0;

            while ((bytesRead = fs.Read(buffer, 0, buffer.Length)) != 0)
            {
                httpStream.Write(buffer, 0, bytesRead);
            }
            fs.Close();

            string FileName = Path.GetFileName(FullPath);
            WebResponse webResponse = Upload.PostFile(new Uri(_urlToUpload), httpStream, FileName, _cookie);
            if (webResponse == null) return Upload.fResponse.Message;

            // File.Create creates LocalPathFile or truncates an existing one. The loop copies
            // until Read returns 0, and the final zero-length write adds nothing.
            using (Stream responseStream = webResponse.GetResponseStream())
            using (Stream fileStream = File.Create(LocalPathFile))
            {
                // Extraigo el archivo que me retorna la respuesta
                byte[] buf = new byte[1024];
                int bytes;

                do
                {
                    bytes = responseStream.Read(buffer, 0, buf.Length);
                    fileStream.Write(buffer, 0, bytes);
                }
                while (bytes > 0);
            }

            return "";
        }

        private string _urlToUpload = null;

        /// <summary>
        /// Obtener el ticket en pantalla =https://seti.afip.gob.ar/setiweb/ProcessStep.do=?dispatch=process
        /// </summary>
        /// <returns></returns>
        public int GetTicket1()
        {
            // Posts an empty body to the process URL and parses the reply with the upload parser.
            // It returns that code, 0 meaning success, or -1 on an exception, with the full
            // exception text in fResponse.Message. The ok line is logged before the code is
            // checked.
            try
            {
                string response = null;

                HttpWebRequest httpRequest;
                HttpWebResponse httpResponse;

                httpRequest = WebRequest.Create(_urlGetTicket1) as HttpWebRequest;
                httpRequest.Method = "POST";
                httpRequest.ContentType = "application/x-www-form-urlencoded";
                httpRequest.CookieContainer = this._cookie;
                httpRequest.KeepAlive = Configuracion.getKeepAlive();

                httpResponse = (HttpWebResponse)httpRequest.GetResponse();

                StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream());

                response = streamReader.ReadToEnd();
                streamReader.Close();

                fResponse = F3101Parse.parseUploadF3101(response);

                MyLog.getLog().Info("Get Ticket 1 ok");
                MyLog.getLog().Info(response);

                if (fResponse.Code != 0)
                {
                    MyLog.getLog().Error(fResponse.Message);
                }
                return fResponse.Code;
            }
            catch (Exception ex)
            {
                fResponse.Message = "Get Ticket 1 Se ha producido un exception: " + ex.ToString();
                fResponse.Code = -1;
                MyLog.getLog().Error("HttpUploadFile->GetTicket1 Error: " + fResponse.Message);
                return fResponse.Code;
            }
        }

        private string _urlGetTicket1 = null;

        /// <summary>
        /// //https://seti.afip.gob.ar/setiweb/DisplayTicket.do=?dispatch=displayTicketFromSession
        /// </summary>
        /// <returns></returns>
        public int GetTicket2()
        {
            // Same request shape as GetTicket1, but success here is ErrorUpload.OK_GetTicket2
            // rather than 0, so callers must compare against that value. It returns -1 on an
            // exception.
            try
            {
                string response = null;

                HttpWebRequest httpRequest;
                HttpWebResponse httpResponse;

                httpRequest = WebRequest.Create(_urlGetTicket2) as HttpWebRequest;
                httpRequest.Method = "POST";
                httpRequest.ContentType = "application/x-www-form-urlencoded";
                httpRequest.CookieContainer = this._cookie;
                httpRequest.KeepAlive = Configuracion.getKeepAlive();

                httpResponse = (HttpWebResponse)httpRequest.GetResponse();

                StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream());

                response = streamReader.ReadToEnd();
                streamReader.Close();

                MyLog.getLog().Info("Get Ticket 2 ok");

                fResponse = F3101Parse.parseUploadF3101(response);                
                MyLog.getLog().Info(response);

                // Aca salen todo los demas mensajes de responses menos el 7 
                // que es el OK 100%
                if (fResponse.Code != (int)ErrorUpload.OK_GetTicket2)
                {
                    // Muestra el error que canta Afip
                    MyLog.getLog().Error(fResponse.Message);
                }
                
                return fResponse.Code;
            }
            catch (Exception ex)
            {
                fResponse.Message = "Get Ticket 2 Se ha producido un exception: " + ex.ToString();
                fResponse.Code = -1;
                MyLog.getLog().Error("HttpUploadFile->GetTicket2 Error: " + fResponse.Message);
                return fResponse.Code;
            }
        }

        private string _urlGetTicket2 = null;
        private string _urlGetTicket3 = null;
        private string _urlGetReTryTicket = null;

        /// <summary>
        /// https://seti.afip.gob.ar/setiweb/TicketAction.do=?collection=null&media=pdf
        /// </summary>
        public bool GetTicket3ToPdf(string PathTicketPdf)
        {
            // Fetches the ticket from the normal address; the overload below with retry set to
            // true uses the retry address.
            return GetTicket3ToPdf(PathTicketPdf, false);
        }

        public bool GetTicket3ToPdf(string PathTicketPdf, bool retry)
        {
            // Writes the response body to PathTicketPdf whatever its type, then decides by
            // checking the saved file. On success only fResponse.Code is set to OK_GetTicket3, and
            // the Message from the previous step stays. A non-PDF reply stays on disk as HTML. An
            // exception returns false, leaves fResponse as it was and may leave a partial file.
            try
            {
                string url = null;
                if (retry == false)
                {
                    url = _urlGetTicket3;
                }
                else
                {
                    url = _urlGetReTryTicket;
                }

                HttpWebRequest httpRequest;
                HttpWebResponse httpResponse;
                
                httpRequest = WebRequest.Create(url) as HttpWebRequest;
                httpRequest.Method = "POST";
                httpRequest.ContentType = "application/x-www-form-urlencoded";
                httpRequest.CookieContainer = this._cookie;
                httpRequest.KeepAlive = Configuracion.getKeepAlive();

                httpResponse = (HttpWebResponse)httpRequest.GetResponse();

                using (Stream responseStream = httpResponse.GetResponseStream())
                using (Stream fileStream = File.Create(PathTicketPdf))
                {
                    byte[] buf = new byte[1024];

                    // Extraigo el archivo que me retorna la respuesta
                    byte[] buffer = new byte[1024];
                    int bytes;

                    do 
                    { 
                        bytes = responseStream.Read(buffer, 0, buf.Length);
                        fileStream.Write(buffer, 0, bytes);
                    }
                    while (bytes > 0);
                }

                // The file on disk is checked, not the response headers, so a reply that is not a
                // PDF still overwrites any ticket previously saved at this path.
                if (HelperString.isFilePdf(PathTicketPdf))
                {
                    MyLog.getLog().Info("Get Ticket 3 OK");
                    this.fResponse.Code = (int)ErrorUpload.OK_GetTicket3;
                    return true;
                }
                else
                {
                    // Error_GetTicket3 lasts only until the next line. The file is reread as HTML
                    // and fResponse is replaced by the parse result, so the caller sees the
                    // portal's code rather than this one.
                    this.fResponse.Code = (int)ErrorUpload.Error_GetTicket3;
                    // Reads the saved reply back as text with the reader's default UTF-8 decoding,
                    // so the parser can pull the portal's error out of it.
                    StreamReader reader = new StreamReader(PathTicketPdf);
                    string respuestaHtml = reader.ReadToEnd();
                    reader.Close();
                    fResponse = F3101Parse.parseUploadF3101(respuestaHtml);
                    MyLog.getLog().Info("Get Ticket 3 Error, lo que se bajo no es un pdf");

                    return false;
                }
            }
            catch (Exception ex)
            {
                MyLog.getLog().Error("HttpUploadFile->GetTicket3ToPdf Error: Se ha producido una exception bajando el ticket" );
                MyLog.getLog().Error("HttpUploadFile->GetTicket3ToPdf Error: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Downloads any URL to a local file and returns the number of bytes written, 0 if nothing
        /// arrived. The request is not given _cookie, so no session cookies are sent. For example,
        /// a 3000-byte file is read as 1024, 1024 and 952 bytes, then 0, and 3000 is returned.
        /// </summary>
        public int DownloadFile(String remoteFilename, String localFilename)
        {
            // Function will return the number of bytes processed
            // to the caller. Initialize to 0 here.
            int bytesProcessed = 0;

            // Assign values to these objects here so that they can
            // be referenced in the finally block
            Stream remoteStream = null;
            Stream localStream = null;
            WebResponse response = null;

            // Use a try/catch/finally block as both the WebRequest and Stream
            // classes throw exceptions upon error
            try
            {
                // Create a request for the specified remote file name
                WebRequest request = WebRequest.Create(remoteFilename);
                if (request != null)
                {
                    // Send the request to the server and retrieve the
                    // WevResponse object 
                    response = request.GetResponse();
                    if (response != null)
                    {
                        // Once the WebResponse object has been retrieved,
                        // get the stream object associated with the response's data
                        remoteStream = response.GetResponseStream();

                        // Create the local file
                        localStream = File.Create(localFilename);

                        // Allocate a 1k buffer
                        byte[] buffer = new byte[1024];
                        int bytesRead;

                        // Simple do/while loop to read from stream until
                        // no bytes are returned
                        do
                        {
                            // Read data (up to 1k) from the stream
                            bytesRead = remoteStream.Read(buffer, 0, buffer.Length);

                            // Write the data to the local file
                            localStream.Write(buffer, 0, bytesRead);

                            // Increment total bytes processed
                            bytesProcessed += bytesRead;
                        } while (bytesRead > 0);
                    }
                }
            }
            catch (Exception e)
            {
                // Errors go to the console rather than the log, and the count of bytes written so
                // far is still returned, so a partial download gives a partial count.
                Console.WriteLine(e.Message);
            }
            finally
            {
                // Close the response and streams objects here 
                // to make sure they're closed even if an exception
                // is thrown at some point
                if (response != null) response.Close();
                if (remoteStream != null) remoteStream.Close();
                if (localStream != null) localStream.Close();
            }

            // Return total bytes processed to caller.
            return bytesProcessed;
        }

        /// <summary>
        /// Envia un POST a la pagina de presentacion y parsea la respuesta.
        /// </summary>
        /// <returns></returns>
        public int nopUpload()
        {
            // Posts an empty body to the same presentation URL as Presentacion, but parses the
            // reply with parseNop and returns its code, 0 meaning success. Both branches return
            // the same code and differ only in log level.
            try
            {
                MyLog.getLog().Debug("HttpUploadFile->nopUpload() INI");
                string response = null;

                // Envio los post
                HttpWebRequest httpRequest;
                HttpWebResponse httpResponse;

                httpRequest = WebRequest.Create(_urlToPresentacion) as HttpWebRequest;
                httpRequest.Method = "POST";
                httpRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1; .NET CLR 2.0.50727; .NET CLR 3.0.4506.2152; .NET CLR 3.5.30729)";
                httpRequest.ContentType = "application/x-www-form-urlencoded";
                httpRequest.CookieContainer = this._cookie;
                httpRequest.KeepAlive = Configuracion.getKeepAlive();

                // This request waits for the portal without a time limit.
                httpRequest.Timeout = System.Threading.Timeout.Infinite;

                httpResponse = (HttpWebResponse)httpRequest.GetResponse();

                // Se asigna las cookies retornadas por la pagina web.
                LeerCookies(httpResponse.Cookies);
                StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream());
                response = streamReader.ReadToEnd();
                streamReader.Close();

                MyLog.getLog().Debug(response);

                // The parse result replaces fResponse, so after a normal reply its Message
                // describes this page.
                fResponse = F3101Parse.parseNop(response);

                if (fResponse.Code == 0)
                {
                    MyLog.getLog().Debug("HttpUploadFile->nopUpload() " + fResponse.Message);
                    MyLog.getLog().Debug("HttpUploadFile->nopUpload() FIN");
                    return fResponse.Code;
                }
                else
                {
                    MyLog.getLog().Error("HttpUploadFile->nopUpload() " + fResponse.Message);
                    MyLog.getLog().Debug("HttpUploadFile->nopUpload() FIN");
                    return fResponse.Code;
                }
            }
            catch (Exception e)
            {
                MyLog.getLog().Error(e.Message);
                MyLog.getLog().Debug("HttpUploadFile->nopUpload() FIN");
                // An exception returns ErrorHttp without updating fResponse, so fResponse still
                // holds the previous step's result.
                return (int)ErrorNop.ErrorHttp;
            }
        }

        #region MetodosDeAyuda

        /// <summary>
        /// Only logs: the container set on each request already stores response cookies, so
        /// removing this call would not change the session. The text is rebuilt for each cookie, so
        /// every cookie gets its own log entry, and an empty collection logs nothing. Lines are
        /// joined with "\n\r".
        /// </summary>
        private void LeerCookies(CookieCollection cookies)
        {
            string Cookies = null;
            foreach (Cookie cookie in cookies)
            {
                Cookies = string.Format("Cookie:", new object[] { });
                Cookies += "\n\r" + string.Format("{0} = {1}", cookie.Name, cookie.Value);
                Cookies += "\n\r" + string.Format("Domain: {0}", cookie.Domain);
                Cookies += "\n\r" + string.Format("Path: {0}", cookie.Path);
                Cookies += "\n\r" + string.Format("Port: {0}", cookie.Port);
                Cookies += "\n\r" + string.Format("Secure: {0}", cookie.Secure);

                Cookies += "\n\r" + string.Format("When issued: {0}", cookie.TimeStamp);
                Cookies += "\n\r" + string.Format("Expires: {0} (expired? {1})", cookie.Expires, cookie.Expired);
                Cookies += "\n\r" + string.Format("Don't save: {0}", cookie.Discard);
                Cookies += "\n\r" + string.Format("Comment: {0}", cookie.Comment);

                Cookies += "\n\r" + string.Format("Uri for comments: {0}", cookie.CommentUri);
                // Prints "2109" when the cookie's Version is 1 and "2965" for any other value.
                Cookies += "\n\r" + string.Format("Version: RFC {0}", cookie.Version == 1 ? "2109" : "2965");

                Cookies += "\n\r" + string.Format("String: {0}", cookie.ToString());

                MyLog.getLog().Info(Cookies);
            }
        }

        #endregion
    }

    /// <summary>
    /// Holds the name, action and target attributes read from an HTML form tag; all three are
    /// public fields and start as null.
    /// </summary>
    public class HtmlForm
    {
        public string Name;
        public string Action;
        public string Target;


        public HtmlForm()
        {
        }
    }
}
