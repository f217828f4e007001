using Pegasus.Opera3SE.Data.OperaORM.Core;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Decimal constants to compare with or store in a ContactOption value; they are readonly
    /// fields, not const, so they are read at run time.
    /// </summary>
    public static class SystemContactContactOptionCodes
    {
        /// <summary>
        /// Possible value for 'ContactOption': 1
        /// </summary>
        public static readonly decimal AccountsContact = 1m;
        /// <summary>
        /// Possible value for 'ContactOption': 2
        /// </summary>
        public static readonly decimal OrderContact = 2m;
        /// <summary>
        /// Possible value for 'ContactOption': 3
        /// </summary>
        public static readonly decimal OtherContact = 3m;
    }
}
