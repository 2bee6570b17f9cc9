/*
 * Internal constants, so only code in the same assembly can use them.
 */
namespace F3101SetiUploadDll.Constants
{
    internal class Afip
    {
        public const string cXML = "xml", StrError = "error";
        public const string host = "www.afip.gov.ar"; 
    }
}
