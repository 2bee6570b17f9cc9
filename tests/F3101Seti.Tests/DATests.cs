/*
 * Checks the state rules the upload jobs rely on by calling DA and OperacionDA against a database
 * rebuilt before each test. Every test seeds operations and their families with Db.Operacion,
 * which returns the family Ids. It then calls the data methods and reads Estado, Ticket or
 * LogError back through Db. The Estado numbers seen here are the ones the calls set: the queue
 * hands out 0, 5 and 8, taking an operation moves it to 2, and an operation reaches 15 once its
 * families are all at 15.
 */
using System.Collections.Generic;
using System.Linq;
using F3101SetiForm;
using Xunit;

namespace F3101Seti.Tests
{
    /// <summary>
    /// The data rules the jobs rest on, through DA and OperacionDA on a database made from the
    /// schema, through the MyOleDB stand-in.
    /// </summary>
    public class DATests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so this runs before every Fact and no test
        /// sees rows or queue state left by another.
        /// </summary>
        public DATests()
        {
            Db.Nueva();
        }

        /// <summary>
        /// Collapses a result to its distinct operation numbers, sorted with the default string
        /// comparer, so the asserts depend neither on row order nor on how many rows one operation
        /// yields; digits sort before letters, giving 24001IC04, 99IC0499, IC0424001.
        /// </summary>
        private static List<string> Nros(List<F3101> l)
        {
            return l.Select(f => f.NroOperacion).Distinct().OrderBy(n => n).ToList();
        }

        [Fact]
        public void ProximoPendiente_RecorreLaColaUnaVezYTerminaEnNull()
        {
            // Operation states in Id order are 0, 5, 15 and 8; C at 15 is the one the queue must
            // pass over.
            Db.Operacion("A", 0, 0, "a1.pdf", "a2.pdf");
            Db.Operacion("B", 5, 5, "b1.pdf");
            Db.Operacion("C", 15, 15, "c1.pdf");
            Db.Operacion("D", 8, 8, "d1.pdf");
            // A is tagged with another NameComputer and is still handed out first, so that column
            // does not filter the queue.
            Db.Ejecutar("UPDATE F3101 SET NameComputer = 'otra' WHERE NroOperacion = 'A'");

            Operacion a = DA.getF3101ProximoPendiente();
            Assert.Equal("A", a.NroOperacion);
            // Families come back in insertion order, named after the file without its extension,
            // and each one points back to the same Operacion object.
            Assert.Equal(new[] { "a1", "a2" }, a.getFamilia().Select(f => f.Familia));
            Assert.Same(a, a.getFamilia()[0].parent);
            Assert.Equal("B", DA.getF3101ProximoPendiente().NroOperacion);
            Assert.Equal("D", DA.getF3101ProximoPendiente().NroOperacion);
            // Past D the queue yields null instead of wrapping round to A.
            Assert.Null(DA.getF3101ProximoPendiente());

            // Being handed out moved A's operation to 2, so even after the reset the queue stays
            // empty, as A is no longer in a state it hands out.
            Assert.Equal(2, Db.EstadoOperacion(a.getFamilia()[0].Id));
            DA.resetF3101ProximoPendiente();
            Assert.Null(DA.getF3101ProximoPendiente());
        }

        [Fact]
        public void EstadosDeFamiliaYOperacion_LaOperacionCierraSoloConTodasEn15()
        {
            int[] ids = Db.Operacion("A", 0, 0, "a1.pdf", "a2.pdf");
            Operacion op = DA.getF3101ProximoPendiente();
            ItemFamilia f1 = op.getFamilia()[0], f2 = op.getFamilia()[1];

            // updateProcesadoOK sets only f1 to 10; isProccess is then true for f1 and false for
            // f2, which is still at 0.
            DA.updateProcesadoOK(f1);
            Assert.Equal(10, Db.EstadoFamilia(ids[0]));
            Assert.True(DA.isProccess(f1));
            Assert.False(DA.isProccess(f2));
            DA.updateTicket(f1, "a1.ticket.pdf");
            // With f2 still at 0, updateOperacionOk leaves the operation at 2, the value it got
            // from the queue, instead of closing it.
            DA.updateOperacionOk(op);
            Assert.Equal(2, Db.EstadoOperacion(ids[0]));

            // Each failure pair sets the family and then its operation, and the operation follows
            // the latest pair: 8, then 7, then 5, after which hasError is true.
            DA.updateProcesadoErrorTicket(f2);
            DA.updateOperacionErrorTicket(op);
            Assert.Equal(8, Db.EstadoFamilia(ids[1]));
            Assert.Equal(8, Db.EstadoOperacion(ids[1]));
            DA.updateProcesadoProblema(f2);
            DA.updateOperacionProblema(op);
            Assert.Equal(7, Db.EstadoOperacion(ids[1]));
            DA.updateProcesadoError(f2);
            DA.updateOperacionError(op);
            Assert.Equal(5, Db.EstadoFamilia(ids[1]));
            Assert.Equal(5, Db.EstadoOperacion(ids[1]));
            Assert.True(DA.hasError());

            // Once f2 also has a ticket the operation closes at 15; the final check on f1 shows
            // that updateTicket left it in a state isProccess15 accepts.
            DA.updateTicket(f2, "a2.ticket.pdf");
            DA.updateOperacionOk(op);
            Assert.Equal(15, Db.EstadoOperacion(ids[1]));

            F3101 leida = DA.getF3101ById(ids[0]);
            Assert.Equal("a1.ticket.pdf", leida.Ticket);
            Assert.True(DA.isProccess15(leida));
        }

        [Fact]
        public void GetF3101ById_TraeElUltimoErrorDeLaFamilia()
        {
            int[] ids = Db.Operacion("A", 5, 5, "a1.pdf");
            // Two errors are logged on one family and the later insert wins; an unknown Id such as
            // 999 yields null rather than throwing.
            DA.InsertError(11, "primero", ids[0]);
            DA.InsertError(4, "ultimo", ids[0]);
            F3101 f = DA.getF3101ById(ids[0]);
            Assert.Equal(4, f.CodError);
            Assert.Equal("ultimo", f.DescError);
            Assert.Null(DA.getF3101ById(999));
        }

        [Fact]
        public void Grillas_CadaConsultaSeleccionaSusEstados()
        {
            // One operation per state: 0, 7, 2, 15 and 20. The active grid takes all but 20,
            // errors take 7 and 2, pending only 0 and inconsistencies only 2.
            Db.Operacion("P", 0, 0, "p.pdf");
            Db.Operacion("E", 7, 7, "e.pdf");
            Db.Operacion("I", 2, 2, "i.pdf");
            Db.Operacion("OK", 15, 15, "ok.pdf");
            Db.Operacion("X", 20, 20, "x.pdf");

            Assert.Equal(new[] { "E", "I", "OK", "P" }, Nros(DA.getActivasF3101()));
            Assert.Equal(new[] { "E", "I" }, Nros(DA.getAllsF3101Error()));
            Assert.Equal(new[] { "P" }, Nros(DA.getAllsF3101Pendientes()));
            Assert.Equal(new[] { "I" }, Nros(DA.getInconsistenciasF3101()));
            // The seeded TipoDocumentacion '000' reads back as Leg. Completo, and the empty
            // additional ticket as --.
            Assert.Equal("Leg. Completo", DA.getActivasF3101()[0].TipoDocumentacion);
            Assert.Equal("--", DA.getActivasF3101()[0].NroTicketEntregaAdicional);
        }

        [Fact]
        public void Busqueda_ExactaEmpiezaTerminaYContiene()
        {
            Db.Operacion("24001IC04", 0, 0, "1.pdf");
            Db.Operacion("IC0424001", 0, 0, "2.pdf");
            Db.Operacion("99IC0499", 0, 0, "3.pdf");

            // The four flags after the text choose exact, starts-with, ends-with and contains;
            // IC04 sits at the end, the middle and the start of the three numbers, so only
            // contains returns all three.
            Assert.Equal(new[] { "24001IC04" }, Nros(DA.getActivasF3101("24001IC04", true, false, false, false)));
            Assert.Equal(new[] { "24001IC04" }, Nros(DA.getActivasF3101("24001", false, true, false, false)));
            Assert.Equal(new[] { "IC0424001" }, Nros(DA.getActivasF3101("24001", false, false, true, false)));
            Assert.Equal(new[] { "24001IC04", "99IC0499", "IC0424001" }, Nros(DA.getActivasF3101("IC04", false, false, false, true)));
        }

        [Fact]
        public void Borrar_SoloSinFamiliasProcesadasYLaOperacionSaleDeGrillasYCola()
        {
            // A has its family at 15 and may not be deleted, while B at 5 may; both checks take a
            // family Id, not an operation Id.
            int[] procesada = Db.Operacion("A", 8, 15, "a1.pdf");
            int[] ids = Db.Operacion("B", 5, 5, "b1.pdf", "b2.pdf");
            Assert.False(OperacionDA.esBorrableOperacion(procesada[0]));
            Assert.True(OperacionDA.esBorrableOperacion(ids[1]));

            // Families are deleted first, then the operation; afterwards B is gone from both grids
            // and the queue hands out only A, still at 8.
            OperacionDA.borrarFamilias(ids[1]);
            OperacionDA.borrarOperacion(ids[1]);

            Assert.DoesNotContain("B", Nros(DA.getActivasF3101()));
            Assert.DoesNotContain("B", Nros(DA.getAllsF3101Error()));
            Assert.Equal("A", DA.getF3101ProximoPendiente().NroOperacion);
            Assert.Null(DA.getF3101ProximoPendiente());
        }

        [Fact]
        public void Reprocesar_SoloOperacionEn7ConFamiliasEn7()
        {
            // A is 7 with its family at 7, B is 7 but its family is at 8, and C has its family at
            // 7 but the operation at 5, so only A passes both checks.
            int[] ids = Db.Operacion("A", 7, 7, "a1.pdf");
            int[] sinFamilia7 = Db.Operacion("B", 7, 8, "b1.pdf");
            int[] otra = Db.Operacion("C", 5, 7, "c1.pdf");
            Assert.False(OperacionDA.esReProcesableOperacion(otra[0]));
            Assert.False(OperacionDA.hasFamiliaEn7(sinFamilia7[0]));
            Assert.True(OperacionDA.esReProcesableOperacion(ids[0]) && OperacionDA.hasFamiliaEn7(ids[0]));

            OperacionDA.reprocesarFamilias(ids[0]);
            OperacionDA.resetListado(ids[0]);
            Assert.Equal(0, Db.EstadoFamilia(ids[0]));
            Assert.Equal(0, Db.EstadoOperacion(ids[0]));
            // ExecuteScalar returns DBNull for a NULL column, and as long? turns anything that is
            // not a long into null, so this passes once Listado is cleared.
            Assert.Null(Db.Ejecutar("SELECT Listado FROM F3101 WHERE NroOperacion = 'A'") as long?);
        }

        [Fact]
        public void ReprocesarInconsistente_SoloOperacionEn2ConFamiliasEn2()
        {
            int[] ids = Db.Operacion("A", 2, 2, "a1.pdf");
            // B's family is at 2 but its operation is at 7, so it is refused.
            int[] otra = Db.Operacion("B", 7, 2, "b1.pdf");
            Assert.False(OperacionDA.esReProcesableInconsistente(otra[0]));
            Assert.True(OperacionDA.esReProcesableInconsistente(ids[0]) && OperacionDA.hasFamiliaEn2(ids[0]));

            OperacionDA.reprocesarFamiliasEn2(ids[0]);
            OperacionDA.resetListado(ids[0]);
            Assert.False(OperacionDA.hasFamiliaEn2(ids[0]));
            // With no family left at 2, the queue hands A out again.
            Assert.Equal("A", DA.getF3101ProximoPendiente().NroOperacion);
        }

        [Fact]
        public void Cerrar_SoloFamiliaEn8YLaOperacionCierraConTodasEn15()
        {
            int[] ids = Db.Operacion("A", 8, 8, "a1.pdf", "a2.pdf");
            // Moving ids[0] to 15 leaves only ids[1] at 8; the closable check refuses the 15 and
            // accepts the 8.
            Db.Ejecutar("UPDATE FamiliasXF3101 SET Estado = 15 WHERE Id = @p0", ids[0]);
            Assert.False(OperacionDA.esCerrableFamilia(ids[0]));
            Assert.True(OperacionDA.esCerrableFamilia(ids[1]));
            Assert.Equal("A", OperacionDA.getNroOperacionByIdFamilia(ids[1]));
            Assert.Equal("a2", OperacionDA.getFamiliaDescById(ids[1]));

            // The family goes to 15, its listing is reset, and the operation, found from the
            // family Id, closes because both families are now at 15.
            OperacionDA.Set15CuandoEstaEn8(ids[1]);
            OperacionDA.resetListado(ids[1]);
            DA.updateOperacionOkById(OperacionDA.getIdOperacionByIdFamilia(ids[1]));
            Assert.Equal(15, Db.EstadoFamilia(ids[1]));
            Assert.Equal(15, Db.EstadoOperacion(ids[1]));
        }
    }
}
