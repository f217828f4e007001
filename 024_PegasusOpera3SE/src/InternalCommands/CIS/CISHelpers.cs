using Pegasus.Opera3SE.Commands;
using System;
using System.Xml.Schema;

namespace Pegasus.Opera3SE.InternalCommands.CIS
{
    internal static class CISHelpers
    {
        internal static bool TryProtectSelectStatement(ref string sqlStatement, ref string rejectionReason)
        {
            if (string.IsNullOrEmpty(rejectionReason) && !sqlStatement.StartsWith("SELECT ", StringComparison.InvariantCultureIgnoreCase))
            {
                rejectionReason = "Only SELECT statements are supported";
            }

            if (string.IsNullOrEmpty(rejectionReason))
            {
                sqlStatement = "BEGIN TRANSACTION\n" + sqlStatement + "\nROLLBACK TRANSACTION";
            }

            return string.IsNullOrEmpty(rejectionReason);
        }
    }
}
