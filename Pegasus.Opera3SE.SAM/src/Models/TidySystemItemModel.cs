namespace Pegasus.Opera3SE.SAM.Models
{
    /// <summary>
    /// A system offered on the tidy systems page and whether it is picked.
    /// </summary>
    public class TidySystemItemModel
    {
        public int SystemId { get; set; }
        public string SystemName { get; set; }
        public bool IsSelected { get; set; }
    }
}
