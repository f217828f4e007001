/*
 * Holds the PickingAfterAllocs option codes; no and No are distinct constants with distinct
 * strings.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class SOPOptionPickingAfterAllocsCodes
    {
        public const string no = "";
        public const string No = "N";
        public const string Yes = "Y";
    }
}
