/*
 * Picks the status image that stands for a numeric estado code, using the bitmaps held in the
 * project resources.
 */
using log4net;
using F3101SetiForm.Properties;
using System.Drawing;

namespace F3101SetiForm
{
    public static class Helper
    {
        public static Bitmap getImageFromEstado(int estado)
        {
            switch (estado)
            {
                case 0: return Resources.blue;
                case 5: return Resources.red;
                case 7: return Resources.yellow;
                // Codes 8 and 10 share the grey image, so the image alone cannot tell them apart.
                case 8: return Resources.grey;
                case 10: return Resources.grey;
                case 15: return Resources.green;
                case 19: return Resources.Error19;
                case 20: return Resources.skyblue;
                case 21: return Resources.violet;
                case 25: return Resources.square_green;
                case 26: return Resources.square_blue;
                // Any unlisted code, for example 3, gets the same red image as code 5.
                default: return Resources.red;

            }
        }
    }
}
