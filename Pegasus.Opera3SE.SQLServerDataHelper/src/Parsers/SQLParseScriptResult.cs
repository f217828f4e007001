/*
 * Carries the outcome of parsing one T-SQL script: the function definitions found and the parser's
 * error messages, both starting empty.
 */
using Pegasus.Opera3SE.SQLServerDataHelper.SQLItems;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.SQLServerDataHelper.Parsers
{
    public class SQLParseScriptResult
    {
        public string Filename { get; internal set; }
        public List<SQLFunction> Functions { get; internal set; } = new List<SQLFunction>();
        public List<string> Exceptions { get; internal set; } = new List<string>();
    }
}
