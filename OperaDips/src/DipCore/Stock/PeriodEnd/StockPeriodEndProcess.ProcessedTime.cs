namespace Pegasus.Opera3SE.OperaDips.DipCore.Stock.PeriodEnd
{
    public partial class StockPeriodEndProcess
    {
        /// <summary>
        /// Written here from its caller (no file held it): the time the current batch of the
        /// inactive stock clean-up started, empty between runs.
        /// </summary>
        protected string ProcessedTime { get; set; }
    }
}
