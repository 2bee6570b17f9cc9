using System;

namespace F3101SetiUploadDll
{
    /// <summary>
    /// One family row as read for the grids. Only Estado can be changed after construction; all
    /// other values are fixed by the constructor.
    /// </summary>
    public class F3101
    {
        /// <summary>
        /// Parameters map to fields by position, and several have similar names, so callers must
        /// keep the order. Strings are stored as passed, including null.
        /// </summary>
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
            m_CodError = codErr;
            m_NroTicketAdicional = nroTicketAdicional;
            // The nroDocumentacio argument fills both NroDocumentacioPresentado and
            // NroDocumentacion.
            m_NroDocumentacioPresentado = nroDocumentacio;
            m_NroTicketEntrega = nroTicketEntrega;
            m_Ticket = ticket;
            m_NroDocumentacio = nroDocumentacio;
            m_TipoDocumentacion = tipoDocumentacion;
            m_RechazadoAFIP = rechazadoAFIP;
            m_RechazadoMotivo = rechazadoMotivo;
        }

        protected Int32 m_Id;
        /// <summary>
        /// Row parity of this value sets the alternating back colour in the form's grids.
        /// </summary>
        protected Int32 m_IdF3101;
        protected string m_NroOperacion;
        protected string m_Path;
        protected int m_Estado;
        protected int m_Segundos;
        protected int m_Intentos;
        protected string m_Familia;
        protected string m_DescError;
        protected string m_CodError;
        protected string m_NroTicketAdicional;
        protected string m_NroDocumentacioPresentado;
        protected string m_NroTicketEntrega;
        protected string m_NroDocumentacio;
        protected string m_TipoDocumentacion;

        protected string m_RechazadoAFIP;
        protected string m_RechazadoMotivo;
        

        protected string m_Ticket;

        public Int32 Id
        {
            get
            {
                return m_Id;
            }
        }
        public string Path
        {
            get { return m_Path; }
        }
        /// <summary>
        /// The form maps this code to an icon: 0, 5, 7, 8, 10 and 15 have their own images, and any
        /// other value shows red.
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
        public Int32 IdF3101
        {
            get { return m_IdF3101; }
        }
        public string NroOperacion
        {
            get { return m_NroOperacion; }
        }
        public string Familia
        {
            get { return m_Familia; }
        }
        /// <summary>
        /// Path of the downloaded receipt file. For state 15 the form opens it with the shell if
        /// the file exists.
        /// </summary>
        public string Ticket
        {
            get { return m_Ticket; }
        }
        public string DescError
        {
            get { return m_DescError; }
        }
        public string CodError
        {
            get { return m_CodError; }
        }
        public string NroTicketAdicional
        {
            get { return m_NroTicketAdicional; }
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
