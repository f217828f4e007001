/*
 * Defines decimal codes 0 to 7 for the third car's fuel type choices.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models;

public static class PersonnelBenefitCar3FuelTypeSectionFCodes
{
    /// <summary>
    /// These are const, so their values are built into calling code, which must be rebuilt if a
    /// value changes.
    /// </summary>
    public const decimal NA = 0;
    public const decimal NotApplicable = 1;
    public const decimal DieselCars = 2;
    public const decimal AllOtherCars = 3;
    public const decimal Electric = 4;
    public const decimal BiFuel = 5;
    public const decimal ConvOrOlder = 6;
    public const decimal NoFuel = 7;
}
