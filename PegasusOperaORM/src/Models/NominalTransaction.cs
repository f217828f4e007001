/*
 * Declares two sets of decimal codes for nominal transactions: the period a posting went to, and
 * its rectification status.
 */
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

using DelegateDecompiler;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Codes run from 0, the current period, to 3, more than one period in advance.
    /// </summary>
    public static class NominalTransactionlPeriodPostedToIndicatorCodes
    {
        public static readonly decimal CurrentPeriod = 0M;
        public static readonly decimal PriorPeriod = 1M;
        public static readonly decimal NextPeriod = 2M;
        public static readonly decimal MoreThanOnePeriodAdvance = 3M;

    }
    /// <summary>
    /// Codes run from 0 (Standard) to 4 (Reanalysed).
    /// </summary>
    public static class NominalTransactionlRectificationCodes
    {
        public static readonly decimal Standard = 0M;
        public static readonly decimal Rectified = 1M;
        public static readonly decimal Reversal = 2M;
        public static readonly decimal Reposting = 3M;
        public static readonly decimal Reanalysed = 4M;

    }
}
