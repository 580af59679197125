using System.ServiceModel;

namespace KactusDiscovery
{
    /// <summary>
    /// Makes the WCF client channel to the service serviceName on the application server
    /// hostAndPort, at net.tcp://hostAndPort/serviceName. The contract needs sessions, which
    /// NetTcpBinding carries without security.
    /// </summary>
    public class ServiceWrapper<T>
    {
        public T Channel { get; private set; }

        public ServiceWrapper(string hostAndPort, string serviceName)
        {
            ChannelFactory<T> factory = new ChannelFactory<T>(new NetTcpBinding(SecurityMode.None), new EndpointAddress("net.tcp://" + hostAndPort + "/" + serviceName));
            Channel = factory.CreateChannel();
        }
    }
}
