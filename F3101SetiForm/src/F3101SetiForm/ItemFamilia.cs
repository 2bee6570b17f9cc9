/*
 * One family file of an Operacion as uploadF3101 handles it. FullPath is checked on disk and
 * uploaded, Familia and Id go into logs and error records, and parent points back to the owning
 * operation. The constructor fills everything except parent and EsFinal, which stay null and 0
 * until set.
 */
using System;

namespace F3101SetiForm
{
    public class ItemFamilia
    {
        public ItemFamilia()
        {
        }

        public ItemFamilia(Int32 id, Int32 idItemFamilia, string path, int estado, int segundosIntervalo, int reintentos, string nroOperacion, string familiaDesc, string badFile)
        {
            m_Id = id;
            m_IdFamilia = idItemFamilia;
            m_NroOperacion = nroOperacion;
            m_Path = path;
            m_Estado = estado;
            m_Segundos = segundosIntervalo;
            m_Intentos = reintentos;
            m_Familia = familiaDesc;
            m_BadFile = badFile;
        }

        /// <summary>
        /// uploadF3101 reads parent.IdOperacion in its log line for an item reported as already
        /// processed, so parent must be set for any item that can reach that branch.
        /// </summary>
        public Operacion parent;

        protected Int32 m_Id;
        protected Int32 m_IdFamilia;
        protected string m_NroOperacion;
        protected string m_Path;
        protected int m_Estado;
        protected int m_Segundos;
        protected int m_Intentos;
        protected string m_Familia;
        protected int m_EsFinal;
        

        protected string m_BadFile;

        public Int32 Id
        {
            get
            {
                return m_Id;
            }
            set { m_Id = value; }
        }
        public string FullPath
        {
            get { return m_Path; }
            set { m_Path = value; }
        }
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
        /// Returns m_IdFamilia, which comes from the constructor's idItemFamilia argument; there is
        /// no setter.
        /// </summary>
        public Int32 IdF3101
        {
            get { return m_IdFamilia; }
        }

        public string NroOperacion
        {
            get { return m_NroOperacion; }
        }

        public string Familia
        {
            get { return m_Familia; }
            set { m_Familia = value; }
        }

        public int EsFinal
        {
            get { return m_EsFinal; }
            set { m_EsFinal = value; }
        }
    }
}
