namespace Pegasus.Opera3SE.SAM.Models
{
    /// <summary>
    /// Initial configuration: the Core SQL Server, its database and the data folder.
    /// </summary>
    public class ConfigureSettingModel
    {
        public string ServerName { get; set; }
        public string DatabaseName { get; set; }
        public string CustomDirectory { get; set; }
    }
}
