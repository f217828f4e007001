/*
 * Defines eight decimal constants numbered 0 to 7, one fixed code for each fuel type choice for
 * the first car.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models;

public static class PersonnelBenefitCar1FuelTypeSectionFCodes
{
    /// <summary>
    /// NA (0) and NotApplicable (1) are separate codes, so a check against one does not match the
    /// other.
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
