/*
 * Holds view enums: company open-or-create action and a three-valued source type.
 */
namespace Pegasus.Opera3SE.SAM.ViewModels
{
    public enum COMPANYACTION
    {
        OPEN,
        CREATE
    }

    public enum SourceType
    {
        Table,
        Live,
        Next
    }

}
