/*
 * Row model for one family of an operation as Form1 shows it. llenarGrilla reads eight of its
 * properties into the six grid columns, the row Tag and the row colour. showMsgEstado reads its
 * state, error and ticket values for the detail view. Values arrive through the long constructor
 * or through setters, and properties without a setter are filled only by the constructor.
 */
using System;

namespace F3101SetiForm
{
    public class F3101
    {
        /// <summary>
        /// Leaves every string null and every number 0.
        /// </summary>
        public F3101()
        {
        }

        public F3101(Int32 id, Int32 idF3101, string path, int estado, int segundosIntervalo, int reintentos, string nroOperacion, string familia, string descErr,
            string codErr, string nroTicketAdicional, string nroTicketEntrega, string nroDocumentacio,
            string tipoDocumentacion, string nroDocumentacion, string ticket, string rechazadoAFIP, string rechazadoMotivo)
        {
            m_Id = id;
            m_IdF3101 = idF3101;
            m_NroOperacion = nroOperacion;
            m_Path = path;
            m_Estado = estado;
            m_Segundos = segundosIntervalo;
            m_Intentos = reintentos;
            m_Familia = familia;
            m_DescError = descErr;
            // Convert.ToInt32 on the string turns null into 0, so "404" gives 404. An empty or
            // non-numeric string throws FormatException, and the object is then not built.
            m_CodError = Convert.ToInt32(codErr);
            m_NroTicketAdicional = nroTicketAdicional;
            // The nroDocumentacio argument fills NroDocumentacioPresentado, and nroDocumentacion
            // fills NroDocumentacion.
            m_NroDocumentacioPresentado = nroDocumentacio;
            m_NroTicketEntrega = nroTicketEntrega;
            m_Ticket = ticket;
            m_NroDocumentacio = nroDocumentacion;
            m_TipoDocumentacion = tipoDocumentacion;
            m_RechazadoAFIP = rechazadoAFIP;
            m_RechazadoMotivo = rechazadoMotivo;
        }

        protected Int32 m_Id;
        protected Int32 m_IdF3101;
        protected string m_NroOperacion;
        protected string m_Path;
        protected int m_Estado;
        protected int m_Segundos;
        protected int m_Intentos;
        protected string m_Familia;
        protected string m_DescError;
        protected int m_CodError;
        protected string m_NroTicketAdicional;
        protected string m_NroDocumentacioPresentado;
        protected string m_NroTicketEntrega;
        protected string m_NroDocumentacio;
        protected string m_TipoDocumentacion;

        protected string m_RechazadoAFIP;
        protected string m_RechazadoMotivo;
        

        protected string m_Ticket;
        /// <summary>
        /// Neither constructor sets m_EsFinal or m_IdFamilias, so both stay 0 until their setters
        /// run.
        /// </summary>
        protected int m_EsFinal;
        protected Int32 m_IdFamilias;

        /// <summary>
        /// llenarGrilla stores Id in each row's Tag. The double-click and right-click handlers read
        /// it back as the id they pass to getF3101ById and to the context-menu actions.
        /// </summary>
        public Int32 Id
        {
            get
            {
                return m_Id;
            }
            set { m_Id = value; }
        }
        public string Path
        {
            get { return m_Path; }
        }
        /// <summary>
        /// Path of the family's file; the same value as Path.
        /// </summary>
        public string FullPath
        {
            get { return m_Path; }
            set { m_Path = value; }
        }
        public int EsFinal
        {
            get { return m_EsFinal; }
            set { m_EsFinal = value; }
        }
        public Int32 IdFamilias
        {
            get { return m_IdFamilias; }
            set { m_IdFamilias = value; }
        }
        /// <summary>
        /// getImageFromEstado picks the row icon from this value, and showMsgEstado chooses its
        /// message from it.
        /// </summary>
        public int Estado
        {
            get { return m_Estado; }
            set { m_Estado = value; }
        }
        public int Segundos
        {
            get { return m_Segundos; }
        }
        public int Intentos
        {
            get { return m_Intentos; }
        }
        /// <summary>
        /// setBackColorRow colours rows by whether this number is even or odd.
        /// </summary>
        public Int32 IdF3101
        {
            get { return m_IdF3101; }
            set { m_IdF3101 = value; }
        }
        public string NroOperacion
        {
            get { return m_NroOperacion; }
            set { m_NroOperacion = value; }
        }
        public string Familia
        {
            get { return m_Familia; }
            set { m_Familia = value; }
        }
        /// <summary>
        /// For state 15, showMsgEstado hands this string to the shell as a file name to open.
        /// </summary>
        public string Ticket
        {
            get { return m_Ticket; }
            set { m_Ticket = value; }
        }
        public string DescError
        {
            get { return m_DescError; }
            set { m_DescError = value; }
        }
        public int CodError
        {
            get { return m_CodError; }
            set { m_CodError = value; }
        }
        public string NroTicketAdicional
        {
            get { return m_NroTicketAdicional; }
        }
        /// <summary>
        /// The operation's NroTicketEntregaAdicional column; the same value as NroTicketAdicional.
        /// </summary>
        public string NroTicketEntregaAdicional
        {
            get { return m_NroTicketAdicional; }
            set { m_NroTicketAdicional = value; }
        }
        public string NroTicketEntrega
        {
            get { return m_NroTicketEntrega; }
        }
        public string NroDocumentacioPresentado
        {
            get { return m_NroDocumentacioPresentado; }
        }
        public string TipoDocumentacion
        {
            get { return m_TipoDocumentacion; }
            set { m_TipoDocumentacion = value; }
        }
        public string NroDocumentacion
        {
            get { return m_NroDocumentacio; }
        }

        public string RechazadoAFIP
        {
            get { return m_RechazadoAFIP; }
        }

        public string RechazadoMotivo
        {
            get { return m_RechazadoMotivo; }
        }

    }
}
