/*
 * Maps one Opera field name to a friendly name and caption for generated documentation.
 */
namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models.Documentation
{
    public class DocumentationFieldModel
    {
        public string OperaFieldName { get; set; }
        public string FriendlyFieldName { get; set; }
        public string Caption { get; set; }
    }
}
