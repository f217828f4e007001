using System.Collections.Generic;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models
{
    /// <summary>
    /// An entity that a record can be copied from, and which of its fields go to which fields of the copy.
    /// </summary>
    public class TableClonableFieldSetModel
    {
        public string EntityType { get; set; }
        public List<KeyValuePair<string, string>> FieldMappings { get; set; } = new List<KeyValuePair<string, string>>();
    }
}
