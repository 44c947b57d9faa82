/*
 * Adds two non-nullable participant columns: a byte count of companions and a lecturer flag. Down
 * drops both in the reverse order.
 */
namespace Datenzugriff.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddCompanionsAndLecturerColumns : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Teilnehmer", "AnzahlBegleitpersonen", c => c.Byte(nullable: false));
            AddColumn("dbo.Teilnehmer", "Vortragender", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Teilnehmer", "Vortragender");
            DropColumn("dbo.Teilnehmer", "AnzahlBegleitpersonen");
        }
    }
}
