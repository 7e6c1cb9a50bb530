using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Namespaces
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
  public class Namespace 
  {
    /// <summary>Symbolic indentifier. Repleaceable by java.lang.Class Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$Namespaces$Namespace</summary>
    public const string METACLASS  =  "Namespace";

    /// <summary>
    /// Owned rules are Constraint children held under the role "ownedRule".
    /// </summary>
    private class OWNEDRULEAggregationData:ProviderAggregationData
    {
      /// <summary>
      /// The same Constraint child type is used by Operation's condition aggregations.
      /// </summary>
      internal OWNEDRULEAggregationData():base ( "Constraint", "ownedRule" )
      {
      }
    }

    /// <summary>
    /// This holds the single shared descriptor for owned rules.
    /// </summary>
    public class aggregations 
    {
      /// <summary>Properties for <code>Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Namespaces.Namespace.OWNED_RULE</code></summary>
      public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData OWNED_RULE  =  new Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Namespaces.Namespace.OWNEDRULEAggregationData();
    }

    /// <summary>
    /// Namespace declares no associations of its own.
    /// </summary>
    public class associations 
    {
    }

    /// <summary>
    /// The only generalization of Namespace is UML20Element.
    /// </summary>
    public class generalizations 
    {
      /// <summary>
      ///  generalization of Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$Namespaces$Namespace : Elrevia$Together$OpenAPI3$Model$Uml20$Together$UML20Element
      /// </summary>
      public static readonly System.Type UML20Element  =  typeof ( Elrevia.Together.OpenAPI3.Model.Uml20.Together.UML20Element );
    }
  }
}
