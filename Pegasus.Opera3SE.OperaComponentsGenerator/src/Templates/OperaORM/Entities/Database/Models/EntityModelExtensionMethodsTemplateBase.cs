namespace Pegasus.Opera3SE.OperaComponentsGenerator.Templates.OperaORM.Entities.Database.Models
{
    /// <summary>
    /// Base class for EntityModelExtensionMethodsTemplate (the part the template tool writes beside it).
    /// </summary>
    internal class EntityModelExtensionMethodsTemplateBase : TemplateBase
    {
    }
}
