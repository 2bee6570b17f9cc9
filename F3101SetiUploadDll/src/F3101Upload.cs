/*
 * Wraps one HttpUploadFile instance with retry loops and result codes for a web session. login, or
 * setSeti for its last three steps, runs the site steps in a fixed order, upload sends the file
 * after a keep-alive nop, and getTicket fetches three tickets in turn, the last given the target
 * path. The constructor stores its settings through Configuracion's static setters before creating
 * huf. Each public method returns an int or bool and leaves a code and message in fResponse.
 * Retried steps get at most three tries each.
 */
using System;
using System.Windows.Forms;

namespace F3101SetiUploadDll
{
    /// <summary>
    /// Clase que maneja la comunicación con el website el cual hace upload de el archivo de la F3101, leyendo los mensajes de información por pantalla
    /// </summary>
    public class F3101Upload
    {
        /// <summary>
        /// Result of the latest call, read by the caller. upload replaces it with huf's own
        /// response object, so from then on both names refer to the same instance and writes
        /// through one show in the other.
        /// </summary>
        public F3101Response fResponse = new F3101Response();
        /// <summary>
        /// Created once in the constructor; every method below drives this same instance, so login,
        /// upload and getTicket all act on it.
        /// </summary>
        private HttpUploadFile huf = null;
        public F3101Upload(int packetSize, int delayUpload, bool keepAlive, bool doAfipDummy, string hostDummy)
        {
            Configuracion.setPacketSize(packetSize);
            Configuracion.setDelayUpload(delayUpload);
            Configuracion.setKeepAlive(keepAlive);
            Configuracion.setDoAfipDummy(doAfipDummy);
            Configuracion.setHostDummy(hostDummy);
            huf = new HttpUploadFile();
        }

        /// <summary>
        /// Only updates Configuracion; huf is not rebuilt.
        /// </summary>
        public void setPacketSize(int packetSize)
        {
            Configuracion.setPacketSize(packetSize);
        }
        /// <summary>
        /// Like setPacketSize, this only updates Configuracion.
        /// </summary>
        public void setDelayUpload(int delayUpload)
        {
            Configuracion.setDelayUpload(delayUpload);
        }

        /// <summary>
        /// Hacemos un nop y luego hacemos upload
        /// </summary>
        /// <param name="FilePathF3101">ej: "c:\temp\foo.txt" </param>
        /// <returns> 0 OK, distinto a 0 error</returns>

        public int upload(string FilePathF3101)
        {
        
            // nIntento counts failed uploads only; the loop stops after three failures or one
            // success.
            int nIntento = 0;
            bool ok = false;

            MyLog.getLog().Debug("F3101Upload->Upload() INICIO");

            do
            {
                // Clears the code and message before each try; once fResponse is aliased to
                // huf.fResponse, this clears huf's copy too.
                fResponse.Code = 0;
                fResponse.Message = "";
                //Hacemos un Nop antes de hacer upload porque el website tiene un session timeout
                int nNop = huf.nopUpload();
                fResponse = huf.fResponse;
                // A nop that reports an expired session ends the upload at once with -1, and the
                // file is never sent.
                if (nNop == (int)ErrorNop.SesionVencida)
                {
                    fResponse.Code = -1;
                    fResponse.Message = "La aplicacion perdio la conexion con www.afip.gov.ar, durante el Upload.\n Verifique que funcione correctamente y vuelva a intentar mas tarde.";
                    MyLog.getLog().Error("F3101Upload->upload() Durante fallo del upload y luego se perdio la session por nopUpload(). ");
                    return fResponse.Code;
                }
                else
                    if (nNop == (int)ErrorNop.ErrorHttp)
                    {
                        // On a network error the code left by huf.nopUpload is returned unchanged.
                        // ErrorParser is not tested here, so that result falls through to the
                        // upload attempt.
                        MyLog.getLog().Error("F3101Upload->upload() Durante fallo el upload y Enviando el nop hubo un error de red, no se pudo actualizar la pagina). ");
                        return fResponse.Code;
                    }

                MyLog.getLog().Debug("F3101Upload->Upload() Intento " + nIntento);
                // Lets the Windows Forms message loop handle pending events so a calling UI keeps
                // responding between network steps.
                Application.DoEvents();

                // A return of 0 is the only success. The loop then exits and returns
                // fResponse.Code, which is whatever huf left in the shared object rather than a
                // forced 0.
                if (huf.UploadFileF3101(FilePathF3101) == 0)
                {
                    ok = true;
                }
                else
                {
                    // Takes huf's response object itself, not a copy, so its code and message are
                    // the ones logged and returned.
                    fResponse = huf.fResponse;
                    nIntento++;
                    MyLog.getLog().Error("F3101Upload->upload() " + fResponse.Code + " - " + huf.fResponse.Message);
                    // The numeric code is turned into text and parsed into ErrorUpload, with
                    // ErrorUpload.Exception passed as the fallback. If Error.esReprocesable
                    // rejects that value, the method returns the code with no further tries.
                    if (!Error.esReprocesable((ErrorUpload)EnumHelper.Parse(Convert.ToString(fResponse.Code), ErrorUpload.Exception)))
                    {
                        MyLog.getLog().Error("F3101Upload->upload() No reintentara.");
                        ok = true;
                        return fResponse.Code;
                    }

                    MyLog.getLog().Debug("Volvemos a seleccionar el formulario de upload. LLamamos a huf.Presentacion()");
   
                }

            } while ((nIntento < 3) && (!ok));
            // Reached after a success or after the third failure. For example, three reprocessable
            // failures leave nIntento at 3 and return the last failure code.
            MyLog.getLog().Debug("F3101Upload->Upload() FIN");
            return fResponse.Code;
        }
        /// <param name="FilePathTicket">ej: "c:\temp\foo.pdf"</param>

        public int getReTryTicket(string FilePathTicket)
        {
            // Same three-try pattern as getTicket's third phase, but GetTicket3ToPdf is called
            // with true as its extra argument.
            int nIntento = 0;
            bool ok = false;

            do
            {
                MyLog.getLog().Debug("F3101Upload->getTicket->GetTicket3ToPdf() Intento: " + nIntento);

                if (!huf.GetTicket3ToPdf(FilePathTicket, true))
                {
                    MyLog.getLog().Error("F3101Upload->getTicket->GetTicket3ToPdf() Error Intento: " + nIntento);
                    MyLog.getLog().Error("F3101Upload->getTicket->GetTicket3ToPdf() " + huf.fResponse.Code + " - " + huf.fResponse.Message);
                    nIntento++;
                }
                else
                {
                    ok = true;
                }
            } while ((nIntento < 3) && (!ok));

            // nIntento reaches 3 only when all three tries failed, because a success stops the
            // loop with a lower count.
            if (nIntento == 3)

            {
                // The code and the message come from huf's last failure.
                fResponse.Code = huf.fResponse.Code;
                fResponse.Message = "El Sitio www.afip.gov.ar no responde al obtener el ticket(3),  " + huf.fResponse.Message;
                MyLog.getLog().Error("F3101Upload->getTicket->GetTicket3() " + fResponse.Code + " - " + huf.fResponse.Message);
                return fResponse.Code;
            }
            else
            {
                fResponse.Code = 0;
                fResponse.Message = "Se ha bajado correctamente el ticket";
                return fResponse.Code;
            }
        }
        public int getTicket(string FilePathTicket)
        {
            // Three phases run in order, each with up to three tries: GetTicket1 (success is 0),
            // GetTicket2 (success is OK_GetTicket2) and GetTicket3ToPdf (success is true). A phase
            // that fails three times returns huf's code at once, so the later phases never run.
            int nIntento = 0;
            bool ok = false;
            do
            {
                MyLog.getLog().Debug("F3101Upload->getTicket->GetTicket1() Intento: " + nIntento);

                if (huf.GetTicket1() != 0)
                {
                    MyLog.getLog().Error("F3101Upload->getTicket->GetTicket1() Error Intento: " + nIntento);
                    MyLog.getLog().Error("F3101Upload->getTicket->GetTicket1 " + huf.fResponse.Code + " - " + huf.fResponse.Message);
                    nIntento++;
                }
                else
                {
                    ok = true;
                }
            } while ((nIntento < 3) && (!ok));

            if (nIntento == 3)
            {
                fResponse.Code = huf.fResponse.Code;
                fResponse.Message = "El Sitio www.afip.gov.ar no responde al obtener el ticket(1), \n " + huf.fResponse.Message;
                MyLog.getLog().Error("F3101Upload->getTicket->GetTicket1 " + fResponse.Code + " - " + huf.fResponse.Message);
                return fResponse.Code;
            }
              /////GET TICKET 2
            nIntento = 0;
            // Both values must be reset. With ok still true, the do-while body would run once and
            // stop, which would give phase two a single try.
            ok = false;
            do
            {
                MyLog.getLog().Debug("F3101Upload->getTicket->GetTicket2() Intento: " + nIntento);

                // GetTicket2 signals success with ErrorUpload.OK_GetTicket2, not 0. Any other
                // value, 0 included, counts as a failed attempt.
                if (huf.GetTicket2() != (int)ErrorUpload.OK_GetTicket2)
                {
                    MyLog.getLog().Error("F3101Upload->getTicket->GetTicket2() Error Intento: " + nIntento);
                    MyLog.getLog().Error("F3101Upload->getTicket->GetTicket2(), " + huf.fResponse.Code + " - " + huf.fResponse.Message);
                    nIntento++;
                }
                else
                {
                    ok = true;
                }
            } while ((nIntento < 3) && (!ok));

            if (nIntento == 3)
            {
                fResponse.Code = huf.fResponse.Code;
                fResponse.Message = "El Sitio www.afip.gov.ar no responde al obtener el ticket(2),  " + huf.fResponse.Message;
                MyLog.getLog().Error("F3101Upload->getTicket->GetTicket2() " + huf.fResponse.Code + " - " + huf.fResponse.Message);
                return fResponse.Code;
            }
            // Reset again for the third phase, for the same reason.
            nIntento = 0;
            ok = false;

            do
            {
                MyLog.getLog().Debug("F3101Upload->getTicket->GetTicket3ToPdf() Intento: " + nIntento);

                if (!huf.GetTicket3ToPdf(FilePathTicket))
                {
                    MyLog.getLog().Error("F3101Upload->getTicket->GetTicket3ToPdf() Error Intento: " + nIntento);
                    MyLog.getLog().Error("F3101Upload->getTicket->GetTicket3ToPdf() " + huf.fResponse.Code + " - " + huf.fResponse.Message);
                    nIntento++;
                }
                else { ok = true; }
            } while ((nIntento < 3) && (!ok));

            if (nIntento == 3)
            {
                fResponse.Code = huf.fResponse.Code;
                fResponse.Message = "El Sitio www.afip.gov.ar no responde al obtener el ticket(3),  " + huf.fResponse.Message;
                MyLog.getLog().Error("F3101Upload->getTicket->GetTicket3() " + fResponse.Code + " - " + huf.fResponse.Message);
                return fResponse.Code;
            }

            // Only reached when all three phases succeeded.
            fResponse.Code = 0;
            fResponse.Message = "Se ha bajado correctamente el ticket";
            return fResponse.Code;
        }

        public int nopUpload()
        {
            // Maps huf.nopUpload's ErrorNop result to this class's codes. ErrorParser and
            // SesionVencida both give 1 and ErrorHttp gives 2. Any other value gives 0 and leaves
            // fResponse untouched. A thrown exception gives -1 with its message.
            try
            {
                MyLog.getLog().Debug("F3101Upload->nopUpload() Inicio");

                int nRet = huf.nopUpload();
                if (nRet == (int)ErrorNop.ErrorParser)
                {
                    fResponse.Code = 1;
                    fResponse.Message = "Error al seleccionar el sistema en particular (setiaduana)";
                    MyLog.getLog().Error("F3101Upload->nopUpload() Fin " + fResponse.Message);
                    return fResponse.Code;
                }
                if (nRet == (int)ErrorNop.ErrorHttp)
                {
                    fResponse.Code = 2;
                    fResponse.Message = "Error de tranferencia, no se actualizo la pagina, al seleccionar el sistema en particular (setiaduana) ";
                    MyLog.getLog().Error("F3101Upload->nopUpload() Fin " + fResponse.Message);
                    return fResponse.Code;
                }
                if (nRet == (int)ErrorNop.SesionVencida)
                {
                    fResponse.Code = 1;
                    fResponse.Message = "F3101Upload->nopUpload() Sesion Vencida. ";
                    MyLog.getLog().Error("F3101Upload->nopUpload() Fin " + fResponse.Message);
                    return fResponse.Code;
                }

                MyLog.getLog().Debug("F3101Upload->nopUpload() Fin");
                return 0;
            }
            catch (Exception ex)
            {
                fResponse.Message = ex.Message;
                fResponse.Code = -1;
                MyLog.getLog().Error("F3101Upload->nopUpload() - Exception - " + ex.ToString());
                return fResponse.Code;
            }
        }

        /// <summary>
        /// VER SI ESTA LOGUEADO
        /// </summary>


        public bool isLoged()
        {
            try
            {
                MyLog.getLog().Info("F3101Upload->isLoged() Inicio");

                // Any nonzero nopUpload result counts as not logged in. Code 3 and its message
                // then overwrite what nopUpload stored.
                if (nopUpload() != 0)
                {
                    fResponse.Code = 3;
                    fResponse.Message = "El sistema no se encuentra logeado";
                    MyLog.getLog().Error("F3101Upload->isLoged()" + fResponse.Message);
                    return false;
                }
                MyLog.getLog().Info("F3101Upload->isLoged() Esta logeado");
                MyLog.getLog().Info("F3101Upload->isLoged() Fin");
                return true;
            }
            catch (Exception ex)
            {
                MyLog.getLog().Error("F3101Upload->isLoged() Error" + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// HACEMOS LOGIN 
        /// </summary>


        public int login(string user, string password)
        {
            // Runs five steps in a fixed order and stops at the first that fails, so the return
            // value names the step: 1 LoadDefault, 2 LoginAfip, 3 SelectSystem, 4 doSystem, 5
            // Presentacion, 0 when all pass, -1 on an exception. For example, if SelectSystem
            // fails, 3 is returned and doSystem is never called.
            try
            {
                MyLog.getLog().Debug("F3101Upload.login() INI");

                if (!huf.LoadDefault())
                {
                    fResponse.Code = 1;
                    fResponse.Message = "No se puede acceder al sitio www.afip.gov.ar";
                    MyLog.getLog().Error("F3101Upload->login()" + fResponse.Message);
                    return 1;
                }

                if (!huf.LoginAfip(user, password))
                {
                    fResponse.Code = 2;
                    fResponse.Message = "Usuario o Password incorrecto";
                    MyLog.getLog().Error("F3101Upload->login()" + fResponse.Message);
                    return 2;
                }

                if (!huf.SelectSystem())
                {
                    fResponse.Code = 3;
                    fResponse.Message = "Error al seleccionar el sistema en particular (setiaduana)";
                    MyLog.getLog().Error("F3101Upload->login()" + fResponse.Message);
                    return fResponse.Code;
                }
                if (!huf.doSystem())
                {
                    fResponse.Code = 4;
                    fResponse.Message = "No se puede cargar las condiciones de uso";
                    MyLog.getLog().Error("F3101Upload->login()" + fResponse.Message);
                    return fResponse.Code;
                }

                if (!huf.Presentacion())
                {
                    fResponse.Code = 5;
                    fResponse.Message = "Error no se pudo aceptar las condiciones de uso";
                    MyLog.getLog().Error("F3101Upload->login()" + fResponse.Message);
                    return fResponse.Code;
                }

                MyLog.getLog().Debug("F3101Upload.login() FIN");
                return 0;
            }
            catch (Exception ex)
            {
                fResponse.Code = -1;
                fResponse.Message = ex.Message;
                MyLog.getLog().Error("F3101Upload->login()," + ex.Message);
                return fResponse.Code;
            }
        }



        public int setSeti()
        {
            // Repeats login's last three steps with the same codes 3, 4 and 5, without loading the
            // site or sending credentials.
            try
            {
                if (!huf.SelectSystem())
                {
                    fResponse.Code = 3;
                    fResponse.Message = "Error al seleccionar el sistema en particular (setiaduana)";
                    MyLog.getLog().Error("F3101Upload->login()" + fResponse.Message);
                    return fResponse.Code;
                }
                if (!huf.doSystem())
                {
                    fResponse.Code = 4;
                    fResponse.Message = "No se puede cargar las condiciones de uso";
                    MyLog.getLog().Error("F3101Upload->login()" + fResponse.Message);
                    return fResponse.Code;
                }

                if (!huf.Presentacion())
                {
                    fResponse.Code = 5;
                    fResponse.Message = "Error no se pudo aceptar las condiciones de uso";
                    MyLog.getLog().Error("F3101Upload->login()" + fResponse.Message);
                    return fResponse.Code;
                }
                return 0;
            }
            catch (Exception ex)
            {
                fResponse.Code = -1;
                fResponse.Message = ex.Message;
                MyLog.getLog().Error("F3101Upload->login()" + ex.Message);
                return fResponse.Code;
            }

        }
    }
}
