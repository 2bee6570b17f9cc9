namespace F3101SetiUploadDll
{
    /// <summary>
    /// Clase que contiene lo referente a el resultado de una operacion
    /// </summary>
    public class F3101Response
    {

        /// <summary>
        /// A new response means success: code 0 with an empty message.
        /// </summary>
        public int Code = 0;
        public string Message = "";
        public F3101Response()
        {
        }
    }
}
