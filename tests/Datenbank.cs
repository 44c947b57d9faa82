/*
 * Rebuilds the test database from an empty file and seeds two events with two participants each,
 * all using one fixed date.
 */
using System;
using System.IO;
using System.Linq;
using System.Data.Entity.Migrations;
using Datenzugriff;
using Datenzugriff.Migrations;
using Modell;

namespace Tests
{
    internal static class Datenbank
    {
        /// <summary>
        /// A fixed value lets tests compare stored dates exactly; 30 years earlier gives the
        /// birthday 1996-07-01 18:00 that ServerTest expects.
        /// </summary>
        internal static readonly DateTime Datum = new DateTime(2026, 7, 1, 18, 0, 0);

        // Leere Datei, alle Migrationen, dann Veranstaltung 1 mit Teilnehmer 1 und 2, Veranstaltung 2 mit 3 und 4
        internal static DbMigrator Neu()
        {
            // Deleting the file makes Update run every migration against an empty database.
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Anmeldedatenbank.sqlite"));
            DbMigrator migrator = new DbMigrator(new Configuration());
            migrator.Update();
            Anlegen("Sommerfest", "Hans Meier", "Eva Roth");
            Anlegen("Vortrag", "Udo Kern", "Ina Wolf");
            return migrator;
        }

        private static void Anlegen(string veranstaltung, params string[] teilnehmer)
        {
            using (EFKontext kontext = new EFKontext())
            {
                kontext.VeranstaltungsSet.Add(new Veranstaltung
                {
                    Name = veranstaltung,
                    Datum = Datum,
                    Teilnehmerliste = teilnehmer.Select(name => new Teilnehmer
                    {
                        Anrede = Anrede.HerrDr,
                        Name = name,
                        EMail = name.Replace(' ', '.') + "@example.org",
                        Geburtstag = Datum.AddYears(-30),
                        AnzahlBegleitpersonen = 2,
                        Vortragender = true
                    }).ToList()
                });
                kontext.SaveChanges();
            }
        }
    }
}
