
namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models
{
    /// <summary>
    /// The precision and scale the context gives a decimal property.
    /// </summary>
    public class EntityFieldPrecisionModel
    {
        public string PropertyName { get; set; }
        public string Precision { get; set; }
        public string Scale { get; set; }
    }
}
