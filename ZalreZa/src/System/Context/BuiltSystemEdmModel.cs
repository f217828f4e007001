/*
 * Builds the OData EDM model for the system data endpoints by registering three entity sets, each
 * through convention-based discovery of its type.
 */
using Microsoft.AspNetCore.OData.Edm;
using Microsoft.OData.ModelBuilder;
using Microsoft.OData.Edm;

using ZalreZa.OData.SystemData.Models;

namespace ZalreZa.OData.SystemData.Context
{
    public static class BuiltSystemEdmModel
    {
        public static IEdmModel GetEdmModel()
        {
            var modelBuilder = new ODataConventionModelBuilder();
            modelBuilder.EntitySet<SystemPeopleTable>("SystemPeopleTables");
            modelBuilder.EntitySet<SystemPreference>("SystemPreferences");
            modelBuilder.EntitySet<SystemUserControl>("SystemUserControls");
            
            // Runs after the entity sets are registered and before GetEdmModel, since changes to
            // the builder only reach the model if made before it is built.
            HideFields(modelBuilder);

            var model = modelBuilder.GetEdmModel();

            return model;
        }

        private static void HideFields(ODataConventionModelBuilder modelBuilder) 
        {
        }
    }
}
