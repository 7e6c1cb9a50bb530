/*
 * A stack of menu item holders that can drop references to one menu item without changing its
 * size.
 */
using System;
using System.Collections.Generic;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Contnrs;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Registry;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.Menus
{
  public class TMenuItemStack : TStack
  {
    /// <param name="AItem">TMenuItem</param>
    public void ClearItem(TMenuItem AItem)
    {
      for (int I = 0; I < List.Count; I++)
      {
        TMenuItemHolder item = List[I] as TMenuItemHolder;
        // Each matching holder keeps its place but has its Value set to null. An entry that is not
        // a TMenuItemHolder yields null here, and reading its Value throws NullReferenceException.
        if (Object.Equals(item.Value, AItem))
          item.Value = null;
      }
    }
  }
}
