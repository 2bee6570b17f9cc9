/*
 * Reads and writes the F3101 operation table, its FamiliasXF3101 family rows and the Listado and
 * LogError tables, on SQL Server or, when Configuracion.WorkSqlServer is false, the engine served
 * by getNewF3101IdAccess. Most methods open a Base.getConexion connection for one statement or
 * reader and close it in finally; helpers called mid-read open their own. getF3101ProximoPendiente
 * claims the next operation through getNewF3101Id, which stamps it with a fresh Listado number and
 * Estado 2, then loads its families in Estado 0, 2, 5 or 8. updateOperacionOk sets an operation to
 * 15 once every family reaches 15. The static LastId is the shared claim cursor.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace F3101SetiForm
{
    public static class DA
    {
        /// <summary>
        /// Returns the SQL current-time function for the configured engine: GetDate() on SQL
        /// Server, Now() otherwise. The padding spaces let callers splice it straight between SQL
        /// tokens. The time comes from the database server's clock, not the client's.
        /// </summary>
        public static String myGetDate()
        {
            if (Configuracion.WorkSqlServer)
                return " GetDate() ";
            else
                return " Now() ";
        }

        /// <summary>
        /// Inserts an empty Listado row stamped with the server time and returns its identity
        /// value, or -1 when the insert reports no affected rows. The returned number tags the
        /// operation claimed by getNewF3101Id, so every claim attempt consumes one Listado row,
        /// even when no operation ends up claimed.
        /// </summary>
        public static Int32 getNewListado()
        {
            try
            {
                MyLog.getLog().Debug("DA.getNewListado() INI.");

                // Only FechaInsert is supplied; the key is generated by the table, which is why it
                // must be read back afterwards.
                String strSQL = "INSERT INTO Listado (FechaInsert) VALUES (" + myGetDate() + ")";

                // The using block disposes the connection on every path, including both returns
                // inside it.
                using (DbConnection connection = Base.getConexion())
                {
                    DbCommand command = Base.getCommand(strSQL, connection);

                    connection.Open();
                    Int32 rowsAffected = command.ExecuteNonQuery();
                    if (rowsAffected > 0)
                    {
                        // @@IDENTITY reports the last identity generated on this same connection,
                        // so it must run on the still-open connection that did the insert; on a
                        // new connection it would not see this row.
                        String strSql = "SELECT @@IDENTITY";
                        DbCommand command2 = Base.getCommand(strSql, connection);
                        MyLog.getLog().Debug("DA.getNewListado() FIN.");
                        return Convert.ToInt32(command2.ExecuteScalar());
                    }
                    else
                    {
                        MyLog.getLog().Debug("DA.getNewListado() FIN.");
                        // Zero affected rows means no Listado row exists to tag the operation
                        // with, signalled by -1.
                        return -1;
                    }
                }
            }
            catch (Exception e)
            {
                MyLog.getLog().Error("DA->getNewListado() Error:" + e.Message);
                throw e;
            }
        }

        /// <summary>
        /// Finds the F3101 Id whose Listado column equals nroListado, or -1 when none carries it.
        /// Both claim paths use it: the SQL path to learn which row its UPDATE claimed, the other
        /// path to wait until its update can be read back.
        /// </summary>
        public static Int32 getIdF3101ByListado(int nroListado)
        {
            MyLog.getLog().Debug("DA.getIdF3101ByListado() INI.");
            String strSQL;
            DbConnection connection = Base.getConexion();
            DbDataReader reader = null;
            try
            {
                MyLog.getLog().Debug("DA.getIdF3101ByListado() INI");
                connection.Open();
                strSQL = "SELECT Id FROM F3101 WHERE (Listado = " + nroListado + ")";
                MyLog.getLog().Debug(strSQL);

                DbCommand command1 = Base.getCommand(strSQL, connection);
                reader = command1.ExecuteReader();

                // Only the first row is read; with no ORDER BY, if several rows shared a Listado
                // number the engine decides which one comes first.
                if (reader.Read())
                {
                    MyLog.getLog().Debug("getIdF3101ByListado" + reader["Id"].ToString());
                    return Convert.ToInt32(reader["Id"]);
                }
                return -1;
            }
            catch (Exception e)
            {
                MyLog.getLog().Error("DA->getIdF3101ByListado() Error:" + e.ToString());
                // Callers receive a plain Exception holding only the message; the full exception
                // text goes to the log. The same wrapping is used by most methods in this class,
                // so catching DbException around them does not work.
                throw new Exception(e.Message);
            }
            finally
            {
                // The reader is closed before its connection; the null check covers a failure in
                // Open or ExecuteReader before the reader existed.
                if (reader != null)
                    reader.Close();
                if (connection.State == System.Data.ConnectionState.Open)
                    connection.Close();
                MyLog.getLog().Debug("DA.getIdF3101ByListado Fin");
            }
        }

        /// <summary>
        /// Picks the claim strategy by engine. Both return the claimed F3101 Id or -1, advance
        /// LastId, and leave the claimed row at Estado 2 with the new Listado number and the
        /// current Windows account name.
        /// </summary>
        public static Int32 getNewF3101Id()
        {
            if (Configuracion.WorkSqlServer)
                return DA.getNewF3101IdSQL();
            else
                return DA.getNewF3101IdAccess();
        }

        /// <summary>
        /// Claims the next operation in two statements on one connection: a SELECT finds the lowest
        /// eligible Id above LastId, then an UPDATE tags that Id. Returns the claimed Id or -1 when
        /// nothing is eligible or the update touches no row.
        /// </summary>
        private static Int32 getNewF3101IdAccess()
        {
            MyLog.getLog().Debug("DA.getNewF3101IdAccess() INI.");
            int nroListado=0;
            DbConnection connection = Base.getConexion();
            DbCommand command = Base.getNewCommand();
            command.Connection = connection;
            command.CommandType = System.Data.CommandType.Text;
            // The Listado number is reserved before the search, so it is consumed even when the
            // search finds nothing.
            nroListado = DA.getNewListado();
            String nameComputer = null;
            nameComputer = System.Security.Principal.WindowsIdentity.GetCurrent().Name.ToString();
            
            // Eligible rows are at Estado 0, 5 or 8, or at Estado 2 already held by this account,
            // and above LastId. Example: with LastId 3 and eligible Ids 2, 5 and 9, row 5 is
            // chosen; Id 2 is skipped until the cursor is rewound.
            command.CommandText = "SELECT TOP 1 F.Id " +
                "    FROM F3101 F " +
                "    WHERE ((F.Estado IN (8, 5, 0)) OR " +
                    "    ((F.Estado = 2 ) AND (F.NameComputer = @nameComputer))) AND " +
                "    (F.Id > " + DA.LastId + ") ORDER BY F.Id ";
            command.Parameters.Add(Base.getParameter("@nameComputer", nameComputer));
            MyLog.getLog().Info("DA.getNewListado() : " + command.CommandText);
            try
            {
                connection.Open();
                // ExecuteScalar yields null when no row matches, and Convert.ToInt32(null) is 0,
                // so LastId falls back to 0 and the next call scans again from the lowest Id.
                LastId = Convert.ToInt32(command.ExecuteScalar());
                // Ids are taken as positive, so 0 here means the search found nothing.
                if (LastId > 0)
                {
                    // The command is reused for the update, so the SELECT's parameter must be
                    // removed before the update's own is added.
                    command.Parameters.Clear();
                    command.CommandText = "UPDATE F3101 SET Listado =  " + nroListado + "," +
                        "        NameComputer = @nameComputer, " +
                        "        Estado = 2 WHERE Id = " + LastId + " "
                        ;
                    command.Parameters.Add(Base.getParameter("@nameComputer", nameComputer + " "));
                    int rowsAffected = command.ExecuteNonQuery();
                    // Repeats until a row carrying this Listado can be read over a fresh
                    // connection. Only then is the claimed Id handed back, so callers never read
                    // the operation before the update is visible. An update that found no row
                    // (deleted in between) claims nothing, as on SQL Server.
                    if (rowsAffected == 0)
                        return -1;
                    do
                    {
                        
                    } while (getIdF3101ByListado(nroListado) == -1);
                    // LastId now equals the claimed Id, which becomes the lower bound for the next
                    // call.
                    return LastId;
                }
                // Nothing eligible: LastId was already reset to 0 above, and no row was tagged.
                return -1;
            }
            catch (Exception e)
            {
                MyLog.getLog().Error("DA->updateTicket() Error: " + e.Message, e);
                throw new System.Exception(e.Message);
            }
            finally
            {
                if (connection.State == System.Data.ConnectionState.Open)
                    connection.Close();
            }
        }

        /// <summary>
        /// Claims the next operation with one UPDATE whose subquery picks the lowest eligible Id
        /// above LastId, using the same eligibility rules as the two-statement path. The claimed Id
        /// is then found by its new Listado number, since the UPDATE itself does not return it.
        /// </summary>
        private static Int32 getNewF3101IdSQL()
        {
            MyLog.getLog().Debug("DA.getNewF3101Id() INI.");
            DbConnection connection = Base.getConexion();
            DbCommand command = Base.getNewCommand();
            command.Connection = connection;
            command.CommandType = System.Data.CommandType.Text;
            // As on the other path, the Listado row is created before anything is searched, so it
            // is spent even when nothing is claimed.
            int nrolistado = DA.getNewListado();
            String nameComputer = null;
            try
            {

                nameComputer = System.Security.Principal.WindowsIdentity.GetCurrent().Name.ToString();

                // When the subquery finds no row it yields NULL, "Id = NULL" matches nothing, and
                // the update affects zero rows without error.
                command.CommandText = "UPDATE F3101 SET Listado =  " + nrolistado + "," +
                     "        NameComputer = @nameComputer, " +
                     "        Estado = 2 WHERE Id = (SELECT TOP 1 F.Id " +
                     "                FROM F3101 F " +
                     "                WHERE ((F.Estado IN (8, 5, 0)) OR " +
                     "             ((F.Estado = 2 ) AND (F.NameComputer = @nameComputer2))) AND " +
                     "             (F.Id > " + DA.LastId + ") ORDER BY F.Id)";
                command.Parameters.Add(Base.getParameter("@nameComputer", nameComputer + " "));
                command.Parameters.Add(Base.getParameter("@nameComputer2", nameComputer));
                MyLog.getLog().Info("DA.getNewListado() : " + command.CommandText);

                try
                {
                    connection.Open();
                    // The affected-row count is only logged; the outcome is decided by the lookup
                    // below.
                    int rowsAffected = command.ExecuteNonQuery();
                    MyLog.getLog().Info("Update Estado Listado :" + rowsAffected);
                    // If nothing was tagged, the lookup returns -1 and LastId becomes -1, so "F.Id
                    // > -1" makes the next call scan from the lowest Id again, matching the other
                    // path's reset to 0.
                    LastId = getIdF3101ByListado(nrolistado);
                    return LastId;
                }
                catch (Exception e)
                {
                    MyLog.getLog().Error("DA->updateTicket() Error: " + e.Message, e);
                    throw new System.Exception(e.Message);
                }
                finally
                {
                    if (connection.State == System.Data.ConnectionState.Open)
                        connection.Close();
                }
            }
            catch (Exception e)
            {
                MyLog.getLog().Error("DA->getNewListado() Error:" + e.Message);
                throw e;
            }
            finally
            {
                MyLog.getLog().Debug("DA.getNewF3101Id() FIN.");
            }
            
        }

        /// <summary>
        /// Copies the newest LogError entry for family id into f3101's CodError and DescError. When
        /// the family has no log entry, or the newest one has a null Codigo, f3101 is left
        /// unchanged, so any earlier values stay.
        /// </summary>
        public static void fillFamiliaLogById(Int32 id, F3101 f3101)
        {
            MyLog.getLog().Debug("DA.fillFamiliaLogById() INI.");
            DbConnection connection = Base.getConexion();

            DbDataReader reader = null;
            try
            {
                connection.Open();
                // TOP 1 with ORDER BY FechaLog DESC keeps only the most recent entry; InsertError
                // stamps FechaLog with the server time, so the latest InsertError call wins.
                String strSQL = 
                    "SELECT top 1  LogError.Codigo, " +
                        "LogError.Descripcion, " +
                        "LogError.FechaLog " +
                    "FROM LogError " +
                    "WHERE (LogError.IdFamilia = " + id +
                    ") ORDER BY LogError.FechaLog DESC";

                DbCommand command1 = Base.getCommand(strSQL, connection);
                reader = command1.ExecuteReader();

                if (reader.Read())
                {
                    // Only a null Codigo is guarded; Descripcion is read alongside it and a null
                    // there becomes an empty string through ToString.
                    if (!(reader["Codigo"] is DBNull)) {
                        f3101.CodError = Convert.ToInt32(reader["Codigo"]);
                        f3101.DescError = reader["Descripcion"].ToString();
                    }
                }   
              
            }
            catch (Exception e)
            {
                MyLog.getLog().Error("DA->fillFamiliaLogById() Error:" + e.ToString());
                throw new Exception(e.Message);
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                if (connection.State == System.Data.ConnectionState.Open)
                    connection.Close();
                MyLog.getLog().Debug("DA.fillFamiliaLogById() FIN.");
            }
        }


        /// <summary>
        /// Loads one family, looked up by its FamiliasXF3101.Id, together with its operation's Id
        /// and NroOperacion, then adds its latest logged error. Returns null when no family has
        /// that Id or its operation row is missing, because of the inner join.
        /// </summary>
        public static F3101 getF3101ById(int id)
        {
            MyLog.getLog().Debug("DA.getF3101ById() INI.");
            DbConnection connection = Base.getConexion();

            DbDataReader reader = null;
            try
            {
                connection.Open();
                
                String strSQL = "SELECT top 1 F3101.Id AS IdF3101, F3101.NroOperacion, FamiliasXF3101.Path, " +
                   "       FamiliasXF3101.Estado, FamiliasXF3101.EsFinal, " +
                   "       FamiliasXF3101.Id AS IdFamilias, FamiliasXF3101.Familia, " +
                   "       FamiliasXF3101.Ticket, FamiliasXF3101.FechaProcesado FROM   F3101 INNER JOIN " +
                   "       FamiliasXF3101 ON F3101.Id = FamiliasXF3101.IdF3101 WHERE (FamiliasXF3101.Id = " + id + ") ";

                DbCommand command1 = Base.getCommand(strSQL, connection);
                reader = command1.ExecuteReader();

                if (reader.Read())
                {
                    F3101 itemF3101 = new F3101();
                    // Id and IdFamilias both receive the family's Id; the operation's Id goes to
                    // IdF3101.
                    itemF3101.Id = Convert.ToInt32(reader["IdFamilias"]);
                    itemF3101.IdF3101 = Convert.ToInt32(reader["IdF3101"]);
                    itemF3101.NroOperacion = reader["NroOperacion"].ToString();
                    itemF3101.FullPath = reader["Path"].ToString();
                    itemF3101.Estado = Convert.ToInt32(reader["Estado"]);
                    itemF3101.EsFinal = Convert.ToInt32(reader["EsFinal"]);

                    itemF3101.IdFamilias = Convert.ToInt32(reader["IdFamilias"]);
                    itemF3101.Familia = reader["Familia"].ToString();

                    itemF3101.Ticket = reader["Ticket"].ToString();

                   // Runs while this method's reader is still open, which works because
                   // fillFamiliaLogById opens its own connection.
                   fillFamiliaLogById(id, itemF3101);
                   return itemF3101;
                }
                return null;
            }
            catch (Exception e)
            {
                MyLog.getLog().Error("DA->getF3101ById() Error:" + e.ToString());
                throw new Exception(e.Message);
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                if (connection.State == System.Data.ConnectionState.Open)
                    connection.Close();
                MyLog.getLog().Debug("DA.getF3101ById() FIN.");
            }
        }


        /// <summary>
        /// Actualiza el Ticket
        /// </summary>
        public static void updateTicket(ItemFamilia f, String fullPathTicket)
        {
            // Marks a family as finished (Estado 15) and stores the ticket path, with the ticket
            // passed as a parameter. The WHERE needs both the operation Id from f.parent and the
            // family Id, so a family paired with the wrong parent updates nothing; the zero count
            // is only logged.
            MyLog.getLog().Debug("DA.updateTicket() INI.");
            DbConnection connection = Base.getConexion();
            DbCommand command = Base.getNewCommand();
            command.Connection = connection;
            command.CommandType = System.Data.CommandType.Text;

            command.CommandText = "UPDATE FamiliasXF3101 SET Estado = 15, " +
            "   Ticket = @ticket" +
                " WHERE IdF3101 = " + f.parent.IdOperacion + " AND Id = " + f.Id;
            MyLog.getLog().Info("updateTicket Estado : " + command.CommandText);

            try
            {
                connection.Open();
                // The parameter is attached after Open; that is allowed because the command runs
                // only afterwards.
                command.Parameters.Add(Base.getParameter("@ticket", fullPathTicket));
                int rowsAffected = command.ExecuteNonQuery();
                MyLog.getLog().Info("Update Estado ticket ok Cantidad de filas afectadas :" + rowsAffected);
            }
            catch (Exception e)
            {
                MyLog.getLog().Error("DA->updateTicket() Error: " + e.Message, e);
                throw new System.Exception(e.Message);
            }
            finally
            {
                if (connection.State == System.Data.ConnectionState.Open)
                    connection.Close();
            MyLog.getLog().Debug("DA.updateTicket() FIN.");
            }
        }

        /// <summary>
        /// Runs a SQL Server BACKUP DATABASE of the connection's current database. The T-SQL batch
        /// declares a variable, uses DATEPART and BACKUP, so it only runs on SQL Server. Errors are
        /// rethrown as plain Exceptions without being logged.
        /// </summary>
        public static void bkupSql()
        {
            DbConnection connection = Base.getConexion();
            DbCommand command = Base.getNewCommand();
            command.Connection = connection;
            command.CommandType = System.Data.CommandType.Text;

            try
            {
                connection.Open();
                // The file name is built on the server: the current year, month, day, hour,
                // minute, second and millisecond are cast to text and joined with no separators,
                // then '_', the database name with ':' turned into '_', and '.bak'.
                command.CommandText = "declare @DBFileName varchar(255) set @DBFileName  = CAST(DATEPART(yyyy, getdate()) AS VARCHAR(4)) + " +
                 "  CAST(DATEPART(mm, getdate()) AS VARCHAR(2)) + " +
                 " CAST(DATEPART(dd, getdate()) AS VARCHAR(2)) + " +
                 " CAST(DATEPART(hh, getdate()) AS VARCHAR(2)) + " +
                 " CAST(DATEPART(mi, getdate()) AS VARCHAR(2)) + " +
                 " CAST(DATEPART(ss, getdate()) AS VARCHAR(2)) + " +
                 " CAST(DATEPART(ms , getdate()) AS VARCHAR(3)) + " +
                 " + '_' + " +
                 " replace(replace(@database,':','_'),'','_') + '.bak' " +
                 " BACKUP DATABASE @database TO DISK = @DBFileName "
                    ;
                // The database name is taken from the open connection, so the backup always
                // targets whatever database the connection string selects.
                command.Parameters.Add(Base.getParameter("@database", connection.Database));
                int rowsAffected = command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                throw new System.Exception(e.Message);
            }
            finally
            {
                if (connection.State == System.Data.ConnectionState.Open)
                    connection.Close();
            }
        }

        /// <summary>
        /// Actualiza la operacion con el ticket de error de entrega
        /// </summary>
        public static void updateOperacionErrorTicket(Operacion operacion)
        {
            // Sets an operation to Estado 8 and restamps its FechaCreacion with the server time.
            // Estado 8 keeps the operation eligible for the claim queries in getNewF3101Id, so it
            // can be claimed again.
            MyLog.getLog().Debug("DA.updateOperacionErrorTicket() INI.");
            DbConnection connection = Base.getConexion();
            DbCommand command = Base.getNewCommand();
            command.Connection = connection;
            command.CommandType = System.Data.CommandType.Text;
            command.CommandText = "UPDATE F3101   " +
                " SET [FechaCreacion] = " + myGetDate() + ", [Estado] = 8 " +
                " WHERE Id = " + operacion.IdOperacion
                ;
            MyLog.getLog().Info(" updateOperacionErrorTicket : " + command.CommandText);
            try
            {
                connection.Open();
                int rowsAffected = command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                MyLog.getLog().Error("Da->updateOperacionErrorTicket() Error:" + e.ToString());
                throw new System.Exception(e.Message);
            }
            finally
            {
                if (connection.State == System.Data.ConnectionState.Open)
                    connection.Close();
                MyLog.getLog().Debug("DA.updateOperacionErrorTicket() FIN.");
            }
        }

        /// <summary>
        /// Sets an operation to Estado 5 with a fresh FechaCreacion. Estado 5 stays in the claim
        /// queries' set and in getF3101Pendientes' list, so the operation is picked up again.
        /// </summary>
        public static void updateOperacionError(Operacion operacion)
        {
            MyLog.getLog().Debug("DA.updateOperacionError() INI.");
            DbConnection connection = Base.getConexion();
            DbCommand command = Base.getNewCommand();
            command.Connection = connection;
            command.CommandType = System.Data.CommandType.Text;
            command.CommandText = "UPDATE F3101   " +
                " SET [FechaCreacion] = " + myGetDate() + ", [Estado] = 5 " +
                " WHERE Id = " + operacion.IdOperacion
                ;
            MyLog.getLog().Info(" updateOperacionError : " + command.CommandText);
            try
            {
                connection.Open();
                int rowsAffected = command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                MyLog.getLog().Error("Da->updateOperacionError() Error:" + e.ToString());
                throw new System.Exception(e.Message);
            }
            finally
            {
                if (connection.State == System.Data.ConnectionState.Open)
                    connection.Close();
                MyLog.getLog().Debug("DA.updateOperacionError() FIN.");
            }
        }              

        
        /// <summary>
        /// Sets an operation to Estado 7 with a fresh FechaCreacion. Estado 7 is outside the claim
        /// queries' set (0, 5, 8, plus 2 for this account), so the operation is not claimed again.
        /// </summary>
        public static void updateOperacionProblema(Operacion operacion)
        {
            MyLog.getLog().Debug("DA.updateOperacionProblema() INI.");
            DbConnection connection = Base.getConexion();
            DbCommand command = Base.getNewCommand();
            command.Connection = connection;
            command.CommandType = System.Data.CommandType.Text;
            command.CommandText = "UPDATE F3101   " +
                " SET [FechaCreacion] = " + myGetDate() + ", [Estado] = 7 " +
                " WHERE Id = " + operacion.IdOperacion 
                ;
            MyLog.getLog().Info(" updateOperacionError : " + command.CommandText);
            try
            {
                connection.Open();
                int rowsAffected = command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                MyLog.getLog().Error("Da->updateOperacionError() Error:" + e.ToString());
                throw new System.Exception(e.Message);
            }
            finally
            {
                if (connection.State == System.Data.ConnectionState.Open)
                    connection.Close();
                MyLog.getLog().Debug("DA.updateOperacionProblema() FIN.");
            }
        }
             
        
        /// <summary>
        /// Actualiza la operacion con el ticket de error de entrega
        /// </summary>
        public static void updateProcesadoErrorTicket(ItemFamilia f)
        {
            // Sets a family to Estado 8 and stamps FechaProcesado. loadItemFamilia includes Estado
            // 8, so the family is reloaded the next time its operation is loaded. Both the
            // operation Id and the family Id must match.
            MyLog.getLog().Debug("DA.updateProcesadoErrorTicket() INI.");
            DbConnection connection = Base.getConexion();
            DbCommand command = Base.getNewCommand();
            command.Connection = connection;
            command.CommandType = System.Data.CommandType.Text;
            command.CommandText = "UPDATE FamiliasXF3101 SET Estado = 8, " +
            "   FechaProcesado = " + myGetDate() +
            " WHERE IdF3101 = " + f.parent.IdOperacion + " AND Id = " + f.Id;
            MyLog.getLog().Info(" updateProcesadoErrorTicket : " + command.CommandText);
            try
            {
                connection.Open();
                int rowsAffected = command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                MyLog.getLog().Error("Da->updateProcesadoErrorTicket() Error: " + e.Message, e);
                throw new System.Exception(e.Message);
            }
            finally
            {
                if (connection.State == System.Data.ConnectionState.Open)
                    connection.Close();
                MyLog.getLog().Debug("DA.updateProcesadoErrorTicket() FIN.");
            }
        }

        /// <summary>
        /// Sets a family to Estado 5 and stamps FechaProcesado. Estado 5 families are reloaded by
        /// loadItemFamilia and counted by hasError.
        /// </summary>
        public static void updateProcesadoError(ItemFamilia f)
        {
            MyLog.getLog().Debug("DA.updateProcesadoError() INI.");
            DbConnection connection = Base.getConexion();
            DbCommand command = Base.getNewCommand();
            command.Connection = connection;
            command.CommandType = System.Data.CommandType.Text;
            command.CommandText = "UPDATE FamiliasXF3101 SET Estado = 5, " +
            "   FechaProcesado = " + myGetDate() +
                " WHERE IdF3101 = " + f.parent.IdOperacion + " AND Id = " + f.Id;
            MyLog.getLog().Info(" updateProcesadoError : " + command.CommandText);
            try
            {
                connection.Open();
                int rowsAffected = command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                MyLog.getLog().Error("Da->updateProcesadoError() Error: "+ e.Message, e);
                throw new System.Exception(e.Message);
            }
            finally
            {
                if (connection.State == System.Data.ConnectionState.Open)
                    connection.Close();
                MyLog.getLog().Debug("DA.updateProcesadoError() FIN.");
            }
        }

        /// <summary>
        /// Sets a family to Estado 7 and stamps FechaProcesado. loadItemFamilia skips Estado 7, so
        /// the family is not reloaded with its operation, and it keeps updateOperacionOk from
        /// reaching zero.
        /// </summary>
        public static void updateProcesadoProblema(ItemFamilia f)
        {
            MyLog.getLog().Debug("DA.updateProcesadoProblema() INI.");
            DbConnection connection = Base.getConexion();
            DbCommand command = Base.getNewCommand();
            command.Connection = connection;
            command.CommandType = System.Data.CommandType.Text;
            command.CommandText = "UPDATE FamiliasXF3101 SET Estado = 7, " +
            "   FechaProcesado = " + myGetDate() +
                " WHERE IdF3101 = " + f.parent.IdOperacion + " AND Id = " + f.Id;
            MyLog.getLog().Info(" updateProcesadoError : " + command.CommandText);
            try
            {
                connection.Open();
                int rowsAffected = command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                MyLog.getLog().Error("Da->updateProcesadoError() Error: " + e.Message, e);
                throw new System.Exception(e.Message);
            }
            finally
            {
                if (connection.State == System.Data.ConnectionState.Open)
                    connection.Close();
                MyLog.getLog().Debug("DA.updateProcesadoProblema() FIN.");
            }
        }


        /// <summary>
        /// True when the family given by f.Id under operation f.IdF3101 is at Estado 15; false for
        /// any other Estado. A missing family is an error, not false.
        /// </summary>
        public static Boolean isProccess15(F3101 f)
        {
            MyLog.getLog().Debug("DA.isProccess15() INI.");
            DbConnection connection = Base.getConexion();
            DbDataReader reader = null;
            try
            {
                connection.Open();
                String strSQL =
                    "SELECT FamiliasXF3101.Estado FROM F3101 INNER JOIN " +
                           "       FamiliasXF3101 ON F3101.Id = FamiliasXF3101.IdF3101 WHERE IdF3101 = " +
                           f.IdF3101 + " AND " +
                           "   FamiliasXF3101.Id = " + f.Id;

                DbCommand command1 = Base.getCommand(strSQL, connection);
                reader = command1.ExecuteReader();

                if (reader.Read())
                {
                    return Convert.ToInt32(reader["Estado"]) == 15;
                }
                else
                {
                    MyLog.getLog().Error("La familia no existe Id = " + f.Id + " IdF3101 = " + f.IdF3101);
                    // This exception is thrown inside the try, so the catch below logs the message
                    // a second time and rethrows it as a new Exception with the same text.
                    throw new Exception("La familia no existe Id = " + f.Id + " IdF3101 = " + f.IdF3101);
                }

            }
            catch (Exception e)
            {
                MyLog.getLog().Error("DA->isProccess15() Error: " + e.ToString());
                throw new Exception(e.Message);
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                if (connection.State == System.Data.ConnectionState.Open)
                    connection.Close();
                MyLog.getLog().Debug("DA.isProccess15() FIN.");
            }
        }

        


        /// <summary>
        /// Same lookup as isProccess15, but true only for Estado 10; a missing family also ends in
        /// an exception with its Ids in the message.
        /// </summary>
        public static Boolean isProccess10(F3101 f)
        {
            MyLog.getLog().Debug("DA.isProccess10() INI.");
            DbConnection connection = Base.getConexion();
            DbDataReader reader = null;
            try
            {
                connection.Open();
                String strSQL =
                    "SELECT FamiliasXF3101.Estado FROM F3101 INNER JOIN " +
                           "       FamiliasXF3101 ON F3101.Id = FamiliasXF3101.IdF3101 WHERE IdF3101 = " +
                           f.IdF3101 + " AND " +
                           "   FamiliasXF3101.Id = " + f.Id;

                DbCommand command1 = Base.getCommand(strSQL, connection);
                reader = command1.ExecuteReader();

                if (reader.Read())
                {
                    return Convert.ToInt32(reader["Estado"]) == 10;
                }
                else
                {
                    MyLog.getLog().Error("La familia no existe Id = " + f.Id + " IdF3101 = " + f.IdF3101);
                    throw new Exception("La familia no existe Id = " + f.Id + " IdF3101 = " + f.IdF3101);
                }

            }
            catch (Exception e)
            {
                MyLog.getLog().Error("DA->isProccess10() Error: " + e.ToString());
                throw new Exception(e.Message);
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                if (connection.State == System.Data.ConnectionState.Open)
                    connection.Close();
                MyLog.getLog().Debug("DA.isProccess10() FIN.");
            }
        }

        /// <summary>
        /// True when the family is at Estado 10 or 15, false for other states; the keys come from
        /// itemFamilia.parent.IdOperacion and itemFamilia.Id, so parent must be set, as
        /// loadItemFamilia does.
        /// </summary>
        public static Boolean isProccess(ItemFamilia itemFamilia)
        {
            MyLog.getLog().Debug("DA.isProccess() INI.");
            DbConnection connection = Base.getConexion();
            DbDataReader reader = null;
            try
            {
                connection.Open();
                String strSQL =
                    "SELECT FamiliasXF3101.Estado FROM F3101 INNER JOIN " +
                           "       FamiliasXF3101 ON F3101.Id = FamiliasXF3101.IdF3101 WHERE (F3101.Id = " +
                           itemFamilia.parent.IdOperacion + " ) AND " +
                           "   (FamiliasXF3101.Id = " + itemFamilia.Id + ")";

                DbCommand command1 = Base.getCommand(strSQL, connection);
                reader = command1.ExecuteReader();

                if (reader.Read())
                {
                    if (Convert.ToInt32(reader["Estado"]) == 10 || Convert.ToInt32(reader["Estado"]) == 15)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    MyLog.getLog().Error("La familia no existe Id = " + itemFamilia.Id + " IdF3101 = " + itemFamilia.parent.IdOperacion);
                    throw new Exception("La familia no existe Id = " + itemFamilia.Id + " IdF3101 = " + itemFamilia.parent.IdOperacion);
                }

            }
            catch (Exception e)
            {
                MyLog.getLog().Error("DA->isProccess() Error:" + e.ToString());
                throw new Exception(e.Message);
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                if (connection.State == System.Data.ConnectionState.Open)
                    connection.Close();
                MyLog.getLog().Debug("DA.isProccess() FIN.");
            }
        }

        /// <summary>
        /// Same completion check as updateOperacionOk, but the operation Id arrives as text and is
        /// bound as a parameter. Text that is not a whole number makes Convert.ToInt32 throw, which
        /// surfaces as a plain Exception.
        /// </summary>
        public static void updateOperacionOkById(String IdOperacion)
        {
            MyLog.getLog().Debug("DA.updateOperacionOk() INI.");
            DbConnection connection = Base.getConexion();
            DbCommand command = Base.getNewCommand();
            command.Connection = connection;
            command.CommandType = System.Data.CommandType.Text;
            DbDataReader reader = null;
            // The states this class writes never exceed 15, so the difference is zero only when
            // every family is at 15. Example: families at 15 and 8 give 23 - 30 = -7, and nothing
            // changes.
            command.CommandText =
                "SELECT SUM(FamiliasXF3101.Estado) - COUNT(FamiliasXF3101.Estado) * 15 AS IsAllProcesado FROM F3101 INNER JOIN " +
               "       FamiliasXF3101 ON F3101.Id = FamiliasXF3101.IdF3101 WHERE (F3101.Id = @idOperacion) GROUP BY F3101.Id";
            try
            {
                connection.Open();
                command.Parameters.Add(Base.getParameter("@idOperacion", Convert.ToInt32(IdOperacion)));
                reader = command.ExecuteReader();

                if (reader.Read())
                {
                    if (Convert.ToInt32(reader["IsAllProcesado"]) == 0)
                    {
                        // UpdateOperacionTo uses its own connection, so it can run while this
                        // reader is still open.
                        DA.UpdateOperacionTo(Convert.ToInt32(IdOperacion));
                    }
                }
            }
            catch (Exception e)
            {
                MyLog.getLog().Error("Da->updateProcesadoOK() Error: " + e.Message);
                throw new System.Exception(e.Message);
            }
            finally
            {
                if (connection.State == System.Data.ConnectionState.Open)
                    connection.Close();
                MyLog.getLog().Debug("DA.updateOperacionOk() FIN.");
            }
        }




        /// <summary>
        /// Marks the operation finished (Estado 15 via UpdateOperacionTo) when its families are all
        /// at Estado 15. The query returns SUM(Estado) - COUNT*15 over the operation's families.
        /// Three families at 15 give 45 - 45 = 0, so the operation is closed. Families at 15 and
        /// 10 give 25 - 30 = -5, so it is left as is. An operation with no families returns no
        /// rows and is left unchanged.
        /// </summary>
        public static void updateOperacionOk(Operacion operacion)
        {
            MyLog.getLog().Debug("DA.updateOperacionOk() INI.");
            DbConnection connection = Base.getConexion();
            DbCommand command = Base.getNewCommand();
            command.Connection = connection;
            command.CommandType = System.Data.CommandType.Text;
            DbDataReader reader = null;
            command.CommandText =
                "SELECT SUM(FamiliasXF3101.Estado) - COUNT(FamiliasXF3101.Estado) * 15 AS IsAllProcesado FROM F3101 INNER JOIN " +
               "       FamiliasXF3101 ON F3101.Id = FamiliasXF3101.IdF3101 WHERE (F3101.Id = " + operacion.IdOperacion + ") GROUP BY F3101.Id";
            try
            {
                connection.Open();
                reader = command.ExecuteReader();

                if (reader.Read())
                {
                    if (Convert.ToInt32(reader["IsAllProcesado"]) == 0)
                    {
                        // UpdateOperacionTo opens a second connection while this reader is open;
                        // both connections are closed by their own finally blocks.
                        DA.UpdateOperacionTo(operacion.IdOperacion);
                    }
                }
            }
            catch (Exception e)
            {
                MyLog.getLog().Error("Da->updateProcesadoOK() Error: " + e.Message);
                throw new System.Exception(e.Message);
            }
            finally
            {
                if (connection.State == System.Data.ConnectionState.Open)
                    connection.Close();
                MyLog.getLog().Debug("DA.updateOperacionOk() FIN.");
            }
        }


        
        /// <summary>
        /// Sets an operation to Estado 15 and restamps FechaCreacion with the server time. It is
        /// private and called only after updateOperacionOk or updateOperacionOkById has found that
        /// every family is at 15.
        /// </summary>
        private static void UpdateOperacionTo(Int32 idOperacion)
        {
            MyLog.getLog().Debug("DA.UpdateOperacionTo() INI.");
            DbConnection connection = Base.getConexion();
            DbCommand command = Base.getNewCommand();
            command.Connection = connection;
            command.CommandType = System.Data.CommandType.Text;
            command.CommandText = "UPDATE F3101 SET " 
                + " Estado = 15, FechaCreacion = " + myGetDate()+ " " +
                " WHERE Id = " + idOperacion + " ";
            try
            {
                connection.Open();
                int rowsAffected = command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                MyLog.getLog().Error("Da->UpdateOperacionTo: " + e.ToString());
                throw new System.Exception(e.Message);
            }
            finally
            {
                if (connection.State == System.Data.ConnectionState.Open)
                    connection.Close();
                MyLog.getLog().Debug("DA.UpdateOperacionTo() FIN.");
            }
        }

        /// <summary>
        /// Actualiza la operacion, con la nueva familia procesada.
        /// </summary>
        public static void updateProcesadoOK(ItemFamilia f)
        {
            // Sets a family to Estado 10 and stamps FechaProcesado. Estado 10 counts as processed
            // for isProccess, but updateOperacionOk still needs 15, which only updateTicket
            // writes, before it closes the operation.
            MyLog.getLog().Debug("DA.updateProcesadoOK() INI.");
            DbConnection connection = Base.getConexion();
            DbCommand command = Base.getNewCommand();
            command.Connection = connection;
            command.CommandType = System.Data.CommandType.Text;
            command.CommandText = "UPDATE FamiliasXF3101 SET Estado = 10 " +
                ",    FechaProcesado =  " + myGetDate() +
                "  WHERE IdF3101 = " + f.parent.IdOperacion + " AND " +
            "   Id = " + f.Id;

            MyLog.getLog().Info(" updateProcesadoOK : " + command.CommandText);
            try
            {
                connection.Open();
                int rowsAffected = command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                MyLog.getLog().Error("Da->updateProcesadoOK() Error: " + e.Message);
                throw new System.Exception(e.Message);
            }
            finally
            {
                if (connection.State == System.Data.ConnectionState.Open)
                    connection.Close();
                MyLog.getLog().Debug("DA.updateProcesadoOK() INI.");
            }
        }




        /// <summary>
        /// Inserta en insert Error
        /// </summary>
        public static void InsertError(Int32 codigo, String descripcion, Int32 IdFamilia)
        {
            // Appends a LogError row for a family with the given code and description, timestamped
            // by the server. fillFamiliaLogById reads back the newest row per family, so each call
            // replaces what that method reports.
            MyLog.getLog().Debug("DA.InsertError() INI");
            DbConnection connection = Base.getConexion();
            DbCommand command = Base.getNewCommand();
            command.Connection = connection;
            command.CommandType = System.Data.CommandType.Text;
            MyLog.getLog().Info(codigo);
            MyLog.getLog().Info(descripcion);
            command.CommandText =
                    "INSERT INTO LogError " +
                    "           (Codigo, " +
                    "           Descripcion, " +
                    "           IdFamilia, " +
                    "           FechaLog ) " +
                    "     VALUES " +
                    "           (@codigo, " +
                    "           @descripcion," +
                    "          @idfamilia, " +
                    "           "+ myGetDate()+")";
            MyLog.getLog().Info("DA->InsertError(): " + command.CommandText);
            try
            {
                // The three values go in as parameters, so quotes in descripcion need no escaping.
                connection.Open();
                command.Parameters.Add(Base.getParameter("@codigo", codigo));
                command.Parameters.Add(Base.getParameter("@descripcion", descripcion));
                command.Parameters.Add(Base.getParameter("@idfamilia", IdFamilia));
                int rowsAffected = command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                MyLog.getLog().Error("DA->InsertError() Error: " + e.Message);
                throw new System.Exception(e.Message);
            }
            finally
            {
                if (connection.State == System.Data.ConnectionState.Open)
                    connection.Close();
                MyLog.getLog().Debug("DA.InsertError() FIN");
            }
        }

        /// <summary>
        /// True when at least one family anywhere in FamiliasXF3101 is at Estado 5, regardless of
        /// its operation.
        /// </summary>
        public static Boolean hasError()
        {
            DbConnection connection;
            String sql;
            DbDataReader reader = null;
            Int32 cantidadError = 0;
            connection = Base.getConexion();
            
            MyLog.getLog().Debug("DA.hasError INI.");
            try
            {
                connection.Open();
                sql = "SELECT COUNT(Id) AS Cantidad FROM FamiliasXF3101 WHERE (Estado = 5)";

                DbCommand command1 = Base.getCommand(sql, connection);

                reader = command1.ExecuteReader();
                cantidadError = 0;
                // COUNT without GROUP BY always returns exactly one row, 0 when nothing matches,
                // so the Read check is only a guard.
                if (reader.Read())
                {
                    cantidadError = Convert.ToInt32(reader["Cantidad"]);
                }
                if (cantidadError == 0) return false;
                return true;
            }
            catch (Exception e)
            {
                MyLog.getLog().Error("Da->hasError() Error:" + e.ToString());
                throw new System.Exception(e.Message);
            }
            finally
            {
                if (reader != null)
                    reader.Close();

                if (connection.State == System.Data.ConnectionState.Open)
                    connection.Close();
                MyLog.getLog().Debug("DA.hasError FIN.");
            }
        }

        /// <summary>
        /// Devuelve los item de una familia
        /// </summary>
        /// <param name="oper"></param>
        public static void loadItemFamilia(Operacion oper)
        {
            // Appends to oper every family of that operation in Estado 0, 2, 5 or 8, in Id order,
            // linking each back to oper. Families at 7, 10 or 15 are left out, so an operation's
            // list holds only the work still to be done or retried.
            MyLog.getLog().Debug("DA.loadItemFamilia() INI.");
            String strSQL;
            DbConnection connection = Base.getConexion();

            DbDataReader reader = null;
            try
            {
                connection.Open();
                strSQL = "SELECT Id, IdF3101, Familia, Path, Estado, FechaProcesado, EsFinal, Ticket " +
                        "FROM FamiliasXF3101 " +
                        "WHERE (IdF3101 = " + oper.IdOperacion + ") AND " +
                        "       (Estado in (0,2,5,8))" +
                        "ORDER BY FamiliasXF3101.Id, FamiliasXF3101.EsFinal ";
                DbCommand command1 = Base.getCommand(strSQL, connection);
                reader = command1.ExecuteReader();
                while (reader.Read())
                {
                    ItemFamilia item;
                    item = new ItemFamilia();
                    item.Id = Convert.ToInt32(reader["Id"]);
                    item.FullPath = reader["Path"].ToString();
                    item.Estado = Convert.ToInt32(reader["Estado"]);
                    item.EsFinal = Convert.ToInt32(reader["EsFinal"]);
                    item.Familia = reader["Familia"].ToString();
                    // The parent link is required: the family update methods and isProccess build
                    // their WHERE from f.parent.IdOperacion.
                    item.parent = oper;
                    oper.add(item);
                }
            }
            catch (Exception e)
            {
                MyLog.getLog().Error("Da->loadItemFamilia() Error: " + e.ToString());
                throw new System.Exception(e.Message);
            }
            finally
            {
                if (reader != null)
                    reader.Close();

                if (connection.State == System.Data.ConnectionState.Open)
                    connection.Close();
                MyLog.getLog().Debug("DA.loadItemFamilia() FIN.");
            }
        }


        /// <summary>
        /// Rewinds the claim cursor so the next getNewF3101Id scans from the lowest Id again,
        /// including rows skipped since the last wrap.
        /// </summary>
        public static void resetF3101ProximoPendiente()
        {
            LastId = 0;
        }


        /// <summary>
        /// Carga la lista general
        /// </summary>
        public static Operacion getF3101ProximoPendiente()
        {
            // Claims the next operation and returns it with its families, or null when nothing
            // could be claimed. The claim has already changed the database (Estado 2, new Listado)
            // before the read that follows.
            MyLog.getLog().Debug("DA.getF3101ProximoPendiente() INI");
            String strSQL;
            DbConnection connection = Base.getConexion();

            DbDataReader reader = null;
            try
            {
                connection.Open();
                // The claim runs on its own connections; this method's open connection is used
                // only for the read below.
                Int32 IdOperacion = DA.getNewF3101Id();

                // The WHERE pins a single Id, so at most one group comes back; the SUM of SizeFile
                // and the ORDER BY have no effect on which row is chosen.
                strSQL = "SELECT F3101.Id, F3101.NroOperacion, " + 
                    "F3101.FechaCreacion, F3101.Raiz, F3101.Estado, F3101.Listado, " +
                    "       SUM(FamiliasXF3101.SizeFile) AS SizeOperacion " +
                    "FROM F3101 INNER JOIN " +
                    "        FamiliasXF3101 ON F3101.Id = FamiliasXF3101.IdF3101 WHERE (F3101.id = " + IdOperacion + ") " +
                    "GROUP BY F3101.Id, F3101.NroOperacion, " +
                    "F3101.FechaCreacion, F3101.Raiz, " +
                    "       F3101.Estado, F3101.Listado " +
                    "ORDER BY F3101.FechaCreacion, SUM(FamiliasXF3101.SizeFile) ";


                DbCommand command1 = Base.getCommand(strSQL, connection);
                reader = command1.ExecuteReader();

                MyLog.getLog().Debug(strSQL);

                // A claim result of -1 matches no row, and an operation with no families is
                // dropped by the inner join; both cases return null.
                if (reader.Read())
                {

                    Operacion oper;
                    oper = new Operacion();
                    oper.IdOperacion = Convert.ToInt32(reader["Id"]);
                    oper.NroOperacion = reader["NroOperacion"].ToString();
                    oper.Raiz = reader["Raiz"].ToString();
                    oper.Estado = Convert.ToInt32(reader["Estado"]);
                    // Only families in Estado 0, 2, 5 or 8 are attached; an operation whose
                    // families are all finished is returned with an empty list.
                    loadItemFamilia(oper);
                    return oper;
                }
                return null;
            }
            catch (Exception e)
            {
                MyLog.getLog().Error("Da->getF3101ProximoPendiente() Error: " + e.ToString());
                throw new System.Exception(e.Message);
            }
            finally
            {
                if (reader != null)
                    reader.Close();

                if (connection.State == System.Data.ConnectionState.Open)
                    connection.Close();

                MyLog.getLog().Debug("Da->getF3101ProximoPendiente() Fin");
            }
        }

        /// <summary>
        /// Carga la lista general
        /// </summary>
        public static List<Operacion> getF3101Pendientes()
        {
            // Returns every operation at Estado 0 or 5, each with its families loaded, without
            // claiming anything, so LastId and the database stay unchanged.
            MyLog.getLog().Debug("DA.getF3101Pendientes() INI.");
            String strSQL;
            DbConnection connection = Base.getConexion();
            List<Operacion> listOperacion = new List<Operacion>();
            DbDataReader reader = null;
            try
            {
                connection.Open();

                strSQL = "SELECT Id, NroOperacion, FechaCreacion, Raiz, Estado FROM F3101 WHERE (F3101.Estado in (0,5)) ORDER BY F3101.Id ";

                DbCommand command1 = Base.getCommand(strSQL, connection);
                reader = command1.ExecuteReader();

                //Limpio la lista por las dudas.
                if (listOperacion.Count > 0)
                {
                    MyLog.getLog().Error("La coleccion listOperacion posee elemento no deberia");
                    listOperacion.Clear();
                }

                // loadItemFamilia runs once per operation row on its own connection while this
                // reader stays open.
                while (reader.Read())
                {
                    Operacion oper;
                    oper = new Operacion();
                    oper.IdOperacion = Convert.ToInt32(reader["Id"]);
                    oper.NroOperacion = reader["NroOperacion"].ToString();
                    oper.Raiz = reader["Raiz"].ToString();
                    oper.Estado = Convert.ToInt32(reader["Estado"]);
                    loadItemFamilia(oper);
                    listOperacion.Add(oper);
                }
                // The query's Id order is replaced by Operacion's default comparison.
                listOperacion.Sort();
                return listOperacion;
            }
            catch (Exception e)
            {
                MyLog.getLog().Error("Da->getF3101Pendientes() Error: " + e.ToString());
                throw new System.Exception(e.Message);
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                if (connection.State == System.Data.ConnectionState.Open)
                    connection.Close();
                MyLog.getLog().Debug("DA.getF3101Pendientes() FIN.");
            }
        }

        /// <summary>
        /// Retorna todas las familias con error
        /// </summary>
        public static List<F3101> getAllsF3101Error()
        {
            // Lists every family in Estado 2, 5, 7, 8 or 10, newest family Id first, with its
            // operation's Id and NroOperacion. Families at 0 and 15 are excluded.
            MyLog.getLog().Debug("DA.getAllsF3101Error() INI.");
            String strSQL;
            DbConnection connection = Base.getConexion();
            List<F3101> listF3101 = new List<F3101>();
            DbDataReader reader = null;
            try
            {
                connection.Open();

                strSQL =
                        "SELECT F3101.Id AS IdF3101, F3101.NroOperacion, FamiliasXF3101.Id as FamiliasXF3101Id  , FamiliasXF3101.Path, " +
                        "       FamiliasXF3101.Estado, FamiliasXF3101.EsFinal, " +
                        "       FamiliasXF3101.Id AS IdFamilias, FamiliasXF3101.Familia FROM F3101 INNER JOIN " +
                        "       FamiliasXF3101 ON F3101.Id = FamiliasXF3101.IdF3101 WHERE  (FamiliasXF3101.Estado in " +
                        "(2, 5, 7, 8, 10 ))" +
                        "ORDER BY FamiliasXF3101.Id DESC";

                DbCommand command1 = Base.getCommand(strSQL, connection);
                reader = command1.ExecuteReader();

                while (reader.Read())
                {
                    F3101 itemF3101;

                    itemF3101 = new F3101();
                    // Id and IdFamilias both hold the family Id; the query selects the same column
                    // under two aliases.
                    itemF3101.Id = Convert.ToInt32(reader["FamiliasXF3101Id"]);
                    itemF3101.IdF3101 = Convert.ToInt32(reader["IdF3101"]);
                    itemF3101.NroOperacion = reader["NroOperacion"].ToString();
                    itemF3101.FullPath = reader["Path"].ToString();
                    itemF3101.Estado = Convert.ToInt32(reader["Estado"]);
                    itemF3101.EsFinal = Convert.ToInt32(reader["EsFinal"]);

                    itemF3101.IdFamilias = Convert.ToInt32(reader["IdFamilias"]);
                    itemF3101.Familia = reader["Familia"].ToString();

                    listF3101.Add(itemF3101);
                }

                return listF3101;
            }
            catch (Exception e)
            {
                MyLog.getLog().Error("DA->getAllsF3101Error() Error:" + e.ToString());
                throw new System.Exception(e.Message);
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                if (connection.State == System.Data.ConnectionState.Open)
                    connection.Close();
                MyLog.getLog().Debug("DA.getAllsF3101Error() FIN.");
            }
        }

        /// <summary>
        /// Retorna todas las familias pendientes.
        /// Cuando el estado de la operacion es 2, no se debe mostrar.
        /// </summary>
        public static List<F3101> getAllsF3101Pendientes()
        {
            // Lists families still at Estado 0 whose operation is not at Estado 2, newest family
            // Id first.
            MyLog.getLog().Debug("DA.getAllsF3101Pendientes() INI.");
            String strSQL;
            DbConnection connection = Base.getConexion();
            List<F3101> listF3101 = new List<F3101>();
            DbDataReader reader = null;
            try
            {
                connection.Open();

                // An operation at Estado 2 is held by a claim, so its untouched families are kept
                // out of this list.
                strSQL =
                        "SELECT F3101.Id AS IdF3101, F3101.NroOperacion, FamiliasXF3101.Id as FamiliasXF3101Id  , FamiliasXF3101.Path, " +
                        "       FamiliasXF3101.Estado, FamiliasXF3101.EsFinal, " +
                        "       FamiliasXF3101.Id AS IdFamilias, FamiliasXF3101.Familia FROM F3101 INNER JOIN " +
                        "       FamiliasXF3101 ON F3101.Id = FamiliasXF3101.IdF3101 WHERE  (F3101.Estado <> 2) and (FamiliasXF3101.Estado = 0) " +
                        "ORDER BY FamiliasXF3101.Id DESC";

                DbCommand command1 = Base.getCommand(strSQL, connection);
                reader = command1.ExecuteReader();

                while (reader.Read())
                {
                    F3101 itemF3101;

                    itemF3101 = new F3101();
                    itemF3101.Id = Convert.ToInt32(reader["FamiliasXF3101Id"]);
                    itemF3101.IdF3101 = Convert.ToInt32(reader["IdF3101"]);
                    itemF3101.NroOperacion = reader["NroOperacion"].ToString();
                    itemF3101.FullPath = reader["Path"].ToString();
                    itemF3101.Estado = Convert.ToInt32(reader["Estado"]);
                    itemF3101.EsFinal = Convert.ToInt32(reader["EsFinal"]);

                    itemF3101.IdFamilias = Convert.ToInt32(reader["IdFamilias"]);
                    itemF3101.Familia = reader["Familia"].ToString();

                    listF3101.Add(itemF3101);
                }

                return listF3101;
            }
            catch (Exception e)
            {
                MyLog.getLog().Error("DA->getAllsPendientes() Error:" + e.ToString());
                throw new System.Exception(e.Message);
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                if (connection.State == System.Data.ConnectionState.Open)
                    connection.Close();
                MyLog.getLog().Debug("DA.getAllsF3101Pendientes() FIN.");
            }
        }


        /// <summary>
        /// Retorna todas las familias activas.
        /// </summary>
        public static List<F3101> getActivasF3101()
        {

            // An empty search text means no NroOperacion filter; the flags are then ignored.
            return getActivasF3101("", false, false, false, false);
        }

        /// <summary>
        /// Retorna todas las familias activas.
        /// </summary>
        public static List<F3101> getActivasF3101(String NroOperacion, Boolean exacta, Boolean empieze, Boolean termine, Boolean contenga)
        {
            // Lists families of operations in any of the states this class writes, optionally
            // filtered by NroOperacion, newest family first. Each row also gets a
            // TipoDocumentacion label and a NroTicketEntregaAdicional with "--" standing for
            // empty.
            MyLog.getLog().Debug("DA.getActivasF3101() INI.");
            String strSQL;
            DbConnection connection = Base.getConexion();
            List<F3101> listF3101 = new List<F3101>();
            DbDataReader reader = null;
            String valorBusqueda = null;
            try
            {
                connection.Open();

                strSQL =
                        "SELECT F3101.Id AS IdF3101, F3101.NroOperacion, F3101.TipoDocumentacion, F3101.NroTicketEntregaAdicional, " +
                        "       FamiliasXF3101.Id as FamiliasXF3101Id  , FamiliasXF3101.Path, " +
                        "       FamiliasXF3101.Estado, FamiliasXF3101.EsFinal, " +
                        "       FamiliasXF3101.Id AS IdFamilias, FamiliasXF3101.Familia FROM F3101 INNER JOIN " +
                        "       FamiliasXF3101 ON F3101.Id = FamiliasXF3101.IdF3101 ";

                // Only the empty string skips the filter; a null NroOperacion falls through to the
                // pattern branch, where concatenation treats null as empty.
                if (NroOperacion == "")
                {
                    strSQL = strSQL + 
                        "WHERE (F3101.Estado in (0, 2, 5, 7, 8, 10, 15)) ";
                }
                else
                {
                        // exacta overrides every other flag and compares with equality.
                        if (exacta)
                        {
                            strSQL = strSQL + 
                                "WHERE (F3101.Estado in (0, 2, 5, 7, 8, 10, 15)) AND (F3101.NroOperacion = @nroOperacion) ";
                            valorBusqueda = NroOperacion;
                        }
                        else
                        {
                            // contenga wins over termine and empieze. Otherwise termine prepends %
                            // and empieze appends %. For "123": termine gives "%123" (ends with),
                            // empieze gives "123%" (starts with), both give "%123%". No flag gives
                            // plain "123", which LIKE treats as an equality match.
                            String d = "";
                            if (contenga)
                            {
                                d = d + "%" + NroOperacion + "%";
                            }
                            else
                            {
                                if (termine)
                                {
                                    d = d + "%";
                                }
                                d += NroOperacion;
                                if (empieze)
                                {
                                    d += "%";
                                }
                            }
                            strSQL = strSQL + 
                                "WHERE (F3101.Estado in (0, 2, 5 ,7, 8, 10, 15)) AND (F3101.NroOperacion like @nroOperacion) ";
                            valorBusqueda = d;
                        }
                }
                 strSQL = strSQL +  
                    "Order by FamiliasXF3101.Id desc";

                DbCommand command1 = Base.getCommand(strSQL, connection);
                // The search value is bound as a parameter, so only the % wildcards added above
                // act as patterns.
                if (valorBusqueda != null)
                {
                    command1.Parameters.Add(Base.getParameter("@nroOperacion", valorBusqueda));
                }
                reader = command1.ExecuteReader();

                while (reader.Read())
                {
                    F3101 itemF3101;

                    itemF3101 = new F3101();
                    itemF3101.Id = Convert.ToInt32(reader["FamiliasXF3101Id"]);
                    itemF3101.IdF3101 = Convert.ToInt32(reader["IdF3101"]);
                    itemF3101.NroOperacion = reader["NroOperacion"].ToString();
                    // Only the exact text "000" maps to the first label; any other value,
                    // including an empty or null column, gets the second.
                    if (reader["TipoDocumentacion"].ToString() == "000")
                    {
                        itemF3101.TipoDocumentacion = "Leg. Completo";
                    }
                    else
                    {
                        itemF3101.TipoDocumentacion = "Doc. Adicional";
                    }
                    // A database null becomes an empty string through ToString, so null and empty
                    // columns both show "--".
                    if (reader["NroTicketEntregaAdicional"].ToString().Length > 0)
                    {
                        itemF3101.NroTicketEntregaAdicional = reader["NroTicketEntregaAdicional"].ToString();
                    }
                    else
                    {
                        itemF3101.NroTicketEntregaAdicional = "--";
                    }

                    itemF3101.FullPath = reader["Path"].ToString();
                    itemF3101.Estado = Convert.ToInt32(reader["Estado"]);
                    itemF3101.EsFinal = Convert.ToInt32(reader["EsFinal"]);

                    itemF3101.IdFamilias = Convert.ToInt32(reader["IdFamilias"]);
                    itemF3101.Familia = reader["Familia"].ToString();

                    listF3101.Add(itemF3101);
                }

                return listF3101;
            }
            catch (Exception e)
            {
                MyLog.getLog().Error("DA->getAllsF3101() Error: " + e.ToString());
                throw new System.Exception(e.Message);
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                if (connection.State == System.Data.ConnectionState.Open)
                    connection.Close();
                MyLog.getLog().Debug("DA.getActivasF3101() FIN.");
            }
        }

        /// <summary>
        /// Retorna todas las familias con inconsistencias
        /// </summary>
        public static List<F3101> getInconsistenciasF3101()
        {
            // Lists families whose operation is still at Estado 2 (claimed) and that are
            // themselves in Estado 0, 2, 5, 6, 7, 10 or 15, newest family first. Families at 8 are
            // not included.
            MyLog.getLog().Debug("DA.getInconsistenciasF3101() INI.");
            String strSQL;
            DbConnection connection = Base.getConexion();
            List<F3101> listF3101 = new List<F3101>();
            DbDataReader reader = null;
            try
            {
                connection.Open();

                strSQL =
                        "SELECT F3101.Id AS IdF3101, F3101.NroOperacion, F3101.TipoDocumentacion, F3101.NroTicketEntregaAdicional, " +
                        "       FamiliasXF3101.Id as FamiliasXF3101Id  , FamiliasXF3101.Path, " +
                        "       FamiliasXF3101.Estado, FamiliasXF3101.EsFinal, " +
                        "       FamiliasXF3101.Id AS IdFamilias, FamiliasXF3101.Familia FROM F3101 INNER JOIN " +
                        "       FamiliasXF3101 ON F3101.Id = FamiliasXF3101.IdF3101 WHERE (F3101.Estado in (2)) " +
                        "AND FamiliasXF3101.Estado in (0,2,5,6,7,10,15)" +
                        "Order by FamiliasXF3101.Id desc";

                DbCommand command1 = Base.getCommand(strSQL, connection);
                reader = command1.ExecuteReader();

                while (reader.Read())
                {
                    F3101 itemF3101;

                    itemF3101 = new F3101();
                    itemF3101.Id = Convert.ToInt32(reader["FamiliasXF3101Id"]);
                    itemF3101.IdF3101 = Convert.ToInt32(reader["IdF3101"]);
                    itemF3101.NroOperacion = reader["NroOperacion"].ToString();

                    itemF3101.FullPath = reader["Path"].ToString();
                    itemF3101.Estado = Convert.ToInt32(reader["Estado"]);
                    itemF3101.EsFinal = Convert.ToInt32(reader["EsFinal"]);

                    itemF3101.IdFamilias = Convert.ToInt32(reader["IdFamilias"]);
                    itemF3101.Familia = reader["Familia"].ToString();

                    listF3101.Add(itemF3101);
                }

                return listF3101;
            }
            catch (Exception e)
            {
                MyLog.getLog().Error("DA->getAllsF3101() Error: " + e.ToString());
                throw new System.Exception(e.Message);
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                if (connection.State == System.Data.ConnectionState.Open)
                    connection.Close();
                MyLog.getLog().Debug("DA.getInconsistenciasF3101() FIN.");
            }
        }

        /// <summary>
        /// Retorna todas las familias 
        /// </summary>
        public static List<F3101> getAllsF3101()
        {
            // Lists every family joined to its operation, with no state filter, newest family
            // first. Families whose operation row is missing are dropped by the inner join.
            MyLog.getLog().Debug("DA.getAllsF3101() INI.");
            String strSQL;
            DbConnection connection = Base.getConexion();
            List<F3101> listF3101 = new List<F3101>();
            DbDataReader reader = null;
            try
            {
                connection.Open();

                strSQL =
                        "SELECT F3101.Id AS IdF3101, F3101.NroOperacion, F3101.TipoDocumentacion, F3101.NroTicketEntregaAdicional, " +
                        "       FamiliasXF3101.Id as FamiliasXF3101Id  , FamiliasXF3101.Path, " +
                        "       FamiliasXF3101.Estado, FamiliasXF3101.EsFinal, " +
                        "       FamiliasXF3101.Id AS IdFamilias, FamiliasXF3101.Familia FROM F3101 INNER JOIN " +
                        "       FamiliasXF3101 ON F3101.Id = FamiliasXF3101.IdF3101 Order by FamiliasXF3101.Id desc";


                DbCommand command1 = Base.getCommand(strSQL, connection);
                reader = command1.ExecuteReader();

                while (reader.Read())
                {
                    F3101 itemF3101;

                    itemF3101 = new F3101();
                    itemF3101.Id = Convert.ToInt32(reader["FamiliasXF3101Id"]);
                    itemF3101.IdF3101 = Convert.ToInt32(reader["IdF3101"]);

                    itemF3101.NroOperacion = reader["NroOperacion"].ToString();
                    itemF3101.FullPath = reader["Path"].ToString();
                    itemF3101.Estado = Convert.ToInt32(reader["Estado"]);
                    itemF3101.EsFinal = Convert.ToInt32(reader["EsFinal"]);

                    itemF3101.IdFamilias = Convert.ToInt32(reader["IdFamilias"]);
                    itemF3101.Familia = reader["Familia"].ToString();


                    listF3101.Add(itemF3101);

                }



                return listF3101;
            }
            catch (Exception e)
            {
                MyLog.getLog().Error("DA->getAllsF3101() Error: " + e.ToString());
                throw new System.Exception(e.Message);
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                if (connection.State == System.Data.ConnectionState.Open)
                    connection.Close();
                MyLog.getLog().Debug("DA.getAllsF3101() FIN.");
            }
        }

        /// <summary>
        /// Probes the database by opening a connection and running a TOP 1 query on F3101. Returns
        /// true when that succeeds, even if the table is empty, because no row is read.
        /// </summary>
        public static Boolean checkConnection()
        {
            String strSQL;
            DbConnection connection = null;
            DbDataReader reader = null;
            try
            {
                MyLog.getLog().Debug("DA->checkConnection() INI.");
                connection = Base.getConexion();
                connection.Open();
                strSQL = "SELECT Top 1 Id FROM F3101 ";
                MyLog.getLog().Debug(strSQL);
                DbCommand command1 = Base.getCommand(strSQL, connection);
                reader = command1.ExecuteReader();
                // The reader is closed and cleared here so the finally block does not close it a
                // second time.
                reader.Close();
                reader = null;
                return true;
            }
            catch (DbException e)
            {
                // Only a DbException is turned into false; any other exception type passes through
                // to the caller.
                MyLog.getLog().Error("DA->checkConnetion() Error:" + e.ToString());
                return false;
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                if (connection.State == System.Data.ConnectionState.Open)
                    connection.Close();
                // Unlike the other methods, this one also disposes the connection after closing
                // it.
                connection.Dispose();
                MyLog.getLog().Debug("DA->checkConnetion() Fin");
            }
        }
        /// <summary>
        /// The claim cursor shared by both getNewF3101Id paths: each claim searches only Ids above
        /// it and stores the claimed Id back. It becomes 0 or -1 when nothing is found, is set to 0
        /// by resetF3101ProximoPendiente, and, being public, can also be written from outside the
        /// class.
        /// </summary>
        public static Int32 LastId = 0;
    }
}
