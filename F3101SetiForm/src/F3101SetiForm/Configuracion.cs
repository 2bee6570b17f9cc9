/*
 * Exposes the application's settings as static read-only properties. Each property looks up its
 * key in appSettings through the legacy ConfigurationSettings API every time it is read, and this
 * class caches nothing. A missing key gives null for string properties. Int and bool properties go
 * through Convert, so a missing key gives 0 or false, and a value that does not parse throws
 * FormatException. Several property names differ from the keys they read, so the key inside each
 * getter is the one that must appear in the config file.
 */
using System;
using ConfigReader = System.Configuration;

namespace F3101SetiForm
{
    public class Configuracion
    {
        public static string getPathLogFile
        {
            get
            {
                return ConfigReader.ConfigurationSettings.AppSettings["getPathLogFile"];
            }
        }

        public static string getDominio
        {
            get
            {
                return ConfigReader.ConfigurationSettings.AppSettings["getDominio"];
            }
        }

        public static string LevelLog
        {
            get
            {
                return ConfigReader.ConfigurationSettings.AppSettings["LevelLog"];
            }
        }

        public static string getBackupChecksPath
        {
            get
            {
                return ConfigReader.ConfigurationSettings.AppSettings["getBackupChecksPath"];
            }
        }

        public static bool getMailFlag
        {
            get
            {
                // Convert.ToBoolean accepts "true" or "false" in any letter case. Values such as
                // "1" or "yes" throw FormatException, and that applies to every bool property
                // here.
                return Convert.ToBoolean(ConfigReader.ConfigurationSettings.AppSettings["getMailFlag"]);
            }
        }

        public static bool isDebugForm
        {
            get
            {
                // When true, loadApp shows the three test buttons on the first tab, and
                // doTimerUploadF3101Tick runs the upload without asking fUpload whether a session
                // exists.
                return Convert.ToBoolean(ConfigReader.ConfigurationSettings.AppSettings["isDebugForm"]);
            }
        }

        public static string getMailUse
        {
            get
            {
                return ConfigReader.ConfigurationSettings.AppSettings["getMailUse"];
            }
        }

        public static string getMailSubject
        {
            get
            {
                return ConfigReader.ConfigurationSettings.AppSettings["getMailSubject"];
            }
        }

        public static string getMailBody
        {
            get
            {
                return ConfigReader.ConfigurationSettings.AppSettings["getMailBody"];
            }
        }

        public static string getMailServer
        {
            get
            {
                return ConfigReader.ConfigurationSettings.AppSettings["getMailServer"];
            }
        }

        public static string getMailFrom
        {
            get
            {
                return ConfigReader.ConfigurationSettings.AppSettings["getMailFrom"];
            }
        }

        public static int getDelayUpload
        {
            get
            {
                // Form1.loadApp reads this value once, together with getSizePacketUpload,
                // getKeepAlive, DoAfipDummy and HostDummy, and passes all of them to the
                // F3101Upload constructor.
                return Convert.ToInt32(ConfigReader.ConfigurationSettings.AppSettings["getDelayUpload"]);
            }
        }

        public static int getDelayLogin
        {
            get
            {
               
                return Convert.ToInt32(ConfigReader.ConfigurationSettings.AppSettings["getDelayLogin"]);
            }
        }
        
        public static bool MostrarOperacionesInconsistentes
        {
            get
            {
                // When false, loadApp removes the fourth tab and hides the menu item that
                // reprocesses inconsistent operations.
                return Convert.ToBoolean(ConfigReader.ConfigurationSettings.AppSettings["MostrarOperacionesInconsistentes"]);
            }
        }

        public static int getDelayBetweenF3101
        {
            get
            {
                return Convert.ToInt32(ConfigReader.ConfigurationSettings.AppSettings["getDelayBetweenF3101"]);
            }
        }

        public static int getContinueLogin
        {
            get
            {
                return Convert.ToInt32(ConfigReader.ConfigurationSettings.AppSettings["getContinueLogin"]);
            }
        }


        public static bool DoAfipDummy
        {
            get
            {
                //true / false
                return Convert.ToBoolean(ConfigReader.ConfigurationSettings.AppSettings["DoAfipDummy"]);
            }
        }

        public static string HostDummy
        {
            get
            {
                // The key is "dummylocal", not the property name. It is read together with
                // DoAfipDummy when loadApp builds fUpload.
                return ConfigReader.ConfigurationSettings.AppSettings["dummylocal"];
            }
        }

        public static int getContinueLogin2
        {
            get
            {
                // Reads the same "getContinueLogin" key as getContinueLogin, so the two properties
                // always return the same number.
                return Convert.ToInt32(ConfigReader.ConfigurationSettings.AppSettings["getContinueLogin"]);
            }
        }

        public static int getExitLogin
        {
            get
            {
                return Convert.ToInt32(ConfigReader.ConfigurationSettings.AppSettings["getExitLogin"]);
            }
        }

        public static int getTimerNopValue
        {
            get
            {
                // loadApp assigns this value, getTimerRefreshGrid and getTimerUploadF3101 to
                // Timer.Interval, which is in milliseconds. A WinForms Timer rejects values below
                // 1 with ArgumentOutOfRangeException, so a missing key (read as 0) fails at
                // startup.
                return Convert.ToInt32(ConfigReader.ConfigurationSettings.AppSettings["getTimerNopValue"]);
            }
        }

        public static int getTimerRefreshGrid
        {
            get
            {
                return Convert.ToInt32(ConfigReader.ConfigurationSettings.AppSettings["getTimerRefreshGrid"]);
            }
        }

        public static int getTimerUploadF3101
        {
            get
            {
                return Convert.ToInt32(ConfigReader.ConfigurationSettings.AppSettings["getTimerUploadF3101"]);
            }
        }

        public static string getBackupPath
        {
            get
            {
                return ConfigReader.ConfigurationSettings.AppSettings["getBackupPath"];
            }
        }

        public static string getPathF3101 
        { get
            { 
                return ConfigReader.ConfigurationSettings.AppSettings["getPathF3101"]; 
            } 
        }

        public static string getPlanillaLocal 
        { 
            get 
            { 
                return ConfigReader.ConfigurationSettings.AppSettings["getPlanillaLocal"]; 
            } 
        }

        public static bool getIsThreadUpload
        {
            get
            {
                return Convert.ToBoolean(ConfigReader.ConfigurationSettings.AppSettings["getIsThreadUpload"]);
            }
        }

        public static bool WorkSqlServer
        {
            get
            {
                // Base reads this on every connection, command or parameter request. Form1 reads
                // it for the status-bar label and the backup menu item. False, which is also the
                // result when the key is missing, selects Access.
                return Convert.ToBoolean(ConfigReader.ConfigurationSettings.AppSettings["WorkSqlServer"]);
            }
        }

        public static string SqlServerConnection
        {
            get
            {
                return ConfigReader.ConfigurationSettings.AppSettings["SqlServerConnection"];
            }
        }

        public static string AccessConn
        {
            get
            {
                // The key starts with a lower-case "a" ("accessConn"), unlike the property name.
                return ConfigReader.ConfigurationSettings.AppSettings["accessConn"];
            }
        }

        public static string getIP
        {
            get
            {
                return ConfigReader.ConfigurationSettings.AppSettings["getIP"];
            }
        }

        public static string getCuit
        {
            get
            {
                return ConfigReader.ConfigurationSettings.AppSettings["getCuit"];
            }
        }

        public static int getPort
        {
            get
            {
                return Convert.ToInt32(ConfigReader.ConfigurationSettings.AppSettings["getPort"]);
            }
        }

        public static int getMaxTryRefreshSession
        {
            get
            {
                // The key is "maxTryRefreshSession". doTimerNop uses it as its retry limit, and it
                // must be at least 1: with 0 the counter already equals the limit, and every
                // keep-alive tick is treated as a lost session.
                return Convert.ToInt32(ConfigReader.ConfigurationSettings.AppSettings["maxTryRefreshSession"]);
            }
        }
          
        public static string getBkupPath
        {
            get
            {
                // Reads "bkupPath", a key separate from getBackupPath and getBackupChecksPath.
                return ConfigReader.ConfigurationSettings.AppSettings["bkupPath"];
            }
        }




        public static bool isReadOnly
        {
            get
            {
                return Convert.ToBoolean(ConfigReader.ConfigurationSettings.AppSettings["isReadOnly"]);
            }
        }

        public static int getTickAdicionalLength
        {
            get
            {

                return Convert.ToInt32(ConfigReader.ConfigurationSettings.AppSettings["getTickAdicionalLength"]);
            }
        }


        public static bool getTickAdicionalMayus
        {
            get
            {
                return Convert.ToBoolean(ConfigReader.ConfigurationSettings.AppSettings["getTickAdicionalMayus"]);
            }
        }

        public static string getTokenuser
        {
            get
            {

                // Reads the key "getUserToken", while getTokenPass reads "getPassToken"; the words
                // in the key names run in the opposite order to the property names.
                return ConfigReader.ConfigurationSettings.AppSettings["getUserToken"];
            }
        }

        public static bool getKeepAlive
        {
            get
            {
                return Convert.ToBoolean(ConfigReader.ConfigurationSettings.AppSettings["getKeepAlive"]);
            }
        }

        public static int getSizePacketUpload
        {
            get
            {
                return Convert.ToInt32(ConfigReader.ConfigurationSettings.AppSettings["getSizePacketUpload"]);
            }
        }

        public static string getTokenPass
        {
            get
            {
                return ConfigReader.ConfigurationSettings.AppSettings["getPassToken"];
            }
        }

        public static string getPathImpresion
        {
            get 
            {
                // Reads the key "pathImpresion".
                return ConfigReader.ConfigurationSettings.AppSettings["pathImpresion"];
            }
        }

        public class DefaultLoader
        {
            ~DefaultLoader()
            {
            }
        }
    }
}
