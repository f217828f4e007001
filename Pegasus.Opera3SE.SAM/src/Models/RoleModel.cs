namespace Pegasus.Opera3SE.SAM.Models
{
    /// <summary>
    /// A reporting role of the data dictionary, and whether one of its modules is activated.
    /// </summary>
    public class RoleModel
    {
        public bool CanAccessAllItems { get; set; }
        public string DisplayName { get; set; }
        public bool IsSQLServerRole { get; set; }
        public string Name { get; set; }
        public string SQLServerRoleName { get; set; }
        public bool IsActivated { get; set; }
    }
}
