
namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models
{
    /// <summary>
    /// The script that stamps a database with the version of this generation.
    /// </summary>
    public class CreateDatabaseVersionModel
    {
        public string DatabaseVersionId { get; set; }
        public string Filename { get; set; }
        public string FilenameWithNamespace { get; set; }
    }
}
