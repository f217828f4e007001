namespace Pegasus.Opera3SE.SAM.Models
{
    /// <summary>
    /// A primary session token (UserSession.*PST): its two parts (TokenId, Check), the user it maps to and its uses.
    /// </summary>
    public class SessionTokenModel
    {
        public string Data1 { get; set; }
        public string Data2 { get; set; }
        public string MapToUserName { get; set; }
        public string MapToUserType { get; set; }
        public string Notes { get; set; }
        public bool IsConcurrentUse { get; set; }
        public bool IsDataConnectorUse { get; set; }
    }
}
