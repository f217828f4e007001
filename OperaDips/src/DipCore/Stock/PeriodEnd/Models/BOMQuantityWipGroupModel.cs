/*
 * Pairs a line reference with a summed Wip quantity for one grouped row.
 */
namespace Pegasus.Opera3SE.OperaDips.DipCore.Stock.PeriodEnd.Models
{
    public class BOMQuantityWipGroupModel
    {
        public string WOLineRef { get; set; }
        public decimal QtyWipSum { get; set; }
    }
}
