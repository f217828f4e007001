namespace Pegasus.Opera3SE.SAM.Models
{
    /// <summary>
    /// An Opera system user offered in a drop down.
    /// </summary>
    public class SystemUserDropDrownModel
    {
        public string SystemId { get; set; }
        public string User { get; set; }
    }
}
