/*
 * Carries the stock-to-nominal transfer records that StockTransferReport turns into report rows,
 * beside the base report input data.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Reports.CoreReport;

namespace Pegasus.Opera3SE.Reports.StockTransferServerReport
{
    public class InputData : CoreInputData
    {
        public ICollection<StockNominalTransfer> StockNominalTransfers { get; set; }
    }
}
