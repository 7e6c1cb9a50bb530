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
  public class InstanceSpecification 
  {
    /// <summary>Symbolic indentifier. Repleaceable by java.lang.Class Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$Instances$InstanceSpecification</summary>
    public const string METACLASS  =  "InstanceSpecification20";

    /// <summary>
    /// Identifier representing property used to resolve link instantiates.
    /// </summary>
    /// <remarks>
    /// <para>Data</para>
    /// <para>Data type: StringType</para>
    /// <para>Default value: null</para>
    /// </remarks>
    public const  string CLASSIFIER = "$Instantiates";

    /// <summary>
    /// Identifier representing property used to resolve strurtural link.
    /// </summary>
    /// <remarks>
    /// <para>Data</para>
    /// <para>Data type: StringType</para>
    /// <para>Default value: null</para>
    /// </remarks>
    public const  string SPECIFICATION = "@specification";

    /// <summary>
    /// Definitions of types, used in meta model of this node (non-metaclass)
    /// </summary>
    private class CLASSIFIERPropertyData:PropertyData
    {
      /// <summary>
      /// Holds the instantiated classifier as a string. The default is the text "null".
      /// </summary>
      private static readonly PropertyType classifiertype=PropertyType.STRING_TYPE;

      /// <summary>
      /// Its sixth flag is true, as it is for SPECIFICATION. The value is resolved through the
      /// InstantiatesLink20 association below.
      /// </summary>
      internal CLASSIFIERPropertyData():base ( "$Instantiates", classifiertype, false, false,"null", true )
      {
      }
    }

    /// <summary>
    /// Holds the specification as a string, with the same flags as CLASSIFIER.
    /// </summary>
    private class SPECIFICATIONPropertyData:PropertyData
    {
      private static readonly PropertyType specificationtype=PropertyType.STRING_TYPE;

      /// <summary>
      /// The name must match the SPECIFICATION constant.
      /// </summary>
      internal SPECIFICATIONPropertyData():base ( "@specification", specificationtype, false, false,"null", true )
      {
      }
    }

    /// <summary>
    /// These are the shared metadata instances for CLASSIFIER and SPECIFICATION.
    /// </summary>
    public class properties 
    {
      ///<summary>Default metadata for InstanceSpecification.PropertyData</summary>
      public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.PropertyData CLASSIFIER  =  new Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Instances.InstanceSpecification.CLASSIFIERPropertyData();

      ///<summary>Default metadata for InstanceSpecification.PropertyData</summary>
      public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.PropertyData SPECIFICATION  =  new Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Instances.InstanceSpecification.SPECIFICATIONPropertyData();
    }

    /// <summary>
    /// Slot children are identified by the metaclass text "Slot20", which must equal
    /// Slot.METACLASS.
    /// </summary>
    private class SLOTAggregationData:ProviderAggregationData
    {
      /// <summary>
      /// The first argument names the child metaclass. If Slot's METACLASS string is changed, this
      /// must change with it.
      /// </summary>
      internal SLOTAggregationData():base ( "Slot20", "slot" )
      {
      }
    }

    /// <summary>
    /// This holds the single shared aggregation descriptor for slots.
    /// </summary>
    public class aggregations 
    {
      /// <summary>Properties for <code>Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Instances.InstanceSpecification.SLOT</code></summary>
      public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData SLOT  =  new Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Instances.InstanceSpecification.SLOTAggregationData();
    }

    /// <summary>
    /// Instance specification linked with a classifier:
    /// <ul>
    /// <li> UML 2.0 -> Together4 </li>
    /// </ul>
    /// </summary>
    /// <remarks>
    /// <para>Together Link</para>
    /// <para>Source multiplicity: ''</para>
    /// <para>Target multiplicity: ''</para>
    /// <para>Source role: </para>
    /// <para>Target role:</para>
    /// </remarks>
    /// <param name="tc">Type of data (target) <code>tc -> Classifier</code></param>
    private class INSTANTIATESLINK20AssociationData:ProviderBinaryAssociationData
    {
      /// <summary>
      /// The role string equals InstantiatesLink.METACLASS. Keep the two in step.
      /// </summary>
      private static readonly string instantiates__link20=  "InstantiatesLink20";
      /// <summary>
      /// The target end is a Classifier.
      /// </summary>
      private static readonly System.Type tc = typeof ( Classifier );
      /// <summary>
      /// The last argument is null, unlike the Generalization ends. This link is not mapped to
      /// either BinaryLink end.
      /// </summary>
      internal INSTANTIATESLINK20AssociationData():base ( tc, instantiates__link20, instantiates__link20, false, null )
      {
      }
    }

    /// <summary>
    /// The field is named INSTANTIATES_LINK, but its role string is "InstantiatesLink20".
    /// </summary>
    public class associations 
    {
      ///<summary>classes: { InstanceSpecification -> Classifier } role: "InstantiatesLink20" </summary>
      public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderBinaryAssociationData INSTANTIATES_LINK  =  new Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Instances.InstanceSpecification.INSTANTIATESLINK20AssociationData();
    }

    /// <summary>
    /// InstanceSpecification has three generalizations: TogetherNode, NamedElement and
    /// PackageableElement. All three come from the Uml namespace rather than Uml20.
    /// </summary>
    public class generalizations 
    {
      /// <summary>
      ///  generalization of Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$Instances$InstanceSpecification : Elrevia$Together$OpenAPI3$Model$Uml$Together$TogetherNode
      /// </summary>
      public static readonly System.Type TogetherNode  =  typeof ( Elrevia.Together.OpenAPI3.Model.Uml.Together.TogetherNode );

      /// <summary>
      ///  generalization of Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$Instances$InstanceSpecification : Elrevia$Together$OpenAPI3$Model$Uml$Kernel$NamedElement
      /// </summary>
      public static readonly System.Type NamedElement  =  typeof ( Elrevia.Together.OpenAPI3.Model.Uml.Kernel.NamedElement );

      /// <summary>
      ///  generalization of Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$Instances$InstanceSpecification : Elrevia$Together$OpenAPI3$Model$Uml$Kernel$PackageableElement
      /// </summary>
      public static readonly System.Type PackageableElement  =  typeof ( Elrevia.Together.OpenAPI3.Model.Uml.Kernel.PackageableElement );
    }
  }
}
