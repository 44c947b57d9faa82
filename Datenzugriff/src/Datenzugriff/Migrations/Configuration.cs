/*
 * Migration settings for the context: schema changes apply only through the explicit migration
 * classes, and Seed inserts nothing.
 */
namespace Datenzugriff.Migrations
{
    using System.Data.Entity;
    using System.Data.Entity.Migrations;

    internal sealed class Configuration : DbMigrationsConfiguration<EFKontext>
    {
        public Configuration()
        {
            AutomaticMigrationsEnabled = false;
        }

        protected override void Seed(EFKontext context)
        {
        }
    }
}
