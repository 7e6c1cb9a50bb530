namespace Elrevia.Together.OpenAPI3.Model.Uml20.Usecases {
  
  /// <summary>
  /// Represents an extension of the functionality of a use case by the behavior of another use case.
  /// The extension takes place at one or more specific extension points defined in the extended use case.
  /// In the base use case, the extension points show where the extensions can be inserted in the use case sequence.
  /// Extend can only be used in the UseCase diagram.
  /// 
  /// Describes an extends relationship Uml20-specific element of Together's 'UseCase' diagram.
  /// 
  /// Plays the role of Model3-like proxy class for underlying metaclass Extend20.  Unlike Model3-era proxy classes,
  /// this proxy class does not define any methods; in order to access the properties defined by this class, the underlying
  /// properties must be accessed as dynamic attributes.
  /// 
  /// For example, if you need to access 'name' attribute in your plug-in code, do this:
  /// 
  ///   Attribute nameAtt = AttributeEncapsulation.unwrap( Utilities.getProperty("new value for 'name'") );
  ///   if ( nameAtt != Utilities.getPropertyAsString("new value for 'name'") )
  ///     Utilities.setProperty(element, "name", nameAtt);
  /// 
  /// @metatype
  /// 
  /// </summary>
  public class Extend {
    /// <summary>
    /// Constant representing the name of the metaclass represented by this metatype class.
    /// </summary>
    public const string METACLASS = "Extend20";
    
    /// <summary>
    /// The constructor holds no state; the aggregation and association descriptors are static and
    /// are built once per type, not once per instance.
    /// </summary>
    public Extend () {
    }
    
        /// <summary>
        /// Aggregation descriptor that pairs the metaclass name "Constraint" with the role
        /// "condition"; these strings are the keys used to match the aggregation by name.
        /// </summary>
        private class CONDITIONAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData {
            internal CONDITIONAggregationData()
            : base("Constraint", "condition"){
            }
        }
    
    /// <summary>
    /// The 'extendedCase' end points at UseCase and is bound to the SUPPLIER end of BinaryLink. The
    /// role string is passed twice, once as the local name and once as the peer name, so both names
    /// are "extendedCase".
    /// </summary>
    private class EXTENDEDCASEAssociationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderBinaryAssociationData {
        internal EXTENDEDCASEAssociationData()
            : base(PEER, ROLEPRIVATE0, ROLEPRIVATE0, false, Elrevia.Together.OpenAPI3.Model.Uml.Together.BinaryLink.associations.SUPPLIER){
        }
    }
    /// <summary>
    /// The 'extension' end also points at UseCase but is bound to the CLIENT end of BinaryLink.
    /// Swapping SUPPLIER and CLIENT between the two descriptors would reverse the direction of the
    /// extend relationship.
    /// </summary>
    private class EXTENSIONAssociationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderBinaryAssociationData {
        internal EXTENSIONAssociationData()
            : base(PEERPRIVATE0, ROLEPRIVATE1, ROLEPRIVATE1, false, Elrevia.Together.OpenAPI3.Model.Uml.Together.BinaryLink.associations.CLIENT){
        }
    }
    
    
        /// <summary>
        /// PEER and PEERPRIVATE0 hold the same type; they are kept as separate fields, one for each
        /// association descriptor.
        /// </summary>
        private static readonly string ROLEPRIVATE0 = "extendedCase";
        private static readonly System.Type PEER = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Usecases.UseCase);
        private static readonly string ROLEPRIVATE1 = "extension";
        private static readonly System.Type PEERPRIVATE0 = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Usecases.UseCase);
    
  
    /// <summary>
    /// Use this class to access properties (attributes, references, aggregations, and associations) of this metatype.
    /// E.g. "properties.body" is the metatype info slot for a property named "body".
    /// (Everything is static here because we need only dynamic metatype info, which does not depend on metatype instances.
    /// For example, referring to EOperation.properties.parameters.getQualifier() instead of methodInstance.getParameters().getQualifier()
    /// is a clear design decision, even to obtain pure metatype info. It reflects the dynamic nature of the qualifier: its value is
    /// determined at runtime by modeling, and it is not an inherent and unspecialized property of all operation parameters.
    /// In applications based on an object model (e.g. the model views of a modeling tool), we say, e.g., MEthod.body
    /// instead of Method.properties.body).
    /// </summary>
    public class aggregations {
      /// <summary>
      /// Aggregation named 'condition' with local name composite aggregating the start of the extend by a condition.
      /// </summary>
      public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData CONDITION = new Elrevia.Together.OpenAPI3.Model.Uml20.Usecases.Extend.CONDITIONAggregationData();
    }
  
    /// <summary>
    /// Use this class to access associations of this metatype.
    /// </summary>
    public class associations {
      /// <summary>
      /// Association between this and the peer class, with local name 'extendedCase' with peer end named 'extension'.
      /// </summary>
      public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderBinaryAssociationData EXTENDED_CASE = new Elrevia.Together.OpenAPI3.Model.Uml20.Usecases.Extend.EXTENDEDCASEAssociationData();
      /// <summary>
      /// Association between this and the peer class, with local name 'extension' with peer end named 'extendedCase'.
      /// </summary>
      public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderBinaryAssociationData EXTENSION = new Elrevia.Together.OpenAPI3.Model.Uml20.Usecases.Extend.EXTENSIONAssociationData();
    }
  
    /// <summary>
    /// Use this class to access generalized metatypes (base types) of this metatype.
    /// E.g. "generalizations.LeafElement" is the reference to the LeafElement metatype.
    /// </summary>
    public class generalizations {  
      /// <summary>
      /// Constant representing the Uml20 metatype DirectedRelationship


      /// </summary>
      public static readonly global::System.Type DirectedRelationship = typeof( Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.DirectedRelationship );
    }
  }
}
