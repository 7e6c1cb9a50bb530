using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Instances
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
  public class InstantiatesLink 
  {
    /// <summary>Symbolic indentifier. Repleaceable by java.lang.Class Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$Instances$InstantiatesLink</summary>
    public const string METACLASS  =  "InstantiatesLink20";

    /// <summary>
    /// Its METACLASS "InstantiatesLink20" is the role name used by InstanceSpecification's
    /// association. The link is an Association.
    /// </summary>
    public class generalizations 
    {
      /// <summary>
      ///  generalization of Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$Instances$InstantiatesLink : Elrevia$Together$OpenAPI3$Model$Uml20$Together$Association
      /// </summary>
      public static readonly System.Type Association  =  typeof ( Elrevia.Together.OpenAPI3.Model.Uml20.Together.Association );
    }
  }
}
