/*
 * Checks that the Choice attribute accepts a listed value, rejects any other string and lets null
 * pass.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using de.ZalmeZo.GO.Validierungsannotationen;
using Xunit;

namespace Tests
{
    public class ChoiceAttributeTest
    {
        private class Auswahl
        {
            [Choice("rot", "grün")]
            public string Farbe { get; set; }
        }

        private static bool Gueltig(string farbe)
        {
            Auswahl auswahl = new Auswahl { Farbe = farbe };
            // Passing true validates all property attributes; with false only Required would be
            // checked and every case would pass.
            return Validator.TryValidateObject(auswahl, new ValidationContext(auswahl), new List<ValidationResult>(), true);
        }

        [Fact]
        public void NimmtNurEineDerWahlenUndNull()
        {
            Assert.True(Gueltig("grün"));
            Assert.False(Gueltig("blau"));
            Assert.True(Gueltig(null));
        }
    }
}
