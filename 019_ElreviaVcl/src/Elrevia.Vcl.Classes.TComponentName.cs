/*
 * Marks component names as a distinct alias of string; the TAlias attribute and GetImplType both
 * report string as the type that holds the value.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using System.Security;
using System.Resources;
using SYSUTILS = Elrevia.Vcl.Units.SysUtils;
using CONSTS = Elrevia.Vcl.Units.RTLConsts;
using CLASSES = Elrevia.Vcl.Units.Classes;
using COMPATIBILITY = Elrevia.Vcl.Units.Compatibility;

namespace Elrevia.Vcl {
  [TAlias(typeof(string))]
  public class TComponentName : TUniqueTypeModifier {
    public static Type GetImplType() {
      Type result = null;
      result = typeof(string);
      return result;
    }
  }
}
