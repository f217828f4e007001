
namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models
{
    /// <summary>
    /// A field linked to another database, with the verbose names of its table and field.
    /// </summary>
    public class LinkedDatabaseModel
    {
        public string Name { get; set; }
        public string Comments { get; set; }
        public string LinkedTableVerboseName { get; set; }
        public string LinkedFieldVerboseName { get; set; }
    }
}
