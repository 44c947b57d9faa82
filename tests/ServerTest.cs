/*
 * Hosts the server in-process with OWIN on port 80 over a freshly seeded database and checks
 * participant registration end to end. One test runs the console client under mono as a child
 * process and parses its output. The others call the routes directly with HttpClient for the 404
 * and 400 cases. Each test ends by reading which event participant 4 belongs to, which shows
 * whether the POST was stored.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Datenzugriff;
using Microsoft.Owin.Hosting;
using Modell;
using Server;
using Xunit;

namespace Tests
{
    public class ServerTest
    {
        private const string Url = "http://server/api/VeranstaltungAPI/";

        private static int VeranstaltungVon(int teilnehmerId)
        {
            using (EFKontext kontext = new EFKontext())
            {
                return kontext.TeilnehmerSet.Include(t => t.Veranstaltung).Single(t => t.ID == teilnehmerId).Veranstaltung.ID;
            }
        }

        private static async Task<HttpResponseMessage> Anmelden(string pfad)
        {
            using (HttpClient client = new HttpClient())
            {
                // Both IDs travel in the path; the body stays empty.
                return await client.PostAsync(Url + pfad, new StringContent(""));
            }
        }

        [Fact]
        public async Task KonsolenclientMeldetTeilnehmer4BeiVeranstaltung1An()
        {
            Datenbank.Neu();
            using (WebApp.Start<Program>("http://+:80/"))
            using (Process client = Process.Start(new ProcessStartInfo("mono", "Konsolenclient.exe")
            {
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            }))
            {
                // Der Client wartet auf eine Taste; die bekommt er erst nach der Antwort auf die Anmeldung
                Task<List<string>> lesen = Task.Run(() =>
                {
                    List<string> zeilen = new List<string>();
                    string zeile;
                    while ((zeile = client.StandardOutput.ReadLine()) != null && !zeile.StartsWith("<")) zeilen.Add(zeile);
                    zeilen.Add(zeile);
                    return zeilen;
                });
                // If reading takes longer than 60 seconds, the delay wins and the assertion fails
                // rather than the test hanging.
                Assert.Same(lesen, await Task.WhenAny(lesen, Task.Delay(60000)));
                // The empty line is the key press that lets the client exit.
                client.StandardInput.WriteLine();
                Assert.True(client.WaitForExit(10000));

                List<string> ausgabe = await lesen;
                Assert.Equal("Start...", ausgabe[0]);
                // ausgabe[1] is not checked; ausgabe[2] to [4] show event 1 with its two
                // participants, and ausgabe[5] is the XML of participant 4, now carrying event 1.
                Assert.Equal(string.Format("Veranstaltung 1: Sommerfest am {0}:", Datenbank.Datum), ausgabe[2]);
                Assert.Equal(new[] { "Teilnehmer 1: Hans Meier", "Teilnehmer 2: Eva Roth" }, ausgabe.Skip(3).Take(2));
                // The birthday is Datum, 2026-07-01 18:00, minus 30 years.
                Assert.Contains("<Geburtstag>1996-07-01T18:00:00</Geburtstag><ID>4</ID><Name>Ina Wolf</Name><Veranstaltung", ausgabe[5]);
                Assert.Contains("<ID>1</ID><Name>Sommerfest</Name>", ausgabe[5]);
            }
            Assert.Equal(1, VeranstaltungVon(4));
        }

        [Fact]
        public async Task UnbekannteVeranstaltungOderTeilnehmerGibt404()
        {
            Datenbank.Neu();
            using (WebApp.Start<Program>("http://+:80/"))
            using (HttpClient client = new HttpClient())
            {
                Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync(Url + "9")).StatusCode);
                Assert.Equal(HttpStatusCode.NotFound, (await Anmelden("9/Teilnehmer/4")).StatusCode);
                Assert.Equal(HttpStatusCode.NotFound, (await Anmelden("1/Teilnehmer/9")).StatusCode);
            }
            // None of the failed POSTs moved participant 4 away from event 2.
            Assert.Equal(2, VeranstaltungVon(4));
        }

        [Fact]
        public async Task TeilnehmerGegenDieAnnotationenGibt400MitDenMeldungen()
        {
            Datenbank.Neu();
            using (EFKontext kontext = new EFKontext())
            {
                // Save validation is turned off so the invalid values below can be stored, leaving
                // the POST's own validation to reject them.
                kontext.Configuration.ValidateOnSaveEnabled = false;
                Teilnehmer teilnehmer = kontext.TeilnehmerSet.Find(4);
                // Each value breaks one annotation whose message is checked below: a name with no
                // space, the e-mail "ina", and 4 companions where at most 3 are allowed.
                teilnehmer.Name = "Ina";
                teilnehmer.EMail = "ina";
                teilnehmer.AnzahlBegleitpersonen = 4;
                kontext.SaveChanges();
            }
            using (WebApp.Start<Program>("http://+:80/"))
            {
                HttpResponseMessage antwort = await Anmelden("1/Teilnehmer/4");
                Assert.Equal(HttpStatusCode.BadRequest, antwort.StatusCode);
                string meldungen = await antwort.Content.ReadAsStringAsync();
                Assert.Contains("Vorname, einem Leerzeichen und Nachname", meldungen);
                Assert.Contains("Keine gültige E-Mail-Adresse", meldungen);
                Assert.Contains("maximal 3 Personen", meldungen);
            }
            Assert.Equal(2, VeranstaltungVon(4));
        }
    }
}
