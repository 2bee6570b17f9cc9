/*
 * Rebuilds the test database from schema.sql and seeds it through the program's own Base
 * connection, command and parameter helpers, so seed SQL takes the same path as the program's.
 * Every statement runs through Ejecutar on a connection of its own. Operacion inserts an operation
 * and its families the way work is queued, and the two readers return the Estado of a family or of
 * the operation that owns it.
 */
using System;
using System.Data.Common;
using System.IO;
using F3101SetiForm;

namespace F3101Seti.Tests
{
    /// <summary>
    /// Makes the test database from schema.sql and queues operations in it, as the outside
    /// program does.
    /// </summary>
    public static class Db
    {
        /// <summary>
        /// Deletes the database with its -wal and -shm side files so no journal from an earlier run
        /// survives; File.Delete does not fail when a file is missing.
        /// </summary>
        public static void Nueva()
        {
            foreach (string f in new[] { "", "-wal", "-shm" })
                File.Delete(Configuracion.AccessConn + f);
            DA.resetF3101ProximoPendiente();
            // schema.sql is split on every semicolon and only pieces containing CREATE run, so
            // blank tails and any other statements are skipped.
            foreach (string sql in File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql")).Split(';'))
                if (sql.Contains("CREATE"))
                    Ejecutar(sql);
        }

        public static object Ejecutar(string sql, params object[] valores)
        {
            using (DbConnection cnn = Base.getConexion())
            {
                cnn.Open();
                DbCommand cmd = Base.getCommand(sql, cnn);
                for (int i = 0; i < valores.Length; i++)
                    cmd.Parameters.Add(Base.getParameter("@p" + i, valores[i]));
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// Inserts an operation and one family for each path; returns the families' Ids.
        /// </summary>
        public static int[] Operacion(string nro, int estado, int estadoFamilias, params string[] paths)
        {
            Ejecutar("INSERT INTO F3101 (NroOperacion, FechaCreacion, Raiz, Estado, TipoDocumentacion) VALUES (@p0, Now(), 'raiz', @p1, '000')", nro, estado);
            // Each Ejecutar uses a new connection, so the new Id is read as MAX(Id), which holds
            // as long as nothing else inserts in between.
            int idOperacion = Convert.ToInt32(Ejecutar("SELECT MAX(Id) FROM F3101"));
            int[] ids = new int[paths.Length];
            for (int i = 0; i < paths.Length; i++)
            {
                // Familia is the file name without extension and EsFinal is 1 only on the last
                // path; for a.pdf and b.pdf that gives family a with 0 and b with 1.
                Ejecutar("INSERT INTO FamiliasXF3101 (IdF3101, Familia, Path, Estado, EsFinal, SizeFile) VALUES (@p0, @p1, @p2, @p3, @p4, 1)",
                    idOperacion, Path.GetFileNameWithoutExtension(paths[i]), paths[i], estadoFamilias, i == paths.Length - 1 ? 1 : 0);
                ids[i] = Convert.ToInt32(Ejecutar("SELECT MAX(Id) FROM FamiliasXF3101"));
            }
            return ids;
        }

        public static int EstadoFamilia(int id)
        {
            // Convert.ToInt32 turns a null result into 0, so a missing Id reads like a family at
            // 0.
            return Convert.ToInt32(Ejecutar("SELECT Estado FROM FamiliasXF3101 WHERE Id = @p0", id));
        }

        public static int EstadoOperacion(int idFamilia)
        {
            // Takes a family Id and reads the state of the operation it belongs to.
            return Convert.ToInt32(Ejecutar("SELECT F3101.Estado FROM F3101 INNER JOIN FamiliasXF3101 ON F3101.Id = FamiliasXF3101.IdF3101 WHERE FamiliasXF3101.Id = @p0", idFamilia));
        }
    }
}
