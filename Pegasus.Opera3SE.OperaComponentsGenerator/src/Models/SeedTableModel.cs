
namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models
{
    /// <summary>
    /// A table's seeding scripts: their file names, the hashes of the data they come from and the insert statements.
    /// </summary>
    public class SeedTableModel
    {
        public string TableName { get; set; }
        public string SeedingScriptFileName { get; set; }
        public string DemodataScriptFileName { get; set; }
        public string ContentsHashForStandardSeeding { get; set; }
        public string ContentsHashForDemodata { get; set; }
        public string SeedStatementsOnCreation { get; set; }
        public string SeedStatementsOnUpgrade { get; set; }
        public string SeedStatementsForDemodata { get; set; }
    }
}
