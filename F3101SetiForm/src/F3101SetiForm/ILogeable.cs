/*Clase para generalizar el uso del login en los formularios que estan disponibles
 para todos los usuarios. En este caso, el formulario recibe los datos de usuario y
 clave ingresados por el usuario e indica si este se logueo o no. Esto le va a indicar
 al operador principal que el usuario se relogueo.
 */

namespace F3101SetiForm
{
    /// <summary>
    /// Only holds the entered values and the cancel flag. The login check itself happens elsewhere.
    /// </summary>
    public interface ILogeable
    {
        string Usuario { get; set; }
        string Clave { get; set; }
        bool CancelLogin { get; set; }
    }
}
