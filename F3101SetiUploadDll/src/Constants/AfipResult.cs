/*
 * Public constants: two fixed XML result bodies, a relative pdf path prefix ending in a slash, the
 * PDF MIME type, and a list of family names.
 */
namespace F3101SetiUploadDll.Constants
{
    public class AfipResult
    {
        /// <summary>
        /// The OK body carries status_code 0 and c_reg_err 0; the NOP body carries status_code 401
        /// and a reason phrase.
        /// </summary>
        public const string STR_RESULT_OK = "<result><status_code>0</status_code><c_reg_err>0</c_reg_err></result>";
        public const string STR_RESULT_NOP = "<result><status_code>401</status_code><reason_phrase>-10112-2000 Error conectando con la DB</reason_phrase></result>";
        public const string STR_BASE_PDF = "pdf/sf3101/";
        public const string STR_CONTENT_PDF = "application/pdf";

        /// <summary>
        /// The declared size of 42 must equal the initializer count. The list holds the 37 names of
        /// Par.F_3101_FILES in a slightly different order, plus PRESENTACION, LQ, AFIP, NOAFIP and
        /// BANCO.
        /// </summary>
        public static string[] SET_FILE_NAME_1 = new string[42] { 
            "PRESENTACION", 
            "OFICIALIZACION", 
            "F3001", 
            "F3005", 
            "F3008", 
            "F3015",
            "NCF",
            "INFORME",
            "RECTIF",
            "SENAS",
            "TITULOS",
            "APL1",
            "APL2",
            "ESTRUC",
            "BACKUP",
            "MNFC",
            "MNFD",
            "PLAN",
            "COBRANZA",
            "CTAREG",
            "L7844",
            "CONTRATOP",
            "APP",
            "AGC",
            "AGD",
            "SOLTRF",
            "SSALIDA",
            "SENTRADA",
            "APA",
            "DDJJACI",
            "OBSER",
            "DOE",
            "SRV", //servicios extrajurdisccionales
            "HOMOLOGACION",
            "DJCPTIVOS",
            "PEGAR",
            "PEGAE",
            "QUIEBRA",
            "LQ",
            "AFIP",
            "NOAFIP",
            "BANCO"
        };
    }
}
