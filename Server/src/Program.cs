using System;
using System.Web.Http;
using Datenzugriff;
using Microsoft.Owin.Hosting;
using Owin;
//Selbst gehosteter Server der WebAPI, die der Konsolenclient aufruft.
namespace Server
{
    public class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine("Start...");
            //Datenbank auf den Stand der letzten Migration bringen, bevor die erste Anfrage kommt
            using (EFKontext kontext = new EFKontext())
            {
                kontext.Database.Initialize(false);
            }
            using (WebApp.Start<Program>("http://+:80/"))
            {
                Console.WriteLine("Warte... (Beenden mit Tastendruck)");
                Console.ReadLine();
            }
        }

        //OWIN-Start: Web API mit den Routen an den Controllern
        public void Configuration(IAppBuilder app)
        {
            HttpConfiguration config = new HttpConfiguration();
            config.MapHttpAttributeRoutes();
            app.UseWebApi(config);
        }
    }
}
