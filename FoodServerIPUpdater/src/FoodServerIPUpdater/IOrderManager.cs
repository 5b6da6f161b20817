using System.ServiceModel;

namespace OnPremiseOrderProcess
{
    /// <summary>
    /// Contract of the on-premise order endpoint that the relay host exposes.
    /// </summary>
    [ServiceContract]
    public interface IOrderManager
    {
        [OperationContract]
        int ProcessOrder(string ordeString);

        [OperationContract]
        int ConnectionCheck();
    }
}
