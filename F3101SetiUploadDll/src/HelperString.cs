/*
 * Provides a 1-based substring search and a check for the text PDF in a file's first line.
 */
using System;
using System.IO;

namespace F3101SetiUploadDll
{
    public static class HelperString
    {

        /// <summary>
        /// Returns the 1-based position of cadena2 in cadena1 from a 1-based start, or 0. For
        /// example, InStr(1, "%PDF-1.4", "PDF", false) sets start to 0, IndexOf gives 1, and the
        /// result is 2.
        /// </summary>
        public static int InStr(int start, string cadena1, string cadena2, bool binaria)
        {
            if (string.IsNullOrEmpty(cadena1) || string.IsNullOrEmpty(cadena2) || start > cadena1.Length)
            {
                return 0;
            }
            if ((start = start - 1) < 0) start = 0;
            
            if (binaria)//Comparision Binario
            {

                return cadena1.IndexOf(cadena2, start) + 1;

            }
            else//Comparacion Texto
            {
                return cadena1.IndexOf(cadena2, start, System.StringComparison.CurrentCultureIgnoreCase) + 1;
            }
        }

        /// <summary>
        /// Reads only the first line; an empty file gives false.
        /// </summary>
        public static bool isFilePdf(string PathTicketPdf)
        {
            using (System.IO.StreamReader miStreamInfo = new StreamReader(PathTicketPdf))
            {
                string strLinea = null;

                strLinea = miStreamInfo.ReadLine();
                if (strLinea != null && InStr(1, strLinea.ToUpper(), "PDF", false) > 0) { return true; }
                return false;
            }
        }
    }
}
