namespace Pegasus.Opera3SE.SAM.Models
{
    /// <summary>
    /// One database as listed by Config.GetDatabaseInfo; Company and System are set for company databases only.
    /// </summary>
    public class DatabaseInfoModel
    {
        public string DatabaseState { get; set; }
        public string SQLDatabaseName { get; set; }
        public string SQLServerEdition { get; set; }
        public string SQLServerName { get; set; }
        public string SQLServerProduct { get; set; }
        public string SQLServerVersion { get; set; }
        public string DatabaseDescription { get; set; }
        public string Company { get; set; }
        public string System { get; set; }
    }
}
