/*
 * Declares the COM-visible interface of KNmLices: Set_Appserver plus one member for each non-AS_
 * operation of the service contract. Array arguments are typed object so COM passes them as
 * variants, and KNmLices casts them to object[] before forwarding them.
 */
using System;
using System.Runtime.InteropServices;

namespace KNmLicesBD
{
    [ComVisible(true), Guid("956F0EFA-349C-40C3-A781-B597847BFBC9")]
    public interface IKNmLices
    {

        /// <summary>
        /// Must be called before any other member, since it creates the channel that all of them
        /// use.
        /// </summary>
        void Set_Appserver(string hostAndPort, string serviceName);

        int  ProgramLogin(object p_data_in, out  object p_data_out, out  string p_txtError);

        int Generic(object pDataIN,out object pDataOUT);

        DateTime BuscarFechaServidor();

        void ActualizarSalidas(string pStCodProg);

        void BuscarPathProgramaArreglo(object pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object pDataOUT);

        int GenerarRMT(object pDataIN);

        void AsignaEmpresa(object pDataIN);

        int EjecutarSQL(object pDataIN, out object pDataOUT, out string pStError);

        int Procesar(object pDataIn, out object pDataOut, out string pStError);

        int BorrarSimulacion(object pDataIn, out object pDataOut, out string pStError);

        int Progreso(object pDataIn, out object pDataOut, out string pStError);

        int AsignarLotes(object pDataIn, out object pDataOut, out string pStError);

        int ExecRemoteFunction(string FunctionName,object pDataIn, out object pDataOut, out string pStError);
    }
}
