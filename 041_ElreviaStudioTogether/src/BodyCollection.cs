/*
 * Holds BodyDefinition items for a tagged value stored as one comma-separated string. Each parsed
 * item becomes a BodyDefinition, which the indexer casts back to.
 */
using System;
using System.Collections.Generic;
using Elrevia.Vcl.Classes;

namespace Elrevia.Studio.Together
{
  public class BodyCollection : SpecialStringCollection
  {
    public BodyCollection()
    {
    }

    public BodyDefinition this[int Index]
    {
      get
      {
        return ((BodyDefinition)List[Index]);
      }
    }

    public override void AddItemFromString(string itemString)
    {
      List.Add(new BodyDefinition(itemString));
    }
  }
}
