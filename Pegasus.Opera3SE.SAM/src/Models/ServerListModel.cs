namespace Pegasus.Opera3SE.SAM.Models
{
    /// <summary>
    /// A SQL Server offered on the initial configuration page.
    /// </summary>
    public class ServerListModel
    {
        public string ServerName { get; set; }
    }
}
