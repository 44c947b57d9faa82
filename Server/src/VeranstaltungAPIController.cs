/*
 * Exposes events and their participants through Web API routes under api/VeranstaltungAPI. It can
 * read one event, list an event's participants, or assign an existing participant to an event by
 * POST. All three actions use the controller's single EF context, which is disposed together with
 * the controller.
 */
using System.Collections.Generic;
using System.Data.Entity.Validation;
using System.Linq;
using System.Web.Http;
using Datenzugriff;
using Modell;

namespace Server
{
    [RoutePrefix("api/VeranstaltungAPI")]
    public class VeranstaltungAPIController : ApiController
    {
        //Web API legt je Anfrage einen Controller an, also auch einen Kontext
        private readonly EFKontext kontext = new EFKontext();

        [Route("{id}")]
        public IHttpActionResult GetVeranstaltung(int id)
        {
            // Find checks the context first and then the database; an unknown ID gives null and so
            // 404.
            Veranstaltung veranstaltung = kontext.VeranstaltungsSet.Find(id);
            if (veranstaltung == null) return NotFound();
            return Ok(veranstaltung);
        }

        [Route("{id}/Teilnehmer")]
        public IEnumerable<Teilnehmer> GetTeilnehmer(int id)
        {
            // An unknown event ID gives an empty list, not 404.
            return kontext.TeilnehmerSet.Where(t => t.Veranstaltung.ID == id).ToList();
        }

        //Meldet den Teilnehmer bei der Veranstaltung an, sofern er den Annotationen des Modells genügt
        [HttpPost, Route("{id}/Teilnehmer/{teilnehmerId}")]
        public IHttpActionResult PostTeilnehmer(int id, int teilnehmerId)
        {
            Veranstaltung veranstaltung = kontext.VeranstaltungsSet.Find(id);
            Teilnehmer teilnehmer = kontext.TeilnehmerSet.Find(teilnehmerId);
            if (veranstaltung == null || teilnehmer == null) return NotFound();
            teilnehmer.Veranstaltung = veranstaltung;
            // The participant is validated with its new event before saving, so annotation errors
            // do not make SaveChanges throw. All messages are joined with spaces into the 400
            // body.
            DbEntityValidationResult pruefung = kontext.Entry(teilnehmer).GetValidationResult();
            if (!pruefung.IsValid) return BadRequest(string.Join(" ", pruefung.ValidationErrors.Select(f => f.ErrorMessage)));
            kontext.SaveChanges();
            return Ok(teilnehmer);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) kontext.Dispose();
            base.Dispose(disposing);
        }
    }
}
