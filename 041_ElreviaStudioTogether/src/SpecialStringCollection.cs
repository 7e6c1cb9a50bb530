/*
 * Base for collections persisted as one comma-separated string. SetFromString splits with
 * TStringList.CommaText and lets the subclass build each item. ToString joins the items' own text
 * back the same way.
 */
using System;
using System.Collections.Generic;
using Elrevia.Vcl.Classes;
using System.Collections;

namespace Elrevia.Studio.Together
{
  public abstract class SpecialStringCollection : CollectionBase
  {
    public abstract void AddItemFromString(String itemString);

    public void SetFromString(String s)
    {
      // Null or empty input adds nothing, and existing items are never cleared first.
      if ((s == null) || (s == ""))
      {
        return;
      }
      TStringList strList = new TStringList();
      strList.CommaText = s;
      for (int i = 0; i < strList.Count; i++)
      {
        AddItemFromString(strList[i]);
      }
    }

    public override string ToString()
    {
      if (Count == 0)
      {
        // An empty collection yields null, not an empty string.
        return null;
      };
      TStringList strList = new TStringList();
      for (int i = 0; i < Count; i++)
      {
        strList.Add(List[i].ToString());
      }
      return strList.CommaText;
    }

  }

}
