// Test helper: joins a client to a server that has just started (also linked into ConfiguredServer.Tests and
// OperaDips.Tests).
using System;
using System.Threading;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.OperaClientDLL.Managed;
using Xunit;

namespace Server.Tests
{
    internal static class FreshServerJoin
    {
        /// <summary>
        /// Joins as Core sam. A fresh server's first session can take longer to open than the client's
        /// open timeout (4 seconds), so a join that times out is tried again.
        /// </summary>
        public static void JoinAsSam(Connection client)
        {
            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    SimpleMessage join = client.JoinServer("Core", "sam", "sam", true);
                    Assert.True(join.Success, join.MessageText);
                    return;
                }
                catch (InvalidOperationException) when (attempt < 5)
                {
                    Thread.Sleep(1000);
                }
            }
        }
    }
}
