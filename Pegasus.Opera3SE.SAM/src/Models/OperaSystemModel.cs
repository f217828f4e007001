namespace Pegasus.Opera3SE.SAM.Models
{
    /// <summary>
    /// An Opera system: its number and name.
    /// </summary>
    public class OperaSystemModel
    {
        public int Id { get; set; }
        public string Description { get; set; }
    }
}
