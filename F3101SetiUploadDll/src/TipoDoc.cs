/*
 * Fixed set of document types, each with a code and a description. The constructor is private, so
 * DJDDJJ, DPOLIZA, DOTROS and DCONTRATO are the only instances, and values can be compared by
 * reference.
 */
namespace F3101SetiUploadDll
{
    public class TipoDoc
    {
        /// <summary>
        /// No access modifier, so the constructor is private and only this class can create
        /// instances.
        /// </summary>
        TipoDoc(string c, string d)
        {
            m_valor = c;
            m_desc = d;
        }

        protected readonly string m_valor;
        protected readonly string m_desc;

        public string Valor
        {
            get { return m_valor; }
        }

        public string Desc
        {
            get
            {
                return m_desc;
            }
        }

        #region tipos
        public static readonly TipoDoc DJDDJJ = new TipoDoc("DJDDJJ", "Declaraciones juradas");
        public static readonly TipoDoc DPOLIZA = new TipoDoc("DPOLIZA", "Poliza");
        public static readonly TipoDoc DOTROS = new TipoDoc("DOTROS", "Otros");
        public static readonly TipoDoc DCONTRATO = new TipoDoc("DCONTRATO", "Contrato");
        #endregion
    }
}
