using log4net;
using log4net.Appender;
using log4net.Layout;

namespace F3101SetiUploadDll
{
    /// <summary>
    /// My log simple class
    /// </summary>
    static class MyLog
    {

        /// <summary>
        /// get atribuite to log
        /// </summary>
        /// <returns></returns>
        public static ILog getLog()
        {
            // log4net is configured from the application config on the first call only. Later
            // calls reuse the same logger.
            if (_log == null)
            {
                log4net.Config.XmlConfigurator.Configure();
                _log = LogManager.GetLogger(typeof(MyLog));
            }
            return _log;
        }



        private static ILog _log = null;

    }

 
}
