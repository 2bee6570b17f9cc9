/*
 * Lazily builds one shared F3101Upload from the Configuracion settings and returns that same
 * instance on every later call.
 */
namespace F3101SetiForm
{
    public static class Factory
    {
        private static F3101SetiUploadDll.F3101Upload _fUploadVisualizador = null;
        public static F3101SetiUploadDll.F3101Upload getUploadVisualizador()
        {
            if (_fUploadVisualizador == null)
            {
                // Configuracion is read only on this first call, so later setting changes do not
                // reach the cached instance.
                _fUploadVisualizador = new F3101SetiUploadDll.F3101Upload(Configuracion.getSizePacketUpload, Configuracion.getDelayUpload, Configuracion.getKeepAlive, Configuracion.DoAfipDummy, Configuracion.HostDummy);
            }
            return _fUploadVisualizador;
        }
    }
}
