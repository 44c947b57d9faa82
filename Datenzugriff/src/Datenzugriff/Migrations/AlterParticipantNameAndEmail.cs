/*
 * Makes participant name and email required and caps the name at 50 characters. Down restores
 * nullable strings with no length limit.
 */
namespace Datenzugriff.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AlterParticipantNameAndEmail : DbMigration
    {
        public override void Up()
        {
            // This fails on existing rows whose name is null or longer than 50 characters.
            AlterColumn("dbo.Teilnehmer", "Name", c => c.String(nullable: false, maxLength: 50));
            AlterColumn("dbo.Teilnehmer", "EMail", c => c.String(nullable: false));
        }
        
        public override void Down()
        {
            AlterColumn("dbo.Teilnehmer", "EMail", c => c.String());
            AlterColumn("dbo.Teilnehmer", "Name", c => c.String());
        }
    }
}
