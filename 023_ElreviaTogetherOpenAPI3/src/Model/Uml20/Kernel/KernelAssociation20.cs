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
  public class KernelAssociation20 
  {
    /// <summary>Symbolic indentifier. Repleaceable by java.lang.Class Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$KernelAssociation20</summary>
    public const string METACLASS  =  "KernelAssociation20";

    /// <summary>
    /// This association declares no aggregations. Both of its ends are defined below.
    /// </summary>
    public class aggregations 
    {
    }

    /// <summary>
    /// Association definition between supplierClassifier and Association
    /// </summary>
    /// <remarks>
    /// <para>Standard aggregation</para>
    /// <para>Source multiplicity: '2..*'</para>
    /// <para>Target multiplicity: '2..*'</para>
    /// <para>Source role: </para>
    /// <para>Target role:</para>
    /// </remarks>
    /// <param name="tl">Type of data (target) <code>tl -> supplierClassifier</code></param>
    private class CLIENTCLASSIFIERAssociationData:ProviderBinaryAssociationData
    {
      /// <summary>
      /// The role name is passed as both string arguments.
      /// </summary>
      private static readonly string client__classifier=  "clientClassifier";
      /// <summary>
      /// Type resolves through the usings in this file, so check which Type is meant before
      /// editing.
      /// </summary>
      private static readonly System.Type tl = typeof ( Type );
      /// <summary>
      /// Unlike Generalization, the fourth flag is true here. The client end is mapped to CLIENT.
      /// </summary>
      internal CLIENTCLASSIFIERAssociationData():base ( tl, client__classifier, client__classifier, true, Elrevia.Together.OpenAPI3.Model.Uml.Together.BinaryLink.associations.CLIENT )
      {
      }
    }

    /// <summary>
    /// Association definition between clientClassifier and Association
    /// </summary>
    /// <remarks>
    /// <para>Standard aggregation</para>
    /// <para>Source multiplicity: '2..*'</para>
    /// <para>Target multiplicity: '2..*'</para>
    /// <para>Source role: </para>
    /// <para>Target role:</para>
    /// </remarks>
    /// <param name="tm">Type of data (target) <code>tm -> clientClassifier</code></param>
    private class SUPPLIERCLASSIFIERAssociationData:ProviderBinaryAssociationData
    {
      /// <summary>
      /// This is the supplier end, with the same shape as the client end.
      /// </summary>
      private static readonly string supplier__classifier=  "supplierClassifier";
      /// <summary>
      /// This is the same Type lookup as the client end.
      /// </summary>
      private static readonly System.Type tm = typeof ( Type );
      /// <summary>
      /// The fourth flag is true here too. This end is mapped to SUPPLIER.
      /// </summary>
      internal SUPPLIERCLASSIFIERAssociationData():base ( tm, supplier__classifier, supplier__classifier, true, Elrevia.Together.OpenAPI3.Model.Uml.Together.BinaryLink.associations.SUPPLIER )
      {
      }
    }

    /// <summary>
    /// These are the shared descriptors for both ends. Both ends target Type.
    /// </summary>
    public class associations 
    {
      ///<summary>classes: { KernelAssociation20 -> Type } role: "clientClassifier" </summary>
      public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderBinaryAssociationData CLIENT_CLASSIFIER  =  new Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.KernelAssociation20.CLIENTCLASSIFIERAssociationData();

      ///<summary>classes: { KernelAssociation20 -> Type } role: "supplierClassifier" </summary>
      public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderBinaryAssociationData SUPPLIER_CLASSIFIER  =  new Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.KernelAssociation20.SUPPLIERCLASSIFIERAssociationData();
    }

    /// <summary>
    /// The only generalization of KernelAssociation20 is AssociatesLink.
    /// </summary>
    public class generalizations 
    {
      /// <summary>
      ///  generalization of Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$KernelAssociation20 : Elrevia$Together$OpenAPI3$Model$Uml20$Kernel$AssociatesLink
      /// </summary>
      public static readonly System.Type AssociatesLink  =  typeof ( Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.AssociatesLink );
    }
  }
}
