namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models.DatabaseHealthChecker
{
    /// <summary>
    /// A module of the checked database and how many of its tables there are.
    /// </summary>
    class DatabaseHealthCheckerModuleModel
    {
        public string LongModuleName { get; set; }
        public string ShortModuleName { get; set; }
        public int TableCount { get; set; }
    }
}
