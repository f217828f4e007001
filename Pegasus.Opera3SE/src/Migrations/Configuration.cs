namespace Pegasus.Opera3SE.Migrations
{
    using System.Data.Entity.Migrations;
    using Opera3SE.EF;
    
    internal sealed class Configuration : DbMigrationsConfiguration<ServiceCoreContext>
    {
        public Configuration()
        {
            // Schema changes happen only through explicit migration classes such as those below.
            AutomaticMigrationsEnabled = false;
        }

        protected override void Seed(ServiceCoreContext context)
        {
            //  This method will be called after migrating to the latest version.
        }
    }
}
