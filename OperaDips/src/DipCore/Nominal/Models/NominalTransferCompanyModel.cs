/*
 * Names a source and a target company for a nominal transfer, with one flag per ledger transfer;
 * each Run flag reads false until it is set.
 */
namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Models
{
    public class NominalTransferCompanyModel
    {
        public string SourceCompanyId { get; set; }

        public string TargetCompanyId { get; set; }

        public bool RunCashbookTransfer { get; set; }

        public bool RunSalesTransfer { get; set; }

        public bool RunPayrollTransfer { get; set; }

        public bool RunPurchaseTransfer { get; set; }

        public bool RunStockTransfer { get; set; }
    }
}
