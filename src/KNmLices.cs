/*
 * Exposes a COM class that forwards each call to a WCF service channel held in com. It adapts COM
 * variants to the object[] shapes the service contract expects and turns service exceptions into
 * COMException. Set_Appserver must run first to create the channel, and ProgramLogin must have run
 * before any method that reconnects, because reconnecting replays the stored address and login
 * input through InicializaServer. On a communication error or timeout the methods differ: some
 * reconnect and repeat the call, some reconnect and report Message, two return 0 with the error
 * text, and the rest throw. Dispose closes or aborts the channel.
 */
using System;
using System.Runtime.InteropServices;

using System.ServiceModel;
namespace KNmLicesBD
{
    /// <summary>
    /// AutoDual gives COM clients early-bound access to every public member of the class, including
    /// the IAppServer methods, besides the IKNmLices interface.
    /// </summary>
    [ComVisible(true),Guid("5FDA7A25-E314-403D-8B4B-FB75BD37A9C0"), ClassInterface(ClassInterfaceType.AutoDual),ProgId("KNmLicesBD.KNmLices")]
    public class KNmLices : IKNmLices, Midas.IAppServer, IDisposable
    {
        /// <summary>
        /// Appended directly after the exception's full type name. The AS_ methods and Generic use
        /// no separator and the others use two spaces, so a timeout in BuscarFechaServidor yields
        /// "System.TimeoutException  " followed by this text.
        /// </summary>
        string Message = "El tiempo de inactividad ha sido superado, por favor ingrese nuevamente";

        /// <summary>
        /// Every call goes through this field. Each reconnect replaces it with a new channel, and
        /// Set_Appserver aborts the old one.
        /// </summary>
        KNmLicesBD.ServiceReference.IKNmLicesWCF com;
        
         /// <summary>
         /// Input of the last ProgramLogin call, kept so that InicializaServer can log in again
         /// with the same data after a reconnect.
         /// </summary>
         object g_data_in;
         /// <summary>
         /// This field and g_Txterror receive only the results of the replayed login, and
         /// g_Txterror becomes the COMException text when that login is refused.
         /// </summary>
         object g_data_out;
         string g_Txterror;
         /// <summary>
         /// Address saved by Set_Appserver so that InicializaServer can rebuild the channel the
         /// same way. Both fields stay null until Set_Appserver has run.
         /// </summary>
         string g_hostAndPort;
         string g_serviceName;
        /// <summary>
        /// Leaves com null. A service method called before Set_Appserver throws
        /// NullReferenceException inside its try, and the general handler turns it into a
        /// COMException.
        /// </summary>
        public KNmLices()
        {
        }

        /// <summary>
        /// Rebuilds the channel from the saved address and replays the last ProgramLogin input on
        /// it. The contract declares SessionMode.Required, so a new channel is a new session and
        /// the login must be repeated before any call on it. Anything thrown here, including the
        /// COMException for a refused login, escapes from the catch block that called it, so the
        /// caller sees that exception instead of its own message or retry.
        /// </summary>
        private void InicializaServer()
        {
            this.Set_Appserver(g_hostAndPort, g_serviceName);
            // If the login itself hits a communication error or timeout, ProgramLogin returns 0
            // with the integer 0 as its data and the error text, so that is refused too.
            if (this.ProgramLogin(g_data_in, out g_data_out, out g_Txterror) == 1 || g_data_out is int)
            {
                // A login result of exactly 1 counts as refused, and g_Txterror then holds the
                // server's error text or the communication error message.
                throw new COMException(g_Txterror);
            }
        }


        /// <summary>
        /// Stores the address first so that InicializaServer can rebuild the channel later. Abort
        /// is used on the old channel rather than Close because that channel may already be
        /// faulted, and Abort ends it without the exception Close raises in that state.
        /// </summary>
        public void Set_Appserver(string hostAndPort, string serviceName)
        {
            g_hostAndPort = hostAndPort;
            g_serviceName = serviceName;

            if (com != null)
                ((IClientChannel)com).Abort();
            // com is cast to IClientChannel above and in Dispose, so the Channel returned here
            // must implement that interface.
            com = new KactusDiscovery.ServiceWrapper<KNmLicesBD.ServiceReference.IKNmLicesWCF>(hostAndPort, serviceName).Channel;
        }

        private void OnChannelFaulted(object sender, EventArgs e)
        {
        }
 

        /// <summary>
        /// After a CommunicationException or TimeoutException, this reconnects and logs in again,
        /// but does not repeat the call, since the updates may already have been applied: the
        /// caller gets Message. A null result goes back as DBNull so the COM caller gets a variant
        /// it can test, not an empty reference.
        /// </summary>
        public object AS_ApplyUpdates(string ProviderName, object Delta, int MaxErrors, out int ErrorCount, ref object OwnerData)
        {
            try
            {
                object value = com.AS_ApplyUpdates(ProviderName, Delta, MaxErrors, out ErrorCount, ref OwnerData);

                if (value == null)
                    return DBNull.Value;
                else
                    return value;
            }
            catch (System.ServiceModel.FaultException ex)
            {
                // FaultException derives from CommunicationException, so this handler must stay
                // before the CommunicationException one. Otherwise a server-side fault would
                // trigger a reconnect instead of passing the server's message through.
                throw new COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                InicializaServer();
                throw new COMException(ex.GetType().FullName + Message);
            }
            catch (TimeoutException ex)
            {
                InicializaServer();
                throw new COMException(ex.GetType().FullName + Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + ex.Message);
            }
        }
        /// <summary>
        /// Normalizes the COM inputs before the call: a null CommandText becomes "", and Params
        /// becomes an object[] because the contract takes ref object[]. After a reconnect the call
        /// is made once more. That repeat runs outside the try, so a second failure reaches the COM
        /// caller as the raw exception.
        /// </summary>
        public object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, string CommandText, ref object Params, ref object OwnerData)
        {

            if (CommandText == null)
                CommandText = "";

            // DBNull becomes an empty string here, so it falls into the else branch below and is
            // sent as a one-element array holding "".
            if (Params is System.DBNull)
                Params = "";

            object[] objPar;
            
            // An array passes through unchanged, and any other value is wrapped, so Params = 5
            // gives objPar = { 5 }.
            if (Params is object[])
            {
                objPar = (object[])Params;
            }
            else
            {
                objPar = new object[1];
                objPar[0] = Params;
            }

            try
            {
                object value =  com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref objPar, ref OwnerData);
                // Params is reset to "" after each successful call, so values the service writes
                // back into objPar do not reach the caller. Only the result, RecsOut and OwnerData
                // come back.
                Params = "";
                return value;
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException)
            {
                InicializaServer();
                object value = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref objPar, ref OwnerData);
                Params = "";
                return value;
            }
            catch (TimeoutException)
            {
                InicializaServer();
                object value = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref objPar, ref OwnerData);
                Params = "";
                return value;
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + ex.Message);
            }
        }
        /// <summary>
        /// Data must be DBNull or an object[]. DBNull is sent as { "" }, and any other type fails
        /// the cast before the try, so that error is not wrapped as a COMException. Only a
        /// communication error leads to a reconnect and a repeat of the request, while a timeout
        /// just reports Message.
        /// </summary>
        public object AS_DataRequest(string ProviderName, object Data)
        {

            object[] pArrData;
            if (!(Data is System.DBNull))
            {
                pArrData = (object[])Data;
            }
            else
            {
                pArrData = new object[1];
                pArrData[0] = "";
            }

            try
            {
                return com.AS_DataRequest(ProviderName, pArrData);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException)
            {
                InicializaServer();
                return com.AS_DataRequest(ProviderName, pArrData);
            }
            catch (TimeoutException ex)
            {
                throw new COMException(ex.GetType().FullName + Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + ex.Message);
            }
        }
        /// <summary>
        /// As in AS_DataRequest, the call is repeated after reconnecting only for a communication
        /// error. A timeout is reported with Message, and the channel is kept.
        /// </summary>
        public object AS_GetProviderNames()
        {
            try
            {
                return com.AS_GetProviderNames();
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException)
            {
                InicializaServer();
                return com.AS_GetProviderNames();
            }
            catch (TimeoutException ex)
            {
                throw new COMException(ex.GetType().FullName + Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + ex.Message);
            }
        }
        /// <summary>
        /// Same reconnect rule as AS_GetProviderNames, and OwnerData is passed by ref to both
        /// attempts.
        /// </summary>
        public object AS_GetParams(string ProviderName, ref object OwnerData)
        {
            try
            {
                return com.AS_GetParams(ProviderName, ref OwnerData);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException)
            {
                InicializaServer();
                return com.AS_GetParams(ProviderName, ref OwnerData);
            }
            catch (TimeoutException ex)
            {
                throw new COMException(ex.GetType().FullName + Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + ex.Message);
            }
        }
        /// <summary>
        /// Row is forwarded as received, without the DBNull or array normalization that
        /// AS_GetRecords and AS_DataRequest apply. The reconnect rule matches AS_GetParams.
        /// </summary>
        public object AS_RowRequest(string ProviderName, object Row, int RequestType, ref object OwnerData)
        {
            try
            {
                return com.AS_RowRequest(ProviderName, Row, RequestType, ref OwnerData);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException)
            {
                InicializaServer();
                return com.AS_RowRequest(ProviderName, Row, RequestType, ref OwnerData);
            }
            catch (TimeoutException ex)
            {
                throw new COMException(ex.GetType().FullName + Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + ex.Message);
            }
        }
        /// <summary>
        /// Never reconnects. A communication error becomes a COMException carrying only that
        /// exception's own message, and a timeout reports Message. Params and OwnerData go to the
        /// service by ref, so its changes to them reach the COM caller.
        /// </summary>
        public void AS_Execute(string ProviderName, string CommandText, ref object Params, ref object OwnerData)
        {
            try
            {
                com.AS_Execute(ProviderName, CommandText, ref Params, ref OwnerData);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
              
                throw new COMException(ex.Message);
              
            }
            catch (TimeoutException ex)
            {
                throw new COMException(ex.GetType().FullName + Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + ex.Message);
            }
        }
        /// <summary>
        /// Saves the input in g_data_in before the cast, so even a login that then fails becomes
        /// the one InicializaServer replays. p_data_in must hold an object[], because any other
        /// type fails the cast and the general handler reports it as a COMException.
        /// </summary>
        public  int ProgramLogin(object p_data_in, out object p_data_out, out string p_txtError)
        {

            try
            {
                g_data_in = p_data_in;
                object[] pDataIN = (object[])p_data_in;
                object[] pDataOUT;
                int value = com.ProgramLogin(pDataIN, out pDataOUT, out p_txtError);
                p_data_out = pDataOUT;
                return value;
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                p_data_out = 0;
                p_txtError = ex.Message;
                return 0;
            }
            catch (TimeoutException ex)
            {
                p_data_out = 0;
                p_txtError = ex.Message;
                return 0;
            }
            catch (Exception ex)
            {
                throw new COMException(ex.Message);
            }
        }
  
      
        /// <summary>
        /// DBNull input is sent as { "" }, and any other value must be an object[] because the cast
        /// happens outside the try. Neither a communication error nor a timeout reconnects, and
        /// both report Message.
        /// </summary>
        public  int Generic(object pDataIN, out object pDataOUT)
        {

            object[] pArrIN;
            if (pDataIN is System.DBNull)
            {
                pArrIN = new object[1];
                pArrIN[0] = "";
            }
            else
                pArrIN = (object[])pDataIN;

            try
            {
                object[] dataOUT;
               int value = com.Generic(pArrIN, out dataOUT);
               pDataOUT = dataOUT;
               return value;
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                throw new COMException(ex.GetType().FullName + Message);
            }
            catch (TimeoutException ex)
            {
                throw new COMException(ex.GetType().FullName + Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + ex.Message);
            }
        }

        /// <summary>
        /// Makes no reconnect on any error. Each failure becomes a COMException whose text starts
        /// with the exception type and two spaces, except server faults, which carry only the
        /// server's message.
        /// </summary>
        public  System.DateTime BuscarFechaServidor()
        {

            try
            {
                return com.BuscarFechaServidor();
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (TimeoutException ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }

        /// <summary>
        /// Same error handling as BuscarFechaServidor, with nothing returned.
        /// </summary>
        public  void ActualizarSalidas(string pStCodProg)
        {

            try
            {
                com.ActualizarSalidas(pStCodProg);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (TimeoutException ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }

        /// <summary>
        /// pArrPrograma must be an object[]. The cast is inside the try, so another type arrives as
        /// a COMException naming InvalidCastException. The three strings are passed unchanged, and
        /// the service's array comes back through pDataOUT.
        /// </summary>
        public void BuscarPathProgramaArreglo(object pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua,out object pDataOUT)
        {

            try
            {
                object[] pArrIN = (object[])pArrPrograma;
                object[] dataOUT;
                com.BuscarPathProgramaArreglo(pArrIN, pStParams, pStTipUsua, pStCodUsua, out dataOUT);
                pDataOUT = dataOUT;
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (TimeoutException ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }
        /// <summary>
        /// Returns the service's integer result unchanged. The input cast and the errors behave as
        /// in BuscarPathProgramaArreglo.
        /// </summary>
        public  int GenerarRMT(object pDataIN)
        {

            try
            {

                object[] pArrData = (object[])pDataIN;

                return com.GenerarRMT(pArrData);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (TimeoutException ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }
         /// <summary>
         /// Same pattern as GenerarRMT but without a result, and no reconnect is attempted.
         /// </summary>
         public void AsignaEmpresa(object pDataIN)
         {

             try
             {

                 object[] pArrData = (object[])pDataIN;
                 com.AsignaEmpresa(pArrData);
                
             }
             catch (System.ServiceModel.FaultException ex)
             {
                 throw new COMException(ex.Message);
             }
             catch (System.ServiceModel.CommunicationException ex)
             {
                 throw new COMException(ex.GetType().FullName + "  " + Message);
             }
             catch (TimeoutException ex)
             {
                 throw new COMException(ex.GetType().FullName + "  " + Message);
             }
             catch (Exception ex)
             {
                 throw new COMException(ex.GetType().FullName + "  " + ex.Message);
             }
         }
        /// <summary>
        /// After a communication error or timeout, this logs in again but does not run the SQL once
        /// more, since the first attempt may have reached the server: the caller gets Message.
        /// </summary>
        public  int EjecutarSQL(object pDataIN, out object pDataOUT, out string pStError)
        {


            try
            {
                // A non-array input raises InvalidCastException here, which the general handler
                // wraps, so that case never reaches the reconnect path.
                object[] pArrData = (object[])pDataIN;
                object[] dataOUT;
                int value =  com.EjecutarSQL(pArrData, out dataOUT, out pStError);
                pDataOUT = dataOUT;
                return value;
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                InicializaServer();
                throw new COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (TimeoutException ex)
            {
                InicializaServer();
                throw new COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }

        /// <summary>
        /// On a communication error or timeout it returns 0, with the integer 0 in pDataOut and the
        /// exception text in pStError, and it neither throws nor reconnects. A boxed int in
        /// pDataOut therefore marks this case, the same shape ProgramLogin uses.
        /// </summary>
        public  int Procesar(object pDataIn, out object pDataOut, out string pStError)
        {

            try
            {
                object[] pArrIN = (object[])pDataIn;
                object[] dataOUT;
                int value =  com.Procesar(pArrIN, out dataOUT,out pStError);
                pDataOut = dataOUT;
                return value;
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                pDataOut = 0;
                pStError = ex.Message;
                return 0;
            }
            catch (TimeoutException ex)
            {
                pDataOut = 0;
                pStError = ex.Message;
                return 0;
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }

        /// <summary>
        /// Does not reconnect. Communication errors and timeouts throw Message, as in AsignarLotes
        /// and ExecRemoteFunction.
        /// </summary>
        public int BorrarSimulacion(object pDataIn, out object pDataOut, out string pStError)
        {
            try
            {
                object[] pArrIN = (object[])pDataIn;
                object[] dataOUT;
                int value = com.BorrarSimulacion(pArrIN, out dataOUT, out pStError);
                pDataOut = dataOUT;
                return value;
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (TimeoutException ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        
        }

        /// <summary>
        /// The only method outside the AS_ group that reconnects and then repeats the call, for
        /// both communication errors and timeouts. The repeat casts pDataIn again and runs outside
        /// the try, so a second failure reaches the caller unwrapped.
        /// </summary>
        public int Progreso(object pDataIn, out object pDataOut, out string pStError)
        {
            try
            {
                object[] pArrIN = (object[])pDataIn;
                object[] dataOUT;
                int value = com.Progreso(pArrIN, out dataOUT, out pStError);
                pDataOut = dataOUT;
                return value;
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException)
            {
                InicializaServer();
                object[] pArrIN = (object[])pDataIn;
                object[] dataOUT;
                int value = com.Progreso(pArrIN, out dataOUT, out pStError);
                pDataOut = dataOUT;
                return value;
            }
            catch (TimeoutException)
            {
                InicializaServer();
                object[] pArrIN = (object[])pDataIn;
                object[] dataOUT;
                int value = com.Progreso(pArrIN, out dataOUT, out pStError);
                pDataOut = dataOUT;
                return value;
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + ex.Message);
            }

        }
        /// <summary>
        /// pDataIn must be an object[]. Errors are handled as in BorrarSimulacion, with no
        /// reconnect.
        /// </summary>
        public int AsignarLotes(object pDataIn, out object pDataOut, out string pStError)
        {
            try
            {
                object[] pArrIN = (object[])pDataIn;
                object[] dataOUT;
                int value = com.AsignarLotes(pArrIN, out dataOUT, out pStError);
                pDataOut = dataOUT;
                return value;
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (TimeoutException ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + ex.Message);
            }

        }
        /// <summary>
        /// FunctionName is forwarded unchanged alongside the array. Input, output and error
        /// handling follow AsignarLotes.
        /// </summary>
        public int ExecRemoteFunction(string FunctionName, object pDataIn, out object pDataOut, out string pStError)
        {
            try
            {
                object[] pArrIN = (object[])pDataIn;
                object[] dataOUT;
                int value = com.ExecRemoteFunction(FunctionName, pArrIN, out dataOUT, out pStError);
                pDataOut = dataOUT;
                return value;
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (TimeoutException ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Close on a faulted channel throws, so a faulted channel is aborted instead.
        /// Set_Appserver can still be used afterwards, since it aborts the old channel and builds a
        /// new one.
        /// </summary>
        public void Dispose()
        {
            if (com != null)
            {
                if (((IClientChannel)com).State == CommunicationState.Faulted)
                {
                    ((IClientChannel)com).Abort();

                }
                else
                {
                    ((IClientChannel)com).Close();
                }
            }
        }

        #endregion
    }
}
