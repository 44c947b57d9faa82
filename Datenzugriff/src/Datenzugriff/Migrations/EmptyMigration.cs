/*
 * Records a migration step with no schema change, so Up and Down alter nothing.
 */
namespace Datenzugriff.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class EmptyMigration : DbMigration
    {
        public override void Up()
        {
        }
        
        public override void Down()
        {
        }
    }
}
