/*
 * Describes one parsed function: last name part, bracketed full name, lowercase scalar return type
 * and parameters in declared order.
 */
using System.Collections.Generic;

namespace Pegasus.Opera3SE.SQLServerDataHelper.SQLItems
{
    public class SQLFunction
    {
        public string Name { get; internal set; }
        public string FullName { get; internal set; }
        public string ReturnDataType { get; internal set; }
        public List<SQLMethodParameter> Parameters { get; internal set; } = new List<SQLMethodParameter>();
    }
}
