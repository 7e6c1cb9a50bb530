using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Features
{
  /// <summary>
  /// A StructuralFeature20 is a typed feature of a Classifier that specifies the structure of instances of the Classifier.
  /// 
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
  public class StructuralFeature 
  {
    /// <summary>A StructuralFeature20 is a typed feature of a Classifier that specifies the structure of instances of the Classifier.
    /// 
    /// Symbolic indentifier. Repleaceable by java.lang.Class Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$Features$StructuralFeature</summary>
    public const string METACLASS  =  "StructuralFeature20";

    /// <summary>
    /// Identifier representing property indicating whether the structural feature has read only access.
    /// </summary>
    /// <remarks>
    /// <para>Data</para>
    /// <para>Data type: BooleanType</para>
    /// <para>Default value: false</para>
    /// </remarks>
    public const  string READ_ONLY = "$ReadOnlyModifier";

    /// <summary>
    /// Definitions of types, used in meta model of this node (non-metaclass)
    /// </summary>
    private class READ_ONLYPropertyData:PropertyData
    {
      /// <summary>
      /// Read-only access is a boolean that defaults to "false".
      /// </summary>
      private static readonly PropertyType read__onlytype=PropertyType.BOOLEAN_TYPE;

      /// <summary>
      /// The identifier "$ReadOnlyModifier" must match READ_ONLY. It uses the "$" prefix.
      /// </summary>
      internal READ_ONLYPropertyData():base ( "$ReadOnlyModifier", read__onlytype, false, false,"false", false )
      {
      }
    }

    /// <summary>
    /// This holds the single shared metadata instance for READ_ONLY.
    /// </summary>
    public class properties 
    {
      ///<summary>Default metadata for StructuralFeature.PropertyData</summary>
      public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.PropertyData READ_ONLY  =  new Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Features.StructuralFeature.READ_ONLYPropertyData();
    }

    /// <summary>
    /// StructuralFeature has three generalizations: TypedElement, MultiplicityElement and Feature.
    /// Through these it inherits the properties defined on each.
    /// </summary>
    public class generalizations 
    {
      /// <summary>
      ///  generalization of Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$Features$StructuralFeature : Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$TypedElement
      /// </summary>
      public static readonly System.Type TypedElement  =  typeof ( Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.TypedElement );

      /// <summary>
      ///  generalization of Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$Features$StructuralFeature : Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$Features$MultiplicityElement
      /// </summary>
      public static readonly System.Type MultiplicityElement  =  typeof ( Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Features.MultiplicityElement );

      /// <summary>
      ///  generalization of Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$Features$StructuralFeature : Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$Features$Feature
      /// </summary>
      public static readonly System.Type Feature  =  typeof ( Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Features.Feature );
    }
  }
}
