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
  public class Slot 
  {
    /// <summary>Symbolic indentifier. Repleaceable by java.lang.Class Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$Instances$Slot</summary>
    public const string METACLASS  =  "Slot20";

    /// <summary>
    /// Identifier representing property containing a value for the slot's defining feature.
    /// </summary>
    /// <remarks>
    /// <para>Embedded</para>
    /// <para>Persistent value</para>
    /// <para>Data type: StringType</para>
    /// <para>Default value: null</para>
    /// </remarks>
    public const  string VALUE = "@value";

    /// <summary>
    /// Identifier representing property which holds the name of the actual defining feature.
    /// </summary>
    /// <remarks>
    /// <para>Data</para>
    /// <para>Data type: StringType</para>
    /// <para>Default value: null</para>
    /// </remarks>
    public const  string DEFINING_FEATURE = "@definingFeature";

    /// <summary>
    /// Definitions of types, used in meta model of this node (non-metaclass)
    /// </summary>
    private class VALUEPropertyData:PropertyData
    {
      /// <summary>
      /// The slot value is a string, and its sixth flag is true.
      /// </summary>
      private static readonly PropertyType valuetype=PropertyType.STRING_TYPE;

      /// <summary>
      /// The name must match VALUE. The default is the text "null".
      /// </summary>
      internal VALUEPropertyData():base ( "@value", valuetype, false, false,"null", true )
      {
      }
    }

    /// <summary>
    /// Holds the defining feature name as a string. Unlike VALUE, its sixth flag is false.
    /// </summary>
    private class DEFINING_FEATUREPropertyData:PropertyData
    {
      private static readonly PropertyType defining__featuretype=PropertyType.STRING_TYPE;

      /// <summary>
      /// The name must match DEFINING_FEATURE.
      /// </summary>
      internal DEFINING_FEATUREPropertyData():base ( "@definingFeature", defining__featuretype, false, false,"null", false )
      {
      }
    }

    /// <summary>
    /// These are the shared metadata instances for the two slot properties.
    /// </summary>
    public class properties 
    {
      ///<summary>Default metadata for Slot.PropertyData</summary>
      public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.PropertyData VALUE  =  new Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Instances.Slot.VALUEPropertyData();

      ///<summary>Default metadata for Slot.PropertyData</summary>
      public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.PropertyData DEFINING_FEATURE  =  new Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Instances.Slot.DEFINING_FEATUREPropertyData();
    }

    /// <summary>
    /// The only generalization of Slot is TogetherNode.
    /// </summary>
    public class generalizations 
    {
      /// <summary>
      ///  generalization of Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$Instances$Slot : Elrevia$Together$OpenAPI3$Model$Uml$Together$TogetherNode
      /// </summary>
      public static readonly System.Type TogetherNode  =  typeof ( Elrevia.Together.OpenAPI3.Model.Uml.Together.TogetherNode );
    }
  }
}
