using Microsoft.OData.ModelBuilder;

namespace ZalreZa.OData.Company.Context
{
    /// <summary>
    /// Written for this build (no file held HideFields, which GetEdmModel calls).
    /// </summary>
    public static partial class BuiltCompanyEdmModel
    {
        private static void HideFields(ODataConventionModelBuilder modelBuilder)
        {
        }
    }
}
