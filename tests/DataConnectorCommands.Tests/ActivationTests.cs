using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;
using Xunit;

namespace DataConnectorCommands.Tests
{
    public class ActivationTests
    {
        private static IServerCommand Command(string className)
        {
            var type = typeof(Pegasus.Opera3SE.Program).Assembly.GetType("Pegasus.Opera3SE.InternalCommands." + className, true);
            return (IServerCommand)System.Activator.CreateInstance(type, true);
        }

        /// <summary>
        /// The DataConnector licence check: with no licensed DataConnector (no "DA" activation
        /// flag) the server gives no expiry date, so DataConnector counts itself not activated and
        /// hands out no company or system data.
        /// </summary>
        [Fact]
        public void GetActivation_WithoutDataConnectorLicence_IsRefused()
        {
            var header = new CommonRequestHeader { CommandName = "DC.GetActivation", RunMode = "Sync", UserType = "Data", UserName = "dcu_service" };

            var reply = (SimpleMessage)Command("Cmd_DC_GetActivation").Execute(header, new NamedStringsMessage(), null);

            Assert.False(reply.Success);
            Assert.Equal("DataConnector is not licensed", reply.MessageText);
        }
    }
}
