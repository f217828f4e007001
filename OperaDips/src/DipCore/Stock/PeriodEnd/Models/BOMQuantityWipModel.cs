/*
 * Carries a summed Wip quantity per work order code and line reference, where the grouped model
 * keys on the line reference alone.
 */
namespace Pegasus.Opera3SE.OperaDips.DipCore.Stock.PeriodEnd.Models
{
    public class BOMQuantityWipModel
    {
        public string WorkOrderCode { get; set; }
        public string WorkOrderLineRef { get; set; }
        public decimal QuantityWipSum { get; set; }
    }
}
