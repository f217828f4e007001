/*
 * Lists six field kinds with explicit values zero to five, so their numbers stay fixed.
 */
namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models
{
    public enum FieldTypes
    {
        StandardField = 0,
        FieldWithBackingProperty = 1,
        VirtualForeignKey = 2,
        SummationCalculation = 3,
        FirstNonNullCalculation = 4,
        ComplexValue = 5,
    }
}
