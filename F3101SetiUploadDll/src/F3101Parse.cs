/*
 * Sorts HTML pages returned by the upload site into an F3101Response that holds a numeric Code and
 * a Message. Each parser loads the page with HtmlAgilityPack, finds a marker element by class or
 * id, strips line breaks and double spaces from its text, and searches that text for fixed
 * phrases. Codes come from ErrorNop or ErrorUpload, or are the literals 1, 0 and -1 for the login
 * page. Messages are either the page text or the fixed descriptions from
 * Error.getDescripcionError.
 */
using System;
using HtmlAgilityPack;

namespace F3101SetiUploadDll
{
    public static class F3101Parse
    {

        public static F3101Response parseTicket(string html, string Fecha, string urlTicket)
        {
            HtmlDocument doc = new HtmlDocument();
            // OptionFixNestedTags makes HtmlAgilityPack close and re-nest malformed tags, so the
            // XPath queries below work on a usable tree.
            doc.OptionFixNestedTags = true;
            doc.LoadHtml(html);
            F3101Response ff = new F3101Response();


            //1 Un documento por Tr, y dentro de los tr tenemos id=du_numero_ orden Fecha+Numeroorden,  
        
            if (doc.DocumentNode != null)
            {
                // SelectNodes yields null, not an empty collection, when nothing matches, hence
                // the null checks.
                HtmlNodeCollection trColl = doc.DocumentNode.SelectNodes("//tr[@class=\"odd\"]");

                if (trColl != null)
                {
                    foreach (HtmlNode tr in trColl)
                    {
                        MyLog.getLog().Info("<tr>----------------------------------");
                        MyLog.getLog().Debug(tr.InnerHtml);
                        HtmlDocument doc2 = new HtmlDocument();
                        doc2.OptionFixNestedTags = true;

                        // Each row's inner HTML is loaded into a new document because an XPath
                        // beginning with // searches from the document root even when run on a
                        // node; parsing the row alone limits //td to that row's cells.
                        doc2.LoadHtml(tr.InnerHtml);
                        HtmlNodeCollection tdColl = doc2.DocumentNode.SelectNodes("//td");
                        if (tdColl != null)
                        {
                            // Cells are only written to the log, with their markup and text at
                            // Debug level and the row and cell boundaries at Info.
                            foreach (HtmlNode td in tdColl)
                            {
                                MyLog.getLog().Info("<td>------------------------------------");
                                MyLog.getLog().Debug(td.InnerHtml);
                                MyLog.getLog().Debug(td.InnerText);
                                MyLog.getLog().Info("</td>------------------------------------");
                            }
                        }
                        MyLog.getLog().Info("</tr>------------------------------------");
                    }
                }

            }
            return null;

        }

        /// <summary>
        /// Reads the content_title cell: a title containing the phrase gives ErrorNop.OK, any other
        /// title gives SesionVencida, and a page without that cell gives ErrorParser, each with the
        /// title text or a fixed message.
        /// </summary>
        public static F3101Response parseNop(string html)
        {
            HtmlDocument doc = new HtmlDocument();
            doc.OptionFixNestedTags = true;
            doc.LoadHtml(html);
            F3101Response ff = new F3101Response();


            //3 Existencia de Mensaje  de Error.
            if (doc.DocumentNode != null)
            {
                //get all title
                HtmlNode node = doc.DocumentNode.SelectSingleNode("//td[@class=\"content_title\"]");

                if (node != null)
                {
                    // Removing CRLF and then every pair of spaces collapses the text: "a   b" with
                    // three spaces becomes "a b", and "a  b" with two becomes "ab"; the phrases
                    // searched for must match this collapsed form.
                    string text = node.InnerText.Replace("\r\n", "").Replace("  ", "");
                    // HelperString.InStr is treated as a match whenever it returns more than zero.
                    if (HelperString.InStr(1, text, "Declaraciones Juradas Aduaneras", false) > 0)
                    {
                        ff.Code = (int)ErrorNop.OK;
                        ff.Message = text;
                    }
                    else
                    {

                        ff.Code = (int)ErrorNop.SesionVencida;
                        ff.Message = text;
                    }
                }
                else
                {

                    ff.Code = (int)ErrorNop.ErrorParser;
                    ff.Message = "Error parseando la respuesta del login.";
                }

            }
            else
            {
                ff.Code = (int)ErrorNop.ErrorParser;
                ff.Message = "Error parseando la respuesta del login.";
            }
            return ff;

        }

        /// <summary>
        /// Success is inferred from absence: finding a contenidoBlanco cell gives Code 1 with that
        /// cell's text, not finding it gives 0, and a missing document node gives -1.
        /// </summary>
        public static F3101Response parseLoginHtml(string html)
        {
            HtmlDocument doc = new HtmlDocument();
            doc.OptionFixNestedTags = true;
            doc.LoadHtml(html);
            F3101Response ff = new F3101Response();


            //3 Existencia de Mensaje  de Error.
            if (doc.DocumentNode != null)
            {
                HtmlNode node = doc.DocumentNode.SelectSingleNode("//td[@class=\"contenidoBlanco\"]");

                if (node != null)
                {
                    //<td class="contenidoBlanco">Debe ingresar su Clave Fiscal y confirmarla.</td>
                    string text = node.InnerText.Replace("\r\n", "").Replace("  ", "");

                    ff.Code = 1;
                    ff.Message = text;

                }
                else
                {
                    ff.Code = 0;
                    ff.Message = "Login exitoso";
                }

            }
            else
            {
                ff.Code = -1;
                ff.Message = "Error parseando la respuesta del login";
            }
            return ff;

        }



        /// <summary>
        /// The checks run in a fixed order and the first hit returns: the confirmation warning
        /// cell, then the divError block with its specific phrases, then success phrases in the
        /// whole page text, and ErrorParser when nothing matched. Error.esReprocesable later treats
        /// AccesoDenegado, OK and Exception as reprocessable and every other code set here as not.
        /// </summary>
        public static F3101Response parseUploadF3101(string html)
        {
            HtmlDocument doc = new HtmlDocument();
            doc.OptionFixNestedTags = true;
            doc.LoadHtml(html);
            F3101Response ff = new F3101Response();



            /* El continer del mensaje de error
         <td class="fuenteAdvertenciaConfirmacion">La Destinación F3101500007   ya ha sido redigitalizada por otro despachante<br /><br />
        <input type="button" class="continuarBtn" value="Continuar" onClick="location.href='http://seti.afip.gob.ar'" /><br /><br />
        </td>
            */

            if (doc.DocumentNode != null)
            {
                //Codigo para redigitalizada por otro despachante.
                HtmlNode node = doc.DocumentNode.SelectSingleNode("//td[@class=\"fuenteAdvertenciaConfirmacion\"]");

                if (node != null)
                {
                    // For both codes returned from this block, Message stays as this cell's
                    // collapsed text.
                    ff.Message = node.InnerText.Replace("\r\n", "").Replace("  ", "");


                    if (HelperString.InStr(1, ff.Message, "La DJ seleccionada ya ha sido", false) > 0)
                    {
                        ff.Code = (int)ErrorUpload.LegajoYaPresentado;
                    }
                    else
                    {
                        ff.Code = (int)ErrorUpload.ErrorNoControlado;
                    }
                    return ff;


                }


                // Reached only when no warning cell exists.
                node = doc.DocumentNode.SelectSingleNode("//div[@id=\"divError\"]");
                if (node != null)
                {
                    ff.Message = node.InnerText.Replace("\r\n", "").Replace("  ", "");

                    //Analizamos si es por "  Acceso denegado por no tener sesion activa"
                    if (HelperString.InStr(1, ff.Message, "Acceso denegado por no tener sesion activa", false) > 0)
                    {
                        ff.Code = (int)ErrorUpload.AccesoDenegado;
                        return ff;
                    }

                    // &quot;Error detectado por el SIM/MIGALA&quot;--&gt;
                    // Error detectado por el SIM/MIGALA
                    if (HelperString.InStr(1, ff.Message, "Error detectado por el SIM", false) > 0 && HelperString.InStr(1, ff.Message, "error:324", false) > 0)
                    {
                        //porque ya fue digitalizado
                        if (HelperString.InStr(1, ff.Message, "porque ya fue digitalizado", false) > 0)
                        {
                            // Reached only when the SIM phrase, error:324 and the
                            // already-digitised phrase all appear; a SIM error:324 without the
                            // last phrase falls through to the checks below and may end as
                            // ErrorEnContenidoPdf or ErrorNoControlado.
                            ff.Code = (int)ErrorUpload.LegajoYaPresentado;
                            return ff;
                        }

                    }
                    
                    //&quot;La DJ seleccionada ya ha sido redigitalizada por otro despachante &quot;--&gt;
                    // La DJ seleccionada  ya ha sido redigitalizada por otro despachante
                    //F3101500007
                      
                    //&quot;Error adjuntoscon extensión  no permitida para el formulario.&quot;--&gt;
                    //&quot;Error adjuntos&amp;nbsp;&amp;nbsp;con  extensi&amp;oacute;n   no permitida para el formulario.&quot;--&gt;
                    if (HelperString.InStr(1, ff.Message, "adjuntoscon extens", false) > 0 && HelperString.InStr(1, ff.Message, "no permitida para el formulario",false) > 0)
                    {
                        // Both fragments must be present, so a message naming only the extension
                        // or only the form does not match.
                        ff.Code = (int)ErrorUpload.ExtesionNoPermitida;
                        return ff;
                    }
                    
                    //&quot;No puede presentar elLegajo&amp;nbsp;FIE4681729   el mismo no se encuentra asociado&amp;nbsp;a ninguna&amp;nbsp;&amp;nbsp;base&quot;--&gt;
                    if (HelperString.InStr(1, ff.Message, "No puede presentar elLegajo", false) > 0 && HelperString.InStr(1, ff.Message, "el mismo no se encuentra",false) > 0)
                    {
                        ff.Code = (int)ErrorUpload.LegajoNoEntregado;
                        return ff;
                    }
                    //"No se pudo obtener la fecha de destinación F3101500091 desde el SIM/MIGALA&gt;   Error detectado por
                    //  el SIM/MIGALA&lt;    error:324;
                    if (HelperString.InStr(1, ff.Message, "No se pudo obtener la fecha de destinaci", false) > 0 && HelperString.InStr(1, ff.Message, "Error detectado por el SIM", false) > 0)
                    {
                        // Set when the SIM reports that it could not get the destination date;
                        // this is checked after the already-digitised case, so a message holding
                        // both sets of phrases is classed LegajoYaPresentado.
                        ff.Code = (int)ErrorUpload.ErrorEnContenidoPdf; //Error sim no controlado
                        return ff;
                    }
                    
                    // Any divError text that matches none of the phrases above is logged and
                    // returned as ErrorNoControlado with its text.
                    ff.Code = (int)ErrorUpload.ErrorNoControlado;
                    //Error no controlado.
                    MyLog.getLog().Error("F3101Parse.parseUploadF3101() LLego un error no controlado analizar");
                    return ff;
                }
                //De lo contrario OK_GetTicket2

                //Solo luego de presentado
                if (HelperString.InStr(1, doc.DocumentNode.InnerText.Replace("\r\n", "").Replace("  ", ""), "de Declaraciones Juradas Aduaneras",false) > 0)
                {
                    // Tested before the acknowledgement phrase, so a page holding both is reported
                    // as OK, not OK_GetTicket2; both phrases are searched in the whole collapsed
                    // page text.
                    ff.Code = (int)ErrorUpload.OK;
                    ff.Message = Error.getDescripcionError(ErrorUpload.OK);
                    return ff;

                }
                //Es OK_GetTicket2
                if (HelperString.InStr(1, doc.DocumentNode.InnerText.Replace("\r\n", "").Replace("  ", ""), "Acuse de recibo de DJ",false) > 0)
                {
                    ff.Code = (int)ErrorUpload.OK_GetTicket2;
                    ff.Message = Error.getDescripcionError(ErrorUpload.OK_GetTicket2);
                    return ff;
                }


                //Lo que falta un control de ErrorParser
                ff.Code = (int)ErrorUpload.ErrorParser;
                // A page with no error container and no success phrase is reported as ErrorParser
                // with its fixed description.
                ff.Message = Error.getDescripcionError(ErrorUpload.ErrorParser);
                return ff;


            }

            // Only reached when the parsed document has no root node.
            ff.Code = (int)ErrorUpload.ErrorParser;
            ff.Message = Error.getDescripcionError(ErrorUpload.ErrorParser);
            return ff;

        }
    }



}
