
namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models
{
    /// <summary>
    /// One value of a lookup: its code, constant name, display text and comments.
    /// </summary>
    public class LookupItemModel
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string DisplayText { get; set; }
        public string Comments { get; set; }
    }
}
