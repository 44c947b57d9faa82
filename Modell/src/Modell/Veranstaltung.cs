/*
 * Holds an event's ID, name, date and participant list, each exposed for DataContract
 * serialization.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Modell
{

  /// <summary>
  /// IsReference keeps object identity, so an instance met twice in a serialized graph is written
  /// once and then referenced.
  /// </summary>
  [DataContract(IsReference = true)]
  public class Veranstaltung
  {

    private int _ID;
    [DataMember]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }

    private string _Name;
    [DataMember]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }

    private DateTime _Datum;
    [DataMember]
    public DateTime Datum
    {
      get { return _Datum; }
      set { _Datum = value; }
    }

    private List<Teilnehmer> _Teilnehmerliste;
    [DataMember]
    public virtual List<Teilnehmer> Teilnehmerliste
    {
      get { return _Teilnehmerliste; }
      set { _Teilnehmerliste = value; }
    }


  }

}
