using System;

namespace F3101SetiUploadDll
{
    public static class Error
    {

        /// <summary>
        /// Returns true only for AccesoDenegado, OK and Exception. Any other value, OK_GetTicket2
        /// included, gets false, either from the listed cases or from the default at the end.
        /// </summary>
        public static bool esReprocesable(ErrorUpload err)
        {
            switch (err)
            {
                //Falla el parser del hmtl, alguna cambio la respuesta del sitio afip.gov.ar
                case ErrorUpload.ErrorParser:

                //Error no identificado
                case ErrorUpload.ErrorNoControlado:

                //legajo ya fue presentado
                case ErrorUpload.LegajoYaPresentado:

                //Extensiones no permitidas en el pdf
                case ErrorUpload.ExtesionNoPermitida:

                // The empty case labels above fall through to this one. All five share the false
                // result.
                case ErrorUpload.LegajoNoEntregado:
                    return false;

                //Falla no se tiene acceso se tiene que reloguear
                case ErrorUpload.AccesoDenegado:
                    return true;

                //Ganamos presentamos ok
                case ErrorUpload.OK:
                    return true;

                case ErrorUpload.Exception:
                    return true;

            }

            // Values not listed in the switch land here and count as not reprocessable.
            return false;
        }


        /// <summary>
        /// Only five values have a text. Every other value gets an empty string, never null.
        /// </summary>
        public static string getDescripcionError(ErrorUpload err)
        {
            switch (err)
            {
                case ErrorUpload.ErrorParser:
                    return "Error parseando el hmtl de respuespuesta upload F3101, verficar si cambio el formato de las pagina del sitio www.afip.gov.ar.";

                case ErrorUpload.AccesoDenegado:
                    return "Acceso denegado por no tener sesion activa.";

                case ErrorUpload.OK:
                    return "Presentacion ok upload pdf";

                case ErrorUpload.LegajoYaPresentado:
                    return "Legajo ya fue digitalizado ";
                
                case ErrorUpload.OK_GetTicket2:
                     return "Acuse de recibo de pdf, getTicket2 OK";
                
            }

            return "";
        }
    }
}
