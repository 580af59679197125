using System.ServiceModel;

namespace KactusDiscovery
{
    /// <summary>
    /// Makes the WCF client channel to the service valueB on the application server valueA
    /// (host:port), at net.tcp://valueA/valueB. The contract needs sessions, which NetTcpBinding
    /// carries without security.
    /// </summary>
    public class ServiceWrapper<T>
    {
        public T Channel { get; private set; }

        public ServiceWrapper(string valueA, string valueB)
        {
            ChannelFactory<T> factory = new ChannelFactory<T>(new NetTcpBinding(SecurityMode.None), new EndpointAddress("net.tcp://" + valueA + "/" + valueB));
            Channel = factory.CreateChannel();
        }
    }
}
