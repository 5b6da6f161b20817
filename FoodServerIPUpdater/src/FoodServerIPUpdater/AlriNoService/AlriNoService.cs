/*
 * Declares the platform's SOAP operations, serialized with XmlSerializer, for reading and writing
 * a food server's connection data, its data and its relay service name. A client forwards each
 * call unchanged over a WCF channel.
 */
using System.ServiceModel;
using RedirectPrintout.AlriNoService;

namespace FoodServerIPUpdater.AlriNoService
{
    /// <summary>
    /// The ordering platform's service contract, with the data types of the service reference.
    /// </summary>
    [ServiceContract]
    [XmlSerializerFormat]
    public interface AlriNoService
    {
        [OperationContract]
        FoodServerConnectionData GetFoodSreverConnectionData(string foodServerUID);

        [OperationContract]
        FoodServerData GetFoodSreverData(string foodServerUID);

        [OperationContract]
        void SetFoodServerRelayServiceData(string foodServerUID, string relayService);

        [OperationContract]
        void SetFoodSreverConnectionData(string foodServerUID, FoodServerConnectionData connectionData);
    }

    /// <summary>
    /// Each method hands its arguments to the channel that ClientBase opens from the named endpoint
    /// configuration, so faults and timeouts surface as that channel's exceptions.
    /// </summary>
    public class AlriNoServiceClient : ClientBase<AlriNoService>, AlriNoService
    {
        /// <summary>
        /// The remote address overrides the address in the named endpoint configuration.
        /// </summary>
        public AlriNoServiceClient(string endpointConfigurationName, string remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public FoodServerConnectionData GetFoodSreverConnectionData(string foodServerUID)
        {
            return Channel.GetFoodSreverConnectionData(foodServerUID);
        }

        public FoodServerData GetFoodSreverData(string foodServerUID)
        {
            return Channel.GetFoodSreverData(foodServerUID);
        }

        public void SetFoodServerRelayServiceData(string foodServerUID, string relayService)
        {
            Channel.SetFoodServerRelayServiceData(foodServerUID, relayService);
        }

        public void SetFoodSreverConnectionData(string foodServerUID, FoodServerConnectionData connectionData)
        {
            Channel.SetFoodSreverConnectionData(foodServerUID, connectionData);
        }
    }
}
