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
  public class RedefinableElement 
  {
    /// <summary>Symbolic indentifier. Repleaceable by java.lang.Class Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$RedefinableElement</summary>
    public const string METACLASS  =  "RedefinableElement20";

    /// <summary>
    /// Identifier representing property containing a collection of other previously defined RedefinableElements which this RedefinableElement context element redefines.
    /// </summary>
    /// <remarks>
    /// <para>Data</para>
    /// <para>Data type: StringType</para>
    /// <para>Default value: null</para>
    /// </remarks>
    public const  string REDEFINES = "@redefines";

    /// <summary>
    /// Identifier representing property indicating whether the element may be further redefined in a specialization.
    /// </summary>
    /// <remarks>
    /// <para>Data</para>
    /// <para>Data type: BooleanType</para>
    /// <para>Default value: false</para>
    /// </remarks>
    public const  string IS_LEAF = "$Sealed";

    /// <summary>
    /// Definitions of types, used in meta model of this node (non-metaclass)
    /// </summary>
    private class REDEFINESPropertyData:PropertyData
    {
      /// <summary>
      /// The redefined elements are stored as a string, and its sixth flag is true.
      /// </summary>
      private static readonly PropertyType redefinestype=PropertyType.STRING_TYPE;

      /// <summary>
      /// The name must match REDEFINES.
      /// </summary>
      internal REDEFINESPropertyData():base ( "@redefines", redefinestype, false, false,"null", true )
      {
      }
    }

    /// <summary>
    /// IS_LEAF is stored under the identifier "$Sealed".
    /// </summary>
    private class IS_LEAFPropertyData:PropertyData
    {
      private static readonly PropertyType is__leaftype=PropertyType.BOOLEAN_TYPE;

      /// <summary>
      /// The identifier differs from the field name. Use the constant rather than the literal.
      /// </summary>
      internal IS_LEAFPropertyData():base ( "$Sealed", is__leaftype, false, false,"false", false )
      {
      }
    }

    /// <summary>
    /// These are the shared metadata instances for REDEFINES and IS_LEAF.
    /// </summary>
    public class properties 
    {
      ///<summary>Default metadata for RedefinableElement.PropertyData</summary>
      public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.PropertyData REDEFINES  =  new Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.RedefinableElement.REDEFINESPropertyData();

      ///<summary>Default metadata for RedefinableElement.PropertyData</summary>
      public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.PropertyData IS_LEAF  =  new Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.RedefinableElement.IS_LEAFPropertyData();
    }

    /// <summary>
    /// Redefined links are children whose metaclass text equals RedefinesLink.METACLASS.
    /// </summary>
    private class REDEFINEDLINKAggregationData:ProviderAggregationData
    {
      /// <summary>
      /// If "RedefinesLink20" changes in RedefinesLink, it must change here too.
      /// </summary>
      internal REDEFINEDLINKAggregationData():base ( "RedefinesLink20", "redefinedLink" )
      {
      }
    }

    /// <summary>
    /// This holds the single shared aggregation descriptor.
    /// </summary>
    public class aggregations 
    {
      /// <summary>Properties for <code>Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.RedefinableElement.REDEFINED_LINK</code></summary>
      public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData REDEFINED_LINK  =  new Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.RedefinableElement.REDEFINEDLINKAggregationData();
    }

    /// <summary>
    /// RedefinableElement declares no associations. Its links are held through the aggregation
    /// above.
    /// </summary>
    public class associations 
    {
    }
  }
}
