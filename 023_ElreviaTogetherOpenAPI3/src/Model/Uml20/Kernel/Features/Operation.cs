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
  public class Operation 
  {
    /// <summary>Symbolic indentifier. Repleaceable by java.lang.Class Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$Features$Operation</summary>
    public const string METACLASS  =  "Operation20";

    /// <summary>
    /// Identifier representing property indicating whether the operation is abstract.
    /// </summary>
    /// <remarks>
    /// <para>Data</para>
    /// <para>Data type: BooleanType</para>
    /// <para>Default value: false</para>
    /// </remarks>
    public const  string ABSTRACT = "$abstract";

    /// <summary>
    /// Identifier representing property indicating whether the operation has side effect.
    /// </summary>
    /// <remarks>
    /// <para>Data</para>
    /// <para>Data type: BooleanType</para>
    /// <para>Default value: false</para>
    /// </remarks>
    public const  string IS_QUERY = "@isQuery";

    /// <summary>
    /// Identifier representing property containing the operation parameters as they are written in textual code.
    /// </summary>
    /// <remarks>
    /// <para>Data</para>
    /// <para>Data type: StringType</para>
    /// <para>Default value: null</para>
    /// </remarks>
    public const  string PARAMETERS_TEXT = "$UmlTextParams";

    /// <summary>
    /// Identifier representing property containing the operation parameters.
    /// </summary>
    /// <remarks>
    /// <para>Data</para>
    /// <para>Data type: StringType</para>
    /// <para>Default value: null</para>
    /// </remarks>
    public const  string PARAMETER = "$Parameters";

    /// <summary>
    /// Identifier representing property containing the name of the class of the return type. If the return type is a primitive, this will be null.
    /// </summary>
    /// <remarks>
    /// <para>Data</para>
    /// <para>Data type: StringType</para>
    /// <para>Default value: null</para>
    /// </remarks>
    public const  string RETURN_TYPE = "$ReturnTypeName";

    /// <summary>
    /// Definitions of types, used in meta model of this node (non-metaclass)
    /// </summary>
    private class ABSTRACTPropertyData:PropertyData
    {
      /// <summary>
      /// Abstract is stored as a plain boolean, with "false" as its default.
      /// </summary>
      private static readonly PropertyType abstractType=PropertyType.BOOLEAN_TYPE;

      /// <summary>
      /// This identifier uses the "$" prefix, unlike the "@" identifiers, and must match the
      /// ABSTRACT constant exactly.
      /// </summary>
      internal ABSTRACTPropertyData():base ( "$abstract", abstractType, false, false,"false", false )
      {
      }
    }

    /// <summary>
    /// Metadata for isQuery, a boolean that defaults to "false".
    /// </summary>
    private class IS_QUERYPropertyData:PropertyData
    {
      private static readonly PropertyType is__querytype=PropertyType.BOOLEAN_TYPE;

      /// <summary>
      /// The name must equal IS_QUERY.
      /// </summary>
      internal IS_QUERYPropertyData():base ( "@isQuery", is__querytype, false, false,"false", false )
      {
      }
    }

    /// <summary>
    /// Holds the parameter list as text. The default is the string "null", not a null reference.
    /// </summary>
    private class PARAMETERS_TEXTPropertyData:PropertyData
    {
      private static readonly PropertyType parameters__texttype=PropertyType.STRING_TYPE;

      /// <summary>
      /// The flags here match those used for the boolean properties. Only the name, the type and
      /// the "null" default differ.
      /// </summary>
      internal PARAMETERS_TEXTPropertyData():base ( "$UmlTextParams", parameters__texttype, false, false,"null", false )
      {
      }
    }

    /// <summary>
    /// Holds the parameters as a string. Its flags differ from the others in this class: both the
    /// fourth and the sixth arguments are true.
    /// </summary>
    private class PARAMETERPropertyData:PropertyData
    {
      private static readonly PropertyType parametertype=PropertyType.STRING_TYPE;

      /// <summary>
      /// The fourth and sixth flags are set here, while PARAMETERS_TEXT leaves both false. Check
      /// both when changing either property.
      /// </summary>
      internal PARAMETERPropertyData():base ( "$Parameters", parametertype, false, true,"null", true )
      {
      }
    }

    /// <summary>
    /// Holds the return type name. Its fourth flag is true and its sixth is false, a combination
    /// not used by the other properties in this class.
    /// </summary>
    private class RETURN_TYPEPropertyData:PropertyData
    {
      private static readonly PropertyType return__typetype=PropertyType.STRING_TYPE;

      /// <summary>
      /// The default "null" is kept as text, consistent with the other string properties.
      /// </summary>
      internal RETURN_TYPEPropertyData():base ( "$ReturnTypeName", return__typetype, false, true,"null", false )
      {
      }
    }

    /// <summary>
    /// Shared metadata instances for the five Operation properties. There is one per constant
    /// above.
    /// </summary>
    public class properties 
    {
      ///<summary>Default metadata for Operation.PropertyData</summary>
      public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.PropertyData ABSTRACT  =  new Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Features.Operation.ABSTRACTPropertyData();

      ///<summary>Default metadata for Operation.PropertyData</summary>
      public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.PropertyData IS_QUERY  =  new Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Features.Operation.IS_QUERYPropertyData();

      ///<summary>Default metadata for Operation.PropertyData</summary>
      public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.PropertyData PARAMETERS_TEXT  =  new Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Features.Operation.PARAMETERS_TEXTPropertyData();

      ///<summary>Default metadata for Operation.PropertyData</summary>
      public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.PropertyData PARAMETER  =  new Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Features.Operation.PARAMETERPropertyData();

      ///<summary>Default metadata for Operation.PropertyData</summary>
      public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.PropertyData RETURN_TYPE  =  new Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Features.Operation.RETURN_TYPEPropertyData();
    }

    /// <summary>
    /// Precondition children are Constraint elements kept under the role "precondition".
    /// </summary>
    private class PRECONDITIONAggregationData:ProviderAggregationData
    {
      /// <summary>
      /// The first argument is the child element type and the second is the role name.
      /// Postcondition and body condition reuse the same type with a different role.
      /// </summary>
      internal PRECONDITIONAggregationData():base ( "Constraint", "precondition" )
      {
      }
    }

    /// <summary>
    /// Postcondition children are also Constraint elements, held under their own role.
    /// </summary>
    private class POSTCONDITIONAggregationData:ProviderAggregationData
    {
      /// <summary>
      /// Only the role name differs from the precondition entry.
      /// </summary>
      internal POSTCONDITIONAggregationData():base ( "Constraint", "postcondition" )
      {
      }
    }

    /// <summary>
    /// Body condition children are Constraint elements under the role "bodyCondition".
    /// </summary>
    private class BODYCONDITIONAggregationData:ProviderAggregationData
    {
      /// <summary>
      /// The role is written in camel case, unlike the field name BODY_CONDITION that exposes it.
      /// </summary>
      internal BODYCONDITIONAggregationData():base ( "Constraint", "bodyCondition" )
      {
      }
    }

    /// <summary>
    /// Shared aggregation descriptors. Each field's name differs from its role string, for example
    /// BODY_CONDITION maps to "bodyCondition".
    /// </summary>
    public class aggregations 
    {
      /// <summary>Properties for <code>Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Features.Operation.PRECONDITION</code></summary>
      public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData PRECONDITION  =  new Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Features.Operation.PRECONDITIONAggregationData();

      /// <summary>Properties for <code>Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Features.Operation.POSTCONDITION</code></summary>
      public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData POSTCONDITION  =  new Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Features.Operation.POSTCONDITIONAggregationData();

      /// <summary>Properties for <code>Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Features.Operation.BODY_CONDITION</code></summary>
      public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData BODY_CONDITION  =  new Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Features.Operation.BODYCONDITIONAggregationData();
    }

    /// <summary>
    /// Operation declares no associations of its own.
    /// </summary>
    public class associations 
    {
    }

    /// <summary>
    /// Operation specializes two types: BehavioralFeature and MultiplicityElement. This is how it
    /// gains the multiplicity, uniqueness and ordering properties.
    /// </summary>
    public class generalizations 
    {
      /// <summary>
      ///  generalization of Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$Features$Operation : Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$Features$BehavioralFeature
      /// </summary>
      public static readonly System.Type BehavioralFeature  =  typeof ( Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Features.BehavioralFeature );

      /// <summary>
      ///  generalization of Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$Features$Operation : Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$Features$MultiplicityElement
      /// </summary>
      public static readonly System.Type MultiplicityElement  =  typeof ( Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Features.MultiplicityElement );
    }
  }
}
