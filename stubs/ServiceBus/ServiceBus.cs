// Stand-in for the Azure Service Bus relay, which can't be had here: the relay binding is a plain
// NetTcpBinding without security, and a relay address is a net.tcp address on this machine under
// the app setting ServiceBusRelayAddress (default net.tcp://localhost:9352/).
using System;
using System.Configuration;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace Microsoft.ServiceBus
{
    public class NetTcpRelayBinding : NetTcpBinding
    {
        public NetTcpRelayBinding()
            : base(SecurityMode.None)
        {
        }
    }

    public static class ServiceBusEnvironment
    {
        /// <summary>
        /// The scheme is dropped: every relay address maps to net.tcp on this machine.
        /// </summary>
        public static Uri CreateServiceUri(string scheme, string serviceNamespace, string servicePath)
        {
            string relayAddress = ConfigurationManager.AppSettings["ServiceBusRelayAddress"] ?? "net.tcp://localhost:9352/";
            return new Uri(new Uri(relayAddress), serviceNamespace + "/" + servicePath);
        }
    }

    public class TokenProvider
    {
        public string IssuerName { get; private set; }
        public string IssuerSecret { get; private set; }

        public static TokenProvider CreateSharedSecretTokenProvider(string issuerName, string issuerSecret)
        {
            return new TokenProvider { IssuerName = issuerName, IssuerSecret = issuerSecret };
        }
    }

    /// <summary>
    /// Holds the credentials; the local relay asks for none.
    /// </summary>
    public class TransportClientEndpointBehavior : IEndpointBehavior
    {
        public TokenProvider TokenProvider { get; set; }

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters) { }
        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime) { }
        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher) { }
        public void Validate(ServiceEndpoint endpoint) { }
    }
}
