namespace Pegasus.Opera3SE.SAM.Models
{
    /// <summary>
    /// What Opera.CreateSystem is sent to create a system.
    /// </summary>
    public class CreateSystemModel
    {
        public string ServerName { get; set; }
        public string SystemNumber { get; set; }
        public string SystemName { get; set; }
    }
}
