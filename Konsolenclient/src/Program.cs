using System;
using System.Net.Http.Headers;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Collections.Generic;
using Modell;
//C# Konsolenbasiertes Programm um die Anfragen an den Server zu starten.
namespace Konsolenclient
{
    class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine("Start...");
            //Initiieren der Veranstaltung 1 mit Teilnehmer 4
            LadeUndErgaenzeTeilnehmer(1, 4);
            Console.WriteLine("Warte... (Beenden mit Tastendruck)");

            // LadeUndErgaenzeTeilnehmer returns at its first await, so this ReadLine keeps the
            // process alive while the requests run. Ending it earlier stops them.
            Console.ReadLine();
        }
        //Asynchroner Aufruf: Veranstaltung und Teilnehmer laden, dann Teilnehmer anmelden
        public static async void LadeUndErgaenzeTeilnehmer(int veranstaltungId, int TeilnehmerID)
        {
            //Url der WebAPI
            string url = "http://server/api/VeranstaltungAPI/";
            //Erstmal die Rest bausteine zusammen bauen
            string urlVeranstaltung = url + veranstaltungId;
            //Url für die Teilnehmer der Veranstaltung
            string urlTeilnehmer = urlVeranstaltung + "/Teilnehmer";

            String anmeldenTeilnehmerUrl = urlTeilnehmer + "/" + TeilnehmerID ;
            //Client anlegen in dem wir dann unsere Aufrufe versenden 
            using (HttpClient client = new HttpClient())
            {
                //Accept–Header! und Festlegung das wir Xml als Response akzeptieren
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("text/xml"));

                // The Accept header asks the server for XML. ReadAsAsync then picks the formatter
                // from the response content type.
                HttpResponseMessage response = await client.GetAsync(urlVeranstaltung);
                //Await/Async = Asynchronen aufruf des Servers um während der Zeit andere Aufgaben auszuführen
                Veranstaltung veranstaltung = await response.Content.ReadAsAsync<Veranstaltung>();

                Console.WriteLine("Veranstaltung {0}: {1} am {2}:", veranstaltung.ID, veranstaltung.Name, veranstaltung.Datum);

                //Alle Teilnehmer der Veranstaltung einzeln durchgehen
                HttpResponseMessage responseTeilnehmer = await client.GetAsync(urlTeilnehmer);

                // The list is read before registering, so participant 4 does not appear in it yet.
                IEnumerable<Teilnehmer> teilnehmerliste = await responseTeilnehmer.Content.ReadAsAsync<IEnumerable<Teilnehmer>>();
                foreach (Teilnehmer teilnehmer in teilnehmerliste)
                {
                    Console.WriteLine("Teilnehmer {0}: {1}", teilnehmer.ID, teilnehmer.Name);
                }
                //HttpContent senden => in dem Fall ist der String leer
                HttpContent anmeldung = new StringContent("");
                //Teilnehmer bei der Veranstaltung anmelden
                HttpResponseMessage responseAnmeldung = await client.PostAsync(anmeldenTeilnehmerUrl, anmeldung);

                //Antwort des Servers zur Anmeldung
                string veranstaltungsteilnehmer = await responseAnmeldung.Content.ReadAsStringAsync();

                // The raw response body is printed whatever the status code is.
                Console.WriteLine(veranstaltungsteilnehmer);
            }
        }
    }
}
