using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Features
{
  /// <summary>
  /// Symbolic indentifier of this meta-class. This symbolic identifier can be used to 
  /// identify the meta-class at runtime.Using the symbolic identifier, it is possible to determine if
  /// an element is of this meta-class, to find all currently modelled/identified instances of
  /// this meta-class, to find the meta-class of an element, to generalize an element to this
  /// meta-class, etc.
  /// 
  /// Example of usage: 
  /// ClassA a = ...;
  /// boolean isClassA = a.isInstanceOf ( ClassA.METACLASS );
  /// </summary>
  public class RaisedExceptionLink 
  {
    /// <summary>Symbolic indentifier. Repleaceable by java.lang.Class Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$Features$RaisedExceptionLink</summary>
    public const string METACLASS  =  "RaisedExceptionLink";

    /// <summary>
    /// The raised-exception link is modelled as an Association, and it declares no properties of
    /// its own.
    /// </summary>
    public class generalizations 
    {
      /// <summary>
      ///  generalization of Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$Features$RaisedExceptionLink : Elrevia$Together$OpenAPI3$Model$Uml20$Together$Association
      /// </summary>
      public static readonly System.Type Association  =  typeof ( Elrevia.Together.OpenAPI3.Model.Uml20.Together.Association );
    }
  }
}
