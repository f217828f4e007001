/*
 * Pairs a NominalTransaction with a NominalTranDetail so both travel together; each reference is
 * null until assigned.
 */
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.PeriodEnd.Models
{
    public class NominalTransactionWithDetailModel
    {
        public NominalTransaction NominalTransaction { get; set; }
        public NominalTranDetail NominalTranDetail { get; set; }
    }
}
