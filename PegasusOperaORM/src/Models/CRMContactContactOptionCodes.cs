/*
 * Holds three named decimal constants, 1 to 3, that stand in for bare contact option code numbers.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Spatial;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class CRMContactContactOptionCodes
    {
        /// <summary>
        /// Const values are copied into calling assemblies at compile time, so changing one needs
        /// those callers rebuilt.
        /// </summary>
        public const decimal AccountsContact = 1;
        public const decimal OrderContact = 2;
        public const decimal OtherContact = 3;
    }
}
