namespace Pegasus.Opera3SE.SAM.Models
{
    /// <summary>
    /// An Opera user (Opera.AllSystemUsers) of a system.
    /// </summary>
    public class UserModel
    {
        public int SystemId { get; set; }
        public string SystemName { get; set; }
        public string SystemUser { get; set; }
        public int SystemUserId { get; set; }
        public string SystemUsername { get; set; }
        public string WindowsLogon { get; set; }
        public string Cos { get; set; }
    }
}
