namespace Pegasus.Opera3SE.SAM.Models
{
    /// <summary>
    /// One printer of the printers page: whether it is allowed (selected), its state text and the alias it is saved with.
    /// </summary>
    public class PrintersModel
    {
        public bool IsSelected { get; set; }
        public string PrinterName { get; set; }
        public string State { get; set; }
        public int OrderNumber { get; set; }
        public string PrinterAlias { get; set; }
        public bool IsEnabled { get; set; } = true;
    }
}
