/*
 * Builds ADO.NET connections, commands and parameters for the engine that
 * Configuracion.WorkSqlServer selects. When the flag is true it uses a SqlConnection built from
 * the SqlServerConnection setting; otherwise it uses an OleDBConn built from the accessConn
 * setting. The flag is read again on every call, so each factory follows the setting's current
 * value.
 */
using System.Data;
using MyOleDB;
using System.Data.SqlClient;
using System.Data.Common;

namespace F3101SetiForm
{
    public class Base 
    {
        public static DbConnection getConexion()
        {
            if (Configuracion.WorkSqlServer)
                return getConexionSqlServer();
            else
                return getConexionAccess();
        }

        /// <summary>
        /// Each call creates a new connection and returns a command made from it. For SQL Server,
        /// SqlConnection.CreateCommand binds the command to that unopened connection, and the
        /// caller can reach the connection only through the command's Connection property.
        /// </summary>
        public static DbCommand createComand(string str)
        {
            DbCommand dbCommand;

            if (Configuracion.WorkSqlServer)
                dbCommand = getConexionSqlServer().CreateCommand();
            else
                dbCommand = getConexionAccess().CreateCommand();
            
            dbCommand.CommandText = str;

            return dbCommand;
        }

        /// <summary>
        /// Comando con el sql dado sobre la conexion que recibe, del motor de esa conexion.
        /// </summary>
        public static DbCommand getCommand(string sql, DbConnection connection)
        {
            DbCommand dbCommand = connection.CreateCommand();
            dbCommand.CommandText = sql;
            return dbCommand;
        }

        /// <summary>
        /// Comando vacio del motor configurado; el llamador le asigna la conexion y el sql.
        /// </summary>
        public static DbCommand getNewCommand()
        {
            // The SQL Server branch returns a command that has no connection. The Access branch
            // builds a connection only to get a command from it.
            if (Configuracion.WorkSqlServer)
                return new SqlCommand();
            else
                return getConexionAccess().CreateCommand();
        }

        public static DbParameter getParameter(string name, object value)
        {
            // The command is used only to produce a parameter of the configured provider, for
            // example a SqlParameter when WorkSqlServer is true.
            DbParameter parameter = getNewCommand().CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value;
            return parameter;
        }

        public static DbConnection getConexionSqlServer()
        {
            return new SqlConnection(Configuracion.SqlServerConnection);
        }

        public static OleDBConn getConexionAccess()
        {
            OleDBConn cnn = new OleDBConn(OleDBConn.enumTipoBase.Access97, (Configuracion.AccessConn), "admin");
            cnn.IsolationLevel = OleDBConn.enumTipoIsolationLevel.ReadCommitted;

            return cnn;
        }
    }
}
