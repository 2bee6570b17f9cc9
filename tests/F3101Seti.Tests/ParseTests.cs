/*
 * Checks the library's parsing helpers on small HTML strings and files. Each HTML parser reduces a
 * portal page to an F3101Response whose Code the tests pin, and ParseHTML is stepped through one
 * tag at a time. Beside these, the tests cover AttributeList lookups, InStr, the PDF header check,
 * enum parsing with a fallback, and which upload errors count as retryable.
 */
using F3101SetiUploadDll;
using Xunit;

namespace F3101Seti.Tests
{
    public class ParseTests
    {
        /// <summary>
        /// Where a page holds more than one known text, the case shows which check wins. A warning
        /// cell alone gives 1 even when divError says there is no session, which on its own gives
        /// -1. The two SIM error:324 pages give 3 and 8 according to the other words around that
        /// text.
        /// </summary>
        [Theory]
        [InlineData("<td class=\"fuenteAdvertenciaConfirmacion\">La DJ seleccionada ya ha sido redigitalizada</td>", 3)]
        [InlineData("<td class=\"fuenteAdvertenciaConfirmacion\">Otra advertencia</td><div id=\"divError\">Acceso denegado por no tener sesion activa</div>", 1)]
        [InlineData("<div id=\"divError\">Acceso denegado por no tener sesion activa</div>", -1)]
        [InlineData("<div id=\"divError\">Error detectado por el SIM error:324 porque ya fue digitalizado</div>", 3)]
        [InlineData("<div id=\"divError\">Error adjuntos  con extension  no permitida para el formulario.</div>", 4)]
        [InlineData("<div id=\"divError\">No puede presentar el  Legajo FIE4681729 el mismo no se encuentra asociado</div>", 5)]
        [InlineData("<div id=\"divError\">No se pudo obtener la fecha de destinacion F3101 Error detectado por el SIM error:324</div>", 8)]
        [InlineData("<div id=\"divError\">Algo inesperado</div>", 1)]
        [InlineData("<p>Presentacion de Declaraciones Juradas Aduaneras</p><p>Acuse de recibo de DJ</p>", 0)]
        [InlineData("<p>Acuse de recibo de DJ 15</p>", 7)]
        [InlineData("<p>nada conocido</p>", -2)]
        public void ParseUploadF3101_DaElCodigoDeCadaRespuestaEnElOrdenDeSusControles(string html, int codigo)
        {
            // Only Code is compared, so the parser's Message can change without failing these
            // cases.
            Assert.Equal(codigo, F3101Parse.parseUploadF3101(html).Code);
        }

        [Fact]
        public void ParseLoginHtml_ConMensajeEs1YSinMensajeEs0()
        {
            // A login page with a contenidoBlanco message gives 1 and carries the cell's text as
            // Message.
            F3101Response r = F3101Parse.parseLoginHtml("<td class=\"contenidoBlanco\">Debe ingresar su Clave Fiscal y confirmarla.</td>");
            Assert.Equal(1, r.Code);
            Assert.Equal("Debe ingresar su Clave Fiscal y confirmarla.", r.Message);
            // A page with no such cell, here only a token input, gives 0.
            Assert.Equal(0, F3101Parse.parseLoginHtml("<input name=\"token\" value=\"x\">").Code);
        }

        [Theory]
        [InlineData("<td class=\"content_title\">Declaraciones Juradas Aduaneras</td>", 0)]
        [InlineData("<td class=\"content_title\">Ingreso</td>", 1)]
        [InlineData("<p>sin titulo</p>", -1)]
        public void ParseNop_DistingueSesionActivaVencidaYPaginaDesconocida(string html, int codigo)
        {
            Assert.Equal(codigo, F3101Parse.parseNop(html).Code);
        }

        /// <summary>
        /// Parse returns 0 when it has just read a tag and otherwise returns the next text
        /// character, so this skips text up to the first tag. It returns null if the source runs
        /// out first.
        /// </summary>
        private static AttributeList PrimerTag(ParseHTML hp)
        {
            while (!hp.Eof())
                if (hp.Parse() == 0) return hp.GetTag();
            return null;
        }

        [Fact]
        public void ParseHTML_LeeAtributosConComillasSinComillasYSinValor()
        {
            ParseHTML hp = new ParseHTML();
            // The source mixes single quotes, double quotes, a bare value and a valueless
            // attribute, with text on both sides.
            hp.Source = "texto <input type='hidden' name=\"token\" value=abc checked>resto";
            AttributeList tag = PrimerTag(hp);

            Assert.Equal("input", tag.Name);
            Assert.Equal("hidden", tag["type"].Value);
            Assert.Equal('\'', tag["type"].Delim);
            // The lookup ignores case, so NAME finds name, and Delim keeps the quote that was
            // read.
            Assert.Equal('"', tag["NAME"].Delim);
            Assert.Equal("abc", tag["value"].Value);
            // An attribute without '=' has a null Value.
            Assert.Null(tag["checked"].Value);
            // BuildTag rebuilds the tag with each attribute's own delimiter, so the result matches
            // the source text exactly.
            Assert.Equal("<input type='hidden' name=\"token\" value=abc checked>", hp.BuildTag());
            // After the tag, parsing goes back to text and returns 'r', the first character of
            // "resto".
            Assert.Equal('r', hp.Parse());
        }

        [Fact]
        public void ParseHTML_SaltaComentariosYTerminaEnUnaEtiquetaCortada()
        {
            ParseHTML hp = new ParseHTML();
            // The comment comes back as one tag, so the input inside it is never read as a real
            // tag. The form tag has no closing '>'.
            hp.Source = "<!-- <input name=x> --><form name=\"myform\" action=\"http://h/a\"";
            Assert.Equal("!-- <input name=x> --", PrimerTag(hp).Name);
            AttributeList form = PrimerTag(hp);
            Assert.Equal("form", form.Name);
            Assert.Equal("http://h/a", form["action"].Value);
            // The cut-off form tag is still returned with its attributes, and the parser then
            // reaches the end.
            Assert.True(hp.Eof());
        }

        [Fact]
        public void AttributeList_BuscaSinDistinguirMayusculasYActualizaSinDuplicar()
        {
            AttributeList l = new AttributeList();
            l.Set("Name", "a");
            // Setting the same name in another case updates the existing entry instead of adding
            // one. A null value is stored as an empty string.
            l.Set("NAME", null);
            Assert.Equal(1, l.Count);
            Assert.Equal("", l["name"].Value);
            Assert.Null(l["otro"]);
            // Both a missing name and an out-of-range index give null rather than throwing.
            Assert.Null(l[5]);
        }

        [Fact]
        public void HelperString_InStrYIsFilePdf()
        {
            // InStr uses 1-based positions and gives 0 for no match. With true the match is
            // case-sensitive: "PDF" is found at 3, "pdf" is not.
            Assert.Equal(3, HelperString.InStr(1, "ABPDF", "PDF", true));
            Assert.Equal(0, HelperString.InStr(1, "ABPDF", "pdf", true));
            Assert.Equal(3, HelperString.InStr(1, "ABPDF", "pdf", false));
            // Starting at 4 passes the only "AB", and a start past the end also gives 0 instead of
            // throwing.
            Assert.Equal(0, HelperString.InStr(4, "ABPDF", "AB", false));
            Assert.Equal(0, HelperString.InStr(9, "ABPDF", "AB", false));

            string pdf = System.IO.Path.GetTempFileName(), html = System.IO.Path.GetTempFileName(), vacio = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(pdf, "%PDF-1.4\nresto");
            // This file contains %PDF, but not at the start, so it fails the check. The empty file
            // fails too.
            System.IO.File.WriteAllText(html, "<html>\n%PDF");
            Assert.True(HelperString.isFilePdf(pdf));
            Assert.False(HelperString.isFilePdf(html));
            Assert.False(HelperString.isFilePdf(vacio));
        }

        [Fact]
        public void EnumHelperParse_PorNombrePorNumeroOPorDefecto()
        {
            Assert.Equal(ErrorUpload.LegajoYaPresentado, EnumHelper.Parse("LegajoYaPresentado", ErrorUpload.Exception));
            // A numeric string matches the enum by value, so "-1" is AccesoDenegado. "2" matches
            // no value and falls back to the default, as does an unknown name.
            Assert.Equal(ErrorUpload.AccesoDenegado, EnumHelper.Parse("-1", ErrorUpload.Exception));
            Assert.Equal(ErrorUpload.Exception, EnumHelper.Parse("2", ErrorUpload.Exception));
            Assert.Equal(ErrorUpload.Exception, EnumHelper.Parse("ok", ErrorUpload.Exception));
        }

        [Theory]
        [InlineData(ErrorUpload.AccesoDenegado, true)]
        [InlineData(ErrorUpload.OK, true)]
        [InlineData(ErrorUpload.Exception, true)]
        [InlineData(ErrorUpload.LegajoYaPresentado, false)]
        [InlineData(ErrorUpload.ExtesionNoPermitida, false)]
        [InlineData(ErrorUpload.OK_GetTicket2, false)]
        public void Error_SoloReintentaSesionOkYExcepcion(ErrorUpload err, bool reprocesable)
        {
            // Only session loss, OK and Exception are retryable here. Errors about the file or the
            // DJ itself are not.
            Assert.Equal(reprocesable, Error.esReprocesable(err));
        }
    }
}
