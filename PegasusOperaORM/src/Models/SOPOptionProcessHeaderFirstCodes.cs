/*
 * Holds the process-header-first codes; because they are const, changing one means rebuilding
 * every assembly that uses it.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class SOPOptionProcessHeaderFirstCodes
    {
        public const string no = "";
        public const string No = "N";
        public const string Yes = "Y";
    }
}
