/*
 * Names the Opera system tables as string constants, one per table, each holding the table's name
 * in lower case so code can refer to a table without repeating the literal string.
 */
namespace Pegasus.Opera3SE.OperaMigrator.Constants
{
    /// <summary>
    /// The names of the system tables supported in Opera.
    /// </summary>
    public static class SystemTables
    {
        public const string Bacsbank = "bacsbank";
        public const string Bacsformat = "bacsformat";
        public const string Bacsstyle = "bacsstyle";
        public const string Lastver = "lastver";
        /// <summary>
        /// Same value as NextIdTable.TableName, so a change here must also be made there.
        /// </summary>
        public const string Nextid = "nextid";
        public const string Search = "search";
        public const string Seqaort = "seqaort";
        /// <summary>
        /// Same value as CompanyControlsTable.SystemTableName, the company control table.
        /// </summary>
        public const string Seqco = "seqco";
        public const string Seqefld = "seqefld";
        public const string Seqegrp = "seqegrp";
        public const string Seqerpt = "seqerpt";
        public const string Seqerr = "seqerr";
        public const string Seqfaves = "seqfaves";
        public const string Seqforms = "seqforms";
        public const string Seqgrp = "seqgrp";
        public const string Seqlock = "seqlock";
        public const string Seqmsgdist = "seqmsgdist";
        public const string Seqnavgrps = "seqnavgrps";
        public const string Seqnotif = "seqnotif";
        /// <summary>
        /// The value is seqpeopl, one letter shorter than the member name, which matches the name
        /// used in the Seqpeople class comment.
        /// </summary>
        public const string Seqpeople = "seqpeopl";
        public const string Seqprin = "seqprin";
        public const string Seqpwxns = "seqpwxns";
        public const string Seqrepm = "seqrepm";
        public const string Seqrplay = "seqrplay";
        public const string Seqservice = "seqservice";
        public const string Seqsys = "seqsys";
        public const string Sequrmap = "sequrmap";
        public const string Sequser = "sequser";
        public const string Sequsrgrp = "sequsrgrp";
    }
}
