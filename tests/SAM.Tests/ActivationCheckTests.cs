using System.Collections.Generic;
using System.Reflection;
using Pegasus.Opera3SE.IMS;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.SAM.Service;
using Pegasus.OperaClientDLL.Managed;
using Xunit;

namespace SAM.Tests
{
    /// <summary>
    /// After login SAM lets the user past the activation page only when the saved activation is
    /// for this server's release (DataRepository.CheckActivationIsValid, asked by LoginViewModel
    /// and MainViewModel). The server is stood in for by a connection that answers the two
    /// commands the check sends, in the forms Config.GetActivations and Config.GetServerInfo reply.
    /// </summary>
    public class ActivationCheckTests
    {
        private sealed class AnsweringConnection : IConnection
        {
            public readonly Dictionary<string, string> Replies = new Dictionary<string, string>();
            public readonly List<string> Sent = new List<string>();

            public event ProgressReceivedHandler ProgressReceived;

            public MessageBase DoServerCommand(string commandName, string runMode, MessageBase requestDetails)
            {
                Sent.Add(commandName);
                return new SimpleMessage { Success = true, MessageText = Replies[commandName] };
            }

            public MessageBase DoServerCommand(CommonRequestHeader requestHeader, MessageBase requestDetails) => null;
            public SimpleMessage JoinServer(string securityType, string data1, string data2, bool replaceExistingUser) => null;
            public SimpleMessage LeaveServer() => null;
            public SimpleMessage PingServer() => null;
        }

        private static bool Check(string activationVersion, string serverVersion, AnsweringConnection server)
        {
            server.Replies["Config.GetActivations"] = "CompanyName:::Test Ltd\r\nLicenceNumber:::12345\r\nVersionNumber:::" + activationVersion + "\r\n";
            server.Replies["Config.GetServerInfo"] = serverVersion;
            var repository = new DataRepository();
            typeof(DataRepository).GetField("_client", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(repository, server);
            return repository.CheckActivationIsValid();
        }

        [Fact]
        public void ActivationOfThisRelease_IsValid()
        {
            var server = new AnsweringConnection();

            Assert.True(Check("3.1.", "3.1.1.0", server));
            Assert.Equal(new[] { "Config.GetActivations", "Config.GetServerInfo" }, server.Sent);
        }

        [Fact]
        public void ActivationOfAnotherRelease_IsRefused()
        {
            Assert.False(Check("2.9.", "3.1.1.0", new AnsweringConnection()));
        }
    }
}
