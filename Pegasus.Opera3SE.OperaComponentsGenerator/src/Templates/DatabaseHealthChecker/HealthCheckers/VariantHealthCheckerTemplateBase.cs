namespace Pegasus.Opera3SE.OperaComponentsGenerator.Templates.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// Base class for VariantHealthCheckerTemplate (the part the template tool writes beside it).
    /// </summary>
    internal class VariantHealthCheckerTemplateBase : TemplateBase
    {
    }
}
