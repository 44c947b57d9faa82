/*
 * Teilnehmer holds one participant's data, marked for DataContract serialization and checked by
 * data-annotation validators, and Anrede lists the salutation choices it uses.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Modell
{

  /// <summary>
  /// IsReference = true makes the serializer write an instance referenced more than once a single
  /// time and refer back to it, so shared or cyclic references are not duplicated.
  /// </summary>
  [DataContract(IsReference = true)]
  public class Teilnehmer
  {

    private int _ID;

    [DataMember]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }

    private Anrede _Anrede;

    [DataMember]
    public Anrede Anrede
    {
      get { return _Anrede; }
      set { _Anrede = value; }
    }
    private string _Name;

    /// <summary>
    /// The pattern must match the whole value and only demands one space somewhere, so "Anna Berg"
    /// passes and "Anna" fails; StringLength caps the full text at 50 characters.
    /// </summary>
    [DataMember]
    [Required(ErrorMessage = "Name ist Pflichtfeld!")]
    [RegularExpression(".* .*", ErrorMessage = "Eingabe muss mindestens aus Vorname, einem Leerzeichen und Nachname bestehen!")]
    [StringLength(50)]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    private string _EMail;

    [DataMember]
    [Required(ErrorMessage = "E-Mail ist Pflichtfeld!")]
    [EmailAddress(ErrorMessage = "Keine gültige E-Mail-Adresse")]
    public string EMail
    {
      get { return _EMail; }
      set { _EMail = value; }
    }

    /// <summary>
    /// Nullable so a participant may have no birthday; the format shows the month as an
    /// abbreviated, culture-dependent name, also when editing.
    /// </summary>
    private DateTime? _Geburtstag;

    [DataMember]
    [DisplayFormat(DataFormatString = "{0:dd.MMM.yyyy}", ApplyFormatInEditMode = true)]
    [DataType(DataType.Date)]
    public DateTime? Geburtstag
    {
      get { return _Geburtstag; }
      set { _Geburtstag = value; }
    }
    /// <summary>
    /// A byte holds up to 255, but values 4 and above fail the Range check.
    /// </summary>
    private byte _AnzahlBegleitpersonen;
    /// <summary>
    /// DefaultValue only describes a default for designers and tools; the field itself starts at 0.
    /// </summary>
    [DefaultValue(1)]
    [Range(0, 3, ErrorMessage = "Sie dürfen maximal 3 Personen mitbringen")]
    [DataMember]
    public byte AnzahlBegleitpersonen
    {
      get { return _AnzahlBegleitpersonen; }
      set { _AnzahlBegleitpersonen = value; }
    }

    private bool _Vortragender;

    [DataMember]
    public bool Vortragender
    {
      get { return _Vortragender; }
      set { _Vortragender = value; }
    }
    private Veranstaltung _Veranstaltung;
    [DataMember]
    public virtual Veranstaltung Veranstaltung
    {
      get { return _Veranstaltung; }
      set { _Veranstaltung = value; }
    }

  }

  /// <summary>
  /// Description holds the display text with a space; values without it show their plain name.
  /// </summary>
  public enum Anrede
  {
    Herr,
    [Description("Herr Dr")]
    HerrDr,
    Frau,
    [Description("Frau Dr")]
    FrauDr
  }

}
