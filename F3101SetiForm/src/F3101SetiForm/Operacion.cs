/*
 * One operation with its ordered list of family items; uploadF3101 walks getFamilia() in list
 * order. The list is shared by reference: the full constructor keeps the list it is given,
 * getFamilia returns that same object, and add appends to it, so a change made through any of them
 * is seen by all.
 */
using System;
using System.Collections.Generic;

namespace F3101SetiForm
{
    public class Operacion 
    {    
        public Operacion()
        {
            // Starts with an empty list so add works at once; every other field stays null or 0.
            m_Familia = new List<ItemFamilia>();
        }

        public Operacion(Int32 idOperacion, int idTipoDocumentacion, int tipoDocumentacion, int estado, List<ItemFamilia> familia,
            string path, string nroOperacion, string nroTicketEntrega, string nroTicket, string cuit)
        {
            m_Estado = estado;
            m_Path = path;
            m_IdOperacion = idOperacion;
            // A null familia is stored as it is. add then throws NullReferenceException, and
            // getFamilia returns null, which the foreach in uploadF3101 cannot walk.
            m_Familia = familia;
            m_NroOperacion = nroOperacion;
            m_NroTicketEntrega = nroTicketEntrega;
            m_NroTicket = nroTicket;
            m_IdTipoDocumentacion = idTipoDocumentacion;
            m_TipoDocumentacion = tipoDocumentacion;
            m_cuit = cuit; 
        }
        public string Path
        {
            get { return m_Path; }
        }
        public int Estado
        {
            get { return m_Estado; }
            set { m_Estado = value; }
        }
        public string NroOperacion
        {
            get { return m_NroOperacion; }
            set { m_NroOperacion = value; }
        }
        public string NroTicketEntrega
        {
            get { return m_NroTicketEntrega; }
            set { m_NroTicketEntrega = value; }
        }

        public string NroTicket
        {
            get { return m_NroTicket; }
            set { m_NroTicket = value; }
        }
        public Int32 IdOperacion
        {
            get { return m_IdOperacion; }
            set { m_IdOperacion = value; }
        }

        /// <summary>
        /// Neither constructor sets this, so it is null until the setter runs.
        /// </summary>
        public string Raiz
        {
            get { return m_Raiz; }
            set { m_Raiz = value; }
        }

        public int TipoDocumentacion
        {
            get { return m_TipoDocumentacion; }
        }

        public int IdTipoDocumentacion
        {
            get { return m_IdTipoDocumentacion; }
        }

        public string Cuit
        {
            get { return m_cuit; }
        }

        public List<ItemFamilia> getFamilia()
        {
            return m_Familia;
        }
        /// <summary>
        /// Replaces the list reference. Lists obtained earlier from getFamilia still point to the
        /// old list.
        /// </summary>
        public void setFamilia(List<ItemFamilia> f)
        {
            m_Familia = f;
        }

        public void add(ItemFamilia item)
        {
            m_Familia.Add(item);
        }

        protected int m_TipoDocumentacion;
        protected int m_IdTipoDocumentacion;
        protected Int32 m_IdOperacion;
        protected string m_Path;
        protected string m_NroOperacion;
        protected string m_NroTicketEntrega;
        protected string m_NroTicket;
        protected int m_Estado;
        protected List<ItemFamilia> m_Familia;
        protected string m_cuit;
        protected string m_Raiz;
    }
}
