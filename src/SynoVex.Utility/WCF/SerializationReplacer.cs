using System.ServiceModel;
using System.ServiceModel.Description;

namespace SynoVex.Utility.WCF
{
    /// <summary>
    /// Puts the NetDataContractSerializer in place of the DataContractSerializer on every operation
    /// of an endpoint, client or service side alike, while UseNetSerializer is set.
    /// </summary>
    public static class SerializationReplacer
    {
        public static bool UseNetSerializer = true;

        public static void Replace(ChannelFactory factory)
        {
            Replace(factory.Endpoint);
        }

        public static void Replace(ServiceEndpoint endpoint)
        {
            if (!UseNetSerializer)
            {
                return;
            }
            foreach (OperationDescription operation in endpoint.Contract.Operations)
            {
                var behavior = operation.Behaviors.Find<DataContractSerializerOperationBehavior>();
                if (behavior != null && !(behavior is NetDataContractSerializerOperationBehavior))
                {
                    int index = operation.Behaviors.IndexOf(behavior);
                    operation.Behaviors.RemoveAt(index);
                    operation.Behaviors.Insert(index, new NetDataContractSerializerOperationBehavior(operation) { MaxItemsInObjectGraph = behavior.MaxItemsInObjectGraph });
                }
            }
        }
    }
}
