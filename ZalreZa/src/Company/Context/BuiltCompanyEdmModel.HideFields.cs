using Microsoft.OData.ModelBuilder;

namespace ZalreZa.OData.Company.Context
{
    /// <summary>
    /// Written for this build (no file held HideFields, which GetEdmModel calls).
    /// </summary>
    public static partial class BuiltCompanyEdmModel
    {
        /// <summary>
        /// Keeps the Minimal records (StockItemMinimal, NominalAccountMinimal...) out of the OData
        /// model: they are no tables of their own but summaries EFCompanyMinimalInterceptor fills
        /// for the calculated values, and CompanyContext leaves them out of its EF model, so a
        /// navigation to one could never be expanded.
        /// </summary>
        private static void HideFields(ODataConventionModelBuilder modelBuilder)
        {
            modelBuilder.Ignore(typeof(BuiltCompanyEdmModel).Assembly.GetTypes()
                .Where(t => t.Namespace == "ZalreZa.OData.Company.Models" && t.Name.EndsWith("Minimal"))
                .ToArray());
        }
    }
}
