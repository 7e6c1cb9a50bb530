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
  public class KernelProperty20 
  {
    /// <summary>Symbolic indentifier. Repleaceable by java.lang.Class Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$KernelProperty20</summary>
    public const string METACLASS  =  "Property20";

    /// <summary>
    /// Identifier representing property indicating whether the property is derived as the union of all of the properties which are subsetted by it.
    /// </summary>
    /// <remarks>
    /// <para>Data</para>
    /// <para>Data type: BooleanType</para>
    /// <para>Default value: false</para>
    /// </remarks>
    public const  string IS_DERIVED_UNION = "@isDerivedUnion";

    /// <summary>
    /// Identifier representing property indicating whether the property is derived.
    /// </summary>
    /// <remarks>
    /// <para>Data</para>
    /// <para>Data type: BooleanType</para>
    /// <para>Default value: false</para>
    /// </remarks>
    public const  string IS_DERIVED = "@isDerived";

    /// <summary>
    /// Identifier representing property containing a collection of leaf properties which specify subsetted properties.
    /// </summary>
    /// <remarks>
    /// <para>Data</para>
    /// <para>Data type: StringType</para>
    /// <para>Default value: null</para>
    /// </remarks>
    public const  string SUBSETS = "@subsets";

    /// <summary>
    /// Identifier representing property containing a ValueSpecification that is evaluated to give a default value for the property when an instance of the owning classifier is instantiated.
    /// </summary>
    /// <remarks>
    /// <para>Data</para>
    /// <para>Data type: StringType</para>
    /// <para>Default value: null</para>
    /// </remarks>
    public const  string DEFAULT_VALUE = "defaultValue";

    /// <summary>
    /// Identifier representing property indicating the type of association represented.
    /// </summary>
    /// <remarks>
    /// <para>Data</para>
    /// <para>Data type: StringType</para>
    /// <para>Default value: null</para>
    /// </remarks>
    public const  string AGGREGATION_KIND = "@aggregationKind";

    /// <summary>
    /// Definitions of types, used in meta model of this node (non-metaclass)
    /// </summary>
    private class IS_DERIVED_UNIONPropertyData:PropertyData
    {
      /// <summary>
      /// isDerivedUnion is a boolean that defaults to "false".
      /// </summary>
      private static readonly PropertyType is__derived__uniontype=PropertyType.BOOLEAN_TYPE;

      /// <summary>
      /// The name must match IS_DERIVED_UNION.
      /// </summary>
      internal IS_DERIVED_UNIONPropertyData():base ( "@isDerivedUnion", is__derived__uniontype, false, false,"false", false )
      {
      }
    }

    /// <summary>
    /// isDerived is a boolean that defaults to "false".
    /// </summary>
    private class IS_DERIVEDPropertyData:PropertyData
    {
      private static readonly PropertyType is__derivedtype=PropertyType.BOOLEAN_TYPE;

      /// <summary>
      /// The name must match IS_DERIVED.
      /// </summary>
      internal IS_DERIVEDPropertyData():base ( "@isDerived", is__derivedtype, false, false,"false", false )
      {
      }
    }

    /// <summary>
    /// The subsets property is a string, and its sixth flag is true.
    /// </summary>
    private class SUBSETSPropertyData:PropertyData
    {
      private static readonly PropertyType subsetstype=PropertyType.STRING_TYPE;

      /// <summary>
      /// The default is the text "null".
      /// </summary>
      internal SUBSETSPropertyData():base ( "@subsets", subsetstype, false, false,"null", true )
      {
      }
    }

    /// <summary>
    /// Its identifier "defaultValue" has no prefix. Parameter uses the same identifier, so both
    /// share one name.
    /// </summary>
    private class DEFAULT_VALUEPropertyData:PropertyData
    {
      private static readonly PropertyType default__valuetype=PropertyType.STRING_TYPE;

      /// <summary>
      /// The name must match DEFAULT_VALUE and has no "@" or "$" prefix.
      /// </summary>
      internal DEFAULT_VALUEPropertyData():base ( "defaultValue", default__valuetype, false, false,"null", false )
      {
      }
    }

    /// <summary>
    /// The aggregation kind is a free string with no list of allowed values, unlike multiplicity.
    /// </summary>
    private class AGGREGATION_KINDPropertyData:PropertyData
    {
      private static readonly PropertyType aggregation__kindtype=PropertyType.STRING_TYPE;

      /// <summary>
      /// The name must match AGGREGATION_KIND.
      /// </summary>
      internal AGGREGATION_KINDPropertyData():base ( "@aggregationKind", aggregation__kindtype, false, false,"null", false )
      {
      }
    }

    /// <summary>
    /// These are the shared metadata instances for the five property features.
    /// </summary>
    public class properties 
    {
      ///<summary>Default metadata for KernelProperty20.PropertyData</summary>
      public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.PropertyData IS_DERIVED_UNION  =  new Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.KernelProperty20.IS_DERIVED_UNIONPropertyData();

      ///<summary>Default metadata for KernelProperty20.PropertyData</summary>
      public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.PropertyData IS_DERIVED  =  new Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.KernelProperty20.IS_DERIVEDPropertyData();

      ///<summary>Default metadata for KernelProperty20.PropertyData</summary>
      public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.PropertyData SUBSETS  =  new Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.KernelProperty20.SUBSETSPropertyData();

      ///<summary>Default metadata for KernelProperty20.PropertyData</summary>
      public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.PropertyData DEFAULT_VALUE  =  new Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.KernelProperty20.DEFAULT_VALUEPropertyData();

      ///<summary>Default metadata for KernelProperty20.PropertyData</summary>
      public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.PropertyData AGGREGATION_KIND  =  new Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.KernelProperty20.AGGREGATION_KINDPropertyData();
    }

    /// <summary>
    /// KernelProperty20 has two generalizations, ConnectableElement and StructuralFeature. Through
    /// StructuralFeature it also reaches MultiplicityElement.
    /// </summary>
    public class generalizations 
    {
      /// <summary>
      ///  generalization of Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$KernelProperty20 : Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$ConnectableElement
      /// </summary>
      public static readonly System.Type ConnectableElement  =  typeof ( Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.ConnectableElement );

      /// <summary>
      ///  generalization of Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$KernelProperty20 : Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$Features$StructuralFeature
      /// </summary>
      public static readonly System.Type StructuralFeature  =  typeof ( Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Features.StructuralFeature );
    }
  }
}
