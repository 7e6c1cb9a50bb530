/*
 * Holds NameBodyDefinition items for a tagged value stored as one comma-separated string. Each
 * parsed item is split into name and body at '='.
 */
using System;
using System.Collections.Generic;
using Elrevia.Vcl.Classes;

namespace Elrevia.Studio.Together
{
  public class NameBodyCollection : SpecialStringCollection
  {
    public NameBodyCollection()
    {
    }

    public NameBodyDefinition this[int Index]
    {
      get
      {
        return ((NameBodyDefinition)List[Index]);
      }
    }

    public override void AddItemFromString(string itemString)
    {
      List.Add(new NameBodyDefinition(itemString));
    }
  }
}
