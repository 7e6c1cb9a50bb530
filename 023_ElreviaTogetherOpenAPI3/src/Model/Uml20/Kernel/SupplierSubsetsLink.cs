using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Kernel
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
  public class SupplierSubsetsLink 
  {
    /// <summary>Symbolic indentifier. Repleaceable by java.lang.Class Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$SupplierSubsetsLink</summary>
    public const string METACLASS  =  "SupplierSubsetsLink20";

    /// <summary>
    /// SupplierSubsetsLink specializes SubsetsLink, so it inherits the Association generalization
    /// through it.
    /// </summary>
    public class generalizations 
    {
      /// <summary>
      ///  generalization of Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$SupplierSubsetsLink : Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$SubsetsLink
      /// </summary>
      public static readonly System.Type SubsetsLink  =  typeof ( Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.SubsetsLink );
    }
  }
}
