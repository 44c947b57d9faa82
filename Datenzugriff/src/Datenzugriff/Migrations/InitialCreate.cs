/*
 * Creates the first schema: an event table, and a participant table with a required
 * Veranstaltung_ID that references it and is indexed. Down reverses this and removes the key and
 * index before dropping the tables.
 */
namespace Datenzugriff.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class InitialCreate : DbMigration
    {
        public override void Up()
        {
            CreateTable(
                "dbo.Teilnehmer",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        Veranstaltung_ID = c.Int(nullable: false),
                        Anrede = c.Int(nullable: false),
                        Name = c.String(),
                        EMail = c.String(),
                        Geburtstag = c.DateTime(nullable: false),
                        Matrikelnummer = c.Int(),
                    })
                .PrimaryKey(t => t.ID)
                .ForeignKey("dbo.Veranstaltung", t => t.Veranstaltung_ID)
                .Index(t => t.Veranstaltung_ID);
            
            CreateTable(
                "dbo.Veranstaltung",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        Name = c.String(),
                    })
                .PrimaryKey(t => t.ID);
        }
        
        public override void Down()
        {
            // The constraint is removed first, because the event table cannot be dropped while
            // participants still reference it.
            DropForeignKey("dbo.Teilnehmer", "Veranstaltung_ID", "dbo.Veranstaltung");
            DropIndex("dbo.Teilnehmer", new[] { "Veranstaltung_ID" });
            DropTable("dbo.Veranstaltung");
            DropTable("dbo.Teilnehmer");
        }
    }
}
