/*
 * Runs the grid's context-menu actions as single SQL statements keyed by a family id, where most
 * statements reach that family's whole operation through the OPERACION subquery. Lookups go
 * through leer, which returns one scalar. Checks go through contar, which turns a COUNT(*) into an
 * Int32. Updates go through ejecutar. Each call opens its own connection from Base, binds only
 * @idFamilia, closes the connection in finally and logs INI/FIN around the work. A check and the
 * update that follows it are separate calls on separate connections, so the caller pairs them,
 * e.g. esBorrableOperacion, then borrarFamilias, then borrarOperacion.
 */
using System;
using System.Data.Common;

namespace F3101SetiForm
{
    /// <summary>
    /// Acciones del menu contextual de las grillas. Cada metodo recibe un FamiliasXF3101.Id (el Tag
    /// de la fila) y trabaja sobre la operacion de esa familia.
    /// </summary>
    public static class OperacionDA
    {
        /// <summary>
        /// Id de la operacion de la familia, como subconsulta.
        /// </summary>
        private const String OPERACION = "(SELECT IdF3101 FROM FamiliasXF3101 WHERE Id = @idFamilia)";

        public static String getNroOperacionByIdFamilia(Int32 idFamilia)
        {
            // When no row matches, ExecuteScalar gives null and Convert.ToString turns it into an
            // empty string, so callers get "" rather than null; the same holds for the two lookups
            // below.
            return Convert.ToString(leer("getNroOperacionByIdFamilia", "SELECT NroOperacion FROM F3101 WHERE Id = " + OPERACION, idFamilia));
        }

        public static String getFamiliaDescById(Int32 idFamilia)
        {
            return Convert.ToString(leer("getFamiliaDescById", "SELECT Familia FROM FamiliasXF3101 WHERE Id = @idFamilia", idFamilia));
        }

        public static String getIdOperacionByIdFamilia(Int32 idFamilia)
        {
            // Returns the operation id that the OPERACION subquery resolves to, as text.
            return Convert.ToString(leer("getIdOperacionByIdFamilia", "SELECT IdF3101 FROM FamiliasXF3101 WHERE Id = @idFamilia", idFamilia));
        }

        /// <summary>
        /// Se puede borrar mientras ninguna familia de la operacion este procesada (10 o 15).
        /// </summary>
        public static Boolean esBorrableOperacion(Int32 idFamilia)
        {
            // COUNT(*) always yields one row, so contar always gets a number. For example,
            // families in states 0, 7 and 15 give a count of 1 and the method returns false.
            return contar("esBorrableOperacion", "SELECT COUNT(*) FROM FamiliasXF3101 WHERE IdF3101 = " + OPERACION + " AND Estado IN (10, 15)", idFamilia) == 0;
        }

        public static void updateLogError(Int32 idFamilia, Int32 codigo, String causa)
        {
            // Only forwards to DA.InsertError with the family id moved to the last argument; it
            // does not use leer or ejecutar.
            DA.InsertError(codigo, causa, idFamilia);
        }

        /// <summary>
        /// Las familias y la operacion borradas pasan al estado 20, que ninguna grilla muestra y
        /// ningun upload toma; asi borrarOperacion encuentra la operacion despues de borrarFamilias.
        /// </summary>
        public static void borrarFamilias(Int32 idFamilia)
        {
            ejecutar("borrarFamilias", "UPDATE FamiliasXF3101 SET Estado = 20 WHERE IdF3101 = " + OPERACION, idFamilia);
        }

        public static void borrarOperacion(Int32 idFamilia)
        {
            ejecutar("borrarOperacion", "UPDATE F3101 SET Estado = 20 WHERE Id = " + OPERACION, idFamilia);
        }

        public static Boolean esReProcesableOperacion(Int32 idFamilia)
        {
            // Looks at the operation's own Estado in F3101, while hasFamiliaEn7 looks at its
            // families.
            return contar("esReProcesableOperacion", "SELECT COUNT(*) FROM F3101 WHERE Id = " + OPERACION + " AND Estado = 7", idFamilia) > 0;
        }

        public static Boolean hasFamiliaEn7(Int32 idFamilia)
        {
            return contar("hasFamiliaEn7", "SELECT COUNT(*) FROM FamiliasXF3101 WHERE IdF3101 = " + OPERACION + " AND Estado = 7", idFamilia) > 0;
        }

        public static void reprocesarFamilias(Int32 idFamilia)
        {
            // Only families in state 7 go back to 0; families of the same operation in any other
            // state are left as they are.
            ejecutar("reprocesarFamilias", "UPDATE FamiliasXF3101 SET Estado = 0 WHERE IdF3101 = " + OPERACION + " AND Estado = 7", idFamilia);
        }

        public static Boolean esReProcesableInconsistente(Int32 idFamilia)
        {
            return contar("esReProcesableInconsistente", "SELECT COUNT(*) FROM F3101 WHERE Id = " + OPERACION + " AND Estado = 2", idFamilia) > 0;
        }

        public static Boolean hasFamiliaEn2(Int32 idFamilia)
        {
            return contar("hasFamiliaEn2", "SELECT COUNT(*) FROM FamiliasXF3101 WHERE IdF3101 = " + OPERACION + " AND Estado = 2", idFamilia) > 0;
        }

        public static void reprocesarFamiliasEn2(Int32 idFamilia)
        {
            // Same as reprocesarFamilias but for state 2; families in 7 or any other state are
            // untouched.
            ejecutar("reprocesarFamiliasEn2", "UPDATE FamiliasXF3101 SET Estado = 0 WHERE IdF3101 = " + OPERACION + " AND Estado = 2", idFamilia);
        }

        /// <summary>
        /// La operacion vuelve a la cola: estado 0 y sin listado.
        /// </summary>
        public static void resetListado(Int32 idFamilia)
        {
            ejecutar("resetListado", "UPDATE F3101 SET Estado = 0, Listado = NULL WHERE Id = " + OPERACION, idFamilia);
        }

        public static Boolean esCerrableFamilia(Int32 idFamilia)
        {
            // Checks the family row itself (Id = @idFamilia), not the other families of its
            // operation.
            return contar("esCerrableFamilia", "SELECT COUNT(*) FROM FamiliasXF3101 WHERE Id = @idFamilia AND Estado = 8", idFamilia) > 0;
        }

        public static void Set15CuandoEstaEn8(Int32 idFamilia)
        {
            // Repeating Estado = 8 in the WHERE means a family that left state 8 after
            // esCerrableFamilia is not changed; ejecutar then logs 0 affected rows and returns
            // normally.
            ejecutar("Set15CuandoEstaEn8", "UPDATE FamiliasXF3101 SET Estado = 15 WHERE Id = @idFamilia AND Estado = 8", idFamilia);
        }

        private static Int32 contar(String metodo, String strSQL, Int32 idFamilia)
        {
            // Convert.ToInt32 accepts whatever integer type the provider returns for COUNT(*).
            return Convert.ToInt32(leer(metodo, strSQL, idFamilia));
        }

        private static Object leer(String metodo, String strSQL, Int32 idFamilia)
        {
            MyLog.getLog().Debug("OperacionDA." + metodo + "() INI.");
            DbConnection connection = Base.getConexion();
            try
            {
                connection.Open();
                DbCommand command = Base.getCommand(strSQL, connection);
                // Every statement in this class names @idFamilia, directly or inside OPERACION, so
                // this single parameter serves them all.
                command.Parameters.Add(Base.getParameter("@idFamilia", idFamilia));
                return command.ExecuteScalar();
            }
            catch (Exception e)
            {
                MyLog.getLog().Error("OperacionDA->" + metodo + "() Error: " + e.ToString());
                // Callers get a new Exception with only the message; the type and stack trace
                // survive only in the log line above.
                throw new Exception(e.Message);
            }
            finally
            {
                // Checking State avoids calling Close when Open itself failed and the connection
                // never opened.
                if (connection.State == System.Data.ConnectionState.Open)
                    connection.Close();
                MyLog.getLog().Debug("OperacionDA." + metodo + "() FIN.");
            }
        }

        private static void ejecutar(String metodo, String strSQL, Int32 idFamilia)
        {
            MyLog.getLog().Debug("OperacionDA." + metodo + "() INI.");
            DbConnection connection = Base.getConexion();
            try
            {
                connection.Open();
                DbCommand command = Base.getCommand(strSQL, connection);
                command.Parameters.Add(Base.getParameter("@idFamilia", idFamilia));
                // An UPDATE that matches no rows is not an error here; the count is only logged.
                int rowsAffected = command.ExecuteNonQuery();
                MyLog.getLog().Info("OperacionDA." + metodo + "() Cantidad de filas afectadas: " + rowsAffected);
            }
            catch (Exception e)
            {
                MyLog.getLog().Error("OperacionDA->" + metodo + "() Error: " + e.Message, e);
                throw new Exception(e.Message);
            }
            finally
            {
                if (connection.State == System.Data.ConnectionState.Open)
                    connection.Close();
                MyLog.getLog().Debug("OperacionDA." + metodo + "() FIN.");
            }
        }
    }
}
