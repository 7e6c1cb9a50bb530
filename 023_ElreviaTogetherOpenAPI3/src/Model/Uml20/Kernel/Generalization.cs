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
  public class Generalization 
  {
    /// <summary>Symbolic indentifier. Repleaceable by java.lang.Class Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$Generalization</summary>
    public const string METACLASS  =  "Generalization20";

    /// <summary>
    /// Generalization declares no aggregations. Its links are defined as the associations below.
    /// </summary>
    public class aggregations 
    {
    }

    /// <summary>
    /// Association definition between specific and general
    /// </summary>
    /// <remarks>
    /// <para>Standard aggregation</para>
    /// <para>Source multiplicity: ''</para>
    /// <para>Target multiplicity: ''</para>
    /// <para>Source role: </para>
    /// <para>Target role:</para>
    /// </remarks>
    /// <param name="sr">Type of data (source) <code>sr -> general</code></param>
    /// <param name="ss">Type of data (target) <code>ss -> specific</code></param>
    private class GENERALAssociationData:ProviderBinaryAssociationData
    {
      /// <summary>
      /// The role name is used as both of the two string arguments passed to the base.
      /// </summary>
      private static readonly string gen=  "general";
      /// <summary>
      /// The general end points to a Classifier.
      /// </summary>
      private static readonly System.Type sr = typeof ( Classifier );
      /// <summary>
      /// The general end is mapped to the SUPPLIER association of BinaryLink.
      /// </summary>
      internal GENERALAssociationData():base ( sr, gen, gen, false, Elrevia.Together.OpenAPI3.Model.Uml.Together.BinaryLink.associations.SUPPLIER )
      {
      }
    }

    /// <summary>
    /// This is the specific end of the generalization.
    /// </summary>
    private class SPECIFICAssociationData:ProviderBinaryAssociationData
    {
      private static readonly string specific= "specific";
      /// <summary>
      /// The specific end also points to a Classifier.
      /// </summary>
      private static readonly System.Type ss = typeof ( Classifier );
      /// <summary>
      /// The specific end is mapped to CLIENT, the opposite of the general end. Swapping the two
      /// would reverse the direction of inheritance.
      /// </summary>
      internal SPECIFICAssociationData():base ( ss, specific, specific, false, Elrevia.Together.OpenAPI3.Model.Uml.Together.BinaryLink.associations.CLIENT )
      {
      }
    }

    /// <summary>
    /// These are the shared descriptors for the two ends. GENERAL and SPECIFIC must stay paired as
    /// SUPPLIER and CLIENT.
    /// </summary>
    public class associations 
    {
      ///<summary>classes: { Generalization -> Classifier } role: "general" </summary>
      public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderBinaryAssociationData GENERAL  =  new Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Generalization.GENERALAssociationData();

      ///<summary>classes: { Generalization -> Classifier } role: "specific" </summary>
      public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderBinaryAssociationData SPECIFIC  =  new Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Generalization.SPECIFICAssociationData();
    }

    /// <summary>
    /// Generalization specializes DirectedRelationship.
    /// </summary>
    public class generalizations 
    {
      /// <summary>
      ///  generalization of Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$Generalization : Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$DirectedRelationship
      /// </summary>
      public static readonly System.Type DirectedRelationship  =  typeof ( Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.DirectedRelationship );
    }
  }
}
