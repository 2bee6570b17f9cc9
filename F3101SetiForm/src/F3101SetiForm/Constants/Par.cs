/*
 * Holds fixed name constants: three marker strings and the sheet names in F_3101_FILES. The
 * array's declared size forces its initializer to hold exactly 37 names. getPlanillasF3101 expands
 * that list so each name appears twice.
 */
using System.Collections.Generic;

namespace F3101SetiForm.Constants
{
    public class Par
    {
        public const string STR_UNA_VEZ = "F3101SetiA";

        public const string STR_DOBLE = "F3101SetiB";

        public const string STR_MAS_DE_2 = "F3101SetiC";

        public static string[] F_3101_FILES = new string[37] { 
            "OFICIALIZACION", "F3001", "F3005", "F3008", "F3015",
            "NCF",
            "INFORME",
            "RECTIF",
            "SENAS",
            "TITULOS",
            "APL1",
            "APL2",
            "ESTRUC",
            "BACKUP",
            "MNFC",
            "MNFD",
            "PLAN",
            "COBRANZA",
            "CTAREG",
            "L7844",
            "CONTRATOP",
            "APP",
            "AGC",
            "AGD",
            "SENTRADA",
            "SSALIDA",
            "SOLTRF",
            "APA",
            "DDJJACI",
            "DOE",
            "OBSER",
            "SRV", //servicios extrajurdisccionales
            "HOMOLOGACION",
            "DJCPTIVOS",
            "PEGAR",
            "PEGAE",
            "QUIEBRA"
          };

        public static List<string> getPlanillasF3101()
        {
            List<string> arrPlanillas = new List<string>();

             // Each pair stays adjacent: OFICIALIZACION, OFICIALIZACIONxls, F3001, F3001xls and so
             // on, 74 entries in all. The suffix is appended with no dot in between.
             for(int i=0;i<F_3101_FILES.Length;i++ )
             {
                 arrPlanillas.Add(F_3101_FILES[i]);
                 arrPlanillas.Add(F_3101_FILES[i] + "xls");

             }

             return arrPlanillas;
        }
    }
}
