namespace Pegasus.Opera3SE.SAM.Models
{
    /// <summary>
    /// One key and value of the server information report (Config.GetServerInfo).
    /// </summary>
    public class ServerInfoReportModel
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
