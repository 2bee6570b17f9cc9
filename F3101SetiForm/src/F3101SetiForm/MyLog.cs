/*
 * Each call asks log4net for the logger named "TEST", and LogManager returns the same logger
 * instance for the same name.
 */
using log4net;
using log4net.Layout;
using log4net.Appender;
using log4net.Repository;
using log4net.Config;
using log4net.Core;


namespace F3101SetiForm
{
    class MyLog
    {
        public static ILog getLog()
        {
            return LogManager.GetLogger("TEST");
        }
     }
}
