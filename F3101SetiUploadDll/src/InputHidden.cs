/*
 * Carries one name and value pair; both strings start null.
 */
namespace F3101SetiUploadDll
{
    public class InputHidden
    {

        public string Name;
        public string Value;
        public InputHidden()
        {
        }

    }
}
