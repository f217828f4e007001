/*
 * Charging option identifiers with no string code class. The ulong numbers do not follow
 * declaration order, so sorting or range checks on the underlying values say nothing about the
 * options.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public enum CRMActivityTypeChargingOptionEnums : ulong
    {
        NotChargeable = 6683147132359474956,
        FixedCharge = 2459302169255220890,
        ChargedAtCost = 1779648204403074705,
        CostPlusPercent = 13331235169909738348,
        CostPlusFixedCharge = 10807895840754607457,
        RateTimesDuration = 4804595783721880076,
        SpecifiedAtBilling = 2584840704171498035,
        /// <summary>
        /// NOTUSED still holds a distinct number of its own.
        /// </summary>
        NOTUSED = 12207690147960672562,
        ChargePerTimeQty = 9609017843061007626,
        EmployeeChargeTimesDuration = 13037352294735031441,
        SellPriceTimeQty = 17925831022004974529,
        CustomerChargeTimesDuration = 11022003176706154947,
        Unknown = 16785132881343879304
    }
}
