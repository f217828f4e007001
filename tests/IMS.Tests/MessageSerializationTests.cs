using System;
using System.IO;
using System.Runtime.Serialization;
using System.ServiceModel.Description;
using Pegasus.Opera3SE.IMS;
using Pegasus.Opera3SE.IMS.Messages;
using Xunit;

namespace IMS.Tests
{
    public class MessageSerializationTests
    {
        // The server stores a guaranteed message as SerializationTools bytes and replays it from them
        // (InternalMessagingManager.SaveGuaranteedMessage / RestoreGuaranteedMessages).
        [Fact]
        public void GuaranteedMessageSurvivesStoreAndReplay()
        {
            var progress = new ProgressMessage { Ongoing = true, MessageText1 = "Backing up", Bar1Max = 10, Bar1Current = 3 };

            byte[] stored = SerializationTools.ToByteArray<MessageBase>(progress);
            var replayed = SerializationTools.FromByteArray<MessageBase>(stored) as ProgressMessage;

            Assert.NotNull(replayed);
            Assert.Equal("ProgressMessage", replayed.ShortType);
            Assert.Equal("Backing up", replayed.GetMessageText(1));
            Assert.Equal(3, replayed.GetBarCurrent(1));
        }

        // Client and server exchange messages declared as MessageBase over the IToServerCall contract;
        // the resolver both ends set names each derived message by its full name in the IMS namespace.
        [Fact]
        public void CommandDetailsCrossTheLinkUnderTheSharedResolver()
        {
            var contract = ContractDescription.GetContract(typeof(IToServerCall));
            Resolver.SetResolver(new ServiceEndpoint(contract));
            var serializer = contract.Operations.Find("DoServerCommand").Behaviors.Find<DataContractSerializerOperationBehavior>()
                .CreateSerializer(typeof(MessageBase), "requestDetails", "http://tempuri.org/", new Type[0]);
            var details = new NamedStringsMessage();
            details.AddItem("Handle", "7");

            var stream = new MemoryStream();
            serializer.WriteObject(stream, details);
            string wire = System.Text.Encoding.UTF8.GetString(stream.ToArray());
            stream.Position = 0;
            var received = serializer.ReadObject(stream) as NamedStringsMessage;

            Assert.Contains("http://pegasus.co.uk/OperaIMS", wire);
            Assert.NotNull(received);
            Assert.Equal("7", received.GetItem("Handle"));
        }

        // The client's C.StoreLocalFiles writes each file of a MultiFileMessage with WriteToDisk: what
        // AddItem stored must come back as the same bytes, in a folder made for it.
        [Fact]
        public void MultiFileItemIsWrittenBackAsTheOriginalBytes()
        {
            string target = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "sub", "a.bin");
            var files = new MultiFileMessage();
            files.AddItem(target, new byte[] { 1, 2, 3, 250 });

            files.FileContents[0].WriteToDisk();

            Assert.Equal(new byte[] { 1, 2, 3, 250 }, File.ReadAllBytes(target));
        }
    }
}
