namespace Pegasus.Opera3SE.SAM.Models
{
    /// <summary>
    /// An Opera user in the role editor and whether the role is assigned to it.
    /// </summary>
    public class RoleUsersEditModel
    {
        public UserModel UserModel { get; set; }
        public bool IsAssigned { get; set; }
    }
}
