namespace F3101SetiUploadDll
{
    /// <summary>
    /// Encapsula los hidden que se utilizan para los redirecionamientos en el sitio afip.gob.ar
    /// </summary>
    public class SelectSystem
    {

        /// <summary>
        /// Contiene las variables ts191346e9, f353allf, etc.
        /// </summary>
        public HtmlForm myform = new HtmlForm();

        /// <summary>
        /// Contiene el nombre de campo que se utiliza para postback y el uri
        /// </summary>
        public InputHidden hiddenToken = new InputHidden(); //name="com.sun.faces.VIEW" value 


        /// <summary>
        /// Contiene el valor para el submit, volver, asociar, ingresar
        /// </summary>
        public InputHidden hiddenSign = new InputHidden();


        /// <summary>
        /// The fields are initialized inline, so none of them is null after construction.
        /// </summary>
        public SelectSystem()
        {

        }



    }
}
