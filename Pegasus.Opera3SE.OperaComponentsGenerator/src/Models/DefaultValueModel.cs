
namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models
{
    /// <summary>
    /// The value a property of a new entity starts with, or that it takes a new id.
    /// </summary>
    public class DefaultValueModel
    {
        public string PropertyName { get; set; }
        public string Value { get; set; }
        public bool NewIdValue { get; set; }
    }
}
