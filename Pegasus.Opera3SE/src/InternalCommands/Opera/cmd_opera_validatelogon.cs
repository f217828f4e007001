/*
 * Adds the caller's Windows account name and a description of their network address to an Opera
 * logon request, then forwards it to CommandsManager.CallHelper. The address comes from the WCF
 * remote endpoint property of the current operation. GetAddressType labels it and GetAddressName
 * tries a DNS lookup, falling back to that label.
 */
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;
using System.ServiceModel;
using System;
using System.ServiceModel.Channels;
using System.Security.Principal;
using System.Net.Sockets;
using System.Net;

namespace Pegasus.Opera3SE.InternalCommands.Opera
{
    [Export(typeof(IServerCommand))]
    [ServerCommand( Name = "Opera.ValidateLogon"
                    , Description = "Validate an Opera user"
                    , Author = "Pegasus"
                    , AllowCallerRoles = "ClientDLL"
                    , AllowUserTypes = "Opera"
                    , AllowRunModes = "Sync"
                    , AllowDetailTypes = "NamedStringsMessage"
                    , AllowOverride = false
                    , AllowWhenNotActivated = false
                    )]
    internal class Cmd_Opera_ValidateLogon : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            var currentOperationContext = OperationContext.Current;

            // Stays "unknown" when there is no security context or Windows identity, because any
            // exception from the lookup is swallowed.
            var windowsUser = "unknown";
            try
            {
                windowsUser = ServiceSecurityContext.Current.WindowsIdentity.Name;
            }
            catch { }

            // Needs an active WCF OperationContext with a remote endpoint property; without one
            // this line throws.
            var address = ((RemoteEndpointMessageProperty)currentOperationContext.IncomingMessageProperties[RemoteEndpointMessageProperty.Name]).Address;
            var addressType = GetAddressType(address);
            var addressAsName = GetAddressName(address, addressType);

            (details as NamedStringsMessage).AddItem("addressAsName", addressAsName);
            (details as NamedStringsMessage).AddItem("windowsUser", windowsUser);
            return CommandsManager.CallHelper(header, details, coreObjects);
        }

        public bool IsAvailable() => true;

        private string GetAddressName(string address, string addressType)
        {
            try
            {
                return "N:" + System.Net.Dns.GetHostEntry(address ?? System.Environment.MachineName).HostName;
            }
            catch { }
            return addressType + ":" + address;
        }

        private string GetAddressType(string address)
        {
            try
            {
                if (IPAddress.TryParse(address, out var ip))
                {
                    // Any parsed address that is not IPv4 is labelled V6; text that does not parse
                    // gives ?.
                    return ip.AddressFamily == AddressFamily.InterNetwork ? "V4" : "V6";
                }
            }
            catch { }
            return "?";
        }
    }
}
