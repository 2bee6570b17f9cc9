/*
 * Turns a family description into a numeric status code by looking it up in twelve static
 * dictionaries; each dictionary maps StatusF3101 description constants to StatusF3101 codes. The
 * constructor probes the dictionaries in a fixed order and keeps the first hit. The result
 * therefore depends only on which dictionaries hold the description and on that order. Each
 * dictionary fills itself the first time its property is read while empty, and later reads return
 * the same instance. A description found in none of them gives DescFamilia "DESCONOCIDO" and
 * IdFamilia -2.
 */
using System.Collections.Generic;

namespace F3101SetiUploadDll
{
    /// <summary>
    /// Instances cannot change after construction: DescFamilia and IdFamilia have no setters, and
    /// only the constructor writes their backing fields.
    /// </summary>
    public class DocumentacionStatus
    {

        /// <summary>
        /// Reads the dictionaries through their properties, so the first construction fills
        /// StatusDescCreadasPresentar, and each later dictionary fills only when the else-if chain
        /// reaches its test. A description found in the first dictionary leaves the other eleven
        /// untouched, while an unknown one runs the whole chain and fills all twelve. A null
        /// descripcion makes the first ContainsKey throw ArgumentNullException before any field is
        /// set.
        /// </summary>
        public DocumentacionStatus(string descripcion)
        {
            // The first dictionary whose keys contain the exact text sets both fields, so the
            // order of the branches is the priority among dictionaries that share a key. Example:
            // StatusF3101.DescRectif is a key here with CreadaAPresentar and also a key of
            // StatusDescProcesadasOK with ProcesadaOK. This test succeeds first, so IdFamilia
            // becomes CreadaAPresentar. Moving a test higher in the chain changes the result for
            // every description both dictionaries hold.
            if (StatusDescCreadasPresentar.ContainsKey(descripcion))
            {
                // A matched description is stored exactly as it was passed, so DescFamilia equals
                // the key that matched.
                m_DescFamilia = descripcion;
                m_IdFamilia = (int)StatusDescCreadasPresentar[descripcion];
            }
            else if(StatusDescProcesadasOK.ContainsKey(descripcion))
            {
                m_DescFamilia = descripcion;
                m_IdFamilia = (int)StatusDescProcesadasOK[descripcion];
            }
            else if (StatusDescErrorPresentar.ContainsKey(descripcion))
            {
                m_DescFamilia = descripcion;
                m_IdFamilia = (int)StatusDescErrorPresentar[descripcion];
            }
            else if (StatusDescPendViaFactura.ContainsKey(descripcion))
            {
                m_DescFamilia = descripcion;
                m_IdFamilia = (int)StatusDescPendViaFactura[descripcion];
            }
            else if (StatusDescRechazadaAdmin.ContainsKey(descripcion))
            {
                m_DescFamilia = descripcion;
                m_IdFamilia = (int)StatusDescRechazadaAdmin[descripcion];
            }
            else if (StatusDescRechazadaAfip.ContainsKey(descripcion))
            {
                m_DescFamilia = descripcion;
                m_IdFamilia = (int)StatusDescRechazadaAfip[descripcion];
            }
            else if (StatusDescRechazadaProcesando.ContainsKey(descripcion))
            {
                m_DescFamilia = descripcion;
                m_IdFamilia = (int)StatusDescRechazadaProcesando[descripcion];
            }
            else if (StatusDescRegistrados.ContainsKey(descripcion))
            {
                m_DescFamilia = descripcion;
                m_IdFamilia = (int)StatusDescRegistrados[descripcion];
            }
            else if (StatusDescReRegistrados.ContainsKey(descripcion))
            {
                m_DescFamilia = descripcion;
                m_IdFamilia = (int)StatusDescReRegistrados[descripcion];
            }
            else if (StatusDescProcesandoAfip.ContainsKey(descripcion))
            {
                m_DescFamilia = descripcion;
                m_IdFamilia = (int)StatusDescProcesandoAfip[descripcion];
            }
            else if (StatusDescProcesandoSeti.ContainsKey(descripcion))
            {
                m_DescFamilia = descripcion;
                m_IdFamilia = (int)StatusDescProcesandoSeti[descripcion];
            }
            else if (StatusDescRechazadaGenerica.ContainsKey(descripcion))
            {
                m_DescFamilia = descripcion;
                m_IdFamilia = (int)StatusDescRechazadaGenerica[descripcion];
            }
            else
            {
                // The keys use the default ordinal, case-sensitive string comparison. Text that
                // differs from a StatusF3101 description only in letter case or by a trailing
                // blank misses all twelve tests and ends here.
                m_DescFamilia = "DESCONOCIDO";
                m_IdFamilia = -2; // para poder procesar ok en la DA
            }
        }


        #region Status F3101
        //CREADA A PRESENTAR:
        static Dictionary<string, int> creadasPresentar = new Dictionary<string, int>();
        /// <summary>
        /// Backing stores for the twelve properties below. All twelve share the same 37 core
        /// descriptions, DescPresentacion plus DescF3001 through DescQuiebra, and differ only in
        /// which of DescOficializacion, DescLq and DescAFIP they add. DescOficializacion is missing
        /// from StatusDescRechazadaAdmin and StatusDescRechazadaGenerica. DescLq is missing from
        /// StatusDescProcesadasOK, StatusDescRegistrados, StatusDescProcesandoAfip and
        /// StatusDescProcesandoSeti. DescAFIP is missing from StatusDescProcesadasOK,
        /// StatusDescErrorPresentar, StatusDescPendViaFactura, StatusDescRechazadaAfip and
        /// StatusDescRechazadaProcesando.
        /// </summary>
        static Dictionary<string, int> processOK = new Dictionary<string, int>();
        /// <summary>
        /// Static, so all instances and all callers of the properties share one set of dictionaries
        /// per AppDomain.
        /// </summary>
        static Dictionary<string, int> errorPresentar = new Dictionary<string, int>();
        static Dictionary<string, int> pendViaFactura = new Dictionary<string, int>();
        static Dictionary<string, int> rechazadaAdmin = new Dictionary<string, int>();
        static Dictionary<string, int> rechazadaAfip = new Dictionary<string, int>();
        static Dictionary<string, int> rechazadaProcesando = new Dictionary<string, int>();
        static Dictionary<string, int> registrados = new Dictionary<string, int>();
        static Dictionary<string, int> reRegistrados = new Dictionary<string, int>();
        static Dictionary<string, int> procesandoAfip = new Dictionary<string, int>();
        static Dictionary<string, int> procesandoSeti = new Dictionary<string, int>();
        static Dictionary<string, int> rechazadaGenerica = new Dictionary<string, int>();

        /// <summary>
        /// Has forty keys: every description constant this class adds anywhere, DescLq and DescAFIP
        /// included. Thirty-nine map to CreadaAPresentar. This dictionary is the first one the
        /// constructor tests.
        /// </summary>
        public static Dictionary<string, int> StatusDescCreadasPresentar
        {
            get
            {
                // Count == 0 is the only "not filled yet" test. If a caller clears the returned
                // dictionary, the next read refills it; if a caller removes only some entries, the
                // dictionary stays partial and is never refilled. Dictionary.Add throws
                // ArgumentException on a repeated key, so the StatusF3101 description constants
                // must all be distinct. Otherwise the first read throws after some entries are in,
                // Count is no longer 0, and later reads return that partial dictionary.
                if (creadasPresentar.Count == 0)
                {
                    creadasPresentar.Add(StatusF3101.DescPresentacion, StatusF3101.CreadaAPresentar);
                    creadasPresentar.Add(StatusF3101.DescOficializacion, StatusF3101.CreadaAPresentar);
                    creadasPresentar.Add(StatusF3101.DescF3001, StatusF3101.CreadaAPresentar);
                    creadasPresentar.Add(StatusF3101.DescF3005, StatusF3101.CreadaAPresentar);
                    creadasPresentar.Add(StatusF3101.DescF3008, StatusF3101.CreadaAPresentar);
                    creadasPresentar.Add(StatusF3101.DescF3015, StatusF3101.CreadaAPresentar);
                    creadasPresentar.Add(StatusF3101.DescNCF, StatusF3101.CreadaAPresentar);
                    creadasPresentar.Add(StatusF3101.DescInforme, StatusF3101.CreadaAPresentar);
                    creadasPresentar.Add(StatusF3101.DescRectif, StatusF3101.CreadaAPresentar);
                    creadasPresentar.Add(StatusF3101.DescSenas, StatusF3101.CreadaAPresentar);
                    creadasPresentar.Add(StatusF3101.DescTitulos, StatusF3101.CreadaAPresentar);
                    creadasPresentar.Add(StatusF3101.DescAPL1, StatusF3101.CreadaAPresentar);
                    creadasPresentar.Add(StatusF3101.DescAPL2, StatusF3101.CreadaAPresentar);
                    creadasPresentar.Add(StatusF3101.DescEstruc, StatusF3101.CreadaAPresentar);
                    creadasPresentar.Add(StatusF3101.DescBackup, StatusF3101.CreadaAPresentar);
                    creadasPresentar.Add(StatusF3101.DescMNFC, StatusF3101.CreadaAPresentar);
                    creadasPresentar.Add(StatusF3101.DescMNFD, StatusF3101.CreadaAPresentar);
                    creadasPresentar.Add(StatusF3101.DescPlan, StatusF3101.CreadaAPresentar);
                    creadasPresentar.Add(StatusF3101.DescCobranza, StatusF3101.CreadaAPresentar);
                    creadasPresentar.Add(StatusF3101.DescCtaReg, StatusF3101.CreadaAPresentar);
                    creadasPresentar.Add(StatusF3101.DescL7844, StatusF3101.CreadaAPresentar);
                    creadasPresentar.Add(StatusF3101.DescContratoP, StatusF3101.CreadaAPresentar);
                    creadasPresentar.Add(StatusF3101.DescApp, StatusF3101.CreadaAPresentar);
                    creadasPresentar.Add(StatusF3101.DescAGC, StatusF3101.CreadaAPresentar);
                    creadasPresentar.Add(StatusF3101.DescAGD, StatusF3101.CreadaAPresentar);
                    creadasPresentar.Add(StatusF3101.DescSolTrf, StatusF3101.CreadaAPresentar);
                    creadasPresentar.Add(StatusF3101.DescSSalida, StatusF3101.CreadaAPresentar);
                    creadasPresentar.Add(StatusF3101.DescSEntrada, StatusF3101.CreadaAPresentar);
                    creadasPresentar.Add(StatusF3101.DescApa, StatusF3101.CreadaAPresentar);
                    creadasPresentar.Add(StatusF3101.DescDDJJAci, StatusF3101.CreadaAPresentar);
                    creadasPresentar.Add(StatusF3101.DescObser, StatusF3101.CreadaAPresentar);
                    creadasPresentar.Add(StatusF3101.DescDoe, StatusF3101.CreadaAPresentar);
                    creadasPresentar.Add(StatusF3101.DescSrv, StatusF3101.CreadaAPresentar);
                    creadasPresentar.Add(StatusF3101.DescHomologacion, StatusF3101.CreadaAPresentar);
                    creadasPresentar.Add(StatusF3101.DescDJCptivos, StatusF3101.CreadaAPresentar);
                    creadasPresentar.Add(StatusF3101.DescPegar, StatusF3101.CreadaAPresentar);
                    creadasPresentar.Add(StatusF3101.DescPegae, StatusF3101.CreadaAPresentar);
                    creadasPresentar.Add(StatusF3101.DescQuiebra, StatusF3101.CreadaAPresentar);
                    // DescLq has an entry here, while StatusDescProcesadasOK,
                    // StatusDescRegistrados, StatusDescProcesandoAfip and StatusDescProcesandoSeti
                    // have none.
                    creadasPresentar.Add(StatusF3101.DescLq, StatusF3101.CreadaAPresentar);
                    // The only entry with a different value: DescAFIP gets CreadaAPresentarAfip
                    // instead of CreadaAPresentar. This dictionary is tested first, so new
                    // DocumentacionStatus(StatusF3101.DescAFIP).IdFamilia is CreadaAPresentarAfip.
                    creadasPresentar.Add(StatusF3101.DescAFIP, StatusF3101.CreadaAPresentarAfip);

                }
                // Returns the live static instance, not a copy, so entries a caller adds or
                // removes change what every later constructor finds.
                return creadasPresentar;
            }
        }

        /// <summary>
        /// Has thirty-eight keys, all mapped to ProcesadaOK: the core descriptions plus
        /// DescOficializacion, but neither DescLq nor DescAFIP. Reading DescLq or DescAFIP from it
        /// through the indexer throws KeyNotFoundException, so ContainsKey or TryGetValue must come
        /// first.
        /// </summary>
        public static Dictionary<string, int> StatusDescProcesadasOK
        {
            get
            {
                if (processOK.Count == 0)
                {
                    //PROCESADA OK
                    processOK.Add(StatusF3101.DescPresentacion, StatusF3101.ProcesadaOK);
                    processOK.Add(StatusF3101.DescOficializacion, StatusF3101.ProcesadaOK);
                    // DescRectif is added here right after DescOficializacion, earlier than in the
                    // other lists. Insertion order does not affect lookups.
                    processOK.Add(StatusF3101.DescRectif, StatusF3101.ProcesadaOK);
                    processOK.Add(StatusF3101.DescF3001, StatusF3101.ProcesadaOK);
                    processOK.Add(StatusF3101.DescF3005, StatusF3101.ProcesadaOK);
                    processOK.Add(StatusF3101.DescF3008, StatusF3101.ProcesadaOK);
                    processOK.Add(StatusF3101.DescF3015, StatusF3101.ProcesadaOK);
                    processOK.Add(StatusF3101.DescNCF, StatusF3101.ProcesadaOK);
                    processOK.Add(StatusF3101.DescInforme, StatusF3101.ProcesadaOK);
                    processOK.Add(StatusF3101.DescSenas, StatusF3101.ProcesadaOK);
                    processOK.Add(StatusF3101.DescTitulos, StatusF3101.ProcesadaOK);
                    processOK.Add(StatusF3101.DescAPL1, StatusF3101.ProcesadaOK);
                    processOK.Add(StatusF3101.DescAPL2, StatusF3101.ProcesadaOK);
                    processOK.Add(StatusF3101.DescEstruc, StatusF3101.ProcesadaOK);
                    processOK.Add(StatusF3101.DescBackup, StatusF3101.ProcesadaOK);
                    processOK.Add(StatusF3101.DescMNFC, StatusF3101.ProcesadaOK);
                    processOK.Add(StatusF3101.DescMNFD, StatusF3101.ProcesadaOK);
                    processOK.Add(StatusF3101.DescPlan, StatusF3101.ProcesadaOK);
                    processOK.Add(StatusF3101.DescCobranza, StatusF3101.ProcesadaOK);
                    processOK.Add(StatusF3101.DescCtaReg, StatusF3101.ProcesadaOK);
                    processOK.Add(StatusF3101.DescL7844, StatusF3101.ProcesadaOK);
                    processOK.Add(StatusF3101.DescContratoP, StatusF3101.ProcesadaOK);
                    processOK.Add(StatusF3101.DescApp, StatusF3101.ProcesadaOK);
                    processOK.Add(StatusF3101.DescAGC, StatusF3101.ProcesadaOK);
                    processOK.Add(StatusF3101.DescAGD, StatusF3101.ProcesadaOK);
                    processOK.Add(StatusF3101.DescSolTrf, StatusF3101.ProcesadaOK);
                    processOK.Add(StatusF3101.DescSSalida, StatusF3101.ProcesadaOK);
                    processOK.Add(StatusF3101.DescSEntrada, StatusF3101.ProcesadaOK);
                    processOK.Add(StatusF3101.DescApa, StatusF3101.ProcesadaOK);
                    processOK.Add(StatusF3101.DescDDJJAci, StatusF3101.ProcesadaOK);
                    processOK.Add(StatusF3101.DescObser, StatusF3101.ProcesadaOK);
                    processOK.Add(StatusF3101.DescDoe, StatusF3101.ProcesadaOK);
                    processOK.Add(StatusF3101.DescSrv, StatusF3101.ProcesadaOK);
                    processOK.Add(StatusF3101.DescHomologacion, StatusF3101.ProcesadaOK);
                    processOK.Add(StatusF3101.DescDJCptivos, StatusF3101.ProcesadaOK);
                    processOK.Add(StatusF3101.DescPegar, StatusF3101.ProcesadaOK);
                    processOK.Add(StatusF3101.DescPegae, StatusF3101.ProcesadaOK);
                    processOK.Add(StatusF3101.DescQuiebra, StatusF3101.ProcesadaOK);
                }
                return processOK;
            }
        }

        /// <summary>
        /// Has thirty-nine keys mapped to ErrorPresentar: the same set as
        /// StatusDescCreadasPresentar minus DescAFIP. It is the third test in the constructor
        /// chain.
        /// </summary>
        public static Dictionary<string, int> StatusDescErrorPresentar
        {
            get
            {
                if (errorPresentar.Count == 0)
                {
                    //ERROR A PRESENTAR
                    errorPresentar.Add(StatusF3101.DescPresentacion, StatusF3101.ErrorPresentar);
                    errorPresentar.Add(StatusF3101.DescOficializacion, StatusF3101.ErrorPresentar);
                    errorPresentar.Add(StatusF3101.DescF3001, StatusF3101.ErrorPresentar);
                    errorPresentar.Add(StatusF3101.DescF3005, StatusF3101.ErrorPresentar);
                    errorPresentar.Add(StatusF3101.DescF3008, StatusF3101.ErrorPresentar);
                    errorPresentar.Add(StatusF3101.DescF3015, StatusF3101.ErrorPresentar);
                    errorPresentar.Add(StatusF3101.DescNCF, StatusF3101.ErrorPresentar);
                    errorPresentar.Add(StatusF3101.DescInforme, StatusF3101.ErrorPresentar);
                    errorPresentar.Add(StatusF3101.DescRectif, StatusF3101.ErrorPresentar);
                    errorPresentar.Add(StatusF3101.DescSenas, StatusF3101.ErrorPresentar);
                    errorPresentar.Add(StatusF3101.DescTitulos, StatusF3101.ErrorPresentar);
                    errorPresentar.Add(StatusF3101.DescAPL1, StatusF3101.ErrorPresentar);
                    errorPresentar.Add(StatusF3101.DescAPL2, StatusF3101.ErrorPresentar);
                    errorPresentar.Add(StatusF3101.DescEstruc, StatusF3101.ErrorPresentar);
                    errorPresentar.Add(StatusF3101.DescBackup, StatusF3101.ErrorPresentar);
                    errorPresentar.Add(StatusF3101.DescMNFC, StatusF3101.ErrorPresentar);
                    errorPresentar.Add(StatusF3101.DescMNFD, StatusF3101.ErrorPresentar);
                    errorPresentar.Add(StatusF3101.DescPlan, StatusF3101.ErrorPresentar);
                    errorPresentar.Add(StatusF3101.DescCobranza, StatusF3101.ErrorPresentar);
                    errorPresentar.Add(StatusF3101.DescCtaReg, StatusF3101.ErrorPresentar);
                    errorPresentar.Add(StatusF3101.DescL7844, StatusF3101.ErrorPresentar);
                    errorPresentar.Add(StatusF3101.DescContratoP, StatusF3101.ErrorPresentar);
                    errorPresentar.Add(StatusF3101.DescApp, StatusF3101.ErrorPresentar);
                    errorPresentar.Add(StatusF3101.DescAGC, StatusF3101.ErrorPresentar);
                    errorPresentar.Add(StatusF3101.DescAGD, StatusF3101.ErrorPresentar);
                    errorPresentar.Add(StatusF3101.DescSolTrf, StatusF3101.ErrorPresentar);
                    errorPresentar.Add(StatusF3101.DescSSalida, StatusF3101.ErrorPresentar);
                    errorPresentar.Add(StatusF3101.DescSEntrada, StatusF3101.ErrorPresentar);
                    errorPresentar.Add(StatusF3101.DescApa, StatusF3101.ErrorPresentar);
                    errorPresentar.Add(StatusF3101.DescDDJJAci, StatusF3101.ErrorPresentar);
                    errorPresentar.Add(StatusF3101.DescObser, StatusF3101.ErrorPresentar);
                    errorPresentar.Add(StatusF3101.DescDoe, StatusF3101.ErrorPresentar);
                    errorPresentar.Add(StatusF3101.DescSrv, StatusF3101.ErrorPresentar);
                    errorPresentar.Add(StatusF3101.DescHomologacion, StatusF3101.ErrorPresentar);
                    errorPresentar.Add(StatusF3101.DescDJCptivos, StatusF3101.ErrorPresentar);
                    errorPresentar.Add(StatusF3101.DescPegar, StatusF3101.ErrorPresentar);
                    errorPresentar.Add(StatusF3101.DescPegae, StatusF3101.ErrorPresentar);
                    errorPresentar.Add(StatusF3101.DescQuiebra, StatusF3101.ErrorPresentar);
                    // DescLq ends this list, and no DescAFIP entry follows, so a DescAFIP lookup
                    // here misses.
                    errorPresentar.Add(StatusF3101.DescLq, StatusF3101.ErrorPresentar);

                }

                return errorPresentar;
            }
        }

        /// <summary>
        /// Has thirty-nine keys mapped to PendViaFactura, with exactly the key set of
        /// StatusDescErrorPresentar: the core descriptions, DescOficializacion and DescLq, and no
        /// DescAFIP. It is the fourth test in the chain.
        /// </summary>
        public static Dictionary<string, int> StatusDescPendViaFactura
        {
            get
            {
                if (pendViaFactura.Count == 0)
                {
                    //PENDIENTE VIA FACTURA
                    pendViaFactura.Add(StatusF3101.DescPresentacion, StatusF3101.PendViaFactura);
                    pendViaFactura.Add(StatusF3101.DescOficializacion, StatusF3101.PendViaFactura);
                    pendViaFactura.Add(StatusF3101.DescF3001, StatusF3101.PendViaFactura);
                    pendViaFactura.Add(StatusF3101.DescF3005, StatusF3101.PendViaFactura);
                    pendViaFactura.Add(StatusF3101.DescF3008, StatusF3101.PendViaFactura);
                    pendViaFactura.Add(StatusF3101.DescF3015, StatusF3101.PendViaFactura);
                    pendViaFactura.Add(StatusF3101.DescNCF, StatusF3101.PendViaFactura);
                    pendViaFactura.Add(StatusF3101.DescInforme, StatusF3101.PendViaFactura);
                    pendViaFactura.Add(StatusF3101.DescRectif, StatusF3101.PendViaFactura);
                    pendViaFactura.Add(StatusF3101.DescSenas, StatusF3101.PendViaFactura);
                    pendViaFactura.Add(StatusF3101.DescTitulos, StatusF3101.PendViaFactura);
                    pendViaFactura.Add(StatusF3101.DescAPL1, StatusF3101.PendViaFactura);
                    pendViaFactura.Add(StatusF3101.DescAPL2, StatusF3101.PendViaFactura);
                    pendViaFactura.Add(StatusF3101.DescEstruc, StatusF3101.PendViaFactura);
                    pendViaFactura.Add(StatusF3101.DescBackup, StatusF3101.PendViaFactura);
                    pendViaFactura.Add(StatusF3101.DescMNFC, StatusF3101.PendViaFactura);
                    pendViaFactura.Add(StatusF3101.DescMNFD, StatusF3101.PendViaFactura);
                    pendViaFactura.Add(StatusF3101.DescPlan, StatusF3101.PendViaFactura);
                    pendViaFactura.Add(StatusF3101.DescCobranza, StatusF3101.PendViaFactura);
                    pendViaFactura.Add(StatusF3101.DescCtaReg, StatusF3101.PendViaFactura);
                    pendViaFactura.Add(StatusF3101.DescL7844, StatusF3101.PendViaFactura);
                    pendViaFactura.Add(StatusF3101.DescContratoP, StatusF3101.PendViaFactura);
                    pendViaFactura.Add(StatusF3101.DescApp, StatusF3101.PendViaFactura);
                    pendViaFactura.Add(StatusF3101.DescAGC, StatusF3101.PendViaFactura);
                    pendViaFactura.Add(StatusF3101.DescAGD, StatusF3101.PendViaFactura);
                    pendViaFactura.Add(StatusF3101.DescSolTrf, StatusF3101.PendViaFactura);
                    pendViaFactura.Add(StatusF3101.DescSSalida, StatusF3101.PendViaFactura);
                    pendViaFactura.Add(StatusF3101.DescSEntrada, StatusF3101.PendViaFactura);
                    pendViaFactura.Add(StatusF3101.DescApa, StatusF3101.PendViaFactura);
                    pendViaFactura.Add(StatusF3101.DescDDJJAci, StatusF3101.PendViaFactura);
                    pendViaFactura.Add(StatusF3101.DescObser, StatusF3101.PendViaFactura);
                    pendViaFactura.Add(StatusF3101.DescDoe, StatusF3101.PendViaFactura);
                    pendViaFactura.Add(StatusF3101.DescSrv, StatusF3101.PendViaFactura);
                    pendViaFactura.Add(StatusF3101.DescHomologacion, StatusF3101.PendViaFactura);
                    pendViaFactura.Add(StatusF3101.DescDJCptivos, StatusF3101.PendViaFactura);
                    pendViaFactura.Add(StatusF3101.DescPegar, StatusF3101.PendViaFactura);
                    pendViaFactura.Add(StatusF3101.DescPegae, StatusF3101.PendViaFactura);
                    pendViaFactura.Add(StatusF3101.DescQuiebra, StatusF3101.PendViaFactura);
                    pendViaFactura.Add(StatusF3101.DescLq, StatusF3101.PendViaFactura);

                }
                return pendViaFactura;
            }
        }

        /// <summary>
        /// Has thirty-nine keys: DescOficializacion is not added, while DescLq and DescAFIP are.
        /// Thirty-eight map to RechazadaADMINISTRATIVAMENTE and DescAFIP maps to
        /// CreadaAPresentarAfip, so reading this dictionary directly for DescAFIP does not give the
        /// rejection code.
        /// </summary>
        public static Dictionary<string, int> StatusDescRechazadaAdmin
        {
            get
            {
                if (rechazadaAdmin.Count == 0)
                {
                    //RECHAZADA ADMINISTRATIVAMENTE 
                    rechazadaAdmin.Add(StatusF3101.DescPresentacion, StatusF3101.RechazadaADMINISTRATIVAMENTE);
                    // The list goes straight from DescPresentacion to DescF3001, so
                    // ContainsKey(StatusF3101.DescOficializacion) is false here, as it is in
                    // StatusDescRechazadaGenerica.
                    rechazadaAdmin.Add(StatusF3101.DescF3001, StatusF3101.RechazadaADMINISTRATIVAMENTE);
                    rechazadaAdmin.Add(StatusF3101.DescF3005, StatusF3101.RechazadaADMINISTRATIVAMENTE);
                    rechazadaAdmin.Add(StatusF3101.DescF3008, StatusF3101.RechazadaADMINISTRATIVAMENTE);
                    rechazadaAdmin.Add(StatusF3101.DescF3015, StatusF3101.RechazadaADMINISTRATIVAMENTE);
                    rechazadaAdmin.Add(StatusF3101.DescNCF, StatusF3101.RechazadaADMINISTRATIVAMENTE);
                    rechazadaAdmin.Add(StatusF3101.DescInforme, StatusF3101.RechazadaADMINISTRATIVAMENTE);
                    rechazadaAdmin.Add(StatusF3101.DescRectif, StatusF3101.RechazadaADMINISTRATIVAMENTE);
                    rechazadaAdmin.Add(StatusF3101.DescSenas, StatusF3101.RechazadaADMINISTRATIVAMENTE);
                    rechazadaAdmin.Add(StatusF3101.DescTitulos, StatusF3101.RechazadaADMINISTRATIVAMENTE);
                    rechazadaAdmin.Add(StatusF3101.DescAPL1, StatusF3101.RechazadaADMINISTRATIVAMENTE);
                    rechazadaAdmin.Add(StatusF3101.DescAPL2, StatusF3101.RechazadaADMINISTRATIVAMENTE);
                    rechazadaAdmin.Add(StatusF3101.DescEstruc, StatusF3101.RechazadaADMINISTRATIVAMENTE);
                    rechazadaAdmin.Add(StatusF3101.DescBackup, StatusF3101.RechazadaADMINISTRATIVAMENTE);
                    rechazadaAdmin.Add(StatusF3101.DescMNFC, StatusF3101.RechazadaADMINISTRATIVAMENTE);
                    rechazadaAdmin.Add(StatusF3101.DescMNFD, StatusF3101.RechazadaADMINISTRATIVAMENTE);
                    rechazadaAdmin.Add(StatusF3101.DescPlan, StatusF3101.RechazadaADMINISTRATIVAMENTE);
                    rechazadaAdmin.Add(StatusF3101.DescCobranza, StatusF3101.RechazadaADMINISTRATIVAMENTE);
                    rechazadaAdmin.Add(StatusF3101.DescCtaReg, StatusF3101.RechazadaADMINISTRATIVAMENTE);
                    rechazadaAdmin.Add(StatusF3101.DescL7844, StatusF3101.RechazadaADMINISTRATIVAMENTE);
                    rechazadaAdmin.Add(StatusF3101.DescContratoP, StatusF3101.RechazadaADMINISTRATIVAMENTE);
                    rechazadaAdmin.Add(StatusF3101.DescApp, StatusF3101.RechazadaADMINISTRATIVAMENTE);
                    rechazadaAdmin.Add(StatusF3101.DescAGC, StatusF3101.RechazadaADMINISTRATIVAMENTE);
                    rechazadaAdmin.Add(StatusF3101.DescAGD, StatusF3101.RechazadaADMINISTRATIVAMENTE);
                    rechazadaAdmin.Add(StatusF3101.DescSolTrf, StatusF3101.RechazadaADMINISTRATIVAMENTE);
                    rechazadaAdmin.Add(StatusF3101.DescSSalida, StatusF3101.RechazadaADMINISTRATIVAMENTE);
                    rechazadaAdmin.Add(StatusF3101.DescSEntrada, StatusF3101.RechazadaADMINISTRATIVAMENTE);
                    rechazadaAdmin.Add(StatusF3101.DescApa, StatusF3101.RechazadaADMINISTRATIVAMENTE);
                    rechazadaAdmin.Add(StatusF3101.DescDDJJAci, StatusF3101.RechazadaADMINISTRATIVAMENTE);
                    rechazadaAdmin.Add(StatusF3101.DescObser, StatusF3101.RechazadaADMINISTRATIVAMENTE);
                    rechazadaAdmin.Add(StatusF3101.DescDoe, StatusF3101.RechazadaADMINISTRATIVAMENTE);
                    rechazadaAdmin.Add(StatusF3101.DescSrv, StatusF3101.RechazadaADMINISTRATIVAMENTE);
                    rechazadaAdmin.Add(StatusF3101.DescHomologacion, StatusF3101.RechazadaADMINISTRATIVAMENTE);
                    rechazadaAdmin.Add(StatusF3101.DescDJCptivos, StatusF3101.RechazadaADMINISTRATIVAMENTE);
                    rechazadaAdmin.Add(StatusF3101.DescPegar, StatusF3101.RechazadaADMINISTRATIVAMENTE);
                    rechazadaAdmin.Add(StatusF3101.DescPegae, StatusF3101.RechazadaADMINISTRATIVAMENTE);
                    rechazadaAdmin.Add(StatusF3101.DescQuiebra, StatusF3101.RechazadaADMINISTRATIVAMENTE);
                    rechazadaAdmin.Add(StatusF3101.DescLq, StatusF3101.RechazadaADMINISTRATIVAMENTE);
                    // DescAFIP gets the same value here as in StatusDescCreadasPresentar,
                    // CreadaAPresentarAfip, unlike the other thirty-eight entries of this
                    // dictionary.
                    rechazadaAdmin.Add(StatusF3101.DescAFIP, StatusF3101.CreadaAPresentarAfip);

                }
                return rechazadaAdmin;
            }
        }

        /// <summary>
        /// Has thirty-nine keys mapped to RechazadaPorAFIP: the core descriptions with
        /// DescOficializacion and DescLq, and no DescAFIP. It is the sixth test in the chain.
        /// </summary>
        public static Dictionary<string, int> StatusDescRechazadaAfip
        {
            get
            {
                if (rechazadaAfip.Count == 0)
                {
                    //RECHAZADA AFIP
                    rechazadaAfip.Add(StatusF3101.DescPresentacion, StatusF3101.RechazadaPorAFIP);
                    rechazadaAfip.Add(StatusF3101.DescOficializacion, StatusF3101.RechazadaPorAFIP);
                    rechazadaAfip.Add(StatusF3101.DescF3001, StatusF3101.RechazadaPorAFIP);
                    rechazadaAfip.Add(StatusF3101.DescF3005, StatusF3101.RechazadaPorAFIP);
                    rechazadaAfip.Add(StatusF3101.DescF3008, StatusF3101.RechazadaPorAFIP);
                    rechazadaAfip.Add(StatusF3101.DescF3015, StatusF3101.RechazadaPorAFIP);
                    rechazadaAfip.Add(StatusF3101.DescNCF, StatusF3101.RechazadaPorAFIP);
                    rechazadaAfip.Add(StatusF3101.DescInforme, StatusF3101.RechazadaPorAFIP);
                    rechazadaAfip.Add(StatusF3101.DescRectif, StatusF3101.RechazadaPorAFIP);
                    rechazadaAfip.Add(StatusF3101.DescSenas, StatusF3101.RechazadaPorAFIP);
                    rechazadaAfip.Add(StatusF3101.DescTitulos, StatusF3101.RechazadaPorAFIP);
                    rechazadaAfip.Add(StatusF3101.DescAPL1, StatusF3101.RechazadaPorAFIP);
                    rechazadaAfip.Add(StatusF3101.DescAPL2, StatusF3101.RechazadaPorAFIP);
                    rechazadaAfip.Add(StatusF3101.DescEstruc, StatusF3101.RechazadaPorAFIP);
                    rechazadaAfip.Add(StatusF3101.DescBackup, StatusF3101.RechazadaPorAFIP);
                    rechazadaAfip.Add(StatusF3101.DescMNFC, StatusF3101.RechazadaPorAFIP);
                    rechazadaAfip.Add(StatusF3101.DescMNFD, StatusF3101.RechazadaPorAFIP);
                    rechazadaAfip.Add(StatusF3101.DescPlan, StatusF3101.RechazadaPorAFIP);
                    rechazadaAfip.Add(StatusF3101.DescCobranza, StatusF3101.RechazadaPorAFIP);
                    rechazadaAfip.Add(StatusF3101.DescCtaReg, StatusF3101.RechazadaPorAFIP);
                    rechazadaAfip.Add(StatusF3101.DescL7844, StatusF3101.RechazadaPorAFIP);
                    rechazadaAfip.Add(StatusF3101.DescContratoP, StatusF3101.RechazadaPorAFIP);
                    rechazadaAfip.Add(StatusF3101.DescApp, StatusF3101.RechazadaPorAFIP);
                    rechazadaAfip.Add(StatusF3101.DescAGC, StatusF3101.RechazadaPorAFIP);
                    rechazadaAfip.Add(StatusF3101.DescAGD, StatusF3101.RechazadaPorAFIP);
                    rechazadaAfip.Add(StatusF3101.DescSolTrf, StatusF3101.RechazadaPorAFIP);
                    rechazadaAfip.Add(StatusF3101.DescSSalida, StatusF3101.RechazadaPorAFIP);
                    rechazadaAfip.Add(StatusF3101.DescSEntrada, StatusF3101.RechazadaPorAFIP);
                    rechazadaAfip.Add(StatusF3101.DescApa, StatusF3101.RechazadaPorAFIP);
                    rechazadaAfip.Add(StatusF3101.DescDDJJAci, StatusF3101.RechazadaPorAFIP);
                    rechazadaAfip.Add(StatusF3101.DescObser, StatusF3101.RechazadaPorAFIP);
                    rechazadaAfip.Add(StatusF3101.DescDoe, StatusF3101.RechazadaPorAFIP);
                    rechazadaAfip.Add(StatusF3101.DescSrv, StatusF3101.RechazadaPorAFIP);
                    rechazadaAfip.Add(StatusF3101.DescHomologacion, StatusF3101.RechazadaPorAFIP);
                    rechazadaAfip.Add(StatusF3101.DescDJCptivos, StatusF3101.RechazadaPorAFIP);
                    rechazadaAfip.Add(StatusF3101.DescPegar, StatusF3101.RechazadaPorAFIP);
                    rechazadaAfip.Add(StatusF3101.DescPegae, StatusF3101.RechazadaPorAFIP);
                    rechazadaAfip.Add(StatusF3101.DescQuiebra, StatusF3101.RechazadaPorAFIP);
                    rechazadaAfip.Add(StatusF3101.DescLq, StatusF3101.RechazadaPorAFIP);

                }
                return rechazadaAfip;
            }
        }

        /// <summary>
        /// Has the same thirty-nine keys as StatusDescRechazadaAfip, each mapped to
        /// RechazadaPorProcesando. The two differ only in value, so for any key they share, the
        /// chain order decides which one applies, and StatusDescRechazadaAfip is tested first.
        /// </summary>
        public static Dictionary<string, int> StatusDescRechazadaProcesando
        {
            get
            {
                if (rechazadaProcesando.Count == 0)
                {
                    //RECHAZADA PROCESANDO
                    rechazadaProcesando.Add(StatusF3101.DescPresentacion, StatusF3101.RechazadaPorProcesando);
                    rechazadaProcesando.Add(StatusF3101.DescOficializacion, StatusF3101.RechazadaPorProcesando);
                    rechazadaProcesando.Add(StatusF3101.DescF3001, StatusF3101.RechazadaPorProcesando);
                    rechazadaProcesando.Add(StatusF3101.DescF3005, StatusF3101.RechazadaPorProcesando);
                    rechazadaProcesando.Add(StatusF3101.DescF3008, StatusF3101.RechazadaPorProcesando);
                    rechazadaProcesando.Add(StatusF3101.DescF3015, StatusF3101.RechazadaPorProcesando);
                    rechazadaProcesando.Add(StatusF3101.DescNCF, StatusF3101.RechazadaPorProcesando);
                    rechazadaProcesando.Add(StatusF3101.DescInforme, StatusF3101.RechazadaPorProcesando);
                    rechazadaProcesando.Add(StatusF3101.DescRectif, StatusF3101.RechazadaPorProcesando);
                    rechazadaProcesando.Add(StatusF3101.DescSenas, StatusF3101.RechazadaPorProcesando);
                    rechazadaProcesando.Add(StatusF3101.DescTitulos, StatusF3101.RechazadaPorProcesando);
                    rechazadaProcesando.Add(StatusF3101.DescAPL1, StatusF3101.RechazadaPorProcesando);
                    rechazadaProcesando.Add(StatusF3101.DescAPL2, StatusF3101.RechazadaPorProcesando);
                    rechazadaProcesando.Add(StatusF3101.DescEstruc, StatusF3101.RechazadaPorProcesando);
                    rechazadaProcesando.Add(StatusF3101.DescBackup, StatusF3101.RechazadaPorProcesando);
                    rechazadaProcesando.Add(StatusF3101.DescMNFC, StatusF3101.RechazadaPorProcesando);
                    rechazadaProcesando.Add(StatusF3101.DescMNFD, StatusF3101.RechazadaPorProcesando);
                    rechazadaProcesando.Add(StatusF3101.DescPlan, StatusF3101.RechazadaPorProcesando);
                    rechazadaProcesando.Add(StatusF3101.DescCobranza, StatusF3101.RechazadaPorProcesando);
                    rechazadaProcesando.Add(StatusF3101.DescCtaReg, StatusF3101.RechazadaPorProcesando);
                    rechazadaProcesando.Add(StatusF3101.DescL7844, StatusF3101.RechazadaPorProcesando);
                    rechazadaProcesando.Add(StatusF3101.DescContratoP, StatusF3101.RechazadaPorProcesando);
                    rechazadaProcesando.Add(StatusF3101.DescApp, StatusF3101.RechazadaPorProcesando);
                    rechazadaProcesando.Add(StatusF3101.DescAGC, StatusF3101.RechazadaPorProcesando);
                    rechazadaProcesando.Add(StatusF3101.DescAGD, StatusF3101.RechazadaPorProcesando);
                    rechazadaProcesando.Add(StatusF3101.DescSolTrf, StatusF3101.RechazadaPorProcesando);
                    rechazadaProcesando.Add(StatusF3101.DescSSalida, StatusF3101.RechazadaPorProcesando);
                    rechazadaProcesando.Add(StatusF3101.DescSEntrada, StatusF3101.RechazadaPorProcesando);
                    rechazadaProcesando.Add(StatusF3101.DescApa, StatusF3101.RechazadaPorProcesando);
                    rechazadaProcesando.Add(StatusF3101.DescDDJJAci, StatusF3101.RechazadaPorProcesando);
                    rechazadaProcesando.Add(StatusF3101.DescObser, StatusF3101.RechazadaPorProcesando);
                    rechazadaProcesando.Add(StatusF3101.DescDoe, StatusF3101.RechazadaPorProcesando);
                    rechazadaProcesando.Add(StatusF3101.DescSrv, StatusF3101.RechazadaPorProcesando);
                    rechazadaProcesando.Add(StatusF3101.DescHomologacion, StatusF3101.RechazadaPorProcesando);
                    rechazadaProcesando.Add(StatusF3101.DescDJCptivos, StatusF3101.RechazadaPorProcesando);
                    rechazadaProcesando.Add(StatusF3101.DescPegar, StatusF3101.RechazadaPorProcesando);
                    rechazadaProcesando.Add(StatusF3101.DescPegae, StatusF3101.RechazadaPorProcesando);
                    rechazadaProcesando.Add(StatusF3101.DescQuiebra, StatusF3101.RechazadaPorProcesando);
                    rechazadaProcesando.Add(StatusF3101.DescLq, StatusF3101.RechazadaPorProcesando);

                }
                return rechazadaProcesando;
            }
        }

        /// <summary>
        /// Has thirty-nine keys, all mapped to Registrada: the core descriptions,
        /// DescOficializacion and DescAFIP, with no DescLq entry.
        /// </summary>
        public static Dictionary<string, int> StatusDescRegistrados
        {
            get
            {
                if (registrados.Count == 0)
                {
                    //REGISTRADA
                    registrados.Add(StatusF3101.DescPresentacion, StatusF3101.Registrada);
                    registrados.Add(StatusF3101.DescOficializacion, StatusF3101.Registrada);
                    registrados.Add(StatusF3101.DescF3001, StatusF3101.Registrada);
                    registrados.Add(StatusF3101.DescF3005, StatusF3101.Registrada);
                    registrados.Add(StatusF3101.DescF3008, StatusF3101.Registrada);
                    registrados.Add(StatusF3101.DescF3015, StatusF3101.Registrada);
                    registrados.Add(StatusF3101.DescNCF, StatusF3101.Registrada);
                    registrados.Add(StatusF3101.DescInforme, StatusF3101.Registrada);
                    registrados.Add(StatusF3101.DescRectif, StatusF3101.Registrada);
                    registrados.Add(StatusF3101.DescSenas, StatusF3101.Registrada);
                    registrados.Add(StatusF3101.DescTitulos, StatusF3101.Registrada);
                    registrados.Add(StatusF3101.DescAPL1, StatusF3101.Registrada);
                    registrados.Add(StatusF3101.DescAPL2, StatusF3101.Registrada);
                    registrados.Add(StatusF3101.DescEstruc, StatusF3101.Registrada);
                    registrados.Add(StatusF3101.DescBackup, StatusF3101.Registrada);
                    registrados.Add(StatusF3101.DescMNFC, StatusF3101.Registrada);
                    registrados.Add(StatusF3101.DescMNFD, StatusF3101.Registrada);
                    registrados.Add(StatusF3101.DescPlan, StatusF3101.Registrada);
                    registrados.Add(StatusF3101.DescCobranza, StatusF3101.Registrada);
                    registrados.Add(StatusF3101.DescCtaReg, StatusF3101.Registrada);
                    registrados.Add(StatusF3101.DescL7844, StatusF3101.Registrada);
                    registrados.Add(StatusF3101.DescContratoP, StatusF3101.Registrada);
                    registrados.Add(StatusF3101.DescApp, StatusF3101.Registrada);
                    registrados.Add(StatusF3101.DescAGC, StatusF3101.Registrada);
                    registrados.Add(StatusF3101.DescAGD, StatusF3101.Registrada);
                    registrados.Add(StatusF3101.DescSolTrf, StatusF3101.Registrada);
                    registrados.Add(StatusF3101.DescSSalida, StatusF3101.Registrada);
                    registrados.Add(StatusF3101.DescSEntrada, StatusF3101.Registrada);
                    registrados.Add(StatusF3101.DescApa, StatusF3101.Registrada);
                    registrados.Add(StatusF3101.DescDDJJAci, StatusF3101.Registrada);
                    registrados.Add(StatusF3101.DescObser, StatusF3101.Registrada);
                    registrados.Add(StatusF3101.DescDoe, StatusF3101.Registrada);
                    registrados.Add(StatusF3101.DescSrv, StatusF3101.Registrada);
                    registrados.Add(StatusF3101.DescHomologacion, StatusF3101.Registrada);
                    registrados.Add(StatusF3101.DescDJCptivos, StatusF3101.Registrada);
                    registrados.Add(StatusF3101.DescPegar, StatusF3101.Registrada);
                    registrados.Add(StatusF3101.DescPegae, StatusF3101.Registrada);
                    registrados.Add(StatusF3101.DescQuiebra, StatusF3101.Registrada);
                    // DescAFIP maps to Registrada here, whereas StatusDescReRegistrados maps it to
                    // CreadaAPresentar.
                    registrados.Add(StatusF3101.DescAFIP, StatusF3101.Registrada);

                }
                return registrados;
            }
        }

        /// <summary>
        /// Has forty keys, the same set as StatusDescCreadasPresentar. Thirty-nine map to
        /// Reregistrada, and DescAFIP maps to the plain CreadaAPresentar rather than
        /// CreadaAPresentarAfip.
        /// </summary>
        public static Dictionary<string, int> StatusDescReRegistrados
        {
            get
            {
                if (reRegistrados.Count == 0)
                {
                    //RE-REGISTRADA
                    reRegistrados.Add(StatusF3101.DescPresentacion, StatusF3101.Reregistrada);
                    reRegistrados.Add(StatusF3101.DescOficializacion, StatusF3101.Reregistrada);
                    reRegistrados.Add(StatusF3101.DescF3001, StatusF3101.Reregistrada);
                    reRegistrados.Add(StatusF3101.DescF3005, StatusF3101.Reregistrada);
                    reRegistrados.Add(StatusF3101.DescF3008, StatusF3101.Reregistrada);
                    reRegistrados.Add(StatusF3101.DescF3015, StatusF3101.Reregistrada);
                    reRegistrados.Add(StatusF3101.DescNCF, StatusF3101.Reregistrada);
                    reRegistrados.Add(StatusF3101.DescInforme, StatusF3101.Reregistrada);
                    reRegistrados.Add(StatusF3101.DescRectif, StatusF3101.Reregistrada);
                    reRegistrados.Add(StatusF3101.DescSenas, StatusF3101.Reregistrada);
                    reRegistrados.Add(StatusF3101.DescTitulos, StatusF3101.Reregistrada);
                    reRegistrados.Add(StatusF3101.DescAPL1, StatusF3101.Reregistrada);
                    reRegistrados.Add(StatusF3101.DescAPL2, StatusF3101.Reregistrada);
                    reRegistrados.Add(StatusF3101.DescEstruc, StatusF3101.Reregistrada);
                    reRegistrados.Add(StatusF3101.DescBackup, StatusF3101.Reregistrada);
                    reRegistrados.Add(StatusF3101.DescMNFC, StatusF3101.Reregistrada);
                    reRegistrados.Add(StatusF3101.DescMNFD, StatusF3101.Reregistrada);
                    reRegistrados.Add(StatusF3101.DescPlan, StatusF3101.Reregistrada);
                    reRegistrados.Add(StatusF3101.DescCobranza, StatusF3101.Reregistrada);
                    reRegistrados.Add(StatusF3101.DescCtaReg, StatusF3101.Reregistrada);
                    reRegistrados.Add(StatusF3101.DescL7844, StatusF3101.Reregistrada);
                    reRegistrados.Add(StatusF3101.DescContratoP, StatusF3101.Reregistrada);
                    reRegistrados.Add(StatusF3101.DescApp, StatusF3101.Reregistrada);
                    reRegistrados.Add(StatusF3101.DescAGC, StatusF3101.Reregistrada);
                    reRegistrados.Add(StatusF3101.DescAGD, StatusF3101.Reregistrada);
                    reRegistrados.Add(StatusF3101.DescSolTrf, StatusF3101.Reregistrada);
                    reRegistrados.Add(StatusF3101.DescSSalida, StatusF3101.Reregistrada);
                    reRegistrados.Add(StatusF3101.DescSEntrada, StatusF3101.Reregistrada);
                    reRegistrados.Add(StatusF3101.DescApa, StatusF3101.Reregistrada);
                    reRegistrados.Add(StatusF3101.DescDDJJAci, StatusF3101.Reregistrada);
                    reRegistrados.Add(StatusF3101.DescObser, StatusF3101.Reregistrada);
                    reRegistrados.Add(StatusF3101.DescDoe, StatusF3101.Reregistrada);
                    reRegistrados.Add(StatusF3101.DescSrv, StatusF3101.Reregistrada);
                    reRegistrados.Add(StatusF3101.DescHomologacion, StatusF3101.Reregistrada);
                    reRegistrados.Add(StatusF3101.DescDJCptivos, StatusF3101.Reregistrada);
                    reRegistrados.Add(StatusF3101.DescPegar, StatusF3101.Reregistrada);
                    reRegistrados.Add(StatusF3101.DescPegae, StatusF3101.Reregistrada);
                    reRegistrados.Add(StatusF3101.DescQuiebra, StatusF3101.Reregistrada);
                    // DescLq is added here, so this is the only dictionary other than
                    // StatusDescCreadasPresentar that holds both DescLq and DescOficializacion
                    // together with DescAFIP.
                    reRegistrados.Add(StatusF3101.DescLq, StatusF3101.Reregistrada);
                    // Looking up DescAFIP in this dictionary alone returns CreadaAPresentar, not
                    // Reregistrada.
                    reRegistrados.Add(StatusF3101.DescAFIP, StatusF3101.CreadaAPresentar);

                }
                return reRegistrados;
            }
        }

        /// <summary>
        /// Has thirty-nine keys mapped to Procesando: the core descriptions, DescOficializacion and
        /// DescAFIP, with no DescLq. It is the tenth test in the chain.
        /// </summary>
        public static Dictionary<string, int> StatusDescProcesandoAfip
        {
            get
            {
                if (procesandoAfip.Count == 0)
                {
                    //PROCESANDO EN AFIP
                    procesandoAfip.Add(StatusF3101.DescPresentacion, StatusF3101.Procesando);
                    procesandoAfip.Add(StatusF3101.DescOficializacion, StatusF3101.Procesando);
                    procesandoAfip.Add(StatusF3101.DescF3001, StatusF3101.Procesando);
                    procesandoAfip.Add(StatusF3101.DescF3005, StatusF3101.Procesando);
                    procesandoAfip.Add(StatusF3101.DescF3008, StatusF3101.Procesando);
                    procesandoAfip.Add(StatusF3101.DescF3015, StatusF3101.Procesando);
                    procesandoAfip.Add(StatusF3101.DescNCF, StatusF3101.Procesando);
                    procesandoAfip.Add(StatusF3101.DescInforme, StatusF3101.Procesando);
                    procesandoAfip.Add(StatusF3101.DescRectif, StatusF3101.Procesando);
                    procesandoAfip.Add(StatusF3101.DescSenas, StatusF3101.Procesando);
                    procesandoAfip.Add(StatusF3101.DescTitulos, StatusF3101.Procesando);
                    procesandoAfip.Add(StatusF3101.DescAPL1, StatusF3101.Procesando);
                    procesandoAfip.Add(StatusF3101.DescAPL2, StatusF3101.Procesando);
                    procesandoAfip.Add(StatusF3101.DescEstruc, StatusF3101.Procesando);
                    procesandoAfip.Add(StatusF3101.DescBackup, StatusF3101.Procesando);
                    procesandoAfip.Add(StatusF3101.DescMNFC, StatusF3101.Procesando);
                    procesandoAfip.Add(StatusF3101.DescMNFD, StatusF3101.Procesando);
                    procesandoAfip.Add(StatusF3101.DescPlan, StatusF3101.Procesando);
                    procesandoAfip.Add(StatusF3101.DescCobranza, StatusF3101.Procesando);
                    procesandoAfip.Add(StatusF3101.DescCtaReg, StatusF3101.Procesando);
                    procesandoAfip.Add(StatusF3101.DescL7844, StatusF3101.Procesando);
                    procesandoAfip.Add(StatusF3101.DescContratoP, StatusF3101.Procesando);
                    procesandoAfip.Add(StatusF3101.DescApp, StatusF3101.Procesando);
                    procesandoAfip.Add(StatusF3101.DescAGC, StatusF3101.Procesando);
                    procesandoAfip.Add(StatusF3101.DescAGD, StatusF3101.Procesando);
                    procesandoAfip.Add(StatusF3101.DescSolTrf, StatusF3101.Procesando);
                    procesandoAfip.Add(StatusF3101.DescSSalida, StatusF3101.Procesando);
                    procesandoAfip.Add(StatusF3101.DescSEntrada, StatusF3101.Procesando);
                    procesandoAfip.Add(StatusF3101.DescApa, StatusF3101.Procesando);
                    procesandoAfip.Add(StatusF3101.DescDDJJAci, StatusF3101.Procesando);
                    procesandoAfip.Add(StatusF3101.DescObser, StatusF3101.Procesando);
                    procesandoAfip.Add(StatusF3101.DescDoe, StatusF3101.Procesando);
                    procesandoAfip.Add(StatusF3101.DescSrv, StatusF3101.Procesando);
                    procesandoAfip.Add(StatusF3101.DescHomologacion, StatusF3101.Procesando);
                    procesandoAfip.Add(StatusF3101.DescDJCptivos, StatusF3101.Procesando);
                    procesandoAfip.Add(StatusF3101.DescPegar, StatusF3101.Procesando);
                    procesandoAfip.Add(StatusF3101.DescPegae, StatusF3101.Procesando);
                    procesandoAfip.Add(StatusF3101.DescQuiebra, StatusF3101.Procesando);
                    // Here DescAFIP shares the Procesando value of the other entries.
                    procesandoAfip.Add(StatusF3101.DescAFIP, StatusF3101.Procesando);

                }
                return procesandoAfip;
            }
        }

        /// <summary>
        /// Has thirty-nine keys mapped to PendienteProcesarSeti, with the same key set as
        /// StatusDescProcesandoAfip and StatusDescRegistrados: DescAFIP included, no DescLq. It is
        /// the eleventh test in the chain.
        /// </summary>
        public static Dictionary<string, int> StatusDescProcesandoSeti
        {
            get
            {
                if (procesandoSeti.Count == 0)
                {
                    procesandoSeti.Add(StatusF3101.DescPresentacion, StatusF3101.PendienteProcesarSeti);
                    procesandoSeti.Add(StatusF3101.DescOficializacion, StatusF3101.PendienteProcesarSeti);
                    procesandoSeti.Add(StatusF3101.DescF3001, StatusF3101.PendienteProcesarSeti);
                    procesandoSeti.Add(StatusF3101.DescF3005, StatusF3101.PendienteProcesarSeti);
                    procesandoSeti.Add(StatusF3101.DescF3008, StatusF3101.PendienteProcesarSeti);
                    procesandoSeti.Add(StatusF3101.DescF3015, StatusF3101.PendienteProcesarSeti);
                    procesandoSeti.Add(StatusF3101.DescNCF, StatusF3101.PendienteProcesarSeti);
                    procesandoSeti.Add(StatusF3101.DescInforme, StatusF3101.PendienteProcesarSeti);
                    procesandoSeti.Add(StatusF3101.DescRectif, StatusF3101.PendienteProcesarSeti);
                    procesandoSeti.Add(StatusF3101.DescSenas, StatusF3101.PendienteProcesarSeti);
                    procesandoSeti.Add(StatusF3101.DescTitulos, StatusF3101.PendienteProcesarSeti);
                    procesandoSeti.Add(StatusF3101.DescAPL1, StatusF3101.PendienteProcesarSeti);
                    procesandoSeti.Add(StatusF3101.DescAPL2, StatusF3101.PendienteProcesarSeti);
                    procesandoSeti.Add(StatusF3101.DescEstruc, StatusF3101.PendienteProcesarSeti);
                    procesandoSeti.Add(StatusF3101.DescBackup, StatusF3101.PendienteProcesarSeti);
                    procesandoSeti.Add(StatusF3101.DescMNFC, StatusF3101.PendienteProcesarSeti);
                    procesandoSeti.Add(StatusF3101.DescMNFD, StatusF3101.PendienteProcesarSeti);
                    procesandoSeti.Add(StatusF3101.DescPlan, StatusF3101.PendienteProcesarSeti);
                    procesandoSeti.Add(StatusF3101.DescCobranza, StatusF3101.PendienteProcesarSeti);
                    procesandoSeti.Add(StatusF3101.DescCtaReg, StatusF3101.PendienteProcesarSeti);
                    procesandoSeti.Add(StatusF3101.DescL7844, StatusF3101.PendienteProcesarSeti);
                    procesandoSeti.Add(StatusF3101.DescContratoP, StatusF3101.PendienteProcesarSeti);
                    procesandoSeti.Add(StatusF3101.DescApp, StatusF3101.PendienteProcesarSeti);
                    procesandoSeti.Add(StatusF3101.DescAGC, StatusF3101.PendienteProcesarSeti);
                    procesandoSeti.Add(StatusF3101.DescAGD, StatusF3101.PendienteProcesarSeti);
                    procesandoSeti.Add(StatusF3101.DescSolTrf, StatusF3101.PendienteProcesarSeti);
                    procesandoSeti.Add(StatusF3101.DescSSalida, StatusF3101.PendienteProcesarSeti);
                    procesandoSeti.Add(StatusF3101.DescSEntrada, StatusF3101.PendienteProcesarSeti);
                    procesandoSeti.Add(StatusF3101.DescApa, StatusF3101.PendienteProcesarSeti);
                    procesandoSeti.Add(StatusF3101.DescDDJJAci, StatusF3101.PendienteProcesarSeti);
                    procesandoSeti.Add(StatusF3101.DescObser, StatusF3101.PendienteProcesarSeti);
                    procesandoSeti.Add(StatusF3101.DescDoe, StatusF3101.PendienteProcesarSeti);
                    procesandoSeti.Add(StatusF3101.DescSrv, StatusF3101.PendienteProcesarSeti);
                    procesandoSeti.Add(StatusF3101.DescHomologacion, StatusF3101.PendienteProcesarSeti);
                    procesandoSeti.Add(StatusF3101.DescDJCptivos, StatusF3101.PendienteProcesarSeti);
                    procesandoSeti.Add(StatusF3101.DescPegar, StatusF3101.PendienteProcesarSeti);
                    procesandoSeti.Add(StatusF3101.DescPegae, StatusF3101.PendienteProcesarSeti);
                    procesandoSeti.Add(StatusF3101.DescQuiebra, StatusF3101.PendienteProcesarSeti);
                    // DescAFIP gets PendienteProcesarSeti here, the same value as the other
                    // entries.
                    procesandoSeti.Add(StatusF3101.DescAFIP, StatusF3101.PendienteProcesarSeti);
                }
                return procesandoSeti;
            }
        }

        /// <summary>
        /// Has thirty-nine keys mapped to RechazadaGenerica, including DescLq and DescAFIP but not
        /// DescOficializacion, as in StatusDescRechazadaAdmin. It is the last dictionary in the
        /// chain, and a description that misses it goes to the DESCONOCIDO branch.
        /// </summary>
        public static Dictionary<string, int> StatusDescRechazadaGenerica
        {
            get
            {
                if (rechazadaGenerica.Count ==0)
                //RECHAZADA ADMINISTRATIVAMENTE 
                {
                    // Every value in this list is RechazadaGenerica, DescAFIP included, so unlike
                    // StatusDescRechazadaAdmin there is no separate code for it.
                    rechazadaGenerica.Add(StatusF3101.DescPresentacion, StatusF3101.RechazadaGenerica);
                    rechazadaGenerica.Add(StatusF3101.DescF3001, StatusF3101.RechazadaGenerica);
                    rechazadaGenerica.Add(StatusF3101.DescF3005, StatusF3101.RechazadaGenerica);
                    rechazadaGenerica.Add(StatusF3101.DescF3008, StatusF3101.RechazadaGenerica);
                    rechazadaGenerica.Add(StatusF3101.DescF3015, StatusF3101.RechazadaGenerica);
                    rechazadaGenerica.Add(StatusF3101.DescNCF, StatusF3101.RechazadaGenerica);
                    rechazadaGenerica.Add(StatusF3101.DescInforme, StatusF3101.RechazadaGenerica);
                    rechazadaGenerica.Add(StatusF3101.DescRectif, StatusF3101.RechazadaGenerica);
                    rechazadaGenerica.Add(StatusF3101.DescSenas, StatusF3101.RechazadaGenerica);
                    rechazadaGenerica.Add(StatusF3101.DescTitulos, StatusF3101.RechazadaGenerica);
                    rechazadaGenerica.Add(StatusF3101.DescAPL1, StatusF3101.RechazadaGenerica);
                    rechazadaGenerica.Add(StatusF3101.DescAPL2, StatusF3101.RechazadaGenerica);
                    rechazadaGenerica.Add(StatusF3101.DescEstruc, StatusF3101.RechazadaGenerica);
                    rechazadaGenerica.Add(StatusF3101.DescBackup, StatusF3101.RechazadaGenerica);
                    rechazadaGenerica.Add(StatusF3101.DescMNFC, StatusF3101.RechazadaGenerica);
                    rechazadaGenerica.Add(StatusF3101.DescMNFD, StatusF3101.RechazadaGenerica);
                    rechazadaGenerica.Add(StatusF3101.DescPlan, StatusF3101.RechazadaGenerica);
                    rechazadaGenerica.Add(StatusF3101.DescCobranza, StatusF3101.RechazadaGenerica);
                    rechazadaGenerica.Add(StatusF3101.DescCtaReg, StatusF3101.RechazadaGenerica);
                    rechazadaGenerica.Add(StatusF3101.DescL7844, StatusF3101.RechazadaGenerica);
                    rechazadaGenerica.Add(StatusF3101.DescContratoP, StatusF3101.RechazadaGenerica);
                    rechazadaGenerica.Add(StatusF3101.DescApp, StatusF3101.RechazadaGenerica);
                    rechazadaGenerica.Add(StatusF3101.DescAGC, StatusF3101.RechazadaGenerica);
                    rechazadaGenerica.Add(StatusF3101.DescAGD, StatusF3101.RechazadaGenerica);
                    rechazadaGenerica.Add(StatusF3101.DescSolTrf, StatusF3101.RechazadaGenerica);
                    rechazadaGenerica.Add(StatusF3101.DescSSalida, StatusF3101.RechazadaGenerica);
                    rechazadaGenerica.Add(StatusF3101.DescSEntrada, StatusF3101.RechazadaGenerica);
                    rechazadaGenerica.Add(StatusF3101.DescApa, StatusF3101.RechazadaGenerica);
                    rechazadaGenerica.Add(StatusF3101.DescDDJJAci, StatusF3101.RechazadaGenerica);
                    rechazadaGenerica.Add(StatusF3101.DescObser, StatusF3101.RechazadaGenerica);
                    rechazadaGenerica.Add(StatusF3101.DescDoe, StatusF3101.RechazadaGenerica);
                    rechazadaGenerica.Add(StatusF3101.DescSrv, StatusF3101.RechazadaGenerica);
                    rechazadaGenerica.Add(StatusF3101.DescHomologacion, StatusF3101.RechazadaGenerica);
                    rechazadaGenerica.Add(StatusF3101.DescDJCptivos, StatusF3101.RechazadaGenerica);
                    rechazadaGenerica.Add(StatusF3101.DescPegar, StatusF3101.RechazadaGenerica);
                    rechazadaGenerica.Add(StatusF3101.DescPegae, StatusF3101.RechazadaGenerica);
                    rechazadaGenerica.Add(StatusF3101.DescQuiebra, StatusF3101.RechazadaGenerica);
                    rechazadaGenerica.Add(StatusF3101.DescLq, StatusF3101.RechazadaGenerica);
                    rechazadaGenerica.Add(StatusF3101.DescAFIP, StatusF3101.RechazadaGenerica);
                }
                return rechazadaGenerica;
            }
        }

        #endregion

        #region valores
        /// <summary>
        /// Holds the description exactly as passed when it matched; otherwise it holds the literal
        /// DESCONOCIDO, never the unmatched input.
        /// </summary>
        public string DescFamilia
        {
            get { return m_DescFamilia; }
        }

        /// <summary>
        /// A StatusF3101 code taken from the first dictionary that matched, or -2 when none
        /// matched.
        /// </summary>
        public int IdFamilia
        {
            get { return m_IdFamilia; }
        }

        private int m_IdFamilia;
        private string m_DescFamilia;
        #endregion
    }
}
