using System;

namespace F3101SetiUploadDll
{
    /// <summary>
    /// Values after -1 are implicit: OK is 0, SesionVencida 1, ErrorHttp 2. Callers compare raw
    /// ints against them.
    /// </summary>
    public enum ErrorNop
    {
        ErrorParser = -1,
        OK,
        SesionVencida,
        ErrorHttp

    }

    /// <summary>
    /// Raw ints from HttpUploadFile are compared with these values. getTicket treats 7 as success
    /// for GetTicket2.
    /// </summary>
    public enum ErrorUpload
    {
        ErrorParser = -2,
        AccesoDenegado = -1,  // ACCESO DENEGADO
        OK = 0,  
        ErrorNoControlado = 1,  //ERROR NO CONTROLADO
        LegajoYaPresentado = 3, // codigo 3  
        ExtesionNoPermitida = 4,  // codigo 4 
        LegajoNoEntregado = 5,  //EL LEGAJO NO PUEDE SER ENTREGADO POR LOS SIGUIENTES MOTIVOS:.                
        Exception = 6, //Exception
        OK_GetTicket2 = 7, // Actualizar ticket TicketUpdatePending7
        ErrorEnContenidoPdf = 8, //ErrorEnContenidoPdf
        File_Not_Exist = 11, // El archivo no existe
        OK_GetTicket3 = 12, // Actualiza ticket TicketUpdatePending10 (obtencion de PDF)
        Error_GetTicket3 = 13, //El TicketUpdatePending10 solicitado no existe
    }
}
