using System;
using System.Data.Entity;
using System.Linq;
using System.Data.Entity.Migrations;
using Datenzugriff;
using Modell;
using Xunit;

namespace Tests
{
    public class MigrationenTest
    {
        /// <summary>
        /// This migration ID is passed to Update to migrate down to v2.
        /// </summary>
        private const string V2 = "201312170936336_v2";

        // Name und NOT NULL (1) jeder Spalte, nach Namen sortiert
        private static string Spalten(string tabelle)
        {
            using (EFKontext kontext = new EFKontext())
            {
                // notnull is quoted because NOTNULL is an SQLite keyword.
                return string.Join(" ", kontext.Database.SqlQuery<string>(
                    "SELECT name || ':' || \"notnull\" FROM pragma_table_info(@p0) ORDER BY name", tabelle));
            }
        }

        [Fact]
        public void LeereDateiBisV6DannVeranstaltungMitTeilnehmernZurueckLesen()
        {
            DbMigrator migrator = Datenbank.Neu();
            Assert.Equal(6, migrator.GetDatabaseMigrations().Count());
            using (EFKontext kontext = new EFKontext())
            {
                Veranstaltung veranstaltung = kontext.VeranstaltungsSet.Include(v => v.Teilnehmerliste).Single(v => v.ID == 1);
                Assert.Equal("Sommerfest", veranstaltung.Name);
                Assert.Equal(Datenbank.Datum, veranstaltung.Datum);
                Assert.Equal(new[] { 1, 2 }, veranstaltung.Teilnehmerliste.Select(t => t.ID).OrderBy(id => id));
                Teilnehmer teilnehmer = veranstaltung.Teilnehmerliste.Single(t => t.ID == 2);
                Assert.Equal("Eva Roth", teilnehmer.Name);
                Assert.Equal("Eva.Roth@example.org", teilnehmer.EMail);
                Assert.Equal(Anrede.HerrDr, teilnehmer.Anrede);
                Assert.Equal(Datenbank.Datum.AddYears(-30), teilnehmer.Geburtstag);
                Assert.Equal(2, teilnehmer.AnzahlBegleitpersonen);
                Assert.True(teilnehmer.Vortragender);
                // Same instance: Include fills the participant's back reference with the event
                // object this context already tracks.
                Assert.Same(veranstaltung, teilnehmer.Veranstaltung);
            }
        }

        [Fact]
        public void ZurueckAufV2UndWiederHoch()
        {
            const string teilnehmerV6 = "Anrede:1 AnzahlBegleitpersonen:1 EMail:1 Geburtstag:0 ID:0 Matrikelnummer:0 Name:1 Veranstaltung_ID:1 Vortragender:1";
            DbMigrator migrator = Datenbank.Neu();
            Assert.Equal(teilnehmerV6, Spalten("Teilnehmer"));
            Assert.Equal("Datum:1 ID:0 Name:0", Spalten("Veranstaltung"));

            migrator.Update(V2);
            // At v2, Veranstaltung has no Datum and Teilnehmer lacks AnzahlBegleitpersonen and
            // Vortragender, while Geburtstag is NOT NULL and Name is nullable.
            Assert.Equal("Anrede:1 EMail:0 Geburtstag:1 ID:0 Matrikelnummer:0 Name:0 Veranstaltung_ID:1", Spalten("Teilnehmer"));
            Assert.Equal("ID:0 Name:0", Spalten("Veranstaltung"));

            migrator.Update();
            Assert.Equal(teilnehmerV6, Spalten("Teilnehmer"));
            Assert.Equal("Datum:1 ID:0 Name:0", Spalten("Veranstaltung"));
            using (EFKontext kontext = new EFKontext())
            {
                // Rows survive the way down and back up, so participant 2 keeps its name.
                Assert.Equal("Eva Roth", kontext.TeilnehmerSet.Find(2).Name);
            }
        }

        [Fact]
        public void NullInSpalteDieNotNullWirdLaesstMigrationScheitern()
        {
            DbMigrator migrator = Datenbank.Neu();
            using (EFKontext kontext = new EFKontext())
            {
                // At v6 Geburtstag is nullable, so this save is accepted.
                kontext.TeilnehmerSet.Find(1).Geburtstag = null;
                kontext.SaveChanges();
            }
            // v3 zurück macht Geburtstag wieder NOT NULL
            Assert.ThrowsAny<Exception>(() => migrator.Update(V2));
            // After the failed step, v3 is the first listed migration and Geburtstag is still
            // nullable, so v3's Down left no partial change.
            Assert.Equal("201312171542014_v3", migrator.GetDatabaseMigrations().First());
            Assert.Contains("Geburtstag:0", Spalten("Teilnehmer"));

            // v5 macht Name NOT NULL
            using (EFKontext kontext = new EFKontext())
            {
                // Starting from v3, Update runs v4 and then fails in v5 on this NULL.
                kontext.Database.ExecuteSqlCommand("UPDATE Teilnehmer SET Name = NULL WHERE ID = @p0", 1);
            }
            Assert.ThrowsAny<Exception>(() => migrator.Update());
            // v4 stays the latest applied migration and Name stays nullable.
            Assert.Equal("201312171854471_v4", migrator.GetDatabaseMigrations().First());
            Assert.Contains("Name:0", Spalten("Teilnehmer"));
        }
    }
}
