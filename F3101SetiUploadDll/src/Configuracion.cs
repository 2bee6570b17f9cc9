namespace F3101SetiUploadDll
{
    /// <summary>
    /// Encapsula algunos parametros de configuracion del Api.
    /// </summary>
    public static class Configuracion
    {

        /// <summary>
        /// Tamaño del paquete
        /// </summary>
        /// <param name="size"></param>
        public static void setPacketSize(int size)
        {
            // Any int is stored as given, zero and negatives included.
            _PacketSize = size;
        }

        /// <summary>
        /// 4
        /// </summary>
        /// <returns></returns>
        public static int getPacketSize()
        {
            return Configuracion._PacketSize;
        }



        /// <summary>
        /// Retardo posterior a cada upload,x defecto 0 segundos
        /// </summary>
        /// <param name="value"></param>
        public static void setDelayUpload(int value)
        {
            // No range check is made. The value is stored unchanged.
            _DelayUpload = value;
        }

        /// <summary>
        /// 0 => no delay
        /// </summary>
        /// <returns></returns>
        public static int getDelayUpload()
        {
            return _DelayUpload;
        }

        /// <summary>
        /// Mantiene la misma conexion para varios archivos
        /// </summary>
        /// <param name="value"></param>
        public static void setKeepAlive(bool value)
        {
            // The flag is only stored here. Readers pick it up through getKeepAlive.
            _KeepAlive = value;
        }

        /// <summary>
        /// false
        /// </summary>
        /// <returns></returns>
        public static bool getKeepAlive()
        {
            return _KeepAlive;

        }



        /// <summary>
        /// Habilita para que no se envie Nop a afip para control de Conexion
        /// </summary>
        /// <param name="doAfipDummy"></param>
        public static void setDoAfipDummy(bool doAfipDummy)
        {
            _DoAfipDummy = doAfipDummy;
        }

        public static bool getDoAfipDummy()
        {
            return _DoAfipDummy;
        }


        /// <summary>
        /// Dominio para realiza el nop de chequeo de sesion activa
        /// </summary>
        /// <param name="hostDummy"></param>
        public static void setHostDummy(string hostDummy)
        {
            _HostDummy = hostDummy;
        }
        
        /// <summary>
        ///  Dominio para el nop de chequeo de sesion activa
        /// </summary>
        /// <returns></returns>
        public static string getHostDummy()
        {
            return _HostDummy;
        }





        /// <summary>
        /// These fields are static, so the values are shared by the whole process. The defaults are
        /// packet size 4, no delay, no keep-alive, no dummy, and a null host.
        /// </summary>
        private static int _PacketSize = 4;
        private static int _DelayUpload = 0;
        private static bool _KeepAlive = false;
        private static bool _DoAfipDummy = false;
        /// <summary>
        /// This stays null until setHostDummy is called, so getHostDummy callers must handle null.
        /// </summary>
        private static string _HostDummy = null;

    }

}
