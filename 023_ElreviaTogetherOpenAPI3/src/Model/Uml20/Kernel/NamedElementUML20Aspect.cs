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
  public class NamedElementUML20Aspect 
  {
    /// <summary>Symbolic indentifier. Repleaceable by java.lang.Class Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$NamedElementUML20Aspect</summary>
    public const string METACLASS  =  "NamedElementUML20Aspect";

    /// <summary>
    /// This aspect specializes both UML20Element and NamedElement from the Uml namespace, which
    /// ties a named element to the UML 2.0 element type.
    /// </summary>
    public class generalizations 
    {
      /// <summary>
      ///  generalization of Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$NamedElementUML20Aspect : Elrevia$Together$OpenAPI3$Model$Uml20$Together$UML20Element
      /// </summary>
      public static readonly System.Type UML20Element  =  typeof ( Elrevia.Together.OpenAPI3.Model.Uml20.Together.UML20Element );

      /// <summary>
      ///  generalization of Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$NamedElementUML20Aspect : Elrevia$Together$OpenAPI3$Model$Uml$Kernel$NamedElement
      /// </summary>
      public static readonly System.Type NamedElement  =  typeof ( Elrevia.Together.OpenAPI3.Model.Uml.Kernel.NamedElement );
    }
  }
}
