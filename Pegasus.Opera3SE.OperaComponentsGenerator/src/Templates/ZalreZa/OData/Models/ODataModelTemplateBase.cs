namespace Pegasus.Opera3SE.OperaComponentsGenerator.Templates.ZalreZa.OData.Models
{
    /// <summary>
    /// Base class for ODataModelTemplate (the part the template tool writes beside it).
    /// </summary>
    public class ODataModelTemplateBase : TemplateBase
    {
    }
}
