/*
 * Checks that a property's or field's value, by its string form, is one of the strings passed to
 * the constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace de.ZalmeZo.GO.Validierungsannotationen
{

  [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
  public class ChoiceAttribute : ValidationAttribute
  {

    private List<string> _Choices;
    public List<string> Choices
    {
      get { return _Choices; }
      set { _Choices = value; }
    }

    public ChoiceAttribute(params string[] choices)
      : base()
    {
      Choices = choices.ToList();
    }

    public override bool IsValid(object value)
    {
      // Null passes, so only present values are checked.
      if (value == null) return true;
      // The match is exact and case-sensitive, so choices "a" and "b" reject "A".
      return Choices.Contains(value.ToString());
    }

  }

}
