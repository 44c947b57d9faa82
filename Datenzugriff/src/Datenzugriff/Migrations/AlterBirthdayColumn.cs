/*
 * Makes the participant birthday optional. Down sets it back to non-nullable, which cannot succeed
 * while any row holds a null birthday.
 */
namespace Datenzugriff.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AlterBirthdayColumn : DbMigration
    {
        public override void Up()
        {
            AlterColumn("dbo.Teilnehmer", "Geburtstag", c => c.DateTime());
        }
        
        public override void Down()
        {
            AlterColumn("dbo.Teilnehmer", "Geburtstag", c => c.DateTime(nullable: false));
        }
    }
}
