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
  public class RedefinesLink 
  {
    /// <summary>Symbolic indentifier. Repleaceable by java.lang.Class Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$RedefinesLink</summary>
    public const string METACLASS  =  "RedefinesLink20";

    /// <summary>
    /// This link declares no aggregations. Its ends are defined below.
    /// </summary>
    public class aggregations 
    {
    }

    /// <summary>
    /// Association definition between redefinedElement and redefiningElement
    /// </summary>
    /// <remarks>
    /// <para>Standard aggregation</para>
    /// <para>Source multiplicity: ''</para>
    /// <para>Target multiplicity: ''</para>
    /// <para>Source role: </para>
    /// <para>Target role:</para>
    /// </remarks>
    /// <param name="uv">Type of data (source) <code>uv -> redefinedElement</code></param>
    /// <param name="uw">Type of data (target) <code>uw -> redefiningElement</code></param>
    private class GENERALAssociationData:ProviderBinaryAssociationData
    {
      /// <summary>
      /// The role strings reuse "general" and "specific", the same as Generalization.
      /// </summary>
      private static readonly string gen=  "general";
      /// <summary>
      /// Both ends of this link point to RedefinableElement.
      /// </summary>
      private static readonly System.Type uv = typeof ( RedefinableElement );
      /// <summary>
      /// The general end is mapped to SUPPLIER.
      /// </summary>
      internal GENERALAssociationData():base ( uv, gen, gen, false, Elrevia.Together.OpenAPI3.Model.Uml.Together.BinaryLink.associations.SUPPLIER )
      {
      }
    }

    /// <summary>
    /// This is the specific end of the link.
    /// </summary>
    private class SPECIFICAssociationData:ProviderBinaryAssociationData
    {
      private static readonly string specific= "specific";
      /// <summary>
      /// This end targets the same element type as the general end.
      /// </summary>
      private static readonly System.Type uw = typeof ( RedefinableElement );
      /// <summary>
      /// The specific end is mapped to CLIENT, mirroring Generalization.
      /// </summary>
      internal SPECIFICAssociationData():base ( uw, specific, specific, false, Elrevia.Together.OpenAPI3.Model.Uml.Together.BinaryLink.associations.CLIENT )
      {
      }
    }

    /// <summary>
    /// These are the shared descriptors. Both ends target RedefinableElement.
    /// </summary>
    public class associations 
    {
      ///<summary>classes: { RedefinesLink -> RedefinableElement } role: "general" </summary>
      public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderBinaryAssociationData GENERAL  =  new Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.RedefinesLink.GENERALAssociationData();

      ///<summary>classes: { RedefinesLink -> RedefinableElement } role: "specific" </summary>
      public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderBinaryAssociationData SPECIFIC  =  new Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.RedefinesLink.SPECIFICAssociationData();
    }

    /// <summary>
    /// RedefinesLink is modelled as an Association.
    /// </summary>
    public class generalizations 
    {
      /// <summary>
      ///  generalization of Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$RedefinesLink : Elrevia$Together$OpenAPI3$Model$Uml20$Together$Association
      /// </summary>
      public static readonly System.Type Association  =  typeof ( Elrevia.Together.OpenAPI3.Model.Uml20.Together.Association );
    }
  }
}
