/*
 * Declares the image-index type modifier, which tells the type system that image indexes are
 * stored as a plain int.
 */
using System;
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
using Elrevia.Vcl.ExtCtrls;

namespace Elrevia.Vcl.ImgList
{
  public class TImageIndex : TUniqueTypeModifier
  {
    /// <summary>
    /// Returns int, so image index values use ordinary integer storage.
    /// </summary>
    public static Type GetImplType()
    {
      Type result = typeof(int);
      return result;
    }
  }
}
