/*
 * Adds a required date column to the event table. Down removes it and discards any stored dates.
 */
namespace Datenzugriff.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddEventDateColumn : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Veranstaltung", "Datum", c => c.DateTime(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Veranstaltung", "Datum");
        }
    }
}
