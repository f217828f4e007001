/*
 * Gives names to the three decimal values that a purchase ledger period status can take.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using System = global::System;


public static class NominalNlCalendarDetailPurchaseLedgerPeriodStatusCodes
{
    /// <summary>
    /// The codes run from 0 to 2, and any other value has no name here.
    /// </summary>
    public const decimal Open = 0;
    public const decimal Blocked = 1;
    public const decimal Closed = 2;
}
