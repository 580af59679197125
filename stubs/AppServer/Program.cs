// Stand-in for the application server, which is not rebuilt here. It hosts the IKNmLicesWCF
// contract at net.tcp://127.0.0.1:PORT/NAME and answers each call from what it receives, so that
// KNmLices can run end to end. Run it as: mono AppServer.exe PORT NAME
// Mono's WCF serializer ignores ServiceKnownType, so an answer typed object is never an object[]:
// the provider calls answer what they received as text.
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Threading;
using KNmLicesBD.ServiceReference;

namespace AppServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession)]
    public class KNmLicesService : IKNmLicesWCF
    {
        public static string ServiceName;

        string user;

        void Received(string operation, params object[] values)
        {
            Console.WriteLine(operation + " " + Show(values));
            if (user == null)
                throw new FaultException(operation + ": the session has not logged in");
        }

        static string Show(object value)
        {
            object[] array = value as object[];
            return array == null ? Convert.ToString(value) : "{" + string.Join(", ", array.Select(Show)) + "}";
        }

        int Answer(object[] data, out object[] dataOut, out string error)
        {
            dataOut = data;
            error = "";
            return data.Length;
        }

        public int ProgramLogin(object[] pDataIN, out object[] pDataOUT, out string pStError)
        {
            Console.WriteLine("ProgramLogin " + Show(pDataIN));
            string name = pDataIN.Length > 0 ? Convert.ToString(pDataIN[0]) : "";
            if (name == "")
            {
                pDataOUT = new object[0];
                pStError = "ProgramLogin: the user is empty";
                return 1;
            }
            user = name;
            pDataOUT = new object[] { user };
            pStError = "";
            return 0;
        }

        public int Generic(object[] pDataIN, out object[] pDataOUT)
        {
            Received("Generic", pDataIN);
            string error;
            return Answer(pDataIN, out pDataOUT, out error);
        }

        public DateTime BuscarFechaServidor()
        {
            Received("BuscarFechaServidor");
            return DateTime.Now;
        }

        public void ActualizarSalidas(string pStCodProg)
        {
            Received("ActualizarSalidas", pStCodProg);
        }

        public void BuscarPathProgramaArreglo(object[] pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object[] pDataOUT)
        {
            Received("BuscarPathProgramaArreglo", pArrPrograma, pStParams, pStTipUsua, pStCodUsua);
            pDataOUT = pArrPrograma.Concat(new object[] { pStParams, pStTipUsua, pStCodUsua }).ToArray();
        }

        public int GenerarRMT(object[] pDataIN)
        {
            Received("GenerarRMT", pDataIN);
            return pDataIN.Length;
        }

        public void AsignaEmpresa(object[] pDataIN)
        {
            Received("AsignaEmpresa", pDataIN);
        }

        public int EjecutarSQL(object[] pDataIN, out object[] pDataOUT, out string pStError)
        {
            Received("EjecutarSQL", pDataIN);
            if (pDataIN.Length == 0 || Convert.ToString(pDataIN[0]).Trim() == "")
                throw new FaultException("EjecutarSQL: the statement is empty");
            return Answer(pDataIN, out pDataOUT, out pStError);
        }

        public int Procesar(object[] pDataIn, out object[] pDataOut, out string pStError)
        {
            Received("Procesar", pDataIn);
            return Answer(pDataIn, out pDataOut, out pStError);
        }

        public int BorrarSimulacion(object[] pDataIn, out object[] pDataOut, out string pStError)
        {
            Received("BorrarSimulacion", pDataIn);
            return Answer(pDataIn, out pDataOut, out pStError);
        }

        public int Progreso(object[] pDataIn, out object[] pDataOut, out string pStError)
        {
            Received("Progreso", pDataIn);
            return Answer(pDataIn, out pDataOut, out pStError);
        }

        public int AsignarLotes(object[] pDataIn, out object[] pDataOut, out string pStError)
        {
            Received("AsignarLotes", pDataIn);
            return Answer(pDataIn, out pDataOut, out pStError);
        }

        public int ExecRemoteFunction(string FunctionName, object[] pDataIn, out object[] pDataOut, out string pStError)
        {
            Received("ExecRemoteFunction", FunctionName, pDataIn);
            return Answer(new object[] { FunctionName }.Concat(pDataIn).ToArray(), out pDataOut, out pStError);
        }

        public object AS_ApplyUpdates(string ProviderName, object Delta, int MaxErrors, out int ErrorCount, ref object OwnerData)
        {
            Received("AS_ApplyUpdates", ProviderName, Delta, MaxErrors, OwnerData);
            ErrorCount = 0;
            OwnerData = ProviderName;
            return Delta;
        }

        public object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, string CommandText, ref object[] Params, ref object OwnerData)
        {
            Received("AS_GetRecords", ProviderName, Count, Options, CommandText, Params, OwnerData);
            RecsOut = Params.Length;
            OwnerData = ProviderName + " " + CommandText;
            return Show(Params);
        }

        public object AS_DataRequest(string ProviderName, object[] Data)
        {
            Received("AS_DataRequest", ProviderName, Data);
            return Show(Data);
        }

        public object AS_GetProviderNames()
        {
            Received("AS_GetProviderNames");
            return ServiceName;
        }

        public object AS_GetParams(string ProviderName, ref object OwnerData)
        {
            Received("AS_GetParams", ProviderName, OwnerData);
            return ProviderName;
        }

        public object AS_RowRequest(string ProviderName, object Row, int RequestType, ref object OwnerData)
        {
            Received("AS_RowRequest", ProviderName, Row, RequestType, OwnerData);
            OwnerData = RequestType;
            return Row;
        }

        public void AS_Execute(string ProviderName, string CommandText, ref object Params, ref object OwnerData)
        {
            Received("AS_Execute", ProviderName, CommandText, Params, OwnerData);
            OwnerData = ProviderName + " " + CommandText;
        }
    }

    /// <summary>
    /// Mono's host sends a fault without RelatesTo, and the client then never matches it to its
    /// request. This builds the fault message itself and relates it to the request. It also lets
    /// the endpoints take messages sent to another host:port, such as a relay in front of them.
    /// </summary>
    class RelatedFaults : IServiceBehavior, IErrorHandler
    {
        public void ProvideFault(Exception error, MessageVersion version, ref Message fault)
        {
            MessageFault messageFault = MessageFault.CreateFault(new FaultCode("Sender"), error.Message);
            fault = Message.CreateMessage(version, messageFault, "http://www.w3.org/2005/08/addressing/soap/fault");
            fault.Headers.RelatesTo = OperationContext.Current.IncomingMessageHeaders.MessageId;
        }

        public bool HandleError(Exception error)
        {
            return true;
        }

        public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            foreach (ChannelDispatcher dispatcher in serviceHostBase.ChannelDispatchers)
            {
                dispatcher.ErrorHandlers.Add(this);
                foreach (EndpointDispatcher endpoint in dispatcher.Endpoints)
                    endpoint.AddressFilter = new MatchAllMessageFilter();
            }
        }

        public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
        {
        }

        public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
        }
    }

    static class Program
    {
        static void Main(string[] args)
        {
            KNmLicesService.ServiceName = args[1];
            string address = "net.tcp://127.0.0.1:" + args[0] + "/" + args[1];
            ServiceHost host = new ServiceHost(typeof(KNmLicesService));
            host.AddServiceEndpoint(typeof(IKNmLicesWCF), new NetTcpBinding(SecurityMode.None), address);
            host.Description.Behaviors.Add(new RelatedFaults());
            host.Open();
            Console.WriteLine("Listening at " + address);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
