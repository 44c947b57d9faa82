/*
 * Entity Framework context with one set for events and one for participants, bound to the
 * connection string named Anmeldedatenbank. Its model keeps singular table names, which matches
 * the dbo.Veranstaltung and dbo.Teilnehmer tables the migrations create.
 */
using System.Collections.Generic;
using System.Data.Entity;
using Modell;
using System.Data.Entity.ModelConfiguration.Conventions;

namespace Datenzugriff
{
    public class EFKontext : DbContext
    {
        public DbSet<Veranstaltung> VeranstaltungsSet { get; set; }
        public DbSet<Teilnehmer> TeilnehmerSet { get; set; }

        public EFKontext()
            : base("name=Anmeldedatenbank")
        {
            // Queries return plain entity instances, not lazy-loading proxies.
            base.Configuration.ProxyCreationEnabled = false;
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            base.OnModelCreating(modelBuilder);

            // Without these removals, tables and sets would get pluralized names.
            modelBuilder.Conventions.Remove<PluralizingTableNameConvention>();
            modelBuilder.Conventions.Remove<PluralizingEntitySetNameConvention>();
        }
    }
}
