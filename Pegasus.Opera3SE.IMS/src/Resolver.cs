/*
 * Attaches a type resolver to every operation of an endpoint's contract, first adding a serializer
 * behavior where none exists.
 */
using System.ServiceModel.Description;

namespace Pegasus.Opera3SE.IMS
{
    public static class Resolver
    {
        public static void SetResolver(ServiceEndpoint endpoint)
        {
            foreach (var operation in endpoint.Contract.Operations)
            {
                var dcsOperationBehavior = operation.Behaviors.Find<DataContractSerializerOperationBehavior>();
                if (dcsOperationBehavior == null)
                    operation.Behaviors.Add(dcsOperationBehavior = new ResolvingSerializerBehavior(operation));
                // Each operation gets its own SharedTypeResolver, whose constructor rescans the
                // message assembly.
                if (dcsOperationBehavior != null)
                    dcsOperationBehavior.DataContractResolver = new SharedTypeResolver();
            }
        }
    }
}
