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
  public class MultiplicityElement 
  {
    /// <summary>Symbolic indentifier. Repleaceable by java.lang.Class Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$Features$MultiplicityElement</summary>
    public const string METACLASS  =  "MultiplicityElement20";

    /// <summary>
    /// Identifier representing property multiplicity
    /// </summary>
    /// <remarks>
    /// <para>Data</para>
    /// <para>Data type: One of allowed values: <code>0..1</code>, <code>1</code>, <code>0..*</code>, <code>1..*</code></para>
    /// <para>Default value: <code>0..1</code></para>
    /// </remarks>
    public const  string MULTIPLICITY = "@multiplicity";

    /// <summary>
    /// Identifier representing property whether its values must be unique or no
    /// </summary>
    /// <remarks>
    /// <para>Data</para>
    /// <para>Data type: <code>BooleanType</code></para>
    /// <para>Default value: <code>false</code></para>
    /// </remarks>
    public const  string IS_UNIQUE = "@isUnique";

    /// <summary>
    /// Identifier representing property whether its values must be ordered or not
    /// </summary>
    /// <remarks>
    /// <para>Data</para>
    /// <para>Data type: <code>BooleanType</code></para>
    /// <para>Default value: <code>false</code></para>
    /// </remarks>
    public const  string IS_ORDERED = "@isOrdered";

    /// <summary>
    /// Definitions of types, used in meta model of this node (non-metaclass)
    /// </summary>
    private class MULTIPLICITYPropertyData:PropertyData
    {
      /// <summary>
      /// These are the only four values the property type accepts. The default "0..1" passed below
      /// must stay one of them, and each entry must match a constant in MultiplicityKind.
      /// </summary>
      private static readonly PropertyType multiplicitytype=new PropertyType( new string[] { "0..1", "1", "0..*", "1..*"} );

      /// <summary>
      /// The identifier string must equal the MULTIPLICITY constant, because the constant and this
      /// metadata describe the same property. The default "0..1" is the first of the allowed
      /// values.
      /// </summary>
      internal MULTIPLICITYPropertyData():base ( "@multiplicity", multiplicitytype, false, false,"0..1", false )
      {
      }
    }

    /// <summary>
    /// Metadata for the isUnique flag. It is a boolean property whose default is "false".
    /// </summary>
    private class IS_UNIQUEPropertyData:PropertyData
    {
      private static readonly PropertyType is__uniquetype=PropertyType.BOOLEAN_TYPE;

      /// <summary>
      /// The default is passed as the text "false", not as a bool. The name must stay in step with
      /// IS_UNIQUE.
      /// </summary>
      internal IS_UNIQUEPropertyData():base ( "@isUnique", is__uniquetype, false, false,"false", false )
      {
      }
    }

    /// <summary>
    /// Metadata for the isOrdered flag. It follows the same pattern as isUnique.
    /// </summary>
    private class IS_ORDEREDPropertyData:PropertyData
    {
      private static readonly PropertyType is__orderedtype=PropertyType.BOOLEAN_TYPE;

      /// <summary>
      /// The identifier must equal IS_ORDERED. The default is the text "false".
      /// </summary>
      internal IS_ORDEREDPropertyData():base ( "@isOrdered", is__orderedtype, false, false,"false", false )
      {
      }
    }

    /// <summary>
    /// These are the public, shared metadata instances. Each is built once when the class is first
    /// used, and all callers share that one instance.
    /// </summary>
    public class properties 
    {
      ///<summary>Default metadata for MultiplicityElement.PropertyData</summary>
      public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.PropertyData MULTIPLICITY  =  new Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Features.MultiplicityElement.MULTIPLICITYPropertyData();

      ///<summary>Default metadata for MultiplicityElement.PropertyData</summary>
      public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.PropertyData IS_UNIQUE  =  new Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Features.MultiplicityElement.IS_UNIQUEPropertyData();

      ///<summary>Default metadata for MultiplicityElement.PropertyData</summary>
      public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.PropertyData IS_ORDERED  =  new Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Features.MultiplicityElement.IS_ORDEREDPropertyData();
    }
  }
}
