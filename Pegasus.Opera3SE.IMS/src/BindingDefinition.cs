using System;
using System.ServiceModel;

namespace Pegasus.Opera3SE.IMS
{
    public static class BindingDefinition
    {
        public static NetTcpBinding CreateCommonBinding()
        {
            var tcpCnx = new NetTcpBinding
            {
                MaxReceivedMessageSize = Int32.MaxValue,
                MaxBufferPoolSize = Int32.MaxValue,
                MaxBufferSize = Int32.MaxValue,
                ReaderQuotas = {
                    MaxArrayLength = Int32.MaxValue,
                    MaxStringContentLength = Int32.MaxValue,
                    MaxBytesPerRead = Int32.MaxValue
                },
#if NETFRAMEWORK
                PortSharingEnabled = true,
#endif
                Security = {
                    // Windows credentials can only be had on Windows; elsewhere both ends run without.
                    Mode = Environment.OSVersion.Platform == PlatformID.Win32NT ? SecurityMode.Transport : SecurityMode.None,
                    Transport = {ClientCredentialType = TcpClientCredentialType.Windows}
                },
                SendTimeout = TimeSpan.FromMinutes(5),
                CloseTimeout = TimeSpan.FromSeconds(15),
                OpenTimeout = TimeSpan.FromSeconds(4),
                ReceiveTimeout = TimeSpan.FromDays(7)
            };

            var defaultReliabilityInSeconds = 120;
            int registryReliabilityInSeconds;
            if (!int.TryParse(Registry32.GetString("Reliable Timeout"), out registryReliabilityInSeconds))
            {
                registryReliabilityInSeconds = defaultReliabilityInSeconds;
            }

            // Now enable reliability
            if (registryReliabilityInSeconds > 0)
            {
                tcpCnx.ReliableSession.Enabled = true;
                tcpCnx.ReliableSession.InactivityTimeout = TimeSpan.FromSeconds(registryReliabilityInSeconds);
                tcpCnx.ReliableSession.Ordered = false;
            }

            return tcpCnx;
        }
    }
}
